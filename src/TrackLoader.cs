/*
 * A Windows Forms window that holds two groups of swappable panels, one in each half of a split
 * container: the track-loading group (GPS connect, manage, reset and the loaded-track list) and
 * the race-editor group. ShowPanel maps a requested PanelType either to re-showing a current panel
 * or to building a new one, which SetPanel docks in place of the old one before SetGroup collapses
 * the other half and resizes the window. Tracks arrive from a file dialog, a single dropped file
 * or a cloud dialog, and a GPS driver is created on first use; LoadFile clears the shared
 * TrackDataList, loads through the librarian and adds a single loaded track to RawTracks. On
 * closing, the GPS settings are saved and the driver and panels are released before the closing
 * delegate runs.
 */
using System;
using System.IO;
using System.Xml;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Collections.Generic;
using System.Drawing.Drawing2D;

using SelnoRa.Model;
using SelnoRa.Device;
using SelnoRa.Framework;
using SelnoRa.View.Cloud;

namespace SelnoRa.View {

   public class TrackLoader : TTForm {

      /// <summary>
      /// Each panel reports one group; TrackLoader panels sit in the splitter's first half and
      /// RaceEditor panels in its second.
      /// </summary>
      public enum PanelGroup {
         TrackLoader,
         RaceEditor
      }

      /// <summary>
      /// Close is not a panel: ShowPanel closes the form for it, and it can also be passed as the
      /// panel to go to next.
      /// </summary>
      public enum PanelType {
         ConnectGps,
         ManageGps,
         GpsUploaded,
         GpsReset,
         LoadedTracks,
         NoRace,
         CreateRaces,
         CreateRaces2,
         EditRace,
         Close
      }

      private RaceEditor mRaceEditor;
      private TrackDataList mTdList;
      private TrackLibrarian mTrackLibrarian;
      private TrackeeSchedule mTrackeeSchedule;
      private TrackPlotter mTrackPlotter;
      private SaveData mSaveData;
      private OnClosingDelegate mClosingDelegate;
      /// <summary>
      /// The panel the GPS button opens; it toggles between ManageGps and LoadedTracks with the
      /// button's connect or disconnect look.
      /// </summary>
      private PanelType mButtonAction = PanelType.ManageGps;
      /// <summary>
      /// The panel showing in the track-loader half; null until the first panel of that group is
      /// shown.
      /// </summary>
      private ITrackLoaderPanel mTlPanel;
      private ITrackLoaderPanel mRePanel;
      /// <summary>
      /// A panel kept aside by SavePanel; SetPanel does not clean it up when it is replaced, so
      /// RestoreSavedPanel can dock it again.
      /// </summary>
      private ITrackLoaderPanel mSavedPanel;
      /// <summary>
      /// While true the form refuses to close, and the Resetting setter disables the GPS and file
      /// buttons.
      /// </summary>
      private bool mResetting;
      /// <summary>
      /// Set to true by LoadFile after a single-track file is added, so the filtered list can show
      /// just that load.
      /// </summary>
      private bool mFilterJustLoaded;
      private bool mFilterByDate;
      private DateTime mDateFilter = DateTime.Today;
      private string mSearch = String.Empty;
      private bool mAutoSaveOnLoad;
      /// <summary>
      /// Created on demand by Driver and disposed in OnClosing.
      /// </summary>
      private GPSDriver mGpsDriver;

      /// <summary>
      /// InitializeComponent runs first so the designer controls exist; no panel is shown until
      /// SetGroup or ShowPanel is called.
      /// </summary>
      internal TrackLoader(SelnoRa.Model.TrackDataList aTdList, SelnoRa.Model.TrackLibrarian aTrackLibrarian,
         SelnoRa.Model.RawTracks aRawTracks, SelnoRa.Model.TrackeeSchedule aTrackeeSchedule, TrackPlotter aTrackPlotter, SaveData aSaveData, OnClosingDelegate aClosingDelegate) {
            InitializeComponent();
            mRaceEditor = new RaceEditor(this);
            mTdList = aTdList;
            mTrackLibrarian = aTrackLibrarian;
            RawTracks = aRawTracks;
            mTrackeeSchedule = aTrackeeSchedule;
            mTrackPlotter = aTrackPlotter;
            mSaveData = aSaveData;
            mClosingDelegate = aClosingDelegate;
      }

