/*
 * Renders a zoomable, pannable, rotatable chart of replayed tracks, course marks, landmarks, map
 * tiles and boats inside a WinForms control, and turns mouse, wheel and key input into panning,
 * zooming, rulers, compass rotation and laying or dragging marks. PointFromLatLon maps positions
 * to the screen and LatLonFromPoint maps clicks back; both read the shared scale (mXFact, mYFact,
 * mMinLat, mMinLon), the zoom, the pan shift, the live drag offset and the view rotation kept in
 * PlayerSettings. ComputeScale fits the data to the window. Until it has done so, mXFact stays at
 * 1.0 and OnPaint skips DrawAll. Each paint runs DrawAll, which first lets the Track or Auto play
 * mode move the view, then layers map and landmarks, highlight, compass, status text, scale,
 * marks, course, guides and boats. Several helpers set PlayerSettings.Rotation to zero for a
 * moment to measure unrotated distances, then put the saved value back before returning.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Drawing.Printing;

using SelnoRa.Framework;
using SelnoRa.Model;
using SelnoRa.Model.MapServer;

namespace SelnoRa
{
  namespace View
  {
    /// <summary>
    /// Plots tracks, course marks, landmarks and boats on a zoomable, rotatable map.
    /// </summary>
    class TrackPlotter : UserControl
    {
      #region Private Data

      /// <summary>
      /// Tile decoder for the map servers. Invalid data is logged and returns null. The stream is
      /// disposed only when decoding fails, because Bitmap can require its stream to stay open
      /// while the pixels are read later. Width and height in the log are always 0,
      /// because the bitmap is null when an exception occurs.
      /// </summary>
      private static Bitmap MakeBitmap(byte[] aData)
      {
        Bitmap bitmap = null;
        MemoryStream memoryStream = new MemoryStream(aData);
        try
        {
          bitmap = new Bitmap(memoryStream);
        }
        catch (Exception exception)
        {
          // AppendAllText creates errorlog.txt on first use and adds each failure to its end, so
          // entries from many bad tiles pile up in one file; an exception raised by this logging
          // call itself is not caught here.
          File.AppendAllText(Path.Combine(TrackLibrary.BackupDir, "errorlog.txt"), string.Format("\r\nMakeBitmap {0} for image w={1} h={2}: {3}\r\n{4}", exception.ToString(), bitmap != null ? bitmap.Width : 0, bitmap != null ? bitmap.Height : 0, exception.Message, exception.StackTrace));
        }
        finally
        {
          if (bitmap == null)
            memoryStream.Dispose();
        }
        return bitmap;
      }

      /// <summary>
      /// One print document is shared for the control's lifetime: Ctrl+P previews it, and
      /// HandlePrintPage renders its single page with DrawAll.
      /// </summary>
      System.Drawing.Printing.PrintDocument mPrintDoc = new System.Drawing.Printing.PrintDocument();

      private System.ComponentModel.Container components;

      /// <summary>
      /// Source of tracks, event data, landmarks and player settings; null until Initialise, and
      /// OnPaint, MapMode and OnResize test for that.
      /// </summary>
      private TrackDataList mTrackDataList;
      private Navigator mNavigator;

      /// <summary>
      /// Landmarks for the fitted or zoomed-out area, refreshed by ComputeScale and ZoomOut; while
      /// it is null, landmark drawing and snapping do nothing.
      /// </summary>
      private List<ILandMark> mCurrentLandMarks;
      /// <summary>
      /// Bitmaps for image landmarks keyed by file path, created on first need and kept so each
      /// file is loaded once.
      /// </summary>
      private Dictionary<string, Bitmap> mBitMaps;

      private Throttle mThrottle;
      private CustomSlider mZoomBar;

      /// <summary>
      /// Chooses whether DrawAll moves the view each frame: Free leaves it alone, Track follows the
      /// current boat, Auto frames the race leaders.
      /// </summary>
      private PlayMode mPlayMode;

      /// <summary>
      /// Pixels per degree of latitude and longitude at zoom 1, set by ComputeScale; an mXFact
      /// still equal to 1.0 marks a view that has not been fitted, which OnPaint and LayMark check.
      /// </summary>
      private double mYFact = 1.0;
      private double mXFact = 1.0;
      /// <summary>
      /// Zoom multiplier applied on top of the fitted scale; 1.0 shows the whole fitted area.
      /// </summary>
      private double mZoom = 1.0;
      /// <summary>
      /// Cleared while code sets the slider value, so ZoomBar_ValueChanged does not feed that value
      /// back into Zoom.
      /// </summary>
      private bool mObserveZoomChanged = true;
      /// <summary>
      /// Upper zoom for the wheel; the slider's maximum is its square root, 10, so above zoom 10
      /// the slider stays pinned at its end.
      /// </summary>
      private readonly double mMaxZoom = 100.0;
      /// <summary>
      /// Wheel units per notch paired with mZoomFactor: each notch of 120 adds 0.6 to the zoom, for
      /// example 2.0 becomes 2.6.
      /// </summary>
      private readonly double mWheelDelta = 120.0;
      private readonly double mZoomFactor = 0.6;
      /// <summary>
      /// Cosine of the latitude used by ComputeScale to give a degree of longitude fewer pixels
      /// than a degree of latitude, keeping metres per pixel equal on both axes.
      /// </summary>
      private double mXFactAdjust;

      /// <summary>
      /// Bottom-left corner of the fitted area in degrees, with the lat and lon spans beside it;
      /// PointFromLatLon measures every position from this corner.
      /// </summary>
      private double mMinLat;
      private double mLatDist;
      private double mMinLon;
      private double mLonDist;

      /// <summary>
      /// Pan offset in screen pixels, added after rotation, so a pan always moves the picture in
      /// screen directions whatever the chart rotation.
      /// </summary>
      private float mYShift;
      private float mXShift;

      /// <summary>
      /// Live offset while a mouse drag is in progress; OnMouseUp folds it into mXShift and mYShift
      /// and zeroes it.
      /// </summary>
      private float mYDrag;
      private float mXDrag;

      /// <summary>
      /// Start point of the distance ruler, fixed by the click that enters DrawRuler mode.
      /// </summary>
      PointF mStartRulerMouseLocation = new PointF();
      /// <summary>
      /// Latest mouse position, used as the ruler end and for hover tests on boats.
      /// </summary>
      PointF mCurrentMouseLocation = new PointF();

      private bool mDragMode;
      PointF mStartDragMouseLocation = new PointF();

      /// <summary>
      /// Used as a flag by the tracking code: 0 lets the view follow the boat, 1 holds it still.
      /// </summary>
      int mSuspendAutoTrack;
      /// <summary>
      /// Set when a mouse-down did real work (laid a mark, hit the compass) so the following
      /// mouse-up does not start a ruler.
      /// </summary>
      bool mMouseDownAction;

      /// <summary>
      /// Interaction state: Normal allows panning and starting the ruler; the Lay modes wait for a
      /// click that places a mark; LayTool and DragTool wait for a click on an existing mark;
      /// Compass, DrawRuler and DragMark track the mouse until the next click or release.
      /// </summary>
      private enum DrawMode { Normal, LayStartLine, LayStartBoat, LayStartPin, LayFinishLine, LayFinishBoat, LayFinishPin, LayMark, LayGate, LayGate1, LayGate2, LayLandmark, Compass, DrawRuler, LayTool, DragTool, DragMark };

      /// <summary>
      /// Free, Track and Auto select the per-frame view movement done at the start of DrawAll.
      /// </summary>
      public enum PlayMode { Free, Track, Auto };

      /// <summary>
      /// Mark being laid or dragged; when laying a gate it holds the GateMark, not one of its two
      /// ends.
      /// </summary>
      private CourseMark mMark;
      private Font mFont;
      private Font mSelectedFont;
      /// <summary>
      /// True while Cursor holds a cursor this control created, which must be disposed before it is
      /// replaced or reverted.
      /// </summary>
      private bool mCustomCursor;
      private CompassRose mCompass;

      private DrawMode mDrawMode = DrawMode.Normal;
      /// <summary>
      /// Spacing of the guide rings drawn around the next mark, in metres or feet by the length
      /// setting; mCircleCount rings are drawn.
      /// </summary>
      private readonly float mCircleMeter = 100;
      private readonly float mCircleFeet = 500;
      private readonly int mCircleCount = 5;
      /// <summary>
      /// Smallest avatar scale for the Normal and Large settings, so boats and marks stay visible
      /// when zoomed far out.
      /// </summary>
      private readonly float mNormalScale = 1.2F;
      private readonly float mLargeScale = 1.5F;
      /// <summary>
      /// Hover distance in pixels, tested on each axis, for finding a boat under the mouse.
      /// </summary>
      private readonly int mLocateResolution = 10;

      private Image mLogoImage;
      private Image mPostponeImage;
      private string mLoadText;

      /// <summary>
      /// Degrees allowed on each axis for two positions to count as the same, about 11 m of
      /// latitude; used for snapping and for start and finish marks that coincide.
      /// </summary>
      private readonly double mSnapTolerance = 0.0001;

      /// <summary>
      /// Web tile source for the current map mode; null when the map mode has no tile source.
      /// </summary>
      MapTiler<Bitmap> mMapTiler = null;

      #endregion

      #region Constructor

      public TrackPlotter()
      {
        // After the default look is set, SetStyle stops the system from erasing the background
        // (Opaque, AllPaintingInWmPaint), which is why OnPaint fills the clip rectangle itself;
        // ResizeRedraw repaints everything on resize.
        InitializeComponent();

        // set double buffered to stop flickering
        this.SetStyle(
            ControlStyles.UserPaint |
            ControlStyles.Opaque |
            ControlStyles.ResizeRedraw |
            ControlStyles.AllPaintingInWmPaint |
            ControlStyles.OptimizedDoubleBuffer, true);

        // Logo shown while nothing is loaded, and the image shown when the event is postponed;
        // both are centred by OnPaint.
        mLogoImage = SelnoRa.View.Properties.Resources.TtLogoMap;
        mPostponeImage = SelnoRa.View.Properties.Resources.ap;

        Font axisfont = System.Drawing.SystemFonts.MessageBoxFont;
        // Italic 9 pt for labels and bold 9 pt for the selected track, both in the system message
        // box font family.
        mFont = new Font(axisfont.FontFamily.Name, 9.0F, System.Drawing.FontStyle.Italic);
        mSelectedFont = new Font(axisfont.FontFamily.Name, 9.0F, System.Drawing.FontStyle.Bold);

        mPrintDoc.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(HandlePrintPage);

      }

      /// <summary>
      /// Must run before the control paints or takes input: it binds the data list, builds the tile
      /// source through MapMode, sets the slider range and subscribes the repaint and refit
      /// handlers; the compass exists only after this call.
      /// </summary>
      public void Initialise(TrackDataList aTrackDataList, Navigator aNavigator, Throttle aThrottle, CustomSlider aZoomBar)
      {
        mTrackDataList = aTrackDataList;
        // Assigning the stored mode runs the setter, which builds the tile source; it has to
        // follow the assignment of mTrackDataList, because the setter does nothing while the list
        // is null.
        MapMode = mTrackDataList.PlayerSettings.MapMode;

        mNavigator = aNavigator;

        mThrottle = aThrottle;
        mZoomBar = aZoomBar;
        // Slider range is 0 to 10, the square root of mMaxZoom.
        mZoomBar.Max = (int)Math.Sqrt(mMaxZoom);
        mZoomBar.SliderValueChangedEvent += new EventHandler(ZoomBar_ValueChanged);

        mTrackDataList.TrackDataChangedEvent += new TrackDataList.TrackDataChanged(HandleTrackDataChanged);
        mTrackDataList.CurrentTrackDataChangedEvent += new TrackDataList.TrackDataChanged(HandleCurrentTrackDataChanged);
        mTrackDataList.ActiveTrackDataChangedEvent += new TrackDataList.TrackDataChanged(HandleActiveTrackDataChanged);

        mTrackDataList.EventDataChangedEvent += new TrackDataList.TrackDataChanged(HandleEventDataChanged);

        mTrackDataList.TrackNavigationEvent += new TrackData.TrackNavigation(HandleTrackNavigation);
        mTrackDataList.TrackDataEditedEvent += new TrackData.TrackDataEdited(HandleTrackDataEdited);
        mTrackDataList.CourseMarkMovedEvent += new CourseMark.CourseMarkMoved(HandleCourseMarkMoved);

        mCompass = new CompassRose(this, mTrackDataList, mFont);
      }

      /// <summary>
      /// Drops the tile source's secondary cache, so tiles are fetched again.
      /// </summary>
      public void ClearSecondaryMapCache()
      {
        mMapTiler.ClearSecondaryMapCache();
      }

      #endregion Constructor

      #region Properties

      /// <summary>
      /// Setting a new mode clears mSuspendAutoTrack so tracking starts from a fresh state and
      /// repaints; setting the same mode does nothing.
      /// </summary>
      public TrackPlotter.PlayMode AutoPlayMode
      {
        get
        {
          return mPlayMode;
        }

        set
        {
          if (mPlayMode != value)
          {
            mPlayMode = value;
            mSuspendAutoTrack = 0;
            Invalidate();
          }
        }
      }

      /// <summary>
      /// The getter reads the mode stored in PlayerSettings, so it reflects changes made elsewhere,
      /// while the tile source only follows once the setter runs.
      /// </summary>
      public PlayerSettings.eMapMode MapMode
      {
        get
        {
          if (mTrackDataList == null)
            return PlayerSettings.eMapMode.None;

          return mTrackDataList.PlayerSettings.MapMode;
        }
        set
        {
          if (mTrackDataList == null) return;   // This method may be called before we are initialised

          mTrackDataList.PlayerSettings.MapMode = value;
          switch (value)
          {
            case PlayerSettings.eMapMode.GoogleMap:
              // Each web source gets a new tiler whose tiles are decoded by MakeBitmap and drawn
              // by DrawTile; NewTileEvent repaints the control when a tile arrives after a paint
              // has already used the cache.
              mMapTiler = new MapTiler<Bitmap>(100, MapDefs.eTileSource.GoogleTrafficMap, new SecondaryCache(MapDefs.eTileSource.GoogleTrafficMap), new WebMapServer<Bitmap>.ConvertBytes(MakeBitmap), DrawTile);
              mMapTiler.PrimaryCache.NewTileEvent += new EventHandler(HandleNewTile);
              ForeColor = Color.FromName(Settings.ForeGroundColor);
              break;
            case PlayerSettings.eMapMode.BingMap:
              mMapTiler = new MapTiler<Bitmap>(100, MapDefs.eTileSource.BingTrafficMap, new SecondaryCache(MapDefs.eTileSource.BingTrafficMap), new WebMapServer<Bitmap>.ConvertBytes(MakeBitmap), DrawTile);
              mMapTiler.PrimaryCache.NewTileEvent += new EventHandler(HandleNewTile);
              // Names, labels and status text drawn with ForeColor turn white over this source.
              ForeColor = Color.White;
              break;
            default:
              // Without a tile source DrawLandMarks draws no tiles and image landmarks are shown
              // instead.
              mMapTiler = null;
              ForeColor = Color.FromName(Settings.ForeGroundColor);
              break;
          }
        }
      }
      #endregion Properties

      #region Public Methods

      /// <summary>
      /// Uses the centre pixel of the client area, so the result includes the current pan, zoom and
      /// rotation.
      /// </summary>
      public LatLon GetCenterLatLon()
      {
        return LatLonFromPoint(ClientRectangle.Width / 2, ClientRectangle.Height / 2);
      }


      public void LayMark(CourseMark aMark)
      {
        // The view has not been fitted yet, so a click cannot be turned into a position.
        if (mXFact == 1.0)
          return;

        // Null offsets are taken to mean the mark has no drag positions; a mark driven by a track
        // then asks before the track is hidden.
        if (aMark.GetPositionOffsets() == null)
        {
          if (aMark.TrackData != null)
          {
            DialogResult dialogResult = MessageBox.Show(this,
              "Mark " + aMark.Name + " location is defined by a track.  If you lay the mark, the track will be hidden.",
              "Hide Mark Track?",
              MessageBoxButtons.OKCancel,
              MessageBoxIcon.Asterisk);
            if (dialogResult == DialogResult.Cancel)
              return;
          }
        }
        else
        {
          // Drag positions exist; the dialog wording differs depending on whether a track lies
          // hidden beneath them.
          if (aMark.TrackData != null)
          {
            DialogResult dialogResult = MessageBox.Show(this, "Mark " + aMark.Name + " has a track hidden by drag positions. Click OK to delete the drag positions and expose the track.  If you lay the mark, the track will be hidden again.",
              "Delete Drag Positions?",
              MessageBoxButtons.OKCancel,
              MessageBoxIcon.Asterisk);
            if (dialogResult == DialogResult.Cancel)
              return;
          }
          else
          {
            DialogResult dialogResult = MessageBox.Show(this, "Mark " + aMark.Name + " has drag positions defined.  Click OK to delete the drag positions and optionally re-lay the mark.",
              "Delete Drag Positions?",
              MessageBoxButtons.OKCancel,
              MessageBoxIcon.Asterisk);
            if (dialogResult == DialogResult.Cancel)
              return;
          }
        }
        // Reached only when the user did not cancel, and runs even when there were no drag
        // positions.
        aMark.ClearDragPositions();

        mMark = aMark;
        // The cursor shows the mark's name so the user sees what the next click will place.
        CreateCursorForMark(aMark);

        switch (aMark.Type)
        {
          case CourseMark.MarkType.StartBoat:
            // Until the start line has been laid, either end starts the two-click line mode in
            // OnMouseDown, boat first and then pin; afterwards only the chosen end is laid.
            if (!mTrackDataList.EventData.StartLineLaid)
            {
              mDrawMode = DrawMode.LayStartLine;
            }
            else
            {
              mDrawMode = DrawMode.LayStartBoat;
            }
            break;
          case CourseMark.MarkType.StartPin:
            if (!mTrackDataList.EventData.StartLineLaid)
            {
              mDrawMode = DrawMode.LayStartLine;
            }
            else
            {
              mDrawMode = DrawMode.LayStartPin;
            }
            break;
          case CourseMark.MarkType.FinishBoat:
            if (!mTrackDataList.EventData.FinishLineLaid)
            {
              mDrawMode = DrawMode.LayFinishLine;
            }
            else
            {
              mDrawMode = DrawMode.LayFinishBoat;
            }
            break;
          case CourseMark.MarkType.FinishPin:
            if (!mTrackDataList.EventData.FinishLineLaid)
            {
              mDrawMode = DrawMode.LayFinishLine;
            }
            else
            {
              mDrawMode = DrawMode.LayFinishPin;
            }
            break;
          case CourseMark.MarkType.CourseMark:
            mDrawMode = DrawMode.LayMark;
            // An ordinary mark that is one end of a gate is laid through its gate: mMark becomes
            // the GateMark and the mode records which end, so DrawAll can show the distance to the
            // other end.
            foreach (CourseMark cm in mTrackDataList.EventData.ListMarks())
            {
              if (cm is GateMark)
              {
                GateMark gm = cm as GateMark;

                if (gm.GateA == aMark)
                {
                  mMark = gm;
                  mDrawMode = DrawMode.LayGate1;
                  break;
                }

                if (gm.GateB == aMark)
                {
                  mMark = gm;
                  mDrawMode = DrawMode.LayGate2;
                  break;
                }
              }
            }
            break;
          case CourseMark.MarkType.GateMark:
            // A GateMark is laid with two clicks, end A and then end B.
            mDrawMode = DrawMode.LayGate;
            break;
          case CourseMark.MarkType.StartGate:
          case CourseMark.MarkType.FinishGate:
            // Start and finish gates may be two-ended gates or single marks; the runtime type
            // decides.
            mDrawMode = aMark is GateMark ? DrawMode.LayGate : DrawMode.LayMark;
            break;
          case CourseMark.MarkType.LandMark:
            mDrawMode = DrawMode.LayLandmark;
            break;
          default:
            mDrawMode = DrawMode.LayMark;
            break;
        }
        // Repaint so the status line shows the new mode.
        Invalidate();
      }


      /// <summary>
      /// Records a drag position at one minute before the current track's time; without a current
      /// track nothing is recorded.
      /// </summary>
      public void DragMark(CourseMark aMark, LatLon aLocation)
      {
        Track track = mTrackDataList.CurrentTrack;
        if (track == null)
          return;

        aMark.Drag(track.CurrentUtc - TimeSpan.FromMinutes(1.0), aLocation.lat, aLocation.lon);
      }

      /// <summary>
      /// Leaves every special mode, so the next click pans or starts the ruler.
      /// </summary>
      public void CancelLayMark()
      {
        mMark = null;
        RevertNormalCursor();
        mDrawMode = DrawMode.Normal;
        Invalidate();
      }

      /// <summary>
      /// After a mark is laid the control returns here, ready for a click on the next mark;
      /// RevertNormalCursor disposes the old custom cursor first.
      /// </summary>
      public void StartMarkLayTool()
      {
        mMark = null;
        RevertNormalCursor();
        mDrawMode = DrawMode.LayTool;
        CreateLayToolCursor();
        Invalidate();
      }

      public void StartMarkDragTool()
      {
        mMark = null;
        RevertNormalCursor();
        mDrawMode = DrawMode.DragTool;
        CreateDragToolCursor();
        Invalidate();
      }

      /// <summary>
      /// Text is drawn large below the logo position on each paint until it is set to null or
      /// empty.
      /// </summary>
      public void ShowText(string aLoadText)
      {
        mLoadText = aLoadText;
        Invalidate();
      }

      /// <summary>
      /// Requests below 0.5 are raised to 0.5; PerformZoom keeps the screen centre fixed.
      /// </summary>
      private void Zoom(double aZoom)
      {
        if (aZoom == mZoom)
          return;

        const double c_minZoom = 0.5;
        if (aZoom < c_minZoom)
          aZoom = c_minZoom;

        PerformZoom(aZoom);
        Invalidate();
      }


      /// <summary>
      /// Dividing by 1.5 turns zoom 3 into 2; the corners of the enlarged view are then used to
      /// load landmarks that have come into view.
      /// </summary>
      public void ZoomOut()
      {
        PerformZoom(mZoom / 1.5);

        TrackBounds trackBounds = new TrackBounds();
        trackBounds.Initialize();
        LatLon location = LatLonFromPoint(0, 0);
        trackBounds.AddLatLon(location.lat, location.lon);
        location = LatLonFromPoint(ClientRectangle.Width, ClientRectangle.Height);
        trackBounds.AddLatLon(location.lat, location.lon);
        GetLandMarks(trackBounds);

        Invalidate();
      }

      /// <summary>
      /// Multiplying by 1.5 turns zoom 2 into 3, centred on the screen centre.
      /// </summary>
      public void ZoomIn()
      {
        PerformZoom(mZoom * 1.5);
        Invalidate();
      }


      private void PerformZoom(double aZoom)
      {
        // Centre the zoom around the centre of the screen
        LatLon center = LatLonFromPoint(ClientRectangle.Width / 2, ClientRectangle.Height / 2);  // Find the centre of the screen
        // The centre position was read with the old zoom; shifts are cleared so the next call
        // gives its unpanned position at the new zoom.
        mZoom = aZoom;

        mYShift = 0.0F; mXShift = 0.0F;
        PointF screenPos = PointFromLatLon(center.lat, center.lon);
        // Pans so that the saved centre position lands on the screen centre again, keeping the
        // zoom centred.
        mYShift = (float)(ClientRectangle.Height / 2 - screenPos.Y);
        mXShift = (float)(ClientRectangle.Width / 2 - screenPos.X);

        // The slider shows at most 10 while mZoom can go up to 100, so zoom 15 shows the slider at
        // 10.
        double zoom = mZoom;
        if (zoom > mZoomBar.Max)
          zoom = mZoomBar.Max;

        // Setting Value raises the slider event; with observation off, that event does not call
        // Zoom again.
        mObserveZoomChanged = false;
        mZoomBar.Value = zoom;
        mObserveZoomChanged = true;
      }

      /// <summary>
      /// Resets zoom, pan and drag, then refits through ComputeScale.
      /// </summary>
      private void ResetZoom()
      {
        mZoom = 1;

        mYShift = 0;
        mXShift = 0;
        mYDrag = 0;
        mXDrag = 0;
        ComputeScale();
      }
      #endregion Public Methods

      #region Windows events

      protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
      {
        // Only the two message codes checked here are handled, and every other key goes to the
        // base class.
        if ((msg.Msg == 256) || (msg.Msg == 260))
        {
          switch (keyData)
          {
            // Ctrl+P opens a modal print preview of the shared print document.
            case Keys.Control | Keys.P:
              PrintPreviewDialog dlg = new PrintPreviewDialog();
              dlg.ShowIcon = false;
              dlg.Document = mPrintDoc;
              dlg.ShowDialog();
              return true;
          }
        }
        return base.ProcessCmdKey(ref msg, keyData);
      }

      protected override void Dispose(bool disposing)
      {
        if (disposing)
        {
          // Only the container is disposed here; the fonts, images and print document are not
          // released in this method.
          if (components != null)
            components.Dispose();
        }
        base.Dispose(disposing);
      }

      #endregion

      /// <summary>
      /// Coral shows wherever OnPaint fills the background before drawing over it.
      /// </summary>
      private void InitializeComponent()
      {
        //
        // TrackPlotter
        //
        components = new System.ComponentModel.Container();
        this.ForeColor = System.Drawing.Color.Black;
        this.BackColor = System.Drawing.Color.Coral;
        this.Size = new System.Drawing.Size(140, 160);
        this.Text = "Track Plot";

      }

      #region Event handlers

      protected override void OnSizeChanged(EventArgs e)
      {
        base.OnSizeChanged(e);
        // mZoomBar is null until Initialise; the throttle is set in the same call.
        if (mZoomBar != null)
        {
          // Tweak the displayed controls for screen space
          Rectangle tr = ClientRectangle;
          // Below 880 px the throttle is hidden, and below 820 px the zoom slider too, leaving
          // room on narrow windows.
          if (tr.Width < 880)
          {
            mThrottle.Hide();
            if (ClientRectangle.Width < 820)
              mZoomBar.Hide();
            else
              mZoomBar.Show();
          }
          else
          {
            mThrottle.Show();
            mZoomBar.Show();
          }
        }
      }

      void ZoomBar_ValueChanged(object sender,
          System.EventArgs e)
      {
        // Ignored while code is setting the slider; only user moves zoom the view.
        if (mObserveZoomChanged)
        {
          double zoom = mZoomBar.Value;
          Zoom(zoom);
        }
      }

      /// <summary>
      /// The static colour settings are switched to white and black while DrawAll renders the page,
      /// then the previous names are put back; the output is always one page.
      /// </summary>
      void HandlePrintPage(object sender, PrintPageEventArgs e)
      {
        string backColor = Settings.BackGroundColor;
        string foreColor = Settings.ForeGroundColor;
        Settings.BackGroundColor = "White";
        Settings.ForeGroundColor = "Black";
        DrawAll(e.Graphics);
        Settings.BackGroundColor = backColor;
        Settings.ForeGroundColor = foreColor;
        e.HasMorePages = false;
      }

      void HandleNewTile(object sender, EventArgs e)
      {
        // A tile arrived after the last paint; repaint so it appears.
        Invalidate();
      }

      // Events Raised by Trackdata
      void HandleTrackDataChanged()
      {
        // New track data drops any lay or drag mode, and ComputeScale resets zoom and pan and
        // refits to the new bounds.
        CancelLayMark();
        ComputeScale();
        Invalidate();
      }
      void HandleCurrentTrackDataChanged()
      {
        Invalidate();
      }

      void HandleEventDataChanged()
      {
        // Loading an event (PlayerSettings.LoadEventPath) may have changed the stored map mode
        // without the setter: rebuild the tile source for it.
        MapMode = MapMode;
        // The event may bring new marks and default position, so the view is refitted.
        ComputeScale();
        Invalidate();
      }
      /// <summary>
      /// These handlers only repaint; the view is not refitted when the active set, edits, mark
      /// moves or navigation change.
      /// </summary>
      void HandleActiveTrackDataChanged()
      {
        Invalidate();
      }
      void HandleTrackDataEdited(TrackData aTrackData)
      {
        Invalidate();
      }
      void HandleCourseMarkMoved(CourseMark aMark, double aOldLat, double aOldLon)
      {
        Invalidate();
      }
      void HandleTrackNavigation(TrackData aTrackData, int aOldIndex, int aOldLeg, int aOldTack, int aNewLeg, int aNewTack)
      {
        Invalidate();
      }

      /// <summary>
      /// Returns the nearest mark or hazard on screen, or null when the nearest is more than four
      /// mark scales away; gates are tested by their two ends, so a gate end is returned rather
      /// than the GateMark.
      /// </summary>
      CourseMark FindMarkAtPoint(int aX, int aY)
      {
        // With no event there are no marks to hit.
        if (mTrackDataList.EventData == null)
          return null;

        CourseMark result = null;

        double resultDistance = 0;
        double dist = 0;

        // First run to find normal marks
        foreach (CourseMark cm in mTrackDataList.EventData.ListMarks())
        {
          if (cm is GateMark)
          {
            GateMark gm = cm as GateMark;

            dist = ScreenDistance(aX, aY, gm.GateA.Lat, gm.GateA.Lon);
            // The first candidate is always taken, so later marks only replace it when strictly
            // closer.
            if (result == null || dist < resultDistance)
            {
              result = gm.GateA;
              resultDistance = dist;
            }

            dist = ScreenDistance(aX, aY, gm.GateB.Lat, gm.GateB.Lon);
            if (result == null || dist < resultDistance)
            {
              result = gm.GateB;
              resultDistance = dist;
            }
          }
          else
          {
            dist = ScreenDistance(aX, aY, cm.Lat, cm.Lon);
            if (result == null || dist < resultDistance)
            {
              result = cm;
              resultDistance = dist;
            }
          }
        }

        // Second run to find hazards
        foreach (CourseMark cm in mTrackDataList.EventData.ListHazards())
        {
          dist = ScreenDistance(aX, aY, cm.Lat, cm.Lon);
          if (result == null || dist < resultDistance)
          {
            result = cm;
            resultDistance = dist;
          }
        }

        // Mark scale is at least 1.2, so the hit radius is at least 4.8 px; at scale 2.0 it is 8
        // px.
        double boatSize = ComputeMarkScale();
        if (resultDistance > 4.0 * boatSize)
          result = null;

        return result;
      }

      /// <summary>
      /// Straight-line pixel distance between the click and the position's current screen point,
      /// after zoom, pan and rotation.
      /// </summary>
      double ScreenDistance(int aX, int aY, double aLat, double aLon)
      {
        PointF location = PointFromLatLon(aLat, aLon);
        float distX = aX - location.X;
        float distY = aY - location.Y;
        return Math.Sqrt(distX * distX + distY * distY);
      }

      // Events Raised by Form

      protected override void OnMouseEnter(EventArgs e)
      {
        base.OnMouseEnter(e);
        // Taking focus on hover lets Ctrl+P and wheel zoom work without clicking first.
        Focus();
      }

      protected override void OnMouseLeave(EventArgs e)
      {
        base.OnMouseLeave(e);
        // Leaving the control ends any special mode, including the ruler and the compass edit, and
        // drops a mark being laid.
        if (mDrawMode != DrawMode.Normal)
          CancelLayMark();
      }

      /// <summary>
      /// A left click acts on the current mode: it lays the pending mark, continues a compass edit,
      /// picks a mark for the lay or drag tool, or in Normal mode tries the compass. Anything not
      /// acted on, including every non-left click, starts a pan drag instead.
      /// </summary>
      protected override void OnMouseDown(MouseEventArgs e)
      {
        base.OnMouseDown(e);

        bool handled = false;

        // Cleared on every press; OnMouseUp reads it to decide whether this click may start the
        // ruler.
        mMouseDownAction = false;

        if (e.Button == MouseButtons.Left)
        {
          // The lay modes always create a custom cursor, so both conditions hold only while a mark
          // is waiting to be placed.
          if ((mMark != null) && mCustomCursor)
          {
            LatLon newLocation = LatLonFromPoint(e.X, e.Y);
            // A click within the tolerance of a point landmark lands exactly on it.
            newLocation = SnapToLandMark(newLocation);
            switch (mDrawMode)
            {
              // First click of a new start line lays the start boat, then switches to the pin with
              // a pin cursor; the second click is handled by the default branch.
              case DrawMode.LayStartLine:
                mTrackDataList.EventData.StartBoat.Lay(newLocation.lat, newLocation.lon);
                CreateMarkCursor("Pin");
                mMark = mTrackDataList.EventData.StartPin;
                mDrawMode = DrawMode.LayStartPin;
                break;

              case DrawMode.LayFinishLine:
                mTrackDataList.EventData.FinishBoat.Lay(newLocation.lat, newLocation.lon);
                CreateMarkCursor("Pin");
                mMark = mTrackDataList.EventData.FinishPin;
                mDrawMode = DrawMode.LayFinishPin;
                break;

              // Laying a whole gate: the first click places end A, then the mode moves to end B
              // with B's name on the cursor.
              case DrawMode.LayGate:
                GateMark gm = mMark as GateMark;
                gm.GateA.Lay(newLocation.lat, newLocation.lon);
                CreateMarkCursor(gm.GateB.Name);
                mDrawMode = DrawMode.LayGate2;
                break;

              // A single gate end chosen through LayMark is placed, then the lay tool is ready for
              // the next mark.
              case DrawMode.LayGate1:
                GateMark gm1 = mMark as GateMark;
                gm1.GateA.Lay(newLocation.lat, newLocation.lon);
                StartMarkLayTool();
                break;

              case DrawMode.LayGate2:
                GateMark gm2 = mMark as GateMark;
                gm2.GateB.Lay(newLocation.lat, newLocation.lon);
                StartMarkLayTool();
                break;

              // The mark is captured before CancelLayMark clears mMark, then a drag position is
              // recorded at the click.
              case DrawMode.DragMark:
                CourseMark mark = mMark;
                CancelLayMark();
                DragMark(mark, newLocation);
                break;

              // The cached landmark with the same name is replaced so it draws at its new place
              // before the landmark list is reloaded. The mode stays LayLandmark, so each further
              // click moves it again until the mode is left.
              case DrawMode.LayLandmark:
                if (mCurrentLandMarks != null)
                {
                  for (int i = 0; i < mCurrentLandMarks.Count; ++i)
                  {
                    if (mCurrentLandMarks[i].Name == mMark.Name)
                    {
                      mCurrentLandMarks[i] = new LandMark(mMark.Name, newLocation.lat, newLocation.lon, mMark.MarkColor);
                      break;
                    }
                  }
                }
                mMark.Lay(newLocation.lat, newLocation.lon);
                break;

              // Single marks, start or finish ends after the line exists, and hazards are placed
              // here, and the lay tool is restored.
              default:
                if (mMark != null)
                {
                  mMark.Lay(newLocation.lat, newLocation.lon);
                  StartMarkLayTool();
                }
                break;
            }
            mMouseDownAction = true;
          }
          else if (mDrawMode == DrawMode.Compass)
          {
            // Clicking away from the compass ends the compass edit; the click does not pan.
            if (mCompass.OnMouseDown(ClientRectangle, (int)mTrackDataList.PlayerSettings.Rotation, e.X, e.Y) == CompassRose.EditMode.None)
            {
              mDrawMode = DrawMode.Normal;
              mMouseDownAction = true;
            }
          }
          else if (mDrawMode == DrawMode.LayTool)
          {
            // Lay tool: clicking near a mark starts laying it, which may first ask for
            // confirmation.
            CourseMark mark = FindMarkAtPoint(e.X, e.Y);
            if (mark != null)
              LayMark(mark);
          }
          else if (mDrawMode == DrawMode.DragTool)
          {
            // Drag tool: clicking near a mark selects it for a drag and shows its cursor; the next
            // click records the drag position.
            CourseMark mark = FindMarkAtPoint(e.X, e.Y);
            if (mark != null)
            {
              mMark = mark;
              CreateCursorForMark(mMark);
              mDrawMode = DrawMode.DragMark;
              Invalidate();
            }
          }
          else if (mDrawMode == DrawMode.Normal)
          {
            // The compass gets the first chance at the click; a hit starts a compass edit, a click
            // that ends an edit already in progress is consumed, and otherwise the click becomes a
            // pan.
            CompassRose.EditMode currentMode = mCompass.Mode;
            CompassRose.EditMode newMode = mCompass.OnMouseDown(ClientRectangle, (int)mTrackDataList.PlayerSettings.Rotation, e.X, e.Y);
            if (newMode != CompassRose.EditMode.None)
            {
              mDrawMode = DrawMode.Compass;
              mMouseDownAction = true;
            }
            else if (currentMode != CompassRose.EditMode.None)
            {
              mMouseDownAction = true;
            }
            else
            {
              handled = true;
            }
          }
        }
        else
        {
          handled = true;
        }

        if (handled)
        {
          // The drag starts from here; OnMouseMove updates the live offset and OnMouseUp folds it
          // into the pan shift.
          mDragMode = true;
          mStartDragMouseLocation = e.Location;
          mXDrag = 0;
          mYDrag = 0;
          if (!mCustomCursor)
            Cursor = Cursors.SizeAll;
        }

        // Repaint only when the click changed marks or modes; a plain pan start needs no repaint
        // until the mouse moves.
        if (mMouseDownAction)
          Invalidate();
      }

      protected override void OnMouseUp(MouseEventArgs e)
      {
        base.OnMouseUp(e);
        bool invalidate = false;

        // A custom lay or drag cursor stays in place; only the size-all or cross cursors are
        // reset.
        if (!mCustomCursor)
          Cursor = Cursors.Default;

        // Ending a compass edit applies the final rotation when the needle itself was being
        // turned, then returns to Normal.
        if ((e.Button == MouseButtons.Left) && (mDrawMode == DrawMode.Compass))
        {
          int rotation = mCompass.OnMouseUp(ClientRectangle, e.X, e.Y);
          if (mCompass.Mode == CompassRose.EditMode.Compass)
            mTrackDataList.PlayerSettings.Rotation = (float)rotation;

          mDrawMode = DrawMode.Normal;
          invalidate = true;
        }

        float distX = 0;
        float distY = 0;
        // A finished drag becomes part of the pan shift; for example a drag of (30, -12) px adds
        // 30 to mXShift and -12 to mYShift.
        if (mDragMode)
        {
          mXDrag = 0;
          mYDrag = 0;
          mDragMode = false;
          distX = e.X - mStartDragMouseLocation.X;
          distY = e.Y - mStartDragMouseLocation.Y;
          if (distX != 0.0F || distY != 0.0F)
          {
            mXShift += distX;
            mYShift += distY;
            invalidate = true;
          }
        }

        // A second click while the ruler is showing removes it.
        if (mDrawMode == DrawMode.DrawRuler)
        {
          mDrawMode = DrawMode.Normal;
          invalidate = true;
        }
        else if (!invalidate && !mMouseDownAction && distX == 0 && distY == 0 && e.Button == MouseButtons.Left && mDrawMode == DrawMode.Normal)
        {
          // A left click in Normal mode that did not move, did not touch the compass and did not
          // lay anything starts the ruler at that point.
          mDrawMode = DrawMode.DrawRuler;
          mStartRulerMouseLocation = e.Location;
          if (!mCustomCursor)
            Cursor = Cursors.Cross;
        }
        // Reset so the next click starts clean.
        mMouseDownAction = false;

        if (invalidate)
          Invalidate();
      }

      protected override void OnMouseDoubleClick(MouseEventArgs e)
      {
        base.OnMouseDoubleClick(e);
        // Drag to where we clicked
        float distX = e.X - mStartDragMouseLocation.X;
        // The offset is measured from the last press, which for a double click is the second
        // press.
        float distY = e.Y - mStartDragMouseLocation.Y;
        // Any drag still in progress is folded into the pan before centring.
        if (mDragMode)
        {
          mXDrag = 0;
          mYDrag = 0;
          mDragMode = false;
          if (distX != 0.0F || distY != 0.0F)
          {
            mXShift += distX;
            mYShift += distY;
          }
        }
        {
          // Pans so the clicked point moves to the screen centre; on an 800 px wide control a
          // click at x = 600 adds -200 to mXShift.
          mXShift += (ClientRectangle.Width / 2) - e.X;
          mYShift += (ClientRectangle.Height / 2) - e.Y;
          Invalidate();
        }
      }

      /// <summary>
      /// Stores the mouse position for the ruler and hover, and repaints only when something
      /// depends on the move.
      /// </summary>
      protected override void OnMouseMove(MouseEventArgs e)
      {
        base.OnMouseMove(e);
        mCurrentMouseLocation = e.Location;
        // While dragging, only the live offset changes, and PointFromLatLon adds it to every
        // position on the next paint.
        if (mDragMode)
        {
          mXDrag = e.X - mStartDragMouseLocation.X;
          mYDrag = e.Y - mStartDragMouseLocation.Y;

          if (mXDrag != 0.0F || mYDrag != 0.0F)
            Invalidate();
        }
        else
        {
          switch (mDrawMode)
          {
            // In Normal mode repaint only when the mouse is near an active boat's current
            // position, so DrawBoat can show that boat's verbose labels.
            case DrawMode.Normal:
              if (mTrackDataList != null)
              {
                for (int ix = 0; ix < mTrackDataList.Count; ix++)
                {
                  if (mTrackDataList[ix].IsActive)
                  {
                    Track track = mTrackDataList[ix].CurrentTrack;
                    if (track != null)
                    {
                      PointF screenPos = PointFromLatLon(track.CurrentLat, track.CurrentLon);
                      if (Math.Abs(e.X - screenPos.X) < mLocateResolution && Math.Abs(e.Y - screenPos.Y) < mLocateResolution)
                      {
                        Invalidate();
                        break;
                      }
                    }
                  }
                }
              }
              break;

            // Turning the compass rotates the chart live; the rotation is saved in PlayerSettings,
            // which every coordinate conversion reads.
            case DrawMode.Compass:
              if (mCompass.Mode == CompassRose.EditMode.Compass)
              {
                int rotation = mCompass.OnMouseMove(ClientRectangle, (int)mTrackDataList.PlayerSettings.Rotation, e.X, e.Y);
                if (rotation != mTrackDataList.PlayerSettings.Rotation)
                {
                  mTrackDataList.PlayerSettings.Rotation = (float)rotation;
                  Invalidate();
                }
              }
              else if (mCompass.Mode == CompassRose.EditMode.WindRotate)
              {
                mCompass.OnMouseMove(ClientRectangle, 0, e.X, e.Y);
                Invalidate();
              }
              break;

            // Ruler and lay modes draw lines to the mouse, so every move repaints.
            default:
              Invalidate();
              break;
          }
        }
      }

      protected override void OnMouseWheel(MouseEventArgs e)
      {
        base.OnMouseWheel(e);
        // Figure out a target zoom
        double zoom = mZoom + e.Delta * mZoomFactor / mWheelDelta;
        // Zooms below 1 are limited: with no rotation the floor is 1; with rotation the floor is
        // height/width, so an 800 by 600 control going to 0.6 is raised to 0.75.
        if (zoom < 1)
        {
          if (mTrackDataList.PlayerSettings.Rotation == 0.0F)
          {
            zoom = 1.0;
          }
          else if (zoom < ((double)ClientRectangle.Height / (double)ClientRectangle.Width))
          {
            Rectangle tr = ClientRectangle;
            zoom = ((double)tr.Height / (double)ClientRectangle.Width);
          }
        }

        // The wheel can reach 100, well past the slider's maximum of 10.
        if (zoom > mMaxZoom)
          zoom = mMaxZoom;

        Zoom(zoom);
      }

      protected override void OnResize(EventArgs e)
      {
        base.OnResize(e);
        if (mTrackDataList != null)
        {
          // The compass wind controls are dropped so they can be placed again at the new size;
          // ComputeScale then refits, resetting zoom and pan.
          mCompass.DestroyWindControls();
          ComputeScale();
          Invalidate();
        }
      }


      // Drawing

      protected override void OnPaint(PaintEventArgs e)
      {
        // Paints one of three screens: the logo when nothing is loaded, the postponed image and
        // message when the event is postponed, or the full chart once the view has been fitted.
        base.OnPaint(e);

        using (SolidBrush br = new SolidBrush(BackColor))
        {
          // Needed because the system does not erase the background for this control.
          e.Graphics.FillRectangle(br, e.ClipRectangle);
        }

        // Nothing to plot before Initialise, or when there are no tracks, no event and no current
        // landmark; the logo is skipped while the control is disabled.
        if (mZoomBar == null || mTrackDataList == null || (mTrackDataList.Count == 0 && mTrackDataList.EventData == null && mTrackDataList.CurrentLandMark == null))
        {
          if (Enabled)
          {
            Rectangle rect = new Rectangle(0, 0, mLogoImage.Width, mLogoImage.Height);
            rect.X = ClientRectangle.X + (ClientRectangle.Width - rect.Width) / 2;
            rect.Y = ClientRectangle.Y + (ClientRectangle.Height - rect.Height) / 2;

            ImageAttributes imageAttr = new ImageAttributes();
            try
            {
              e.Graphics.DrawImage(mLogoImage, rect, 0, 0, rect.Width, rect.Height, GraphicsUnit.Pixel, imageAttr);
            }
            finally
            {
              if (imageAttr != null)
                imageAttr.Dispose();
            }
          }
        }
        else if (mTrackDataList.EventData != null && mTrackDataList.EventData.UploadParms != null && mTrackDataList.EventData.UploadParms.State == PublishState.Postponed)
        {
          // A postponed event shows only the image and its message; no chart is drawn.
          Rectangle rect = new Rectangle(0, 0, mPostponeImage.Width, mPostponeImage.Height);
          rect.X = ClientRectangle.X + (ClientRectangle.Width - rect.Width) / 2;
          rect.Y = ClientRectangle.Y + (ClientRectangle.Height - rect.Height) / 2;

          ImageAttributes imageAttr = new ImageAttributes();
          try
          {
            e.Graphics.DrawImage(mPostponeImage, rect, 0, 0, rect.Width, rect.Height, GraphicsUnit.Pixel, imageAttr);
          }
          finally
          {
            if (imageAttr != null)
              imageAttr.Dispose();
          }

          string message = mTrackDataList.EventData.UploadParms.Message;
          if (!String.IsNullOrWhiteSpace(message))
          {
            Font dialogFont = new Font(mFont.FontFamily.Name, 16, FontStyle.Bold);
            try
            {
              // The message is roughly centred at 5 px per character, so a 20-character message
              // starts 100 px left of the middle.
              e.Graphics.DrawString(message, dialogFont, Brushes.Black, ClientRectangle.Width / 2 - 5 * message.Length, rect.Y + rect.Height + 32);
            }
            finally
            {
              if (dialogFont != null)
                dialogFont.Dispose();
            }
          }
        }
        else if (mXFact != 1.0 && mZoomBar != null && mTrackDataList != null)
        {
          // The mXFact check keeps the chart hidden until ComputeScale has fitted the view.
          DrawAll(e.Graphics);
        }
      }

      public void DrawAll(Graphics aGraphics)
      {
        aGraphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;

        // View tracking runs first so the shifts it sets apply to everything drawn in this frame.
        switch (mPlayMode)
        {
          case PlayMode.Track:
            TrackCurrentBoat();
            break;

          case PlayMode.Auto:
            AutoTrackBoats(aGraphics);
            break;
        }

        // Map tiles and landmarks go first so marks, tracks and boats draw over them.
        DrawLandMarks(aGraphics);

        // An orange frame 4 px wide and a label near the bottom right show that tracks are
        // synchronised at a leg.
        if (mTrackDataList.SynchroniseTracks)
        {
          using (Pen p = new Pen(Brushes.OrangeRed, 4))
          {
            aGraphics.DrawRectangle(p, 1, 1, ClientRectangle.Width - 2, ClientRectangle.Height - 2);
            aGraphics.DrawString("Synchronised at beginning of Leg " + mTrackDataList.SyncLeg, mFont, Brushes.OrangeRed, ClientRectangle.Width - 180, ClientRectangle.Height - 16);
          }
        }
        Track track = mTrackDataList.CurrentTrack;
        if (track != null)
        {
          // A white disc 32 px across, about 70% opaque (alpha 178 of 255), marks the current boat
          // before it is drawn over it.
          PointF screenPos = PointFromLatLon(track.CurrentLat, track.CurrentLon);
          using (Brush b = new SolidBrush(Color.FromArgb(178, 255, 255, 255)))
          {
            aGraphics.FillEllipse(b, screenPos.X - 16, screenPos.Y - 16, 32, 32);
          }
        }

        WindData.WindEntry wind = mTrackDataList.CurrentWind;
        // A nonzero time offset on the wind entry is passed to the compass as a flag.
        bool setupOffset = wind.TimeOffset.TotalSeconds != 0;

        mCompass.Draw(aGraphics, ClientRectangle, (int)mTrackDataList.PlayerSettings.Rotation, wind.Bearing, wind.SpeedKmh, setupOffset);

        string status = string.Empty;

        // Jury mode labels the status only when no draw mode supplies its own text.
        if (mTrackDataList.PlayerSettings.JuryMode)
          status = "JURY MODE";

        Brush textBrush = new SolidBrush(ForeColor);

        // Each mode sets its status text; modes with a reference point also draw a ruler from it
        // to the mouse and add distance and bearing.
        switch (mDrawMode)
        {
          case DrawMode.LayStartLine:
            status = "Position the Start Boat";
            break;

          case DrawMode.LayStartBoat:
            {
              CourseMark cm = mTrackDataList.EventData.StartPin;
              status = "Lay the Start Boat:" + DrawDistanceRuler(aGraphics, Color.Gray, PointFromLatLon(cm.Lat, cm.Lon), mCurrentMouseLocation);
              break;
            }

          case DrawMode.LayStartPin:
            {
              CourseMark cm = mTrackDataList.EventData.StartBoat;
              status = "Lay the Start Pin:" + DrawDistanceRuler(aGraphics, Color.Gray, PointFromLatLon(cm.Lat, cm.Lon), mCurrentMouseLocation);
              break;
            }

          case DrawMode.LayFinishLine:
            status = "Position the Finish Boat";
            break;

          case DrawMode.LayFinishBoat:
            {
              CourseMark cm = mTrackDataList.EventData.FinishPin;
              status = "Lay the Finish Boat:" + DrawDistanceRuler(aGraphics, Color.Gray, PointFromLatLon(cm.Lat, cm.Lon), mCurrentMouseLocation);
              break;
            }

          case DrawMode.LayFinishPin:
            {
              CourseMark cm = mTrackDataList.EventData.FinishBoat;
              status = "Lay the Finish Pin:" + DrawDistanceRuler(aGraphics, Color.Gray, PointFromLatLon(cm.Lat, cm.Lon), mCurrentMouseLocation);
              break;
            }

          case DrawMode.LayGate:
            {
              status = "Lay first Gate of " + mMark.Name;
              break;
            }

          case DrawMode.LayGate1:
            {
              GateMark gm = mMark as GateMark;
              status = "Lay Gate " + gm.GateA.Name + ":";
              status += DrawDistanceRuler(aGraphics, Color.Gray, PointFromLatLon(gm.GateB.Lat, gm.GateB.Lon), mCurrentMouseLocation);
              break;
            }

          case DrawMode.LayGate2:
            {
              GateMark gm = mMark as GateMark;
              status = "Lay Gate " + gm.GateB.Name + ":";
              status += DrawDistanceRuler(aGraphics, Color.Gray, PointFromLatLon(gm.GateA.Lat, gm.GateA.Lon), mCurrentMouseLocation);
              break;
            }

          case DrawMode.LayLandmark:
            {
              status = "Lay Landmark " + mMark.Name;
              break;
            }

          case DrawMode.LayMark:
            status = "Lay Mark " + mMark.Name;
            break;

          case DrawMode.LayTool:
            status = "Click on a mark to Lay";
            break;

          case DrawMode.DragTool:
            status = "Click on a mark to Drag during replay";
            break;

          case DrawMode.DragMark:
            status = "Drag " + mMark.Name + " during replay:" + DrawDistanceRuler(aGraphics, Color.Gray, PointFromLatLon(mMark.Lat, mMark.Lon), mCurrentMouseLocation);
            DrawMarkTrack(aGraphics, mMark);
            break;

          case DrawMode.DrawRuler:
            status = "Ruler:" + DrawDistanceRuler(aGraphics, Color.Gray, mStartRulerMouseLocation, mCurrentMouseLocation);
            break;
        }

        // Status is drawn bold at 14 pt in the top-left corner.
        if (status.Length > 0)
        {
          Font statusFont = new Font(mFont.FontFamily.Name, 14, FontStyle.Bold);
          try
          {
            aGraphics.DrawString(status, statusFont, textBrush, new Point(2, 2));
          }
          finally
          {
            if (statusFont != null)
              statusFont.Dispose();
          }
        }

        aGraphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;

        // Order sets the layering: scale bar, marks, course line, guides, then background boats
        // and finally the active boats on top.
        DrawScale(aGraphics);
        DrawMarks(aGraphics);

        DrawCourse(aGraphics);

        try
        {
          //
          // Draw the boats
          //
          // Start with the background boats
          // Known leak in Mono for graphics - may run out of memory
          aGraphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.None;
          // Guides are drawn without antialiasing.
          DrawGuides(aGraphics);
          aGraphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;

          // Visibility is judged at the current track's replay time, falling back to the wall
          // clock when there is no current track.
          DateTime now = DateTime.Now;
          if (mTrackDataList.CurrentTrack != null)
            now = mTrackDataList.CurrentTrack.CurrentRecord.utc;

          // Tracks covering the current time are drawn as recent points in jury mode, or as grey
          // boats without labels when inactive.
          for (int ix = 0; ix < mTrackDataList.Count; ix++)
          {
            TrackData td = mTrackDataList[ix];
            track = td.CurrentTrack;
            bool inRange = track != null && track.FirstRecord.utc <= now && track.LastRecord.utc >= now;
            if (inRange)
            {
              if (mTrackDataList.PlayerSettings.JuryMode)
              {
                DrawJuryPoints(aGraphics, td);
              }
              else if (!td.IsActive)
              {
                DrawBoat(aGraphics, ix, td, Color.DarkGray, false);
              }
            }
          }

          if (!mTrackDataList.PlayerSettings.JuryMode)
          {
            // Now draw the foreground
            DateTime viewStart = now + TimeSpan.FromMinutes(3);
            // The foreground window runs from six minutes before to three minutes after the
            // current time; at 12:00 a track shows if it starts before 12:03 and ends after 11:54.
            DateTime viewEnd = now;
            // Only real dates are moved back, which also keeps the subtraction from going below
            // DateTime.MinValue, where it would throw.
            if (now.Year > 2000)
              viewEnd = now - TimeSpan.FromMinutes(6);

            for (int ix = 0; ix < mTrackDataList.Count; ix++)
            {
              TrackData td = mTrackDataList[ix];
              track = td.CurrentTrack;
              // Active boats get their track line and a labelled boat in their own colour.
              if (td.IsActive && track != null && track.FirstRecord.utc < viewStart && track.LastRecord.utc > viewEnd)
              {
                Color lineColor = Color.FromName(td.Trackee.LineColor);
                DrawTrack(aGraphics, td, lineColor);
                DrawBoat(aGraphics, ix, td, lineColor, true);
              }
            }
          }
        }
        catch (OutOfMemoryException)
        {
          // continue on
        }

        // Loading text is drawn large under the logo position.
        if (!string.IsNullOrEmpty(mLoadText))
        {
          Font loadFont = new Font(mFont.FontFamily.Name, 28, FontStyle.Bold);
          try
          {
            aGraphics.DrawString(mLoadText, loadFont, System.Drawing.Brushes.White, new Point(20, ClientRectangle.Height / 2 + mLogoImage.Height / 2 + 30));
          }
          finally
          {
            if (loadFont != null)
              loadFont.Dispose();
          }
        }

        textBrush.Dispose();
      }

      /// <summary>
      /// Returns distance and bearing text for the status line and draws the ruler: a line from
      /// start to end, a 12 px cross at the start, and the start's coordinates beside it.
      /// </summary>
      string DrawDistanceRuler(Graphics aGraphics, Color aColor, PointF aStartLocation, PointF aEndLocation)
      {
        LatLon p1 = LatLonFromPoint(aStartLocation.X, aStartLocation.Y);
        LatLon p2 = LatLonFromPoint(aEndLocation.X, aEndLocation.Y);
        double distance = TtMath.ComputeDistance(p1.lat, p1.lon, p2.lat, p2.lon);
        double angle = TtMath.ComputeAngle(p1.lat, p1.lon, p2.lat, p2.lon);

        string result = string.Empty;
        // Text is left empty when either result is NaN, but the line and coordinates are still
        // drawn.
        if (!double.IsNaN(distance) && !double.IsNaN(angle))
        {
          // Rally events use nautical miles unless the rally setting asks for the default units;
          // otherwise metres or feet are shown with nautical miles beside them.
          if (mTrackDataList.EventType == EventData.EventType.Rally && !Settings.RallyUseDefaultLengthUnits)
          {
            result = string.Format(" distance: {0,1:F3}Nm, bearing: {1,1:F0} deg", TtMath.LengthNMFromMeter(distance), angle);
          }
          else if (Settings.DefaultLengthUnits == Settings.LengthUnits.Meters)
          {
            result = string.Format(" distance: {0,1:F0}m ({1,1:F3}NM), bearing: {2,1:F0} deg", distance, TtMath.LengthNMFromMeter(distance), angle);
          }
          else
          {
            result = string.Format(" distance: {0,1:F0}ft ({1,1:F3}NM), bearing: {2,1:F0} deg", TtMath.LengthFeet(distance), TtMath.LengthNMFromMeter(distance), angle);
          }
        }

        using (Brush b = new SolidBrush(Color.DimGray))
        {
          aGraphics.DrawString(string.Format("[{0}, {1}]", TtMath.FormatLongitude(p1.lon), TtMath.FormatLatitude(p1.lat)), mFont, b, aStartLocation.X - 8, aStartLocation.Y + 8);
        }
        using (Pen p = new Pen(aColor, 1))
        {
          p.DashStyle = DashStyle.Solid;
          aGraphics.DrawLine(p, aStartLocation, aEndLocation);
          aGraphics.DrawLine(p, new PointF(aStartLocation.X - 6, aStartLocation.Y), new PointF(aStartLocation.X + 6, aStartLocation.Y));
          aGraphics.DrawLine(p, new PointF(aStartLocation.X, aStartLocation.Y - 6), new PointF(aStartLocation.X, aStartLocation.Y + 6));
        }
        return result;
      }

      public void DrawMarkTrack(Graphics aGraphics, CourseMark aMark)
      {
        // Draws each stored drag position as a grey dot numbered from 1, joined in order by dotted
        // lines.
        LatLon[] positions = aMark.GetPositions();
        if (positions == null || positions.Length < 1)
          return;

        aMark.GetPositionOffsets();

        PointF lastPoint = PointFromLatLon(aMark.Lat, aMark.Lon);

        using (Pen p = new Pen(Color.Gray, 1))
        {
          p.DashStyle = DashStyle.Dot;
          for (int i = 0; i < positions.Length; ++i)
          {
            PointF location = PointFromLatLon(positions[i].lat, positions[i].lon);
            aGraphics.FillEllipse(Brushes.Gray, location.X - 3, location.Y - 3, 6, 6);
            aGraphics.DrawString((i + 1).ToString(), mFont, Brushes.Gray, location.X + 4, location.Y + 2);
            // The first position has no line; each later one joins the one before it.
            if (i > 0)
              aGraphics.DrawLine(p, lastPoint, location);
            lastPoint = location;
          }
        }
      }

      #endregion Event handlers

      #region Private Methods

      // Scaling - provide a 20 pixel margin to allow balance in resizing the form.

      private void ComputeScale()
      {
        // Fits all data into the window: it resets zoom, pan and drag, gathers the bounds of the
        // tracks or the event's default position, widens flat bounds, reloads landmarks and sets
        // the per-axis scale. Leaving early keeps mXFact at 1.0, so the chart is not drawn.
        mObserveZoomChanged = false;

        mZoomBar.Value = 1.0;
        mZoomBar.Enabled = true;
        mZoom = 1.0;

        mYShift = 0;
        mXShift = 0;
        mYDrag = 0;
        mXDrag = 0;

        mXFact = 1.0;
        mYFact = 1.0;

        mObserveZoomChanged = true;

        // Cleared so nothing uses a list from the previous data before it is reloaded below.
        mCurrentLandMarks = null;

        //
        // Compute the area covered by the data
        //
        TrackBounds trackBounds = new TrackBounds();
        trackBounds.Initialize();
        trackBounds.AddTdList(mTrackDataList);
        // No track positions: fall back to the event's default point, or give up when there is no
        // event either.
        if (trackBounds.IsEmpty)
        {
          if (mTrackDataList.EventData == null)
            return;

          // No track so we need to dream up some dummy limits
          trackBounds.MinLat = trackBounds.MaxLat = mTrackDataList.EventData.DefaultLat;
          trackBounds.MinLon = trackBounds.MaxLon = mTrackDataList.EventData.DefaultLon;
        }

        // We will have a very compressed display if all points are the same.
        // Blow it up a bit to avoid such tyranny !
        if (trackBounds.MaxLat - trackBounds.MinLat < 0.001)
        {
          // Spans under 0.001 degrees are widened by 2000 m on each side, so a single point still
          // gives a usable area.
          trackBounds.MinLat = trackBounds.MinLat - TtMath.ComputeLatOffset(2000.0);
          trackBounds.MaxLat = trackBounds.MaxLat + TtMath.ComputeLatOffset(2000.0);
        }
        if (trackBounds.MaxLon - trackBounds.MinLon < 0.001)
        {
          trackBounds.MinLon = trackBounds.MinLon - TtMath.ComputeLonOffset(trackBounds.MinLat, 2000.0);
          trackBounds.MaxLon = trackBounds.MaxLon + TtMath.ComputeLonOffset(trackBounds.MinLat, 2000.0);
        }

        // With no tracks, a margin is added around marks or the default point.
        if (mTrackDataList.Count == 0)
          trackBounds.AddMargin(20, 0);

        // Scale to fit the track into the window
        mMinLat = trackBounds.MinLat;
        // The scale origin is the bottom-left corner of the final bounds.
        mMinLon = trackBounds.MinLon;
        mLatDist = trackBounds.MaxLat - mMinLat;
        mLonDist = trackBounds.MaxLon - mMinLon;

        // Landmarks are chosen for these bounds.
        GetLandMarks(trackBounds);

        // During testing we saw a 1kMetre difference between NE and the other corners - close enough
        // Work on the middle for even scaling
        mXFactAdjust = Math.Cos(trackBounds.MaxLat / 57.3);
        // Pixels per degree needed to fit the latitude span into the height.
        mYFact = ClientRectangle.Height / mLatDist;
        // Scale delayed to here as the x adjust was distorting our mixed scaling.
        mXFact = ClientRectangle.Width / (mLonDist * mXFactAdjust);

        // The smaller factor is used on both axes so the whole area fits and metres per pixel
        // match.
        if (mXFact < mYFact)
        {
          mYFact = mXFact;
        }
        else
        {
          mXFact = mYFact;
        }
        // Worked case: 800 by 600 px, spans of 0.01 lat and 0.02 lon at 50 degrees (cos 0.643):
        // lat needs 60000, lon needs about 62200, so both become 60000 and mXFact ends near 38580
        // pixels per degree of longitude.
        mXFact *= mXFactAdjust;
      }

      void GetLandMarks(TrackBounds aBounds)
      {
        // Picks the landmarks inside the bounds, loads bitmaps for any image landmarks not yet
        // cached, and adds the current landmark if it is missing.
        mCurrentLandMarks = mTrackDataList.LandMarks.FindLandMarks(aBounds);

        // Check whether the current landmark is already listed
        bool found = false;
        foreach (ILandMark lm in mCurrentLandMarks)
        {
          if (lm is LandMarkImage)
          {
            if (mBitMaps == null)
              mBitMaps = new Dictionary<string, Bitmap>();

            LandMarkImage im = (LandMarkImage)lm;
            // Files that cannot be loaded are skipped quietly; with no cached bitmap the image
            // landmark is not drawn.
            if (!mBitMaps.ContainsKey(im.ImagePath))
              try
              {
                Bitmap map = new Bitmap(im.ImagePath);
                mBitMaps.Add(im.ImagePath, map);
              }
              catch (Exception)
              {
              }
          }
          else if (lm is LandMark)
          {
            // Only point landmarks are compared with the current landmark, by name.
            if (mTrackDataList.CurrentLandMark != null && mTrackDataList.CurrentLandMark.Name == lm.Name)
              found = true;
          }
        }

        // Ensure we always show the current course mark
        if (!found && mTrackDataList.CurrentLandMark != null)
        {
          // Keeps the current landmark visible even when it lies outside the bounds.
          mCurrentLandMarks.Add(mTrackDataList.CurrentLandMark);
        }
      }

      /// <summary>
      /// Track mode: moves the pan so the current boat, or the start or finish line, drifts toward
      /// the screen centre, and holds still while the next mark is in view.
      /// </summary>
      private void TrackCurrentBoat()
      {
        Track track = mTrackDataList.CurrentTrack;
        if (track == null)
          return;

        // Track the "current" track
        float oldDragX = mXDrag;
        // Live drag is zeroed so positions are computed without it and restored at the end, so a
        // drag in progress still shows on top of the tracking.
        mXDrag = 0;
        float oldDragY = mYDrag;
        mYDrag = 0;
        float oldX = mXShift;
        float oldY = mYShift;
        float shiftX;
        float shiftY;

        // Centre the track except while the next mark is in view
        if (track.InCourse || mTrackDataList.EventData == null || !mTrackDataList.IsRaceEvent)
        {
          // Following the boat while racing, or always outside race events.
          PointF screenPos = PointFromLatLon(track.CurrentLat, track.CurrentLon);
          // Once the view is held, it stays held until the boat gets within 10% of the edge.
          if (mSuspendAutoTrack > 0 && !InView(screenPos.X, screenPos.Y, 10))
          {
            mSuspendAutoTrack = 0;
          }

          // The next mark is the mark for CurrentLeg - 1; once it is inside the central area (15%
          // inset), the view stops moving so the approach to the mark can be watched.
          if (mSuspendAutoTrack == 0 && mTrackDataList.EventData != null)
          {
            CourseMark mark = mTrackDataList.EventData.GetMarkByIndex(track.CurrentLeg - 1);
            if (mark != null)
            {
              PointF waypoint = PointFromLatLon(mark.Lat, mark.Lon);

              if (InView(waypoint.X, waypoint.Y, 15))
              {
                mSuspendAutoTrack = 1;
              }
            }
          }

          // Holding keeps the old shift; the halfway step below then changes nothing.
          if (mSuspendAutoTrack > 0)
          {
            // Remain still
            shiftX = oldX;
            shiftY = oldY;
          }
          else
          {
            // The shift needed to centre the boat is measured from its unpanned position.
            mXShift = 0;
            mYShift = 0;
            screenPos = PointFromLatLon(track.CurrentLat, track.CurrentLon);
            shiftX = ClientRectangle.Width / 2 - screenPos.X;
            shiftY = ClientRectangle.Height / 2 - screenPos.Y;
          }
        }
        else
        {
          if (track.CurrentLeg == 0)
          {
            // Pre-Start - track the start line position
            mSuspendAutoTrack = 1;
            // Before the start the view centres on the midpoint of the start line and holds.
            mXShift = 0;
            mYShift = 0;
            CourseMark mark1 = mTrackDataList.EventData.StartBoat;
            CourseMark mark2 = mTrackDataList.EventData.StartPin;
            PointF waypoint = PointFromLatLon((mark1.Lat + mark2.Lat) / 2.0, (mark1.Lon + mark2.Lon) / 2.0);
            shiftX = ClientRectangle.Width / 2 - waypoint.X;
            shiftY = ClientRectangle.Height / 2 - waypoint.Y;
          }
          else
          {
            // Floundering boats at the finish - track the finish mark position
            mSuspendAutoTrack = 0;
            // After the course the view centres on the midpoint of the finish line.
            mXShift = 0;
            mYShift = 0;
            CourseMark mark1 = mTrackDataList.EventData.FinishBoat;
            CourseMark mark2 = mTrackDataList.EventData.FinishPin;
            PointF waypoint = PointFromLatLon((mark1.Lat + mark2.Lat) / 2.0, (mark1.Lon + mark2.Lon) / 2.0);
            shiftX = ClientRectangle.Width / 2 - waypoint.X;
            shiftY = ClientRectangle.Height / 2 - waypoint.Y;
          }
        }

        // Slow adjust to new drift position.
        mXShift = oldX + (shiftX - oldX) / 2.0F;
        // Each frame moves halfway to the target, so a shift that should go from 0 to 100 goes 50,
        // 75, 87.5 and so on, easing the motion.
        mYShift = oldY + (shiftY - oldY) / 2.0F;

        // Restore Drag values that pertain to user input that are serve as position adjustment for replays
        mXDrag = oldDragX;
        // Restoring the drag keeps an in-progress pan on top of the tracking.
        mYDrag = oldDragY;
      }

      /// <summary>
      /// Auto mode during playback of Sailing events: frames the start before the gun, the leading
      /// group along the leg while racing, and the finish line at the end, changing playback speed
      /// and zoom for each phase.
      /// </summary>
      private void AutoTrackBoats(Graphics aGraphics)
      {
        if (!mNavigator.Playing)
          return;

        EventData eventData = mTrackDataList.EventData;

        // Auto tracking is for Tacking Duel only
        if (eventData == null || mTrackDataList.EventType != EventData.EventType.Sailing)      // Tacking Duel
          return;

        // The leader is the first ranking; with no rankings nothing moves.
        System.Collections.Generic.IList<PlaceRank> rankings = mTrackDataList.Placings.Rankings;
        if (rankings.Count == 0)
          return;

        // The hold flag used by Track mode is cleared, so switching back to Track starts fresh.
        mSuspendAutoTrack = 0;
        Track leadTrack = mTrackDataList[rankings[0].Index].CurrentTrack;

        // As in Track mode, live drag is excluded while positions are computed and restored
        // afterwards.
        float oldDragX = mXDrag;
        mXDrag = 0;
        float oldDragY = mYDrag;
        mYDrag = 0;
        float oldX = mXShift;
        float oldY = mYShift;
        float shiftX = oldX;
        float shiftY = oldY;

        // Start with a n empty bounds which will be filled in below with the tracks of interest
        TrackBounds trackBounds = new TrackBounds();
        // Each phase adds the positions that must fit on screen; when setZoom is set, the zoom is
        // fitted to them at the end.
        trackBounds.Initialize();
        bool setZoom = false;
        double currentZoomFactor = 1;

        // Center the tracks in one of three preset modes depending on where we are in the race
        DateTime eventStart = eventData.StartTime;
        // Pre-start phase: the leader has not started and the course has marks.
        if (leadTrack.CurrentLeg == 0 && eventData.Course.Count > 0)
        {
          // Show the start
          mXShift = 0;
          mYShift = 0;
          TimeSpan interval = eventStart - leadTrack.CurrentRecord.utc;
          int seconds = (int)interval.TotalSeconds;

          // More than four minutes before the start: normal speed and, when asked, the chart turns
          // toward the first mark.
          if (seconds > 240)  // Early limit on pre-start
          {
            mNavigator.PlaySpeedMode = Navigator.PlayMode.Normal;

            // Rotate to set up for the start
            if (eventData.RotateAutoReplay)
            {
              CourseMark firstMark = eventData.GetMarkByIndex(0);
              float startAngle = (float)TtMath.ComputeAngle((eventData.StartBoat.Lat + eventData.StartPin.Lat) / 2, (eventData.StartBoat.Lon + eventData.StartPin.Lon) / 2, firstMark.Lat, firstMark.Lon);
              float rotateAngle = 360 - startAngle;
              // A third of the remaining turn is applied each frame: from 0 toward 270 the
              // rotation goes to 90, then 150, then 190, and so on.
              float delta = rotateAngle - mTrackDataList.PlayerSettings.Rotation;

              mTrackDataList.PlayerSettings.Rotation = (float)TtMath.AddAngles(mTrackDataList.PlayerSettings.Rotation, delta / 3);
            }

            // Later the zoom is multiplied by this factor, at most doubling per frame: zoom 4 goes
            // straight to 1, zoom 0.25 goes to 0.5 then 1.
            currentZoomFactor = 1.0 / mZoom;
          }
          else
          {
            // Inside two minutes playback slows down.
            if (seconds < 120)
              mNavigator.PlaySpeedMode = Navigator.PlayMode.Slow;

            // Centre the tracks on the start in a zoom zoom context
            trackBounds.AddLatLon(eventData.StartBoat.Lat, eventData.StartBoat.Lon);
            trackBounds.AddLatLon(eventData.StartPin.Lat, eventData.StartPin.Lon);

            // The margin shrinks toward the gun: 200 s before gives 140, and under 60 s it stays
            // at 40, so the view closes in on the line.
            int margin = seconds >= 60 ? 40 + seconds / 2 : 40;
            trackBounds.AddMargin(margin, 0);
            setZoom = true;
          }
          // In this phase the view is centred on the start line midpoint.
          PointF waypoint = PointFromLatLon((eventData.StartBoat.Lat + eventData.StartPin.Lat) / 2.0, (eventData.StartBoat.Lon + eventData.StartPin.Lon) / 2.0);
          shiftX = ClientRectangle.Width / 2 - waypoint.X;
          shiftY = ClientRectangle.Height / 2 - waypoint.Y;
        }
        else if (leadTrack.InCourse)
        {
          // Center around the lead boats as long as they are all in the course
          int count = rankings.Count;
          // Only the leading group is framed: 12 boats give 8, 50 give 25, 7 give 6, 5 or fewer
          // give all, and more than 60 give 30.
          if (count > 60)
            count = 30;
          else if (count > 40)
            count /= 2;
          else if (count > 10)
            count = count * 2 / 3;
          else if (count > 5)
            count--;

          int headLeg = leadTrack.CurrentLeg;
          int trailLeg = headLeg;
          // If any boat in the group is still on an earlier leg, the group spans a mark rounding.
          for (int ix = 1; ix < count; ++ix)
          {
            int legNum = mTrackDataList[rankings[ix].Index].CurrentTrack.CurrentLeg;
            if (legNum < headLeg)
            {
              trailLeg = headLeg - 1;
              break;
            }
          }

          CourseMark markOfInterest = mTrackDataList.EventData.GetMarkByIndex(trailLeg);

          // A rounding in progress slows playback down.
          if (trailLeg != headLeg)
          {
            mNavigator.PlaySpeedMode = Navigator.PlayMode.Slow;
          }
          else
          {
            // Just after the start, normal speed resumes once two minutes have passed.
            if (leadTrack.CurrentLeg == 1) // right at the start
            {
              TimeSpan delta = leadTrack.CurrentRecord.utc - eventStart;
              int seconds = (int)delta.TotalSeconds;
              if (seconds > 120)  // Out to sea normal speed
                mNavigator.PlaySpeedMode = Navigator.PlayMode.Normal;
            }
            else
            {
              mNavigator.PlaySpeedMode = Navigator.PlayMode.Normal;
            }
          }

          // weight the average position towards the leader to add some more "drift" and to keep the players closer to the center of the display...
          double totalWeight = 0.0F;
          // Leader-weighted average: with 3 boats the weights are 3, 2 and 1, so the leader counts
          // for half the total of 6.
          double sumLat = 0.0F;
          double sumLon = 0.0F;
          double index = count;
          for (int ix = 0; ix < count; ++ix)
          {
            totalWeight += index;
            double trackLat = mTrackDataList[rankings[ix].Index].CurrentTrack.CurrentLat;
            double trackLon = mTrackDataList[rankings[ix].Index].CurrentTrack.CurrentLon;
            trackBounds.AddLatLon(trackLat, trackLon);
            sumLat += trackLat * index;
            sumLon += trackLon * index;
            index--;
          }
          double lat = sumLat / totalWeight;
          double lon = sumLon / totalWeight;

          LatLon line0 = null;
          LatLon line1 = null;

          // The leg starts at the start line midpoint on leg 1, otherwise at the previous mark.
          if (headLeg == 1)
            line0 = new LatLon((eventData.StartBoat.Lat + eventData.StartPin.Lat) / 2.0, (eventData.StartBoat.Lon + eventData.StartPin.Lon) / 2.0);
          else
          {
            CourseMark mark = eventData.GetMarkByIndex(headLeg - 2);
            line0 = new LatLon(mark.Lat, mark.Lon);
          }

          // The leg ends at the finish line midpoint on the last leg, otherwise at the next mark.
          if (headLeg == 1 + eventData.Course.Count)
            line1 = new LatLon((eventData.FinishBoat.Lat + eventData.FinishPin.Lat) / 2.0, (eventData.FinishBoat.Lon + eventData.FinishPin.Lon) / 2.0);
          else
          {
            CourseMark mark = eventData.GetMarkByIndex(headLeg - 1);
            line1 = new LatLon(mark.Lat, mark.Lon);
          }

          // Find the angle of the current leg, the angle of the player leg, compute the veer between them
          // then use the cosine of the veer to get the distance off the primary course bearing.
          double primary = TtMath.ComputeAngle(line0.lat, line0.lon, line1.lat, line1.lon);
          // Bearing from the leg start to the weighted centre, compared with the leg bearing.
          double current = TtMath.ComputeAngle(line0.lat, line0.lon, lat, lon);
          double veer = TtMath.Veer(current, primary);
          double distance = TtMath.ComputeDistance(line0.lat, line0.lon, lat, lon);
          // Distance of the centre along the leg: a boat group 1000 m from the leg start, 60
          // degrees off the leg bearing, gives 500 m.
          double distanceOff = Math.Abs(distance * Math.Cos(TtMath.DegreesToRadians(veer)));

          double latMid;
          double lonMid;
          // The view centres on that point on the leg line, so the group is shown along the course
          // rather than drifting sideways.
          TtMath.ComputeLatLon(line0.lat, line0.lon, distanceOff, primary, out latMid, out lonMid);

          mXShift = 0;
          mYShift = 0;
          PointF mid = PointFromLatLon(latMid, lonMid);
          shiftX = ClientRectangle.Width / 2 - mid.X;
          shiftY = ClientRectangle.Height / 2 - mid.Y;
          // The group's positions plus a margin decide the zoom.
          trackBounds.AddMargin(80, 0);
          setZoom = true;
        }
        else
        {
          // At the finish
          mXShift = 0;
          // Finish phase: centre on the finish line, fit both ends with a wide margin and slow
          // playback.
          mYShift = 0;
          CourseMark mark1 = mTrackDataList.EventData.FinishBoat;
          CourseMark mark2 = mTrackDataList.EventData.FinishPin;
          PointF waypoint = PointFromLatLon((mark1.Lat + mark2.Lat) / 2.0, (mark1.Lon + mark2.Lon) / 2.0);
          shiftX = ClientRectangle.Width / 2 - waypoint.X;
          shiftY = ClientRectangle.Height / 2 - waypoint.Y;
          trackBounds.AddLatLon(mark1.Lat, mark1.Lon);
          trackBounds.AddLatLon(mark2.Lat, mark2.Lon);
          trackBounds.AddMargin(160, 0);
          setZoom = true;
          mNavigator.PlaySpeedMode = Navigator.PlayMode.Slow;
        }

        // Unlike Track mode, the full move is taken at once.
        float deltaX = shiftX - oldX;
        float deltaY = shiftY - oldY;
        mXShift = oldX + deltaX;
        mYShift = oldY + deltaY;

        // Live drag goes back on top.
        mXDrag = oldDragX;
        mYDrag = oldDragY;

        if (setZoom)
        {
          // Zoom to fit the bounds we have defined when the change exceeds 30%
          double zoom = GetZoomToFitBounds(trackBounds);

          // Limit the zoom in so users are not lost at the race start
          if (zoom > 8)
          {
            zoom = 8.0;
          }
          // Zoom changes only when the fit differs by more than 30%: at zoom 4, a fit of 5 (25%)
          // is ignored and a fit of 6 (50%) is applied, which stops small steps each frame.
          if (Math.Abs(zoom - mZoom) / mZoom > 0.3)
          {
            PerformZoom(zoom);
            return;
          }
        }
        else if (currentZoomFactor != 1.0)
        {
          // Start using adjusted zoom values
          if (currentZoomFactor > 2)
            currentZoomFactor = 2;
          // The multiplier is capped at 2, so the zoom at most doubles per frame.
          PerformZoom((double)mZoom * currentZoomFactor);
        }
      }

      private void DrawScale(Graphics aGraphics)
      {
        int x = 10;
        int y = ClientRectangle.Height - 10;
        double length = 300;   // A nice ruler length - in any units
        LatLon p1 = LatLonFromPoint(x, y);
        LatLon p2 = LatLonFromPoint(x + (int)length, y);
        double meters = TtMath.ComputeDistance(p1.lat, p1.lon, p2.lat, p2.lon);

        // Below 0.5 m or above 500 km nothing is drawn.
        if (meters < 0.5 || meters > 500000.0)
          return;

        string units = string.Empty;
        // Metric case: 300 px covering 450 m gives the 100m unit and a bar of 300 / 4.5, about 66
        // px; from 100 km upward no unit matches, so the bar stays 300 px with no label.
        if (Settings.DefaultLengthUnits == Settings.LengthUnits.Meters)
        {
          // Scale to a nice round value
          if (meters < 10.0)
          {
            units = "1m";
            length = length / meters;
          }
          else if (meters < 100.0)
          {
            units = "10m";
            length = length / (meters / 10.0);
          }
          else if (meters < 1000)
          {
            units = "100m";
            length = length / (meters / 100.0);
          }
          else if (meters < 10000.0)
          {
            units = "1km";
            length = length / (meters / 1000.0);
          }
          else if (meters < 100000.0)
          {
            units = "10km";
            length = length / (meters / 10000.0);
          }
        }
        else if (Settings.DefaultLengthUnits == Settings.LengthUnits.Feet)
        {
          // Imperial case uses feet, yards in 30 ft and 300 ft steps, then nautical miles: 1200 ft
          // gives "100yards" and a bar of 300 / 4 = 75 px.
          double feet = TtMath.LengthFeet(meters);
          if (feet < 10.0)
          {
            units = "1ft";
            length = length / feet;
          }
          else if (feet < 300.0)
          {
            units = "10yards";
            length = length / (feet / 30.0);
          }
          else if (feet < 3000)
          {
            units = "100yards";
            length = length / (feet / 300.0);
          }
          else if (feet < 30000.0)
          {
            units = "1Nm";
            length = length / TtMath.LengthNMFromMeter(meters);
          }
          else if (feet < 300000.0)
          {
            units = "10Nm";
            length = length / (10.0 * TtMath.LengthNMFromMeter(meters));
          }
        }

        if (MapMode != PlayerSettings.eMapMode.None)
          units += "  " + mMapTiler.MapCopyright(p2);

        Pen linePen = new Pen(Brushes.DimGray, 1);
        try
        {
          // Ticks 10 px tall at both ends, with the label just to the right.
          int x2 = x + (int)length;
          aGraphics.DrawLine(linePen, x, y - 5, x, y + 5);
          aGraphics.DrawLine(linePen, x, y, x2, y);
          aGraphics.DrawLine(linePen, x2, y - 5, x2, y + 5);
          aGraphics.DrawString(units, mFont, Brushes.DimGray, x2 + 2, y - 5);
        }
        finally
        {
          if (linePen != null)
            linePen.Dispose();
        }
      }

      /// <summary>
      /// Draws each mark with the label for its role, draws gate lines, hides finish marks that
      /// share the start, and then draws hazards.
      /// </summary>
      private void DrawMarks(Graphics aGraphics)
      {
        EventData evd = mTrackDataList.EventData;

        if (evd != null)
        {
          foreach (CourseMark cm in evd.ListMarks())
          {
            // When finishing at the start, finish marks are not drawn, because the start marks are
            // labelled Start/Fin instead.
            if (evd.FinishAtStart && cm.IsFinish)
              continue;

            if (cm is GateMark)
            {
              GateMark gm = cm as GateMark;
              // Rally gates are drawn only when the rally setting asks for them, and labelled only
              // when that setting also asks.
              if (evd.Type != SelnoRa.Model.EventData.EventType.Rally || mTrackDataList.PlayerSettings.ShowRallyGates)
              {
                if (evd.Type == EventData.EventType.Rally && !mTrackDataList.PlayerSettings.ShowRallyGateLabels)
                {
                  DrawMark(aGraphics, gm.GateA, string.Empty);
                  DrawMark(aGraphics, gm.GateB, string.Empty);
                }
                else
                {
                  // A start gate used as the finish is labelled Start/Fin on both ends.
                  if (evd.FinishAtStart && cm.Type == CourseMark.MarkType.StartGate)
                  {
                    DrawMark(aGraphics, gm.GateA, "Start/Fin");
                    DrawMark(aGraphics, gm.GateB, "Start/Fin");
                  }
                  else
                  {
                    DrawMark(aGraphics, gm.GateA, gm.GateA.Name);
                    DrawMark(aGraphics, gm.GateB, gm.GateB.Name);
                  }
                  // Rally gates with labels also show the current boat's score at the gate.
                  if (evd.Type == SelnoRa.Model.EventData.EventType.Rally && mTrackDataList.Current != null)
                  {
                    DrawRallyGateScore(aGraphics, gm);
                  }
                }
                bool drawLine = true;
                // With a time on station and separate start and finish, only the start gate line
                // is drawn before that time and only the finish gate line after it.
                if (evd.IsSetFinishTimeOnStation && !evd.FinishAtStart)
                {
                  if (cm.Type == CourseMark.MarkType.FinishGate || cm.Type == CourseMark.MarkType.StartGate)
                  {
                    Track track = mTrackDataList.CurrentTrack;
                    if (track != null)
                    {
                      if (track.CurrentUtc < evd.FinishTimeOnStation)
                        drawLine = cm.Type == CourseMark.MarkType.StartGate;
                      else
                        drawLine = cm.Type == CourseMark.MarkType.FinishGate;
                    }
                  }
                }
                if (drawLine)
                {
                  using (Pen p = new Pen(Color.DimGray, 0.5F))
                  {
                    p.DashStyle = DashStyle.Dot;
                    PointF g1 = PointFromLatLon(gm.GateA.Lat, gm.GateA.Lon);
                    PointF g2 = PointFromLatLon(gm.GateB.Lat, gm.GateB.Lon);
                    aGraphics.DrawLine(p, g1.X, g1.Y, g2.X, g2.Y);
                  }
                }
              }
            }
            else if (cm.Type == CourseMark.MarkType.StartBoat)
            {
              // A start boat sitting on the finish boat, within the tolerance, is labelled
              // Start/Fin.
              if (evd.FinishAtStart || MatchReferenceCoordinate(new LatLon(cm.Lat, cm.Lon), evd.FinishBoat.Lat, evd.FinishBoat.Lon))
                DrawMark(aGraphics, cm, "Start/Fin");
              else
                DrawMark(aGraphics, cm, "Start");
            }
            else if (cm.Type == CourseMark.MarkType.StartGate)
            {
              if (evd.FinishAtStart || MatchReferenceCoordinate(new LatLon(cm.Lat, cm.Lon), evd.Finish.Lat, evd.Finish.Lon))
                DrawMark(aGraphics, cm, "Start/Fin");
              else
                DrawMark(aGraphics, cm, "Start");
            }
            else if (cm.Type == CourseMark.MarkType.FinishBoat)
            {
              // A finish boat on the start boat gets no label, because the start boat already
              // reads Start/Fin.
              if (!evd.FinishAtStart)
              {
                CourseMark startBoat = evd.StartBoat;
                if (MatchReferenceCoordinate(new LatLon(cm.Lat, cm.Lon), startBoat.Lat, startBoat.Lon))
                  DrawMark(aGraphics, cm, "");
                else
                  DrawMark(aGraphics, cm, "Finish");
              }
            }
            else if (cm.Type == CourseMark.MarkType.FinishGate)
            {
              if (!evd.FinishAtStart)
              {
                CourseMark start = evd.Start;
                if (MatchReferenceCoordinate(new LatLon(cm.Lat, cm.Lon), start.Lat, start.Lon))
                  DrawMark(aGraphics, cm, "");
                else
                  DrawMark(aGraphics, cm, "Finish");
              }
            }
            else if (cm.Type == CourseMark.MarkType.FinishPin)
            {
              // Pins carry no label; the line to the boat identifies them.
              if (!evd.FinishAtStart)
                DrawMark(aGraphics, cm, string.Empty);
            }
            else if (cm.Type == CourseMark.MarkType.StartPin)
            {
              DrawMark(aGraphics, cm, string.Empty);  // with no Name
            }
            else
            {
              DrawMark(aGraphics, cm, cm.Name);
            }
          }

          // Hazards are drawn after course marks, so they appear on top.
          foreach (CourseMark cm in evd.ListHazards())
          {
            DrawMark(aGraphics, cm, cm.Name);
          }
        }
      }

      /// <summary>
      /// For rally gates, shows where the current boat was expected at the gate (a dot with the
      /// score) and, when it scored, a line from where it actually was.
      /// </summary>
      void DrawRallyGateScore(Graphics aGraphics, GateMark aGm)
      {
        PointF markPoint = PointFromLatLon(((CourseMark)aGm).Lat, ((CourseMark)aGm).Lon);
        EventData eventData = mTrackDataList.EventData;
        TrackData trackData = mTrackDataList.Current;
        Track track = mTrackDataList.CurrentTrack;
        // Drawn only when the gate is within 10% beyond the screen edge.
        if (track != null && InView(markPoint.X, markPoint.Y, -10))
        {
          RallyResult result = eventData.RallyResults.GetResult(trackData);
          IList<RallyGateResult> gateResults = result.GateResults;
          int totalScore = 0;
          RallyGateResult gateResult = null;
          // Scores of gates up to and including this one are summed as the loop looks for its
          // result.
          foreach (RallyGateResult gr in gateResults)
          {
            totalScore += gr.Score;
            if (gr.Gate == aGm)
            {
              gateResult = gr;
              break;
            }
          }
          if (gateResult != null)
          {
            Color trackColor = Color.FromName(trackData.Trackee.LineColor);
            // Positions come from the track interpolated at the expected and actual times.
            LatLon expectedLoc = track.InterpolatedLocationAtTime(gateResult.ExpectedUtc);
            PointF expectedPoint = PointFromLatLon(expectedLoc.lat, expectedLoc.lon);
            if (gateResult.Score > 0)
            {
              LatLon actualLoc = track.InterpolatedLocationAtTime(gateResult.ActualUtc);
              PointF actualPoint = PointFromLatLon(actualLoc.lat, actualLoc.lon);
              // Points more than 10000 px away are not joined, which keeps drawing coordinates
              // within bounds.
              if (Math.Abs(actualPoint.X) < 10000 && Math.Abs(actualPoint.Y) < 10000 && Math.Abs(expectedPoint.X) < 10000 && Math.Abs(expectedPoint.Y) < 10000)
              {
                using (Pen p = new Pen(trackColor, 2))
                {
                  aGraphics.DrawLine(p, actualPoint, expectedPoint);
                }
              }
            }
            using (Brush ob = new SolidBrush(trackColor))
            {
              aGraphics.FillEllipse(ob, expectedPoint.X - 2, expectedPoint.Y - 2, 4, 4);
            }
            using (Brush nb = new SolidBrush(Color.DarkRed))
            {
              aGraphics.DrawString(gateResult.Score.ToString(), mSelectedFont, nb, expectedPoint.X, expectedPoint.Y);
            }
          }
        }
      }

      /// <summary>
      /// Draws map tiles when a tile source is active, then point landmarks as a crosshair circle
      /// with a name, paths as polylines, and image landmarks when no tiles are shown.
      /// </summary>
      void DrawLandMarks(Graphics aGraphics)
      {
        if (MapMode != PlayerSettings.eMapMode.None)
          DrawMap(aGraphics, MapMode);

        if (mCurrentLandMarks == null)
          return;

        foreach (ILandMark lm in mCurrentLandMarks)
        {
          // Landmarks marked empty are skipped.
          if (lm.IsEmpty)
            continue;

          if (lm is LandMark)
          {
            PointF screenPos = PointFromLatLon(lm.Lat, lm.Lon);
            // Point landmarks are drawn when within 10% beyond the screen edge.
            if (InView(screenPos.X, screenPos.Y, -10))
            {
              Pen p = new Pen(Color.FromName(lm.Color), 1);
              try
              {
                RectangleF rect = new RectangleF(screenPos.X - 3.0F, screenPos.Y - 3.0F, 6.0F, 6.0F);
                aGraphics.DrawEllipse(p, rect);
                aGraphics.DrawLine(p, screenPos.X, screenPos.Y - 4.0F, screenPos.X, screenPos.Y + 4.0F);
                aGraphics.DrawLine(p, screenPos.X - 4.0F, screenPos.Y, screenPos.X + 4.0F, screenPos.Y);
              }
              finally
              {
                if (p != null)
                  p.Dispose();
              }
              aGraphics.DrawString(lm.Name, mFont, Brushes.SteelBlue, screenPos.X + 4.0F, screenPos.Y - 4.0F);
            }
          }
          else if (lm is LandMarkPath)
          {
            LandMarkPath lmp = (LandMarkPath)lm;
            List<PointF> line = new List<PointF>();

            Pen p = new Pen(Color.FromName(lmp.Color), 3);
            try
            {
              // Path points more than 20% beyond the edge split the path: the run so far is drawn
              // and a new one starts, so far-off points never reach DrawLines.
              foreach (LatLon pos in lmp.Points)
              {
                PointF pd = PointFromLatLon(pos.lat, pos.lon);
                if (InView(pd.X, pd.Y, -20))
                {
                  line.Add(pd);
                }
                else
                {
                  // A run needs two points to form a line.
                  if (line.Count > 1)
                    aGraphics.DrawLines(p, line.ToArray());
                  line.Clear();
                }
              }

              if (line.Count > 1)
                aGraphics.DrawLines(p, line.ToArray());
            }
            finally
            {
              if (p != null)
                p.Dispose();
            }
          }
          else if (MapMode == PlayerSettings.eMapMode.None && lm is LandMarkImage)
          {
            // Calibrated to North-West as 0,0
            LandMarkImage im = (LandMarkImage)lm;
            Bitmap map;
            // Images are drawn only if their bitmap was loaded by GetLandMarks.
            if (mBitMaps.TryGetValue(im.ImagePath, out map))
            {
              // To find the scaling factor while maintaining skew from rotation, calculate as if rotated == 0
              float rotationSave = mTrackDataList.PlayerSettings.Rotation;
              // The image's size on screen is measured with rotation zero; rotation is restored
              // before drawing because the placement below needs the rotated position.
              mTrackDataList.PlayerSettings.Rotation = 0.0F;
              PointF nwPoint = PointFromLatLon(im.North, im.West);
              PointF sePoint = PointFromLatLon(im.South, im.East);
              mTrackDataList.PlayerSettings.Rotation = rotationSave;

              float width = sePoint.X - nwPoint.X;
              float height = sePoint.Y - nwPoint.Y;
              // The target rectangle is centred on the origin so the image can be rotated about
              // its own centre.
              RectangleF destRect = new RectangleF(-width / 2.0F, -height / 2.0F, width, height);

              // Now as we draw the image we position this center point at the correct rotated position

              float orgX = (nwPoint.X + sePoint.X) / 2.0F;
              float orgY = (nwPoint.Y + sePoint.Y) / 2.0F;

              // The graphics state will remember out currentrotation and translation for restore
              System.Drawing.Drawing2D.GraphicsState gs = aGraphics.Save();

              // Move to the corresponding rotation point
              aGraphics.TranslateTransform(orgX, orgY);
              // With rotation, the origin moves from the unrotated centre to where the image's
              // centre lands on the rotated chart.
              if (mTrackDataList.PlayerSettings.Rotation != 0.0F)
              {
                nwPoint = PointFromLatLon(im.North, im.West);
                sePoint = PointFromLatLon(im.South, im.East);
                float lmX = (nwPoint.X + sePoint.X) / 2.0F;
                float lmY = (nwPoint.Y + sePoint.Y) / 2.0F;
                aGraphics.TranslateTransform(((float)lmX - orgX), ((float)lmY - orgY));
              }

              // Turned by the chart rotation minus the image's own rotation.
              aGraphics.RotateTransform(mTrackDataList.PlayerSettings.Rotation - (float)im.Rotation);

              RectangleF sourceRect = new RectangleF(0, 0, (float)map.Width, (float)map.Height);
              aGraphics.DrawImage(map, destRect, sourceRect, GraphicsUnit.Pixel);
              aGraphics.Restore(gs);
            }
          }
        }

      }

      /// <summary>
      /// Draws map tiles for the visible area: it finds that area in unrotated coordinates, turns
      /// the graphics about the panned screen centre, and lets the tiler draw the tiles.
      /// </summary>
      void DrawMap(Graphics aGraphics, PlayerSettings.eMapMode aMapMode)
      {
        // Rotate the map - but we do it from the centre so the translation has to compensate for the rotaion
        // of the chart itself
        float saveRot = mTrackDataList.PlayerSettings.Rotation;
        // Zero rotation makes LatLonFromPoint below return unrotated coordinates.
        mTrackDataList.PlayerSettings.Rotation = 0;

        // Figure out the gesture translation
        PointF translate = new PointF(0, 0);
        if (saveRot != 0.0F)
        {
          // When rotated, the pan is turned to match so the area asked for lines up with what the
          // rotated view shows.
          translate = TranslateShift(-mXShift - mXDrag, -mYShift - mYDrag, saveRot);
          translate.X += mXShift + mXDrag;
          translate.Y += mYShift + mYDrag;
        }

        // The two opposite corners of the screen define the tile area.
        LatLon topLeft = LatLonFromPoint(ClientRectangle.X + translate.X, ClientRectangle.Y + translate.Y);
        LatLon bottomRight = LatLonFromPoint(ClientRectangle.Width + translate.X, ClientRectangle.Height + translate.Y);

        TrackBounds drawTilesBounds = new TrackBounds();
        drawTilesBounds.Initialize();
        drawTilesBounds.AddLatLon(topLeft.lat, topLeft.lon);
        drawTilesBounds.AddLatLon(bottomRight.lat, bottomRight.lon);

        GraphicsState gs = null;
        if (saveRot != 0.0F)
        {
          // Turns about the screen centre plus pan, the same point PointFromLatLon rotates about.
          gs = aGraphics.Save();
          aGraphics.TranslateTransform(ClientRectangle.Width / 2 + mXShift + mXDrag, ClientRectangle.Height / 2 + mYShift + mYDrag);
          aGraphics.RotateTransform(saveRot);
          aGraphics.TranslateTransform(-ClientRectangle.Width / 2 - mXShift - mXDrag, -ClientRectangle.Height / 2 - mYShift - mYDrag);
        }

        mMapTiler.DrawTiles(aGraphics, drawTilesBounds, ClientRectangle.X + translate.X, ClientRectangle.Y + translate.Y, ClientRectangle.Width, ClientRectangle.Height, saveRot);

        if (saveRot != 0.0F)
        {
          aGraphics.Restore(gs);
          // The saved rotation is restored only when it was nonzero; when it was zero the value is
          // unchanged.
          mTrackDataList.PlayerSettings.Rotation = saveRot;
        }

      }

      /// <summary>
      /// Callback from the tiler: the context is the Graphics being painted.
      /// </summary>
      static void DrawTile(object aContext, Bitmap aTile, float aX, float aY, float aWidth, float aHeight)
      {
        ImageAttributes imageAttr = new ImageAttributes();
        // Mirrored wrapping stops GDI+ from blending transparent pixels into tile edges when
        // scaling.
        imageAttr.SetWrapMode(WrapMode.TileFlipXY);
        // Rounding the corner and rounding the size up makes tiles overlap by up to a pixel
        // instead of leaving seams.
        Rectangle rect = new Rectangle((int)Math.Round(aX), (int)Math.Round(aY), (int)Math.Ceiling(aWidth), (int)Math.Ceiling(aHeight));
        (aContext as Graphics).DrawImage(aTile, rect, 0, 0, TilePos.TileWidth, TilePos.TileHeight, GraphicsUnit.Pixel, imageAttr);
      }

      /// <summary>
      /// Draws a thin line for the current leg from its start to its target and, when the target is
      /// a mark, rings at fixed ground distances around it plus a ring three boat lengths out.
      /// </summary>
      private void DrawGuides(Graphics aGraphics)
      {
        // Figure out the marks of interest - only show the leg we are sailing
        Track track = mTrackDataList.CurrentTrack;
        EventData eventData = mTrackDataList.EventData;
        // Guides need a current track and a complete, non-rally event.
        if (track == null || eventData == null || !eventData.IsComplete || eventData.Type == EventData.EventType.Rally)
          return;

        // Leg 1 starts at the start line, later legs at the previous mark; before the start
        // nothing is drawn.
        int legIndex = track.CurrentLeg;

        PointF point1 = new PointF();
        // If we are ahead of leg 0 then we have crossed the start line - need to get the second position of the start line
        if (legIndex == 1)
        {
          LatLon line1 = eventData.StartLocation;
          point1 = PointFromLatLon(line1.lat, line1.lon);
        }
        else if (legIndex > 1)
        {
          CourseMark mark1 = eventData.GetMarkByLeg(track, legIndex - 2);
          if (mark1 == null)
            return;
          point1 = PointFromLatLon(mark1.Lat, mark1.Lon);
        }
        else
          return;

        PointF point2;
        const int infinity = 100000;


        // The last leg ends at the finish; for WindyWayfarer the leg count comes from the track.
        int endLeg = eventData.Course.Count + 1;
        if (eventData.Type == SelnoRa.Model.EventData.EventType.WindyWayfarer)
          endLeg = track.Legs.Count - 1;

        // If we are before the last leg then the marker is the next mark to pass
        float screenRadius = 0.0F;
        float baseRadius = 0.0F;
        // With 3 marks, legs 1 to 3 head to marks 0 to 2 and leg 4 heads to the finish.
        if (legIndex > 0 && legIndex < endLeg)
        {
          CourseMark mark2 = eventData.GetMarkByLeg(track, legIndex - 1);
          if (mark2 == null)
            return;
          point2 = PointFromLatLon(mark2.Lat, mark2.Lon);

          // Show projected circles of radius 100 metres - at screen scale. Note that Y is inverted on the screen!

          // To rotate correctly we need to "unrotate" for calculations
          float rotationSave = mTrackDataList.PlayerSettings.Rotation;
          mTrackDataList.PlayerSettings.Rotation = 0.0F;
          PointF pNorth = PointFromLatLon(mark2.Lat, mark2.Lon);
          // Go due north one circle step
          PointF pEast = Settings.DefaultLengthUnits == Settings.LengthUnits.Feet ? PointFromLatLon((mark2.Lat + TtMath.ComputeLatOffset(TtMath.LengthMeter(mCircleFeet))), mark2.Lon) : PointFromLatLon(mark2.Lat + TtMath.ComputeLatOffset(mCircleMeter), mark2.Lon);
          // The pixel length of one ring step is measured north of the mark with rotation zero, so
          // rotation does not change it.
          screenRadius = Math.Abs(pNorth.Y - pEast.Y); // Compute the displacement with no rotation
          if (eventData.Type == SelnoRa.Model.EventData.EventType.Sailing || eventData.Type == SelnoRa.Model.EventData.EventType.WindyWayfarer)
          {
            // Sailing and WindyWayfarer also get a ring at three default boat lengths.
            pEast = PointFromLatLon(mark2.Lat + TtMath.ComputeLatOffset(3.0 * Settings.DefaultLengthMeter), mark2.Lon);
            baseRadius = Math.Abs(pNorth.Y - pEast.Y);
          }
          mTrackDataList.PlayerSettings.Rotation = rotationSave;
        }
        else if (legIndex > 0)
        {
          LatLon line2 = eventData.FinishLocation;
          point2 = PointFromLatLon(line2.lat, line2.lon);
        }
        else
          return;

        // Targets more than 100000 px away are not drawn.
        if (point2.X < -infinity || point2.X > infinity || point2.Y < -infinity || point2.Y > infinity)
          return;

        float stepRadius = screenRadius;
        float circleDiameter = stepRadius + stepRadius;

        using (Pen p = new Pen(Color.DarkGray, (float)0.5))
        {
          aGraphics.DrawLine(p, point1.X, point1.Y, point2.X, point2.Y);

          // The boat-length ring shows only between 3 and 2000 px radius.
          if (baseRadius > 3 && baseRadius < 2000)
          {
            aGraphics.DrawArc(p, point2.X - baseRadius, point2.Y - baseRadius, baseRadius + baseRadius, baseRadius + baseRadius, 0.0F, 360.0F);
          }

          // Rings grow by one step each: a 40 px step gives radii 40, 80, 120, 160 and 200, each
          // drawn only between 5 and 2000 px.
          for (int cx = 0; cx < mCircleCount; ++cx)
          {
            if (stepRadius > 5 && stepRadius < 2000)      // Limit Zoom -> infinity 
            {
              aGraphics.DrawArc(p, point2.X - stepRadius, point2.Y - stepRadius, circleDiameter, circleDiameter, 0.0F, 360.0F);
            }
            stepRadius += screenRadius;
            circleDiameter = stepRadius + stepRadius;
          }
        }

      }

      private void DrawCourse(Graphics aGraphics)
      {
        if (mTrackDataList.EventData == null || (mTrackDataList.EventData.Type != EventData.EventType.Rally && !mTrackDataList.PlayerSettings.DrawCourse))
          return;

        EventData eventData = mTrackDataList.EventData;

        // Create an array of screen coordinates for the start, all marks, and finish.
        int count = eventData.Course.Count + 2;
        // Start, each course mark and the finish, in course order.
        PointF[] points = new PointF[count];
        int index = 0;
        if (eventData.Type == EventData.EventType.Rally)
        {
          // Rally courses skip gate marks, so the array shrinks by one for each gate.
          foreach (string legMark in eventData.Course)
          {
            if (GateMark.IsGateMark(legMark))
              --count;
          }
          points = new PointF[count];
          CourseMark mark = eventData.Start;
          points[index++] = PointFromLatLon(mark.Lat, mark.Lon);
          foreach (string legMark in eventData.Course)
          {
            if (!GateMark.IsGateMark(legMark))
            {
              CourseMark m = eventData.GetMark(legMark);
              points[index++] = PointFromLatLon(m.Lat, m.Lon);
            }
          }
          CourseMark finish = eventData.Finish;
          points[index] = PointFromLatLon(finish.Lat, finish.Lon);
        }
        else
        {
          // Other events use the start and finish locations and every listed mark.
          points = new PointF[count];
          LatLon start = eventData.StartLocation;
          points[index++] = PointFromLatLon(start.lat, start.lon);

          foreach (string legMark in eventData.Course)
          {
            CourseMark mark = eventData.GetMark(legMark);
            points[index++] = PointFromLatLon(mark.Lat, mark.Lon);
          }

          LatLon finish = eventData.FinishLocation;
          points[index] = PointFromLatLon(finish.lat, finish.lon);
        }

        // Create a dark line
        Pen p = new Pen(Brushes.DimGray, 1);
        try
        {
          aGraphics.DrawLines(p, points);
        }
        finally
        {
          if (p != null)
            p.Dispose();
        }
      }

      /// <summary>
      /// Draws one track in the mode chosen below, then a short piece from the last log record to
      /// the interpolated current position.
      /// </summary>
      private void DrawTrack(Graphics aGraphics, TrackData aTrackData, Color aColor)
      {
        Track track = aTrackData.CurrentTrack;

        // The current track is drawn thicker: 2.5 px instead of 1.
        bool current = (aTrackData == mTrackDataList.Current);
        float penSize = current ? 2.5F : 1.0F;

        int legStart = track.LegStart;

        // The situation is complex:
        // We always show a dotted line for future track points when we are near the end of a race.
        // We always show a solid line showing the full recorded track for the replayed track when the race is ended. (Or for the redering we would have...)
        // When a track is active we show only the most recent track if they have asked for non-current track rendering.
        // In any case if the "track so far" option is used we lop off the back-end of the track.

        PlayerSettings.ePlotMode plotMode = mTrackDataList.PlayerSettings.PlotMode;

        bool raceIsOver = false;
        if (mTrackDataList.EventData != null)
          raceIsOver = mTrackDataList.EventData.IsComplete;

        // The chosen plot mode is overridden in special cases.
        if (aTrackData.Trackee.CraftType == Trackee.Craft.OrMarker)
        {
          // Got a preview track in hand
          plotMode = PlayerSettings.ePlotMode.IndexOnly;
        }
        else if (!raceIsOver && current)
        {
          plotMode = PlayerSettings.ePlotMode.All;   // Force the full track for replay mode with an active track for better visibility of the active boat
        }
        else if (track.CurrentIndex == track.FirstIndex && mTrackDataList.EventType == EventData.EventType.Sailing && mTrackDataList.ActiveCount == 1)
        {
          // Forcing All keeps the other boat visible when replaying a Tacking Duel from its first
          // record with one active track.
          plotMode = PlayerSettings.ePlotMode.All;   // Force the full track for Tacking Duel start re-play mode with an active track so the other boat is visible
        }
        else if (plotMode == PlayerSettings.ePlotMode.TrackLeg && track.Legs.Count > 0)
        {
          // Only plot the current entrant track valid range
          if (track.CurrentIndex <= track.Legs[0] || track.CurrentIndex > track.LastLeg)
            plotMode = PlayerSettings.ePlotMode.TrackSoFar;
        }

        // TrackSoFar draws a solid tail of recent history; Lead also draws a dotted look-ahead.
        if (plotMode == PlayerSettings.ePlotMode.Lead || plotMode == PlayerSettings.ePlotMode.TrackSoFar)
        {
          aGraphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
          int current1 = track.CurrentIndex;
          DateTime currentTime = track[current1].utc;
          int startIndex = Math.Max(current1 - 30, track.FirstIndex);
          // The tail starts up to 30 records back and then trims to 60 s; at 5 s per record it
          // ends 12 records back.
          for (; currentTime - track[startIndex].utc > TimeSpan.FromSeconds(60); ++startIndex) ;
          DrawSegment(aGraphics, track, aColor, penSize, DashStyle.Solid, startIndex, current1);
          if (plotMode == PlayerSettings.ePlotMode.Lead)
          {
            // Same limits ahead: 30 records, trimmed to 60 s.
            int endIndex = Math.Min(current1 + 30, track.LastIndex);
            for (; track[endIndex].utc - currentTime > TimeSpan.FromSeconds(60); endIndex--) ;
            DrawSegment(aGraphics, track, Color.DimGray, penSize / 2, DashStyle.Dot, current1, endIndex);
          }
        }
        // Only plot the current leg
        else if (plotMode == PlayerSettings.ePlotMode.TrackLeg)
        {
          // From leg 2 onward, a dotted tail of the previous leg is drawn.
          if (track.CurrentLeg > 1)
          {
            // Show the end of the previous leg
            aGraphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.None;
            int legEnd = track.LastIndex;
            // Finds the last leg boundary before the current leg start.
            for (int ix = 0; ix < track.Legs.Count; ++ix)
            {
              if (track.Legs[ix] >= legStart)
                break;
              legEnd = track.Legs[ix];
            }

            if (legStart > legEnd)
            {
              // The tail is at most 40 records and shrinks as the boat moves into the leg:
              // legStart 500, legEnd 400 and current 510 give 30, so records 470 to 500 are drawn.
              int fullDisplay = Math.Min(legStart - legEnd, 40);
              fullDisplay -= track.CurrentIndex - legStart;
              if (fullDisplay > 1)
              {
                DrawSegment(aGraphics, track, aColor, penSize / 2, DashStyle.Dot, legStart - fullDisplay, legStart);
              }
            }
          }
          // Solid line from the leg start to the current record.
          if (track.CurrentIndex > legStart)
          {
            aGraphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            DrawSegment(aGraphics, track, aColor, penSize, DashStyle.Solid, legStart, track.CurrentIndex);
          }
        }
        else if (plotMode == PlayerSettings.ePlotMode.All)
        {
          aGraphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
          // At the first record the whole track is shown solid; otherwise the past is solid and
          // the rest is thinner grey.
          if (track.CurrentIndex == track.FirstIndex)
          {
            DrawSegment(aGraphics, track, aColor, penSize, DashStyle.Solid, track.FirstIndex, track.LastIndex);
          }
          else
          {
            DrawSegment(aGraphics, track, aColor, penSize, DashStyle.Solid, track.FirstIndex, track.CurrentIndex);
            if (track.CurrentIndex < track.LastIndex)
            {
              DrawSegment(aGraphics, track, Color.DimGray, penSize / 2, DashStyle.Solid, track.CurrentIndex, track.LastIndex);
            }
          }
        }

        if (plotMode != PlayerSettings.ePlotMode.IndexOnly)
        {
          // Zero interval means the boat sits on a record, so there is no piece to draw.
          if (track.CurrentInterval.TotalMilliseconds != 0)
          {
            PointF prev = PointFromLatLon(track.CurrentRecord.lat, track.CurrentRecord.lon);
            PointF pt = PointFromLatLon(track.CurrentLat, track.CurrentLon);
            if (prev.X != pt.X || prev.Y != pt.Y)
            {
              Pen p = new Pen(aColor, penSize);
              try
              {
                aGraphics.DrawLine(p, prev, pt);
              }
              finally
              {
                if (p != null)
                  p.Dispose();
              }
            }
          }
        }
      }

      /// <summary>
      /// Draws records aStart to aEnd inclusive as polylines in the given pen, marking points of
      /// interest as labelled dots.
      /// </summary>
      private void DrawSegment(Graphics aGraphics, Track aTrack, Color aLineColor, float aLineWidth, DashStyle aDashStyle, int aStart, int aEnd)
      {
        if (aStart == aEnd)
          return;

        using (Pen p = new Pen(aLineColor))
        {
          p.Width = aLineWidth;
          p.DashStyle = aDashStyle;
          p.LineJoin = System.Drawing.Drawing2D.LineJoin.Bevel;

          List<PointF> segPoints = new List<PointF>();
          for (int ix = aStart; ix <= aEnd; ++ix)
          {
            LogRecord record = aTrack[ix];
            PointF screenPos = PointFromLatLon(record.lat, record.lon);
            // Records more than 10000 px away end the current polyline, so far-off points never
            // reach DrawLines.
            if (screenPos.X < -10000.0F || screenPos.X > 10000.0F || screenPos.Y < -10000.0F || screenPos.Y > 10000.0F)
            {
              if (segPoints.Count > 1)
                aGraphics.DrawLines(p, segPoints.ToArray());
              segPoints.Clear();
            }
            else
            {
              segPoints.Add(screenPos);
              // Points of interest show as a dot labelled P with its number, only within the 10%
              // inset.
              if (record.Poi != 0 && InView(screenPos.X, screenPos.Y, 10))
              {
                using (Brush b = new SolidBrush(aLineColor))
                {
                  aGraphics.FillEllipse(b, (float)screenPos.X - 3, (float)screenPos.Y - 3, 6, 6);
                  aGraphics.DrawString("P" + record.Poi.ToString(), mFont, b, (float)screenPos.X + 4, (float)screenPos.Y - 4);
                }
              }
            }
          }

          if (segPoints.Count > 1)
            aGraphics.DrawLines(p, segPoints.ToArray());
        }
      }

      /// <summary>
      /// Draws a mark by type: start and finish boats as boat shapes pointing at their pin with a
      /// dotted line to it, hazards as triangles, others as scaled circles, then the label.
      /// </summary>
      private void DrawMark(Graphics aGraphics, CourseMark aCourseMark, string aName)
      {
        PointF screenPos = PointFromLatLon(aCourseMark.Lat, aCourseMark.Lon);
        // Marks more than 6000 px away are skipped altogether.
        if (Math.Abs(screenPos.X) > 6000 || Math.Abs(screenPos.Y) > 6000)
          return;

        CourseMark.MarkType type = aCourseMark.Type;

        Color c = Color.FromName(aCourseMark.MarkColor);
        // A black mark colour is drawn yellow instead.
        if (c == Color.Black)
          c = Color.Yellow;
        SolidBrush markBrush = new SolidBrush(c);
        bool inView = InView(screenPos.X, screenPos.Y, -10);

        // Shapes are scaled like a 3 m boat, at least 1.2.
        float boatSize = (float)ComputeMarkScale();

        int size = 3;

        if (type == CourseMark.MarkType.StartBoat || type == CourseMark.MarkType.FinishBoat)
        {
          using (Pen p = new Pen(c, 1))
          {
            // The boat points at its pin, plus the chart rotation.
            CourseMark otherMark = type == CourseMark.MarkType.StartBoat ? mTrackDataList.EventData.StartPin : mTrackDataList.EventData.FinishPin;

            if (inView)
            {
              GraphicsState gs = aGraphics.Save();
              aGraphics.TranslateTransform((float)screenPos.X, (float)screenPos.Y);
              float rotation = (float)TtMath.ComputeAngle(aCourseMark.Lat, aCourseMark.Lon, otherMark.Lat, otherMark.Lon);
              aGraphics.RotateTransform(mTrackDataList.PlayerSettings.Rotation + rotation);
              if (boatSize != 1.0)
                aGraphics.ScaleTransform(boatSize, boatSize);

              aGraphics.FillPath(markBrush, BoatModel.BoatPath);
              aGraphics.DrawPath(p, BoatModel.BoatPath);
              aGraphics.Restore(gs);
            }

            // The connector to the pin is not drawn while that line is being laid.
            if (type == CourseMark.MarkType.StartBoat && mDrawMode != DrawMode.LayStartLine || type == CourseMark.MarkType.FinishBoat && mDrawMode != DrawMode.LayFinishLine)
            {
              // Set the dash pattern - used to differentiate the start marks from the back marks
              bool showConnector = true;
              EventData ed = mTrackDataList.EventData;
              Track track = mTrackDataList.CurrentTrack;
              // With a time on station and separate start and finish, only the start line connects
              // before that time and only the finish line after it.
              if (track != null && ed.IsSetFinishTimeOnStation && !ed.FinishAtStart)
              {
                if (track.CurrentUtc < ed.FinishTimeOnStation)
                  showConnector = (type == CourseMark.MarkType.StartBoat);
                else
                  showConnector = (type == CourseMark.MarkType.FinishBoat);
              }
              if (showConnector)
              {
                PointF otherLoc = PointFromLatLon(otherMark.Lat, otherMark.Lon);
                // The pin must be within 2000 px for the dotted line.
                if (Math.Abs(otherLoc.X) < 2000.0F && Math.Abs(otherLoc.Y) < 2000.0F)
                {
                  p.DashStyle = DashStyle.Dot;
                  aGraphics.DrawLine(p, (float)screenPos.X, (float)screenPos.Y, otherLoc.X, otherLoc.Y);
                }
              }
            }
          }
        }
        else if (type == CourseMark.MarkType.Hazard)
        {
          // Hazards are a fixed 10 px triangle that does not scale with zoom.
          if (inView)
          {
            // Don't rotate triangle for port/stbd bias - misleading colour could be misleading.
            PointF[] points = new PointF[3];
            points[0] = new PointF(screenPos.X - 5.0F, screenPos.Y + 5.0F);
            points[1] = new PointF(screenPos.X, screenPos.Y - 5.0F);
            points[2] = new PointF(screenPos.X + 5.0F, screenPos.Y + 5.0F);
            aGraphics.FillPolygon(markBrush, points);
          }
        }
        else if (inView)
        {
          // The circle radius scales with the mark: 3 at scale 1.2, 6 at scale 2.
          size = (int)(size * boatSize);
          RectangleF screenRect = new RectangleF((float)screenPos.X - size, (float)screenPos.Y - size, (float)(size + size), (float)(size + size));
          aGraphics.FillEllipse(markBrush, screenRect);
          Pen p = new Pen(Brushes.CadetBlue, 1);
          try
          {
            aGraphics.DrawEllipse(p, screenRect);
          }
          finally
          {
            if (p != null)
              p.Dispose();
          }
        }

        if (inView)
        {
          // Names starting with an underscore are hidden.
          if (aName != null && aName.Length > 0 && aName[0] != '_')
          {
            Brush nameBrush = new SolidBrush(ForeColor);
            try
            {
              aGraphics.DrawString(aName, mFont, nameBrush, (float)screenPos.X + size + 1, (float)screenPos.Y - (size + 1));
            }
            finally
            {
              if (nameBrush != null)
                nameBrush.Dispose();
            }
          }
        }

        markBrush.Dispose();
      }

      /// <summary>
      /// Draws a boat at its interpolated position, scaled to its length, turned to its heading,
      /// with sails and a wind line for yachts, and label lines below it.
      /// </summary>
      private void DrawBoat(Graphics aGraphics, int ix, TrackData aTrackData, Color aColor, bool aShowText)
      {
        Trackee trackee = aTrackData.Trackee;

        // A length of 0 falls back to the default boat length.
        double boatLength = Settings.DefaultLengthMeter;
        if (trackee.LengthMeter != 0)
          boatLength = trackee.LengthMeter;

        aGraphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;

        float boatSize = (float)ComputeBoatScale(boatLength);

        Track track = aTrackData.CurrentTrack;
        LogRecord record = track.CurrentRecord;
        // Records without totals are not drawn.
        LogTotals totals = record.GetTotals((LogRecord.Total)0);
        if (totals == null)
          return;

        Color textColor = Color.DimGray;
        PointF screenPos = PointFromLatLon(track.CurrentLat, track.CurrentLon);
        // Boats outside the client area are not drawn.
        if (screenPos.X < 0.0F || screenPos.X > ClientRectangle.Width || screenPos.Y < 0.0F || screenPos.Y > ClientRectangle.Height)
          return;

        bool isCurrentTrack = (mTrackDataList.CurrentTrack == track);

        bool isYachtEvent = mTrackDataList.IsYachtEvent;
        // The mouse counts as over the boat within 10 px on each axis.
        bool hasMouse = Math.Abs(screenPos.X - mCurrentMouseLocation.X) < mLocateResolution && Math.Abs(screenPos.Y - mCurrentMouseLocation.Y) < mLocateResolution;

        // Very small scales skip the shape but still allow labels.
        if (boatSize > 0.1)
        {
          GraphicsState gs = aGraphics.Save();
          double heading = record.Bearing;

          PointF prevPoint = PointFromLatLon(record.lat, record.lon);
          // Between records, the heading is the bearing from the last record to the interpolated
          // position.
          if (prevPoint.X != screenPos.X && prevPoint.Y != screenPos.Y)
            heading = TtMath.ComputeAngle(record.lat, record.lon, track.CurrentLat, track.CurrentLon);
          aGraphics.TranslateTransform((float)screenPos.X, (float)screenPos.Y);
          // A heading of 90 leaves the boat path unrotated; the chart rotation is added on top.
          aGraphics.RotateTransform(mTrackDataList.PlayerSettings.Rotation + (float)heading - 90);
          if (boatSize != 1.0)
            aGraphics.ScaleTransform(boatSize, boatSize);
          Brush brush = new SolidBrush(aColor);
          try
          {
            aGraphics.FillPath(brush, BoatModel.CraftPath(trackee.CraftType));
          }
          finally
          {
            if (brush != null)
              brush.Dispose();
          }

          // Maneuvers for boats
          if (aShowText && isYachtEvent && BoatModel.IsYacht(trackee.CraftType))
          {
            // Sails and wind lines are drawn only for labelled yachts in yacht events.
            Pen p = new Pen(textColor, 1.5F);
            try
            {
              // No sails when the sailing aspect is off.
              if (totals.SailingAspect != LogTotals.Aspect.Off)
              {
                if (trackee.CraftType == Trackee.Craft.Yawl)
                {
                  // Add the foresail for the yawl // Fails in mono
                  aGraphics.DrawCurve(p, BoatModel.ForeSailPoints(totals));
                }

                // Add the mainsail / sloop sails
                Point[] mainSail = BoatModel.SailPoints(totals);
                aGraphics.DrawCurve(p, mainSail);
              }

              // Draw the beat-angle line
              if (track.InCourse)
              {
                // The wind line is drawn for the current boat and for a boat under the mouse.
                if (isCurrentTrack || hasMouse)
                {
                  p.Color = Color.DimGray;
                  p.Width = 0.5F;
                  p.DashStyle = DashStyle.Dot;
                  if (totals.SailingAspect == LogTotals.Aspect.Upwind)
                  {
                    // Set up stern line at boat centre as we are rotated to relative we do need to offset our own half length
                    int pos = BoatModel.BoatLength - BoatModel.BoatCenter.X;
                    // A wind bearing of -1 is skipped, so no line is drawn.
                    double wind = mTrackDataList.CurrentWind.Bearing;
                    if (wind != -1)
                    {
                      // Angle between the boat's heading and the wind, turned into the boat's
                      // rotated frame; the line is 2000 units long through the point at pos on the
                      // axis.
                      double bt = TtMath.Veer(90.0 + heading, wind);
                      double angle = -TtMath.DegreesToRadians(bt);
                      // True angle from boat direction to wind - but rotate so our dir is straight up!
                      int x = (int)(1000.0 * Math.Cos(angle));
                      int y = (int)(1000.0 * Math.Sin(angle));
                      aGraphics.DrawLine(p, new Point(pos - x, -y), new Point(pos + x, y));
                    }
                  }
                  else if (totals.SailingAspect == LogTotals.Aspect.Downwind)
                  {
                    // Downwind, a line perpendicular to the boat's axis.
                    aGraphics.DrawLine(p, new Point(-BoatModel.BoatCenter.X, -1000), new Point(-BoatModel.BoatCenter.X, 1000));
                  }
                }
              }
            }
            finally
            {
              if (p != null)
                p.Dispose();
            }
          }

          aGraphics.Restore(gs);
        }

        // Draw any text data
        PlayerSettings.ePlotText plotText = mTrackDataList.PlayerSettings.PlotText;
        float boatX = (float)screenPos.X + 3;
        float boatY = (float)screenPos.Y + 3;
        // Background boats get Name mode, which draws no label; hovering forces all label lines.
        if (!aShowText)
        {
          plotText = PlayerSettings.ePlotText.Name;
        }
        else if (hasMouse)
        {
          plotText = PlayerSettings.ePlotText.Verbose;
        }

        // Labels are drawn only for modes other than Name, in bold for the current track.
        if (plotText != PlayerSettings.ePlotText.Name)
        {
          Font f = mFont;
          if (isCurrentTrack)
            f = mSelectedFont;

          // Markers show their name in firebrick.
          if (trackee.CraftType == Trackee.Craft.OrMarker)
          {
            aGraphics.DrawString(trackee.Name, f, System.Drawing.Brushes.Firebrick, boatX, boatY);
          }
          else
          {
            string tempName = string.Empty;

            using (Brush b = new SolidBrush(ForeColor))
            {
              switch (mTrackDataList.PlayerSettings.NameMode)
              {
                case PlayerSettings.eNameMode.Name:
                  aGraphics.DrawString(trackee.Name + tempName, f, b, boatX, boatY);
                  break;

                case PlayerSettings.eNameMode.Details:
                  aGraphics.DrawString(trackee.Details + tempName, f, b, boatX, boatY);
                  break;

                default:
                  aGraphics.DrawString(trackee.Name + " " + trackee.Details + tempName, f, b, boatX, boatY);
                  break;
              }
            }
          }

          if (plotText == PlayerSettings.ePlotText.VMG)
          {
            double vmg = record.VmgKmh;
            // Each extra line is 12 px below the previous one.
            boatY += 12;
            aGraphics.DrawString("vmg: " + TtUtils.LocalizedSpeed(vmg).ToString("F2"), f, System.Drawing.Brushes.CadetBlue, boatX, boatY);
          }

          if (plotText == PlayerSettings.ePlotText.VMGW || plotText == PlayerSettings.ePlotText.Verbose)
          {
            double speed = record.speed;
            double vmg = 0;
            // Wind VMG needs a wind bearing; without one the value shows "?".
            int bearing = mTrackDataList.CurrentWind.Bearing;
            string value = "?";
            if (bearing != -1)
            {
              double veer = TtMath.Veer(record.Bearing, bearing);
              vmg = TtUtils.LocalizedSpeed(Math.Abs(TtMath.Vmg(speed, veer)));
              value = vmg.ToString("F2");
            }
            boatY += 12;
            aGraphics.DrawString("vmg-w: " + value, f, System.Drawing.Brushes.CadetBlue, boatX, boatY);
          }

          if (plotText == PlayerSettings.ePlotText.Speed || plotText == PlayerSettings.ePlotText.Verbose)
          {
            double speed = record.speed;
            string units = Settings.DefaultSpeedUnitsName;
            boatY += 12;
            aGraphics.DrawString(units + TtUtils.LocalizedSpeed(speed).ToString("F2"), f, System.Drawing.Brushes.CadetBlue, boatX, boatY);
          }

          if (plotText == PlayerSettings.ePlotText.Bearing || plotText == PlayerSettings.ePlotText.Verbose)
          {
            boatY += 12;
            aGraphics.DrawString("brng: " + record.Bearing.ToString("F0"), f, System.Drawing.Brushes.CadetBlue, boatX, boatY);
          }
        }
      }

      /// <summary>
      /// Shows up to 20 recent records back from the current one: active boats get a filled dot
      /// with name and time, then rings with times; an inactive boat gets a single grey dot.
      /// </summary>
      private void DrawJuryPoints(Graphics aGraphics, TrackData aTrackData)
      {
        aGraphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
        Trackee trackee = aTrackData.Trackee;
        Track track = aTrackData.CurrentTrack;
        // Records off screen still count toward the 20.
        for (int ix = track.CurrentIndex, pointCount = 0; ix >= track.FirstIndex && pointCount < 20; ix--, ++pointCount)
        {
          LogRecord record = track[ix];
          PointF screenPos = PointFromLatLon(record.lat, record.lon);
          if (screenPos.X >= 0.0F &&
              screenPos.X <= ClientRectangle.Width &&
              screenPos.Y >= 0.0F &&
              screenPos.Y <= ClientRectangle.Height)
          {
            if (aTrackData.IsActive)
            {
              Color penColor = Color.FromName(aTrackData.Trackee.LineColor);
              // The newest visible record carries the name and the mm:ss time.
              if (pointCount == 0)
              {
                using (Brush b = new SolidBrush(penColor))
                {
                  aGraphics.FillEllipse(b, (float)screenPos.X - 4, (float)screenPos.Y - 4, 8, 8);
                }

                using (Brush b = new SolidBrush(ForeColor))
                {
                  aGraphics.DrawString(trackee.Name + " (" + record.utc.ToLocalTime().ToString("mm:ss") + ")", mFont, b, (float)screenPos.X + 3, (float)screenPos.Y + 3);
                }
              }
              else
              {
                Pen p = new Pen(penColor, 1);
                try
                {
                  aGraphics.DrawEllipse(p, (float)screenPos.X - 3, (float)screenPos.Y - 3, 6, 6);
                  string label = record.utc.ToLocalTime().ToString("mm:ss");
                  aGraphics.DrawString(label, mFont, Brushes.CadetBlue, (float)screenPos.X + 2, (float)screenPos.Y + 2);
                }
                finally
                {
                  if (p != null)
                    p.Dispose();
                }
              }
            }
            else
            {
              // An inactive boat stops after its first visible point.
              aGraphics.FillEllipse(Brushes.DarkGray, (float)screenPos.X - 3, (float)screenPos.Y - 3, 6, 6);
              break; // Not active - so skip
            }
          }
        }
      }

      /// <summary>
      /// Picks a cursor for the mark type: a boat shape for start and finish boats, a triangle for
      /// hazards, a ring for the rest; a gate shows end A's name.
      /// </summary>
      void CreateCursorForMark(CourseMark aMark)
      {
        switch (aMark.Type)
        {
          case CourseMark.MarkType.StartBoat:
            CreateBoatCursor("Start");
            break;

          case CourseMark.MarkType.StartPin:
            CreateMarkCursor("Start");
            break;

          case CourseMark.MarkType.FinishBoat:
            CreateBoatCursor("Finish");
            break;

          case CourseMark.MarkType.FinishPin:
            CreateMarkCursor("Finish");
            break;

          case CourseMark.MarkType.GateMark:
            GateMark gm = aMark as GateMark;
            CreateMarkCursor(gm.GateA.Name);
            break;

          case CourseMark.MarkType.Hazard:
            CreateHazardCursor(aMark.Name);
            break;

          default:
            CreateMarkCursor(aMark.Name);
            break;
        }
      }

      /// <summary>
      /// Draws a crosshair at (6, 8) with the boat outline turned to match the chart rotation and a
      /// label, and uses that point as the cursor hotspot.
      /// </summary>
      void CreateBoatCursor(string aName)
      {
        Bitmap bm = new Bitmap(50, 21);
        Graphics g = Graphics.FromImage(bm);
        using (Pen p = new Pen(Color.DimGray, 1.5F))
        {
          g.DrawLine(p, 0, 8, 12, 8);  // Dead centre axis
          g.DrawLine(p, 6, 0, 6, 20);
          g.TranslateTransform(6, 8);
          g.RotateTransform(mTrackDataList.PlayerSettings.Rotation - 90);
          g.DrawPath(p, BoatModel.BoatPath);
          g.ResetTransform();
        }
        g.DrawString(aName, mFont, Brushes.DimGray, 10, 4);
        // The previous custom cursor is disposed before it is replaced.
        if (mCustomCursor)
          this.Cursor.Dispose();

        Cursor = CustomCursor.CreateCursor(bm, 6, 8);
        mCustomCursor = true;
        // The bitmap is disposed once the cursor has been created from it.
        bm.Dispose();
      }

      /// <summary>
      /// Ring and crosshair centred at (6, 6) with the name beside it; the bitmap is 100 px wide to
      /// fit longer names.
      /// </summary>
      void CreateMarkCursor(string aName)
      {
        Bitmap bm = new Bitmap(100, 21);
        Graphics g = Graphics.FromImage(bm);
        using (Pen p = new Pen(Color.DimGray, 1))
        {
          g.DrawEllipse(p, new Rectangle(2, 2, 8, 8));
          g.DrawLine(p, 6, 0, 6, 12);  // Cursor point
          g.DrawLine(p, 0, 6, 12, 6);
        }
        g.DrawString(aName, mFont, Brushes.DimGray, 10, 0);
        if (mCustomCursor)
          this.Cursor.Dispose();

        Cursor = CustomCursor.CreateCursor(bm, 6, 6);
        mCustomCursor = true;
        bm.Dispose();
      }

      /// <summary>
      /// A triangle outline like the hazard shape with the name; hotspot at (5, 5).
      /// </summary>
      void CreateHazardCursor(string aName)
      {
        Bitmap bm = new Bitmap(50, 21);
        Graphics g = Graphics.FromImage(bm);
        using (Pen p = new Pen(Color.DimGray, 1))
        {
          g.DrawLine(p, 0, 10, 5, 0);
          g.DrawLine(p, 5, 0, 10, 10);  // Cursor point
          g.DrawLine(p, 10, 10, 0, 10);
        }
        g.DrawString(aName, mFont, Brushes.DimGray, 10, 0);
        if (mCustomCursor)
          this.Cursor.Dispose();

        Cursor = CustomCursor.CreateCursor(bm, 5, 5);
        mCustomCursor = true;
        bm.Dispose();
      }

      /// <summary>
      /// A ring with crosshair and "Lay", with the hotspot at its centre.
      /// </summary>
      void CreateLayToolCursor()
      {
        Bitmap bm = new Bitmap(50, 21);
        Graphics g = Graphics.FromImage(bm);
        g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
        using (Pen p = new Pen(Color.DimGray, 2))
        {
          g.DrawEllipse(p, new Rectangle(0, 0, 12, 12));
          p.Width = 1;
          g.DrawLine(p, 6, 0, 6, 12);  // Cursor point
          g.DrawLine(p, 0, 6, 12, 6);
        }
        g.DrawString("Lay", mFont, Brushes.DimGray, 12, 0);
        if (mCustomCursor)
          this.Cursor.Dispose();

        Cursor = CustomCursor.CreateCursor(bm, 6, 6);
        mCustomCursor = true;
        bm.Dispose();
      }

      /// <summary>
      /// A ring with crosshair, motion strokes and "Drag", with the hotspot at the ring centre (6,
      /// 7).
      /// </summary>
      void CreateDragToolCursor()
      {
        Bitmap bm = new Bitmap(50, 21);
        Graphics g = Graphics.FromImage(bm);
        g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
        using (Pen p = new Pen(Color.DimGray, 2))
        {
          g.DrawEllipse(p, new Rectangle(0, 1, 12, 12));
          p.Width = 1;
          g.DrawLine(p, 6, 1, 6, 13);  // Cursor point
          g.DrawLine(p, 0, 7, 12, 7);
          g.DrawLine(p, 6, 1, 15, 0);
          g.DrawLine(p, 9, 4, 16, 4);
          g.DrawLine(p, 6, 13, 15, 14);
          g.DrawLine(p, 9, 10, 16, 10);
        }
        g.DrawString("Drag", mFont, Brushes.DimGray, 13, 0);
        if (mCustomCursor)
          this.Cursor.Dispose();

        Cursor = CustomCursor.CreateCursor(bm, 6, 7);
        mCustomCursor = true;
        bm.Dispose();
      }

      /// <summary>
      /// A custom cursor is disposed before the standard arrow is set.
      /// </summary>
      void RevertNormalCursor()
      {
        if (mCustomCursor)
        {
          Cursor.Dispose();
          mCustomCursor = false;
        }
        Cursor = Cursors.Default;
      }

      double ComputeBoatScale(double aBoatLength)
      {
        // Compute the distance between "true north" for the boat
        float rotationSave = mTrackDataList.PlayerSettings.Rotation;
        // Rotation zero so the measurement runs straight up the screen.
        mTrackDataList.PlayerSettings.Rotation = 0.0F;  // rotate/unrotate for calculations
        // The boat length is measured northward from the top-left corner.
        LatLon topLeft = LatLonFromPoint(0.0F, 0.0F);
        double lat = topLeft.lat + TtMath.ComputeLatOffset(aBoatLength);
        PointF screenPos = PointFromLatLon(lat, topLeft.lon);
        // Pixels per model unit: if the boat length spans 12 px and the model is 24 units long,
        // the scale is 0.5.
        float scale = Math.Abs((float)screenPos.Y / (float)BoatModel.BoatLength);
        // Boats are too small on even medium resolution displays, go for a larger minimum size.
        if (mTrackDataList.PlayerSettings.AvatarScale == PlayerSettings.eAvatarScale.Large && scale < mLargeScale)
          scale = mLargeScale;
        // Large raises small scales to 1.5 and Normal to 1.2; other settings keep the measured
        // value.
        if (mTrackDataList.PlayerSettings.AvatarScale == PlayerSettings.eAvatarScale.Normal && scale < mNormalScale)
          scale = mNormalScale;

        // The rotation is put back before returning, since PointFromLatLon reads it.
        mTrackDataList.PlayerSettings.Rotation = rotationSave;
        return scale;
      }

      /// <summary>
      /// Scale of a 3 m object, at least 1.2 whatever the avatar setting.
      /// </summary>
      double ComputeMarkScale()
      {
        double result = ComputeBoatScale(3.0);
        if (result < mNormalScale)
          result = mNormalScale;
        return result;
      }

      /// <summary>
      /// Maps a position to a screen point: pixels from the fitted origin times zoom, with y
      /// flipped, then rotation about the screen centre, then pan and drag.
      /// </summary>
      PointF PointFromLatLon(double aLat, double aLon)
      {
        // Points on the screen as 0,0 at the bottom left corner.
        float screenX = (int)(mXFact * mZoom * (aLon - mMinLon));
        // Screen y is inverted
        float screenY = ClientRectangle.Height - (int)(mYFact * mZoom * (aLat - mMinLat));
        // Worked case: mXFact 38580, zoom 2 and 0.005 degrees east of the origin give 385.8, cut
        // to 385 px before pan.
        PointF screenPos;
        // Rotation turns the offset from the screen centre, then pan and drag are added in screen
        // space.
        if (mTrackDataList.PlayerSettings.Rotation != 0.0)
        {
          screenPos = TranslateShift(screenX - (float)ClientRectangle.Width / 2, screenY - (float)ClientRectangle.Height / 2, -mTrackDataList.PlayerSettings.Rotation);
          screenPos.X += ClientRectangle.Width / 2 + mXShift + mXDrag;
          screenPos.Y += ClientRectangle.Height / 2 + mYShift + mYDrag;
        }
        else
        {
          // Without rotation, pan and drag are simply added.
          screenX = screenX + mXShift + mXDrag;
          screenY = screenY + mYShift + mYDrag;
          screenPos = new PointF(screenX, screenY);
        }
        return screenPos;
      }

      /// <summary>
      /// Inverse of PointFromLatLon: removes pan and drag, undoes rotation about the screen centre,
      /// then divides by scale and zoom.
      /// </summary>
      LatLon LatLonFromPoint(float aX, float aY)
      {
        // Screen y is inverted ?!?
        PointF use;
        // Rotating by the positive angle undoes the negative rotation used when drawing.
        if (mTrackDataList.PlayerSettings.Rotation != 0.0F)
        {
          use = TranslateShift(aX - ClientRectangle.Width / 2 - mXShift - mXDrag, aY - ClientRectangle.Height / 2 - mYShift - mYDrag, mTrackDataList.PlayerSettings.Rotation);
          aX = use.X + ClientRectangle.Width / 2;
          aY = use.Y + ClientRectangle.Height / 2;
        }
        else
        {
          aX = aX - mXShift - mXDrag;
          aY = aY - mYShift - mYDrag;
        }

        // Worked case: height 600, y 300, mYFact 60000 and zoom 1 give the origin latitude plus
        // 0.005.
        double lat = mMinLat + ((double)ClientRectangle.Height - (double)aY) / (mYFact * mZoom);
        // The world likes to warp
        lat %= 90;
        // The % keeps the sign of the value, so a longitude of 190 becomes 10 and -190 becomes
        // -10.
        double lon = mMinLon + (double)aX / (mXFact * mZoom);
        lon %= 180;
        return new LatLon(lat, lon);
      }

      // Algorithm:
      // 1) Set the scale to 1, compute the bounds - should fit
      // 2) Assume no wrapping for longitude over 100 mile tacking duel courses.
      //    Compute the zoom factor to fit along x given the bounds
      // 3) Assume no wrapping for 100 mile tacking duel courses.
      //    Compute the zoom factor to fit along y given the bounds
      // 4) Use whichever factor is smaller
      double GetZoomToFitBounds(TrackBounds aBounds)
      {
        // Figure out the bounds when we are not scaled
        double oldZoom = mZoom;
        // Bounds are measured at zoom 1; mZoom is restored straight away because PointFromLatLon
        // reads it.
        mZoom = 1.0;
        PointF screenBndMin = PointFromLatLon(aBounds.MinLat, aBounds.MinLon);
        PointF screenBndMax = PointFromLatLon(aBounds.MaxLat, aBounds.MaxLon);
        mZoom = oldZoom;

        double maxDelta = 100.0;    // Force a division by zero check if we have a zero or -ve bound - should not happen...

        double xDelta;
        // Zoom is the client size divided by the bounds' size at zoom 1, per axis.
        if (screenBndMin.X != screenBndMax.X)
        {
          Rectangle tr = ClientRectangle;
          xDelta = Math.Abs((double)tr.Width / (screenBndMax.X - screenBndMin.X));
        }
        else
        {
          xDelta = maxDelta;
        }

        double yDelta;
        if (screenBndMin.Y != screenBndMax.Y)
        {
          yDelta = Math.Abs((double)ClientRectangle.Height / (screenBndMax.Y - screenBndMin.Y));
        }
        else
        {
          yDelta = maxDelta;
        }

        // The smaller ratio lets both axes fit: bounds of 200 by 100 px on an 800 by 600 control
        // give 4 and 6, so 4; results below 1 become 1.
        double zoom = yDelta < xDelta ? yDelta : xDelta;
        if (zoom < 1)
          zoom = 1;

        return zoom;
      }

      /// <summary>
      /// Rotates the vector (aDx, aDy) anticlockwise on the screen by aRotation degrees, so that
      /// PointFromLatLon turns the chart clockwise with the compass and the map. The axis-only
      /// branches are special cases of the general Atan2 branch, which handles any vector. A zero
      /// vector returns (0, 0) without calling Atan2.
      /// </summary>
      PointF TranslateShift(float aDx, float aDy, float aRotation)
      {
        float adjustedX;
        float adjustedY;
        // With no rotation the vector is returned as it is.
        if (aRotation == 0.0F)
        {
          adjustedX = aDx;
          adjustedY = aDy;
        }
        else if (aDx == 0.0F)
        {
          // Y shift - based on rotation
          if (aDy != 0.0F)
          {
            // Displacement is along the bearing
            // atan2(y,x) - on the bearing circle = (360-ang)+90
            double t = Math.PI / 2 - TtMath.DegreesToRadians(aRotation);
            // Worked case at 90 degrees: (0, 10) becomes about (10, 0).
            adjustedX = (float)(aDy * Math.Cos(t));
            adjustedY = (float)(aDy * Math.Sin(t));
          }
          else
          {
            adjustedX = 0.0F;
            adjustedY = 0.0F;
          }
        }
        else if (aDy == 0.0F)
        {
          // X shift - based on rotation
          if (aDx != 0.0F)
          {
            // Displacement is  along the normal
            double t = -TtMath.DegreesToRadians(aRotation);
            // Worked case at 90 degrees: (10, 0) becomes about (0, -10).
            adjustedX = (float)(aDx * Math.Cos(t));
            adjustedY = (float)(aDx * Math.Sin(t));
          }
          else
          {
            adjustedX = 0.0F;
            adjustedY = 0.0F;
          }
        }
        else
        {
          // Convert screen coords to cartesian to compute angle and lenght
          double x = aDx;
          double y = aDy;
          // Length and angle of the vector, with the rotation subtracted from the angle.
          double len = Math.Sqrt(x * x + y * y);
          double ang = Math.Atan2(y, x);
          // Add rotation and re-calculate the screen x and y shifts
          double rotatedAngle = ang - TtMath.DegreesToRadians(aRotation);
          adjustedX = (float)(len * Math.Cos(rotatedAngle));
          adjustedY = (float)(len * Math.Sin(rotatedAngle));
        }

        return new PointF(adjustedX, adjustedY);
      }

      /// <summary>
      /// Moves the click onto the first point landmark within the tolerance on both axes, changing
      /// the passed object and returning it; paths and images are not snapped to.
      /// </summary>
      LatLon SnapToLandMark(LatLon aLocation)
      {
        if (mCurrentLandMarks == null)
          return aLocation;

        foreach (ILandMark lm in mCurrentLandMarks)
        {
          if (lm is LandMark && MatchReferenceCoordinate(aLocation, lm.Lat, lm.Lon))
          {
            aLocation.lat = lm.Lat;
            aLocation.lon = lm.Lon;
            break;
          }
        }

        return aLocation;
      }

      bool MatchReferenceCoordinate(LatLon aReference, double aLat, double aLon)
      {
        // Strictly less than the tolerance on both axes; 0.0001 degrees apart does not match.
        return Math.Abs(aReference.lat - aLat) < mSnapTolerance && Math.Abs(aReference.lon - aLon) < mSnapTolerance;
      }

      /// <summary>
      /// True when the point lies inside the client area shrunk by a percentage on each side;
      /// negative values widen it, so -10 on an 800 px width allows x from -80 to 880.
      /// </summary>
      bool InView(float aX, float aY, int aMarginPercent)
      {
        // Integer arithmetic: 805 px at 10% gives 80, not 80.5.
        float marginX = ClientRectangle.Width * aMarginPercent / 100;
        float marginY = ClientRectangle.Height * aMarginPercent / 100;
        if (aX < marginX || aX > ClientRectangle.Width - (int)marginX || aY < (int)marginY || aY > ClientRectangle.Height - (int)marginY)
          return false;
        return true;
      }

      #endregion Private methods


    }
  }
}
