/*
 * Draws a compass rose and, for yacht events, a wind indicator in the top-right corner of a parent
 * control, and turns mouse actions there into a map rotation or a wind edit. mEditMode links the
 * calls: OnMouseDown picks the mode from the hit region, OnMouseMove returns the dragged angle,
 * OnMouseUp ends a compass drag, and Draw renders according to the mode. Wind mode adds child
 * controls to the parent for typing and applying a bearing and for picking or deleting history
 * entries; they are disposed when the mode is left or the event data changes. mWindEntry is the
 * working wind that the drag, text box, history and Draw all read and write.
 */
namespace SelnoRa.View
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Windows.Forms;

    using SelnoRa.Framework;
    using SelnoRa.Model;

    class CompassRose
    {
        public enum EditMode
        {
            None,
            Compass,
            Wind,
            WindRotate
        }

        public enum ActionMode
        {
            Apply,
            Delete
        }

        // Offsets from top right corner of control
        private static int mXOffset          = 30;
        /// <summary>
        /// Half-size of the square hit boxes; the rose and its outline circle also reach 20 pixels
        /// from the center.
        /// </summary>
        private static int mRadius           = 20;
        private static int mCompassYOffset   = 0;
        /// <summary>
        /// The wind indicator is centered 50 pixels below the rose center, and the edit controls
        /// start 140 pixels down.
        /// </summary>
        private static int mWindYOffset      = 50 + mCompassYOffset;
        private static int mControlsYOffset  = 140 + mCompassYOffset;

        private Control mParent = null;
        private TrackDataList mTrackDataList = null;

        // Colors
        private Color mColor;
        private Font mFont;

        // Paths for the rose
        private GraphicsPath mRosePath = new GraphicsPath();
        private GraphicsPath mWindPath = new GraphicsPath();

        /// <summary>
        /// OnMouseUp returns this unchanged unless a compass drag ends on the rose, and
        /// ComputeAngle subtracts it while the wind is rotated.
        /// </summary>
        private int mRotation;  // Original rotation before Edit started
        private EditMode mEditMode = EditMode.None;

        /// <summary>
        /// Working copy of the wind being edited. It is replaced by a clone of the current wind, or
        /// by a copy of a history entry, and holds -1 as bearing when no wind is known.
        /// </summary>
        private WindData.WindEntry mWindEntry = WindData.EmptyWindEntry;

        // Controls visible during wind edit mode
        private Label mLbBearing = null;
        private TextBox mTbBearing = null;
        private ActionMode mActionMode     = ActionMode.Apply;
        private Button mBtAction;
        private Label mLbHistory = null;
        private ListBox mListBoxWind = null;



        // Constructor
        public CompassRose(Control aParent, TrackDataList aTrackDataList, Font aFont)
        {
            mParent         = aParent;
            mTrackDataList  = aTrackDataList;
            // Replacing the event data reloads the working wind and removes any open wind
            // controls.
            mTrackDataList.EventDataChangedEvent += new TrackDataList.TrackDataChanged(HandleEventDataChanged);

            mColor = Color.DimGray;

            // Font to use
            mFont   = aFont;

            // Rose... (this is made up of two complex paths, so it's a bit tricky).
            // We unioned 4 cardinal quadrants into one quadrant...
            //
            //             /\
            //            /  \
            //           /    \ 
            // outer path      inner path
            //
            mRosePath.StartFigure();

            // Rose outline as one closed figure centered on the origin, four arms reaching about
            // 20 pixels, the north arm ending in a wider arrowhead at y = -20; Draw translates the
            // origin to the rose center.
            mRosePath.AddLine(0, -20, 6, -12);
            mRosePath.AddLine(6, -12, 2, -14);
            mRosePath.AddLine(2, -14, 2, -1);
            mRosePath.AddLine(2, -1, 16, -1);
            mRosePath.AddLine(16, -1, 14, -4);
            mRosePath.AddLine(14, -4, 19, 0);
            mRosePath.AddLine(19, 0, 14, 4);
            mRosePath.AddLine(14, 4, 16, 1);
            mRosePath.AddLine(16, 1, 2, 1);
            mRosePath.AddLine(2, 1, 2, 19);
            mRosePath.AddLine(2, 19, 0, 17);
            mRosePath.AddLine(0, 17, -2, 19);
            mRosePath.AddLine(-2, 19, -2, 1);
            mRosePath.AddLine(-2, 1, -16, 1);
            mRosePath.AddLine(-16, 1, -14, 4);
            mRosePath.AddLine(-14, 4, -19, 0);
            mRosePath.AddLine(-19, 0, -14, -4);
            mRosePath.AddLine(-14, -4, -16, -1);
            mRosePath.AddLine(-16, -1, -2, -1);
            mRosePath.AddLine(-2, -1, -2, -14);
            mRosePath.AddLine(-2, -14, -6, -12);
            mRosePath.AddLine(-6, -12, 0, -20);

            mRosePath.CloseFigure();

            // Wind path...

            mWindPath.StartFigure();

            // Three open figures, each a 270-degree arc over a vertical shaft ending in an
            // arrowhead at y = 8, so at zero rotation the arrows point down the screen.
            mWindPath.AddArc(-15, -10, 6, 6, 90, 270);
            mWindPath.AddLine(-9, -7, -9, 8);
            mWindPath.AddLine(-9, 8, -12, 5);
            mWindPath.AddLine(-9, 8, -6, 5);

            mWindPath.StartFigure();

            mWindPath.AddArc(-6, -10, 6, 6, 90, 270);
            mWindPath.AddLine(0, -7, 0, 8);
            mWindPath.AddLine(0, 8, -3, 5);
            mWindPath.AddLine(0, 8, 3, 5);

            mWindPath.StartFigure();

            mWindPath.AddArc(3, -10, 6, 6, 90, 270);
            mWindPath.AddLine(9, -7, 9, 8);
            mWindPath.AddLine(9, 8, 6, 5);
            mWindPath.AddLine(9, 8, 12, 5);
        }

             
        public EditMode Mode { get { return mEditMode; } }

       
        // Draws this control - two or three possibilities...
        //
        //   1) Compass display (no rotation, just display)
        //   2) Compass and rotation by dragging
        //   3) Compass and no rotation, wind set by keypad
        //   4) Compass and wind rotation by dragging
        //   5) Wind set by keypad
        //
        public void Draw(Graphics aGraphics, Rectangle aClientRectangle, int aRotationDegrees, int aWindBearing, int aWindSpeed, bool aShowDegrees)
        {
            mColor = Color.DimGray;

            // The saved state is restored at the end, so the translation to the rose center and
            // the helpers' rotations do not leak to the caller.
            GraphicsState lState = aGraphics.Save();

            aGraphics.SmoothingMode = SmoothingMode.AntiAlias;
            aGraphics.TranslateTransform(aClientRectangle.Width - mXOffset, mXOffset + mCompassYOffset);

            bool lIsYachtEvent = false;
            if (mTrackDataList != null)
            {
                lIsYachtEvent = (bool)mTrackDataList.IsYachtEvent;
            }

            switch (mEditMode)
            {
                case EditMode.Compass:
                    // Update display
                    DrawCompass(aGraphics, aClientRectangle, aRotationDegrees, (aRotationDegrees == 0) ? Color.White : Color.Goldenrod);
                    if (lIsYachtEvent)
                    {
                        DrawWindIndicator(aGraphics, aClientRectangle, aRotationDegrees, aWindBearing, aShowDegrees, aWindSpeed, mColor);
                    }
                    break;

                case EditMode.Wind:
                    // Edit wind rotation or translation
                    DrawCompass(aGraphics, aClientRectangle, aRotationDegrees, mColor);
                    // Wind editing shows the working bearing through BearingName rather than the
                    // caller's wind.
                    DrawWindIndicator(aGraphics, aClientRectangle, aRotationDegrees, mWindEntry.Bearing, false, aWindSpeed, mColor);
                    break;

                case EditMode.WindRotate:
                    DrawCompass(aGraphics, aClientRectangle, aRotationDegrees, mColor);
                    DrawWindIndicator(aGraphics, aClientRectangle, aRotationDegrees, mWindEntry.Bearing, false, aWindSpeed, Color.Goldenrod);
                    // Action button is unusable
                    if (mBtAction != null)
                    {
                        mBtAction.ForeColor = Color.Black;
                    }
                    break;

                // Outside editing, the working entry follows the caller's wind so it matches what
                // is shown.
                case EditMode.None:
                    mEditMode = EditMode.None;
                    mWindEntry.Bearing = aWindBearing;
                    mWindEntry.SpeedKmh = aWindSpeed;
                    DrawCompass(aGraphics, aClientRectangle, aRotationDegrees, mColor);
                    if (lIsYachtEvent)
                    {
                        DrawWindIndicator(aGraphics, aClientRectangle, aRotationDegrees, aWindBearing, aShowDegrees, aWindSpeed, mColor);
                    }
                    break;
            }

            // When a drag changes the bearing the text box is rewritten; text that fails to parse
            // reads as 0 and is replaced unless the bearing is 0. Setting Text raises
            // HandleTextChanged, which switches to WindRotate and invalidates the parent.
            if (mTbBearing != null)
            {
                // Keep the wind setting screen in sync
                int lEditBearing = -1;
                int.TryParse(mTbBearing.Text, out lEditBearing);
                if (lEditBearing != mWindEntry.Bearing)
                {
                    mTbBearing.Text = mWindEntry.Bearing.ToString();
                }
            }

            aGraphics.Restore(lState);
        }

        // Draw the compass
        private void DrawCompass(Graphics aGraphics, Rectangle aClientRectangle, int aRotationDegrees, Color aColor)
        {
            using (SolidBrush lSb = new SolidBrush(aColor))
            {
                // Only the filled rose is rotated; the rotation is undone before the circle so
                // DrawWindIndicator starts from an unrotated origin.
                aGraphics.RotateTransform(aRotationDegrees);
                aGraphics.FillPath(lSb, mRosePath);
                aGraphics.RotateTransform(-aRotationDegrees);

                using (Pen lPen  = new Pen(aColor, 1.0F))
                {
                    aGraphics.DrawArc(lPen, -20, -20, 40, 40, 0, 360);
                } // using lPen
            }
        }


        // Draw the wind indicator (direction and speed)
        private void DrawWindIndicator(Graphics aGraphics, Rectangle aClientRectangle, int aRotationDegrees, int aWindBearing, bool aShowDegrees, int aWindSpeed, Color aColor)
        {
            using (SolidBrush lSb = new SolidBrush(aColor))
            {
                using (Pen lPen = new Pen(aColor, 1.0F))
                {
                    // A bearing of -1 means no wind is known and shows "Wind?" instead of the
                    // arrows.
                    if (aWindBearing != -1)
                    {
                        // If there is a compass rose above this, provide some offset
                        aGraphics.TranslateTransform(0, mWindYOffset);

                        // Draw bearing floating on top
                        string lStr;
                        // Text is drawn after moving 50 pixels down but before rotating, so it
                        // stays upright under the arrows.
                        if (aShowDegrees)
                        {
                            lStr = aWindBearing.ToString() + " Deg.";
                        }
                        else
                        {
                            lStr = TtMath.BearingName(aWindBearing);
                        }
                        aGraphics.DrawString(lStr, mFont, lSb, -15, 20);

                        if (aWindSpeed > 0)
                        {
                            // Speed passes through LocalizedSpeed, is truncated, and is shown only
                            // when above zero.
                            aWindSpeed = (int)TtUtils.LocalizedSpeed((double)aWindSpeed);
                            aGraphics.DrawString(aWindSpeed.ToString() + Settings.DefaultSpeedUnitsName, mFont, lSb, -15, 36);
                        }

                        // Draw wind path
                        aGraphics.RotateTransform(TtMath.AddAngles(aRotationDegrees, aWindBearing));
                        // The arrows are rotated by map rotation plus bearing so they turn with
                        // the rose; the transforms are left for Draw to restore.
                        aGraphics.DrawPath(lPen, mWindPath);
                    }
                    else
                    {
                        aGraphics.DrawString("Wind?", mFont, lSb, -15, mWindYOffset);
                    }
                }
            }
        }
              
        // See if we're in the compass and dragging or hitting a wind button...
        public EditMode OnMouseDown(Rectangle aClientRectangle, int aCurrentRotationDegrees, int aX, int aY)
        {
            int lCx = aClientRectangle.Width - mXOffset;  // Compass center x
            int lCy = mXOffset;                         // Compass center y

            mRotation = aCurrentRotationDegrees;

            EditMode lCurrentMode = mEditMode;
            // The new mode comes from the hit region alone. A second press on the wind indicator
            // in Wind mode starts WindRotate; a press from any other mode calls
            // CreateWindControls, which does nothing if the controls exist, so from WindRotate a
            // press returns to Wind. Any press outside the wind indicator, including on the rose,
            // removes the controls.
            mEditMode = InRegion(lCx, lCy, aX, aY);

            if (mEditMode == EditMode.Wind)
            {
                if (lCurrentMode == EditMode.Wind)
                {
                    mEditMode = EditMode.WindRotate;
                }
                else if (lCurrentMode != EditMode.Wind)
                {
                    CreateWindControls(aClientRectangle);
                }
            }
            else
            {
                DestroyWindControls();
            }

            return mEditMode;
        }

        // ANd terminating the compass mode or wind mode
        public int OnMouseUp(Rectangle aClientRectangle, int aX, int aY)
        {
            // Defaults to the rotation at mouse down, so a compass drag released off the rose
            // reverts. A release exactly on the center gives 0 in any mode, since ComputeAngle
            // returns 0 for a zero offset; the mode resets only on this branch, so wind modes
            // survive the release.
            int rotation = mRotation;
            int lCx = aClientRectangle.Width - mXOffset;  // Compass center x
            int lCy = mXOffset;                         // Compass center y

            
            if ((mEditMode == EditMode.Compass) || ((aX == lCx) && (aY == lCy)))
            {
                if (InRegion(lCx, lCy, aX, aY) == EditMode.Compass)
                {
                    // Final position
                    rotation = ComputeAngle(aX - lCx, aY - lCy);
                }

                mEditMode = EditMode.None;
            }

            return rotation;
        }
                        

        // Dragging around the compass
        public int OnMouseMove(Rectangle aClientRectangle, int aCurrentRotationDegrees, int aX, int aY)
        {
            int lCx = aClientRectangle.Width - mXOffset;  // Compass center x
            int lCy = mXOffset;                         // Compass center y

            // Move image
            if (mEditMode == EditMode.Compass)
            {
                return ComputeAngle(aX - lCx, aY - lCy);
            }
            else if (mEditMode == EditMode.WindRotate)
            {
                // WindRotate measures the angle around the wind indicator 50 pixels lower and
                // returns the new bearing, not a rotation; the caller can tell from Mode.
                lCy += mWindYOffset;
                mWindEntry.Bearing = ComputeAngle(aX - lCx, aY - lCy);
                return mWindEntry.Bearing;
            }
            else
            {
                return aCurrentRotationDegrees;
            }
        }

        private void CreateWindControls(Rectangle aClientRectangle)
        {
            // Controls are built once, and only when event data exists and the event is not a
            // race; otherwise the mode stays Wind with no controls.
            if (mLbBearing == null)
            {
                if (mTrackDataList.EventData != null)
                {
                    if (mTrackDataList.EventData.Type != EventData.EventType.Race)
                    {
                        // No wind control for races
                        mWindEntry          = mTrackDataList.CurrentWind.Clone();
                        // An unknown bearing starts the edit at 0.
                        if (mWindEntry.Bearing == -1)
                        {
                            mWindEntry.Bearing = 0;
                        }
                        // Controls stack down the right edge from y = 140: label, then text box
                        // and Apply button 23 lower, history label 30 lower, and list 23 lower.
                        int y = mControlsYOffset;

                        // Create controls for setting and applying wind direction
                        mLbBearing = new Label();
                        mLbBearing.Location = new System.Drawing.Point(aClientRectangle.Width - 102, y);
                        mLbBearing.Parent     = mParent;
                        mLbBearing.Text       = "Wind (Deg):";
                        mLbBearing.ForeColor  = mColor;

                        y += 23;
                        mTbBearing = new TextBox();
                        mTbBearing.Location = new System.Drawing.Point(aClientRectangle.Width - 102, y);
                        mTbBearing.Parent     = mParent;
                        mTbBearing.Size       = new Size(32, 25);
                        mTbBearing.MaxLength  = 3;
                        // The first text comes from the entry's ToString, and Draw's resync
                        // replaces it with the bearing if it does not parse to it; TextChanged is
                        // attached afterwards so setup does not switch to WindRotate.
                        mTbBearing.Text       = mWindEntry.ToString();
                        mTbBearing.TextChanged += HandleTextChanged;

                        mActionMode = ActionMode.Apply;
                        mBtAction = new Button();
                        mBtAction.Location  = new System.Drawing.Point(aClientRectangle.Width - 62, y);
                        mBtAction.Parent    = mParent;
                        mBtAction.Text      = "Apply";
                        mBtAction.Size      = new Size(56, 23);
                        mBtAction.FlatStyle = FlatStyle.Flat;
                        mBtAction.TextAlign = ContentAlignment.TopCenter;
                        mBtAction.ForeColor = Color.Black;
                        mBtAction.Click += HandleActionClick;

                        y += 30;

                        mLbHistory = new Label();
                        mLbHistory.Location = new System.Drawing.Point(aClientRectangle.Width - 102, y);
                        mLbHistory.Parent    = mParent;
                        mLbHistory.Text      = "History:";
                        mLbHistory.ForeColor = mColor;

                        y += 23;
                        mListBoxWind = new ListBox();
                        mListBoxWind.Location = new System.Drawing.Point(aClientRectangle.Width - 102, y);
                        mListBoxWind.Parent    = mParent;
                        mListBoxWind.Size      = new Size(102, 120);
                        mListBoxWind.BackColor = mParent.BackColor;
                        mListBoxWind.HorizontalScrollbar = false;
                        mListBoxWind.ForeColor = mColor;
                        mListBoxWind.SelectedIndexChanged += HandleWindSelectionChanged;

                        PopulateWindList();
                    }
                }
            }
        }


        /// <summary>
        /// Rows keep the order of ListWindEntries, since selection and delete use the row index as
        /// the entry index; refilling also resets the button to Apply.
        /// </summary>
        private void PopulateWindList()
        {
            if (mListBoxWind != null)
            {
                mListBoxWind.Items.Clear();
                WindData lWindEntries = mTrackDataList.EventData.Wind;
                foreach (WindData.WindEntry we in lWindEntries.ListWindEntries())
                {
                    TimeSpan lTs = we.TimeOffset;
                    mListBoxWind.Items.Add(lTs.ToString() + "  " + we.Bearing.ToString());
                }
            }
            mActionMode = ActionMode.Apply;
            mBtAction.Text = "Apply";
        }

        public void DestroyWindControls()
        {
            // All five controls are created and disposed together, so the text box alone tells
            // whether they exist.
            if (mTbBearing != null)
            {
                mLbBearing.Dispose();
                mLbBearing = null;

                mTbBearing.Dispose();
                mTbBearing = null;

                mBtAction.Dispose();
                mBtAction = null;

                mLbHistory.Dispose();
                mLbHistory = null;

                mListBoxWind.Dispose();
                mListBoxWind = null;
            }
        }


        //   0: O
        //  90: 6 o'clock   
        // 180: 9 o'clock
        // 270: 3 o'clock
        private int ComputeAngle(int aDx, int aDy)
        {
            // A zero offset returns 0. Otherwise Atan2 with x first, plus pi, measures from
            // straight down; traced, a point above gives 360, left 90, below 180, right 270.
            if ((aDx == 0) && (aDy == 0))
            {
                return 0;
            }

            double lRadians = Math.Atan2(aDx, aDy);

            int lAngle = (int)TtMath.RadiansToDegrees(lRadians + Math.PI);

            if (mEditMode == EditMode.Compass)
            {
                // A rose drag snaps down to a multiple of 5, and results under 10 or over 350
                // become 0: 37 gives 35, 8 gives 0, 357 gives 355 and then 0.
                lAngle = lAngle / 5;
                lAngle = lAngle * 5;
                if ((lAngle < 10) || (lAngle > 350))
                {
                    lAngle = 0;
                }
            }

            if (mEditMode == EditMode.WindRotate)
            {
                // Wind bearings are kept relative to north, so the map rotation at mouse down is
                // subtracted; DrawWindIndicator adds it back.
                lAngle = TtMath.AddAngles(lAngle, -mRotation);
            }
            
            return lAngle;
        }


              
        /// <summary>
        /// Square boxes 20 pixels each way around the rose center and around the wind indicator 50
        /// pixels below it; the wind box counts only for yacht events, and both need X inside the
        /// rose's column.
        /// </summary>
        private EditMode InRegion(int aCx, int aCy, int aX, int aY)
        {
            if (aX >= (aCx - mRadius) && aX <= (aCx + mRadius))
            {
                if (aY >= (aCy + mCompassYOffset - mRadius) && aY <= (aCy + mCompassYOffset + mRadius))
                {
                    return EditMode.Compass;
                }
                else if (mTrackDataList != null)
                {
                    if (mTrackDataList.IsYachtEvent)
                    {
                        if (aY >= (aCy + mWindYOffset - mRadius) && aY <= (aCy + mWindYOffset + mRadius))
                        {
                            return EditMode.Wind;
                        }
                    }
                }
            }
            return EditMode.None;
        }


        private void HandleEventDataChanged()
        {
            mWindEntry = mTrackDataList.CurrentWind.Clone();
            DestroyWindControls();
        }

        private void HandleTextChanged(object sender, EventArgs e)
        {
            Int32 lBearing;

            // Text that fails to parse keeps the previous bearing; any edit switches to WindRotate
            // so Draw shows goldenrod arrows, and invalidation triggers that redraw.
            if (Int32.TryParse(mTbBearing.Text, out lBearing))
            {
                mWindEntry.Bearing = lBearing;
            }
            mEditMode = EditMode.WindRotate;
            mBtAction.ForeColor = Color.Black;
            mParent.Invalidate();
        }

        private void HandleWindSelectionChanged(object sender, EventArgs e)
        {
            int lIndex = mListBoxWind.SelectedIndex;
            // Picking a row moves the current track to that entry's time, the event's local start
            // plus the offset converted to UTC, and loads a copy into the editor with the button
            // set to Delete; setting the text also runs HandleTextChanged.
            if (lIndex != -1)
            {
                WindData lWindEntries = mTrackDataList.EventData.Wind;
                IList<WindData.WindEntry> lList = lWindEntries.ListWindEntries();
                if (lIndex != -1 && lIndex < lList.Count)
                {
                    WindData.WindEntry lWe = lList[lIndex];
                    DateTime lDt = mTrackDataList.EventData.StartLocalTime + lWe.TimeOffset;

                    if (mTrackDataList.CurrentTrack != null)
                    {
                        mTrackDataList.CurrentTrack.GotoTime(lDt.ToUniversalTime());
                    }

                    // A copy, so edits to the bearing change the entry only when applied.
                    mWindEntry = lWe.Clone();
                    mTbBearing.Text = mWindEntry.Bearing.ToString();
                    mActionMode = ActionMode.Delete;
                    mBtAction.Text = "Delete";
                }
            }
        }
                       
        private void HandleActionClick(object sender, EventArgs e)
        {
            // Either action is followed by saving the event data whenever it exists.
            if (mActionMode == ActionMode.Apply)
            {
                HandleActionApply();
            }
            else
            {
                HandleActionDelete();
            }
            if (mTrackDataList.EventData != null)
            {
                // Save event
                TrackLibrarian.SaveEventData(mTrackDataList.EventData);
            }
        }

        private void HandleActionApply()
        {
            // Leaving edit mode lets the next Draw reload the working entry from the caller's
            // wind.
            mTrackDataList.CurrentWind = mWindEntry;  // Event is saved by the caller
            DestroyWindControls();
            mEditMode = EditMode.None;
        }

        private void HandleActionDelete()
        {
            // Deletes by row index, relying on rows matching ListWindEntries; the controls stay
            // open and the list is refilled with the button reset to Apply.
            int lIndex = mListBoxWind.SelectedIndex;
            if (lIndex != -1)
            {
                // Delete
                WindData lWindEntries = mTrackDataList.EventData.Wind;
                lWindEntries.ClearWindEntry(lIndex);
            }
            PopulateWindList();
        }

    } // class CompassRose
} // namespace