      /// <summary>
      /// The splitter is hidden while its halves collapse and the window is resized, then shown
      /// again. Minimum size is set equal to size, so the track loader opens at 780x450 and the
      /// race editor at 400x560 and neither can shrink below that. If the group has no panel yet,
      /// its default panel is shown; that path ends in SetPanel calling back here with the panel
      /// now set, so the call does not repeat.
      /// </summary>
      public void SetGroup(PanelGroup aGroup) {
         if (aGroup == PanelGroup.TrackLoader) {
            splitterMain.Hide();
            Size s = new Size(780, 450);
            this.MinimumSize = s;
            this.Size = s;
            this.Text = "Track Loader";
            splitterMain.Panel1Collapsed = false;
            splitterMain.Panel2Collapsed = true;
            splitterMain.Show();
            if (mTlPanel == null) {
               ShowPanel(PanelType.LoadedTracks);
            }
         } else {
            splitterMain.Hide();
            Size s = new Size(400, 560);
            this.MinimumSize = s;
            this.Size = s;
            this.Text = "Race Editor";
            splitterMain.Panel2Collapsed = false;
            splitterMain.Panel1Collapsed = true;
            splitterMain.Show();
            if (mRePanel == null) {
               ShowPanel(RaceEditor.DefaultPanelType(mTdList.EventData));
            }
         }
      }

      /// <summary>
      /// The base handler runs first; a reset in progress cancels the close. GPS port and time
      /// interval are written to Settings and persisted only if a driver was ever created.
      /// </summary>
      protected override void OnClosing(CancelEventArgs e) {
         base.OnClosing(e);
         if (mResetting) {
            e.Cancel = true;
            return;
         }
         if (mGpsDriver != null) {
            Settings.ComPort = mGpsDriver.Location;
            Settings.TimeInterval = mGpsDriver.TimeInterval;
            mSaveData.Save();
            mGpsDriver.Dispose();
            mGpsDriver = null;
         }
         if (mTlPanel != null) {
            mTlPanel.Cleanup();
            mTlPanel = null;
         }
         if (mRePanel != null) {
            mRePanel.Cleanup();
            mRePanel = null;
         }
         if (mSavedPanel != null) {
            mSavedPanel.Cleanup();
            mSavedPanel = null;
         }
         // Runs last, after the driver and every panel have been released.
         mClosingDelegate();
      }

      public RaceEditor RaceEditor {
         get { return mRaceEditor; }
      }

      /// <summary>
      /// Built from Settings.ComPort and Settings.TimeInterval on first access; even showing
      /// LoadedTracks creates it, since that path calls Disconnect.
      /// </summary>
      public GPSDriver Driver {
         get {
            if (mGpsDriver == null) {
               mGpsDriver = new GPSDriver(Settings.ComPort, Settings.TimeInterval);
            }
            return mGpsDriver;
         }
      }

      public TrackDataList TrackDataList {
         get { return mTdList; }
      }

      public TrackLibrarian TrackLibrarian {
         get { return mTrackLibrarian; }
      }

      public SelnoRa.Model.RawTracks RawTracks { get; private set; }

      public bool FilterJustLoaded {
         get { return mFilterJustLoaded; }
         set { mFilterJustLoaded = value; }
      }

      public bool FilterByDate {
         get { return mFilterByDate; }
         set { mFilterByDate = value; }
      }

      public DateTime DateFilter {
         get { return mDateFilter; }
         set { mDateFilter = value; }
      }

      public string Search {
         get { return mSearch; }
         set { mSearch = value; }
      }

      public bool AutoSaveOnLoad {
         get { return mAutoSaveOnLoad; }
         set { mAutoSaveOnLoad = value; }
      }

      public TrackeeSchedule TrackeeSchedule {
         get { return mTrackeeSchedule; }
      }

      internal TrackPlotter TrackPlotter {
         get { return mTrackPlotter; }
      }

      /// <summary>
      /// Recomputed on every read from the current filter values, so changing a filter property
      /// takes effect on the next read.
      /// </summary>
      public IList<RawTrack> FilteredRawTracks {
         get { return RawTracks.SelectTracks(FilterJustLoaded, FilterByDate, DateFilter, Search); }
      }

      /// <summary>
      /// Picks the panel to go to afterwards: GpsReset returns to itself, the race-creation panels
      /// lead to closing the form, and all others return to LoadedTracks.
      /// </summary>
      public void ShowPanel(PanelType aPanel) {
         switch (aPanel) {
            case PanelType.GpsReset :
               ShowPanel(PanelType.GpsReset, PanelType.GpsReset);
               break;
            case PanelType.CreateRaces :
            case PanelType.CreateRaces2 :
               ShowPanel(aPanel, PanelType.Close);
               break;
            default :
               ShowPanel(aPanel, PanelType.LoadedTracks);
               break;
         }
      }

      /// <summary>
      /// Checks run in order: re-show the current LoadedTracks panel with a repopulate, switch to a
      /// race-editor panel that is already of this type, or else build a new panel. The next panel
      /// only reaches panels built with one (ConnectGps, GpsReset, CreateRaces, CreateRaces2).
      /// </summary>
      public void ShowPanel(PanelType aPanel, PanelType aNextPanel) {
         if (mTlPanel != null && mTlPanel.Type == aPanel && aPanel == PanelType.LoadedTracks) {
            SetGroup(PanelGroup.TrackLoader);
            LoadedTracks lt = mTlPanel as LoadedTracks;
            lt.Populate(true);
         } else if (mRePanel != null && mRePanel.Type == aPanel) {
            SetGroup(PanelGroup.RaceEditor);
         } else if (aPanel == PanelType.LoadedTracks) {
            // Leaving GPS work for the track list drops the connection, and the button goes back
            // to offering a GPS load.
            Driver.Disconnect();
            SetPanel(new LoadedTracks(this));
            SetGpsButtonConnect();
         } else if (aPanel == PanelType.ConnectGps) {
            SetPanel(new ManageGPSConnect(this, aNextPanel));
            SetGpsButtonDisconnect();
         } else if (aPanel == PanelType.ManageGps) {
            // Example: with no valid device, or none selected, ManageGps becomes
            // ShowPanel(ConnectGps, ManageGps), so the connect panel is built with ManageGps as
            // where to go next.
            DeviceManager dm = Driver.DeviceManager;
            if (dm == null || !dm.ValidDevice || !Driver.Selected) {
               ShowPanel(PanelType.ConnectGps, aPanel);
            } else {
               SetPanel(new ManageGPS(this));
               SetGpsButtonDisconnect();
            }
         } else if (aPanel == PanelType.GpsReset) {
            // Unlike ManageGps, a reset needs only a valid device, not a selected driver.
            DeviceManager dm = Driver.DeviceManager;
            if (dm == null || !dm.ValidDevice) {
               ShowPanel(PanelType.ConnectGps, aPanel);
            } else {
               SetPanel(new ManageGPSReset(this, aNextPanel));
               SetGpsButtonConnect();
            }
         } else if (aPanel == PanelType.NoRace) {
            SetPanel(new NoRace(mRaceEditor));
         } else if (aPanel == PanelType.CreateRaces) {
            SetPanel(new CreateRaces(mRaceEditor, aNextPanel));
         } else if (aPanel == PanelType.CreateRaces2) {
            SetPanel(new CreateRaces2(mRaceEditor, aNextPanel));
         } else if (aPanel == PanelType.EditRace) {
            SetPanel(new EditRace(mRaceEditor));
         } else if (aPanel == PanelType.Close) {
            this.Close();
         }
         return;
      }

      /// <summary>
      /// Only one panel is kept aside; a different panel already saved is cleaned up when replaced,
      /// while saving the same panel again keeps it intact.
      /// </summary>
      internal void SavePanel(ITrackLoaderPanel aPanel) {
         if (mSavedPanel != null) {
            if (mSavedPanel != aPanel) {
               mSavedPanel.Cleanup();
            }
         }
         mSavedPanel = aPanel;
      }

      /// <summary>
      /// The saved slot is cleared after docking, so the panel is again treated as the group's
      /// current panel for later cleanup.
      /// </summary>
      internal void RestoreSavedPanel() {
         if (mSavedPanel != null) {
            SetPanel(mSavedPanel);
            mSavedPanel = null;
         }
      }

      internal bool HasSavedPanel(PanelGroup aGroup) {
         return mSavedPanel != null && mSavedPanel.Group == aGroup;
      }

      /// <summary>
      /// Panels must be Controls, since they are added to a table layout. The panel being replaced
      /// is removed from its table and cleaned up unless it is the saved panel.
      /// </summary>
      private void SetPanel(ITrackLoaderPanel aPanel) {
         if (aPanel.Group == PanelGroup.TrackLoader) {
            if (mTlPanel != null) {
               if (mTlPanel != mSavedPanel) {
                  mTlPanel.Cleanup();
               }
               tlpTrackLoader.Controls.Remove(mTlPanel as Control);
               mTlPanel = null;
            }
            Control pc = aPanel as Control;
            tlpTrackLoader.Controls.Add(pc);
            // Column 0, row 1 of the track loader table, below the button strip that the designer
            // places at column 0, row 0.
            tlpTrackLoader.SetCellPosition(pc, new TableLayoutPanelCellPosition(0, 1));
            pc.Dock = DockStyle.Fill;
            mTlPanel = aPanel;
         } else if (aPanel.Group == PanelGroup.RaceEditor) {
            if (mRePanel != null) {
               if (mRePanel != mSavedPanel) {
                  mRePanel.Cleanup();
               }
               tlpRaceEditor.Controls.Remove(mRePanel as Control);
               mRePanel = null;
            }
            Control pc = aPanel as Control;
            tlpRaceEditor.Controls.Add(pc);
            // The race editor table has a single cell, so the panel fills it.
            tlpRaceEditor.SetCellPosition(pc, new TableLayoutPanelCellPosition(0, 0));
            pc.Dock = DockStyle.Fill;
            mRePanel = aPanel;
         }
         // Switches the visible half to the panel's group; with the panel now set, SetGroup does
         // not show a default panel.
         SetGroup(aPanel.Group);
      }

      /// <summary>
      /// Setting true disables the GPS and file buttons; OnClosing also refuses to close while it
      /// is true.
      /// </summary>
      public bool Resetting {
         get { return mResetting; }
         set {
            mResetting = value;
            btGps.Enabled = !value;
            btLoadFile.Enabled = !value;
         }
      }

      /// <summary>
      /// The button offers a GPS load, which goes through ManageGps and falls back to the connect
      /// panel if needed.
      /// </summary>
      private void SetGpsButtonConnect() {
         btGps.Image = Properties.Resources.xt32;
         btGps.Text = "Load Tracks\nfrom GPS";
         mButtonAction = PanelType.ManageGps;
      }

      /// <summary>
      /// The button offers to disconnect, which shows LoadedTracks and so disconnects the driver.
      /// </summary>
      private void SetGpsButtonDisconnect() {
         btGps.Image = Properties.Resources.xt32Disconnect;
         btGps.Text = "Disconnect\nGPS";
         mButtonAction = PanelType.LoadedTracks;
      }

      private void btGps_Click(object sender, EventArgs e) {
         ShowPanel(mButtonAction);
      }

      /// <summary>
      /// LoadedTracks is shown first, which also disconnects any GPS. The dialog opens in the last
      /// used folder, or the personal folder when none is stored, and the chosen folder is stored
      /// back. Loading a TTX or TTZ file closes the form instead of returning to the list.
      /// </summary>
      private void btLoadFile_Click(object sender, EventArgs e) {
         ShowPanel(PanelType.LoadedTracks);
         OpenFileDialog dialog = new OpenFileDialog();
         string dir = Settings.FilePath;
         if(string.IsNullOrEmpty(dir)) {
            dir = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
         }
         dialog.InitialDirectory = dir;
         dialog.Filter =
            "All Supported GPS files|*.csv;*.gpx;*.ttx;*.ttz;*.vcc;*.log;*.nmea;*.nme;*.sbp|" +
            "QStarz CSV|*.csv|" +
            "GPX|*.gpx|" +
            "NMEA|*.log;*.nmea;*.nme;*.nma|" +
            "SelnoRa TTX and TTZ|*.ttx;*.ttz|" +
            "Velocitek VCC|*.vcc|" +
            "GT-31 SBP|*.sbp";
         dialog.Title = "Select a GPS Log File";
         dialog.CheckPathExists = true;
         if (dialog.ShowDialog(this) != DialogResult.OK) {
            return;
         }
         Settings.FilePath = Path.GetDirectoryName(dialog.FileName);
         GpsSourceType gst = LoadFile(dialog.FileName);
         if (gst == GpsSourceType.SelnoRaTTX || gst == GpsSourceType.SelnoRaTTZ) {
            this.Close();
            return;
         }
         ShowPanel(PanelType.LoadedTracks);
      }

      private void btLoadCloud_Click(object sender, EventArgs e) {
         RawTrack rawTrack = null;
         if(mTlPanel != null && mTlPanel.Type == PanelType.LoadedTracks) {
            LoadedTracks lt = mTlPanel as LoadedTracks;
            rawTrack = lt.SelectedTrack;
         }
         GetTracksController gtc = null;
         // With a track selected in the list, the cloud request is built from that track;
         // otherwise it covers the two hours before now.
         if(rawTrack != null) {
            gtc = new GetTracksController(mTdList, rawTrack);
         } else {
            gtc = new GetTracksController(mTdList, DateTime.Now - TimeSpan.FromHours(2), TimeSpan.FromHours(2));
         }
         CloudServiceForm cg = new CloudServiceForm(gtc);
         // The form is built either way, but shown only when logged in to the web server.
         if(WebServer.LoggedIn) {
            cg.ShowDialog();
         }
      }

      /// <summary>
      /// The list is cleared before loading, so each file replaces what was there. Load errors of
      /// the caught kinds are shown in a message box rather than thrown, leaving the result
      /// Unknown. Only a file that yields exactly one track is added to RawTracks; its trackee is
      /// asked for when missing or unknown, and cancelling that prompt returns Unknown and adds
      /// nothing.
      /// </summary>
      private GpsSourceType LoadFile(string aFileName) {
         GpsSourceType gst = GpsSourceType.Unknown;
         mTdList.Clear(0, "");
         try {
            gst = mTrackLibrarian.LoadFile(aFileName, mTdList, TrackSplitMode.BakedIn);
            mTdList.AnalyseFull();
         } catch(InvalidDataException e) {
            MessageBox.Show(this, e.Message, "Invalid GPS Data - Cannot Load", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
         } catch(XmlException e) {
            MessageBox.Show(this, e.Message, "Invalid GPS XML Data - Cannot Load", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
         } catch(FileNotFoundException e) {
            MessageBox.Show(this, e.Message, "File Not Found", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
         } catch(ApplicationException e) {
            MessageBox.Show(this, e.Message, "License Violation", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
         }
         if(mTdList.Count == 1) {
            TrackData td = mTdList[0];
            Trackee t = td.Trackee;
            if(t == null || t.Name == Trackee.UnknownTrackee) {
               NewTrackee editing = new NewTrackee();
               editing.ShowDialog(this);
               if(editing.Result != DialogResult.OK) {
                  return GpsSourceType.Unknown;
               } else {
                  td.Trackee = editing.Trackee;
               }
            }
            if(mTrackeeSchedule != null) {
               mTrackeeSchedule.UpdateTrackee(td.Trackee);
            }
            RawTracks.AddTracksFromTrackData(td, TrackSplitMode.LoadedFile);
            mFilterJustLoaded = true;
         }
         return gst;
      }

      private void btOpen_DragDrop(object sender, DragEventArgs e) {
         HandleDragDrop(sender, e);
      }

      /// <summary>
      /// Acts only when HandleDragEnter set the Copy effect; each file is loaded in turn and the
      /// list shown once at the end.
      /// </summary>
      internal void HandleDragDrop(object sender, DragEventArgs e) {
         if(e.Effect == DragDropEffects.Copy && e.Data.GetDataPresent(DataFormats.FileDrop)) {
            string[] files = (string[])e.Data.GetData(DataFormats.FileDrop);
            foreach(string file in files) {
               LoadFile(file);
            }
            ShowPanel(PanelType.LoadedTracks);
         }
      }

      private void btOpen_DragEnter(object sender, DragEventArgs e) {
         HandleDragEnter(sender, e);
      }

      /// <summary>
      /// The Copy effect is set only for exactly one file of a known type other than
      /// SelnoRaRts. HandleDragDrop checks for that effect, so nothing else can be dropped.
      /// </summary>
      internal void HandleDragEnter(object sender, DragEventArgs e) {
         if(e.Data.GetDataPresent(DataFormats.FileDrop)) {
            string[] files = (string[])e.Data.GetData(DataFormats.FileDrop);
            if(files.Length != 1) {
               return;
            }
            string f = files[0];
            GpsSourceType gst = ConverterFactory.GetGpsSourceType(f);
            if(gst == GpsSourceType.Unknown || gst == GpsSourceType.SelnoRaRts) {
               return;
            }
            e.Effect = DragDropEffects.Copy;
         }
      }

      /// <summary>
      /// Paints a vertical gradient over the top half only, and nothing below 100 pixels in either
      /// direction. Example: at 780x450, cW is 390 and cH is 225, so the band runs from light blue
      /// at y 0 to GhostWhite at y 225, matching the form's GhostWhite back color beneath.
      /// </summary>
      protected override void OnPaintBackground(PaintEventArgs e) {
         base.OnPaintBackground(e);
         int width = this.ClientRectangle.Width;
         int height = this.ClientRectangle.Height;
         if(width < 100 || height < 100) {
            return;
         }
         int cW = width / 2;
         int cH = height / 2;
         Point ul = new Point(cW, 0);
         Point lr = new Point(cW, cH);
         using(LinearGradientBrush backBrush = new LinearGradientBrush(ul, lr, Color.LightBlue, Color.GhostWhite)) {
            e.Graphics.FillRectangle(backBrush, this.ClientRectangle.X, this.ClientRectangle.Y, width, cH);
         }
      }

      private void btRaceEditor_Click(object sender, EventArgs e) {
         SetGroup(PanelGroup.RaceEditor);
      }

      private void btTrackLoader_Click(object sender, EventArgs e) {
         SetGroup(PanelGroup.TrackLoader);
      }

      protected override void Dispose(bool disposing) {
         if(disposing && (components != null)) {
            components.Dispose();
         }
         base.Dispose(disposing);
      }

      /// <summary>
      /// In the track loader table, row 0 is an 80-pixel strip holding the three load buttons and
      /// row 1 takes the remaining height for the current panel.
      /// </summary>
      private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TrackLoader));
            this.tlpTrackLoader = new System.Windows.Forms.TableLayoutPanel();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.btGps = new System.Windows.Forms.Button();
            this.btLoadFile = new System.Windows.Forms.Button();
            this.splitterMain = new System.Windows.Forms.SplitContainer();
            this.tlpRaceEditor = new System.Windows.Forms.TableLayoutPanel();
            this.btLoadCloud = new System.Windows.Forms.Button();
            this.tlpTrackLoader.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitterMain)).BeginInit();
            this.splitterMain.Panel1.SuspendLayout();
            this.splitterMain.Panel2.SuspendLayout();
            this.splitterMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // tlpTrackLoader
            // 
            this.tlpTrackLoader.BackColor = System.Drawing.Color.Transparent;
            this.tlpTrackLoader.ColumnCount = 1;
            this.tlpTrackLoader.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpTrackLoader.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpTrackLoader.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpTrackLoader.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpTrackLoader.Controls.Add(this.flowLayoutPanel1, 0, 0);
            this.tlpTrackLoader.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpTrackLoader.Location = new System.Drawing.Point(0, 0);
            this.tlpTrackLoader.Margin = new System.Windows.Forms.Padding(0);
            this.tlpTrackLoader.Name = "tlpTrackLoader";
            this.tlpTrackLoader.Padding = new System.Windows.Forms.Padding(6);
            this.tlpTrackLoader.RowCount = 2;
            this.tlpTrackLoader.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 80F));
            this.tlpTrackLoader.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpTrackLoader.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpTrackLoader.Size = new System.Drawing.Size(454, 412);
            this.tlpTrackLoader.TabIndex = 0;
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Controls.Add(this.btGps);
            this.flowLayoutPanel1.Controls.Add(this.btLoadFile);
            this.flowLayoutPanel1.Controls.Add(this.btLoadCloud);
            this.flowLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanel1.Location = new System.Drawing.Point(9, 9);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(436, 74);
            this.flowLayoutPanel1.TabIndex = 2;
            // 
            // btGps
            // 
            this.btGps.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btGps.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.75F);
            this.btGps.Image = global::SelnoRa.View.Properties.Resources.xt32;
            this.btGps.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btGps.Location = new System.Drawing.Point(3, 3);
            this.btGps.Margin = new System.Windows.Forms.Padding(3, 3, 0, 6);
            this.btGps.Name = "btGps";
            this.btGps.Size = new System.Drawing.Size(120, 50);
            this.btGps.TabIndex = 0;
            this.btGps.Text = "Load Tracks\r\nfrom GPS";
            this.btGps.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btGps.UseVisualStyleBackColor = true;
            this.btGps.Click += new System.EventHandler(this.btGps_Click);
            // 
            // btLoadFile
            // 
            this.btLoadFile.AllowDrop = true;
            this.btLoadFile.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.75F);
            this.btLoadFile.Image = global::SelnoRa.View.Properties.Resources.gpsfile32;
            this.btLoadFile.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btLoadFile.Location = new System.Drawing.Point(153, 3);
            this.btLoadFile.Margin = new System.Windows.Forms.Padding(30, 3, 0, 6);
            this.btLoadFile.Name = "btLoadFile";
            this.btLoadFile.Size = new System.Drawing.Size(120, 50);
            this.btLoadFile.TabIndex = 0;
            this.btLoadFile.Text = "Load Tracks\r\nfrom File";
            this.btLoadFile.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btLoadFile.UseVisualStyleBackColor = true;
            this.btLoadFile.Click += new System.EventHandler(this.btLoadFile_Click);
            this.btLoadFile.DragDrop += new System.Windows.Forms.DragEventHandler(this.btOpen_DragDrop);
            this.btLoadFile.DragEnter += new System.Windows.Forms.DragEventHandler(this.btOpen_DragEnter);
            // 
            // splitterMain
            // 
            this.splitterMain.BackColor = System.Drawing.Color.Transparent;
            this.splitterMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitterMain.Location = new System.Drawing.Point(0, 0);
            this.splitterMain.Name = "splitterMain";
            // 
            // splitterMain.Panel1
            // 
            this.splitterMain.Panel1.Controls.Add(this.tlpTrackLoader);
            // 
            // splitterMain.Panel2
            // 
            this.splitterMain.Panel2.Controls.Add(this.tlpRaceEditor);
            this.splitterMain.Size = new System.Drawing.Size(764, 412);
            this.splitterMain.SplitterDistance = 454;
            this.splitterMain.TabIndex = 1;
            // 
            // tlpRaceEditor
            // 
            this.tlpRaceEditor.ColumnCount = 1;
            this.tlpRaceEditor.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpRaceEditor.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpRaceEditor.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpRaceEditor.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpRaceEditor.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpRaceEditor.Location = new System.Drawing.Point(0, 0);
            this.tlpRaceEditor.Margin = new System.Windows.Forms.Padding(6);
            this.tlpRaceEditor.Name = "tlpRaceEditor";
            this.tlpRaceEditor.RowCount = 1;
            this.tlpRaceEditor.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpRaceEditor.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 412F));
            this.tlpRaceEditor.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 412F));
            this.tlpRaceEditor.Size = new System.Drawing.Size(306, 412);
            this.tlpRaceEditor.TabIndex = 0;
            // 
            // btLoadCloud
            // 
            this.btLoadCloud.AllowDrop = true;
            this.btLoadCloud.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.75F);
            this.btLoadCloud.Image = global::SelnoRa.View.Properties.Resources.cloudget32;
            this.btLoadCloud.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btLoadCloud.Location = new System.Drawing.Point(303, 3);
            this.btLoadCloud.Margin = new System.Windows.Forms.Padding(30, 3, 0, 6);
            this.btLoadCloud.Name = "btLoadCloud";
            this.btLoadCloud.Size = new System.Drawing.Size(120, 50);
            this.btLoadCloud.TabIndex = 0;
            this.btLoadCloud.Text = "Load Tracks\r\nfrom Cloud";
            this.btLoadCloud.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btLoadCloud.UseVisualStyleBackColor = true;
            this.btLoadCloud.Click += new System.EventHandler(this.btLoadCloud_Click);
            this.btLoadCloud.DragDrop += new System.Windows.Forms.DragEventHandler(this.btOpen_DragDrop);
            this.btLoadCloud.DragEnter += new System.Windows.Forms.DragEventHandler(this.btOpen_DragEnter);
            // 
            // TrackLoader
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.GhostWhite;
            this.ClientSize = new System.Drawing.Size(764, 412);
            this.Controls.Add(this.splitterMain);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(780, 450);
            this.Name = "TrackLoader";
            this.Text = "Track Loader";
            this.tlpTrackLoader.ResumeLayout(false);
            this.flowLayoutPanel1.ResumeLayout(false);
            this.splitterMain.Panel1.ResumeLayout(false);
            this.splitterMain.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitterMain)).EndInit();
            this.splitterMain.ResumeLayout(false);
            this.ResumeLayout(false);

      }

      #region Controls

      private IContainer components;
      private TableLayoutPanel tlpTrackLoader;
      private Button btLoadFile;
      private Button btGps;
      private FlowLayoutPanel flowLayoutPanel1;
      private SplitContainer splitterMain;
      private TableLayoutPanel tlpRaceEditor;
      private Button btLoadCloud;
      #endregion

      /// <summary>
      /// Called once at the end of OnClosing, after all cleanup.
      /// </summary>
      public delegate void OnClosingDelegate();
   }

}
