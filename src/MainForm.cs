/*
 * Builds the main window of a GPS track replay and analysis application around one shared
 * TrackDataList, which every tab, plot and grid reads and changes. The constructor restores saved
 * data, creates a wrapper object for each named tab page, then a navigator and stats grid, and
 * initialises the plot widgets with both. While this setup runs, the buttons and tab controls are
 * hidden, and they are shown again in stages; bits of Register.AppCode decide which loader button
 * appears. Toolbar handlers load a GPS file straight into the shared list, or open a single
 * reusable TrackLoader window, or sign the user in or out. After each web request completes, the
 * login button is refreshed.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.IO;
using System.Resources;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Xml;
using SelnoRa.Framework;
using SelnoRa.Model;
using SelnoRa.View.Properties;

namespace SelnoRa.View
{
    public partial class MainForm : TTForm
    {
        /// <summary>
        /// Built from mSaveData in the constructor, before mSaveData.Restore is called.
        /// </summary>
        private SavedSettings mSettings = null;

        /// <summary>
        /// The one saved-data store, backed by the file name SaveData.xml. The settings, landmarks,
        /// rally event tab and every TrackLoader are given this same instance.
        /// </summary>
        private SelnoRa.Framework.SaveData mSaveData = new SelnoRa.Framework.SaveData("SaveData.xml");
        /// <summary>
        /// The single model that every tab wrapper, the navigator, NavStats, plot, timeline,
        /// throttle and combos are built on. The shown code never replaces it; loading clears and
        /// refills it, so the references handed out in the constructor stay valid.
        /// </summary>
        private SelnoRa.Model.TrackDataList mTrackDataList = new SelnoRa.Model.TrackDataList();
        private SelnoRa.Model.TrackLibrarian mTrackLibrarian = new SelnoRa.Model.TrackLibrarian();
        /// <summary>
        /// Stays null unless bit 32 of Register.AppCode is set at startup. Schedule returns it as
        /// is, and TrackLoader receives it, null included.
        /// </summary>
        private TrackeeSchedule mTrackeeSchedule = null;
        /// <summary>
        /// Obtained from WebClientId.Instance(). A ClientId of zero makes the constructor open the
        /// About panel.
        /// </summary>
        private WebClientId mClientId = null;

        /// <summary>
        /// Non-null only while a TrackLoader window is open. btTrackLoader_Click sets it and
        /// OnTrackLoaderClosing clears it, which is how a second click reuses the open window
        /// instead of creating another.
        /// </summary>
        private TrackLoader mTrackLoader = null;
        /// <summary>
        /// Carries the AutoSaveOnLoad choice from a closed TrackLoader to the next one created
        /// during this run. It starts false.
        /// </summary>
        private bool mTlAutoSaveOnLoad = false;
        /// <summary>
        /// Created on the first Track Loader click and then reused by every later TrackLoader, so
        /// its raw tracks outlive any single loader window.
        /// </summary>
        private RawTracks mRawTracks = null;

        /// <summary>
        /// Each tab wrapper is assigned in the constructor only when a tab page with the matching
        /// Name exists; otherwise its field stays null.
        /// </summary>
        private RacesTabPage mRacesTabPage = null;
        private BrowseTabPage mBrowseTabPage = null;
        private NotesTabPage mNotesTabPage = null;
        private RallyEventTabPage mLogRallyEventTabPage = null;
        private SelectTabPage mSelectTabPage = null;
        private LegsTabPage mLegsTabPage = null;
        private TackTabPage mTackTabPage = null;
        private ChartTabPage mChartTabPage = null;
        private ReportsTabPage mReportsTabPage = null;
        private RallyResultsTabPage mLogRallyResultsTabPage = null;

        /// <summary>
        /// Both are built after all tab wrappers. mNavigator must exist before trackPlot, timeLine1
        /// and throttle are initialised, since each of them is passed it.
        /// </summary>
        private NavStats mNavStats = null;
        private Navigator mNavigator = null;

        #region Designer-maintained members
        /// <summary>
        /// Designer controls are null until InitializeComponent runs. Many are handed to the tab
        /// wrappers and the navigator, which then drive them, so the form itself wires few of them.
        /// </summary>
        private System.Windows.Forms.Button mShowPane;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button btLoadFile;

        private System.Windows.Forms.TabControl tabControlTop;
        private System.Windows.Forms.TabPage BrowseTab;

        private System.Windows.Forms.ToolTip mfToolTip;

        private TrackPlotter trackPlot;
        private System.Windows.Forms.ImageList trackImages;
        private System.Windows.Forms.FlowLayoutPanel topLayoutPanel;
        private System.Windows.Forms.TableLayoutPanel mainGrid;
        private System.Windows.Forms.SplitContainer verticalSplitter;
        private System.Windows.Forms.SplitContainer sidebarSplitter;
        private System.Windows.Forms.TableLayoutPanel plotTableLayoutPanel;
        private System.Windows.Forms.Button btPtL;
        private System.Windows.Forms.Button btTackL;
        private System.Windows.Forms.Button btLegL;
        private System.Windows.Forms.Button btPtR;
        private System.Windows.Forms.Button btLegR;
        private System.Windows.Forms.Button btPlotAction;
        private System.Windows.Forms.Button btTackR;
        private System.Windows.Forms.DataGridView legsDataGrid;
        private System.Windows.Forms.Button btLicense;

        private System.Windows.Forms.DataGridView navStatsDataGrid;
        private System.Windows.Forms.TabControl tabControlBottom;
        private System.Windows.Forms.TabPage SelectTab;
        private System.Windows.Forms.TabPage LegsTab;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        private System.Windows.Forms.TabPage TackTab;
        private System.Windows.Forms.DataGridView tackDataGrid;
        private System.Windows.Forms.TabPage ChartTab;
        private System.Windows.Forms.TabPage ReportTab;
        private System.Windows.Forms.DataGridViewTextBoxColumn CurrTrackeeCol;
        private System.Windows.Forms.CheckBox cbSelectAll;
        private System.Windows.Forms.Label lbTimeOfDay;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel4;
        private ChartPanel pnChart;
        private System.Windows.Forms.ComboBox cbChart1Select;
        private System.Windows.Forms.Label lbChart1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel5;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel4;
        private System.Windows.Forms.Button btHelp;
        private System.Windows.Forms.TabPage NotesTab;
        private System.Windows.Forms.TableLayoutPanel notesLayoutPanel;
        private System.Windows.Forms.GroupBox gbEventNotes;
        private System.Windows.Forms.GroupBox gbLegNotes;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel5;
        private System.Windows.Forms.Button btSaveNotes;
        private System.Windows.Forms.RichTextBox tbEventNotes;
        private System.Windows.Forms.RichTextBox tbLegNotes;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel10;
        private System.Windows.Forms.CheckBox cbCurrentLeg;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel11;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.ComboBox cbTackTrackee;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.ListBox listBoxReports;
        private System.Windows.Forms.Button btCreateReport;

        private TimeLine timeLine1;
        private System.Windows.Forms.WebBrowser RaceBrowser;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.LinkLabel lbRefresh;
        private System.Windows.Forms.CheckBox cbCompare;
        private System.Windows.Forms.CheckBox cbStretchChart;
        private System.Windows.Forms.Button btSettings;
        private System.Windows.Forms.TabPage LogRallyEventTab;
        private System.Windows.Forms.TabPage LogRallyResultsTab;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel13;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel14;
        private System.Windows.Forms.Label lbRally;
        private System.Windows.Forms.Button btRallyRename;
        private System.Windows.Forms.Label lbRallyEventName;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.DateTimePicker dtRallyStart;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.ListBox lbRallyCourse;
        private System.Windows.Forms.CheckBox cbRallyFinishAtStart;
        private System.Windows.Forms.Label lbRallyTask;
        private System.Windows.Forms.TableLayoutPanel RallyEditLayoutPanel;
        private System.Windows.Forms.Label lbRallyBearing;
        private System.Windows.Forms.Label lbRallyLon;
        private System.Windows.Forms.TextBox tbRallyLat;
        private System.Windows.Forms.TextBox tbRallyLon;
        private System.Windows.Forms.TextBox tbRallyDist;
        private System.Windows.Forms.TextBox tbRallyBearing;
        private System.Windows.Forms.Label lbRallyDistUnits;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel7;
        private System.Windows.Forms.Button btRallyAddTurn;
        private System.Windows.Forms.Button btRallyAddGate;
        private System.Windows.Forms.Button btRallyDeleteLast;
        private System.Windows.Forms.Button btRallyLay;
        private System.Windows.Forms.Button btRallyApplyLatLong;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.Button btRallySaveEvent;
        private System.Windows.Forms.Label lbRallyDist;
        private System.Windows.Forms.Label lbRallyLat;
        private System.Windows.Forms.Button btRallyApplyDistBrng;
        private System.Windows.Forms.DataGridView rallyResultsDataGrid;
        private System.Windows.Forms.ComboBox cmbRallyInterval;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel12;
        private System.Windows.Forms.CheckBox cbPublish;
        private System.Windows.Forms.Label lbRallyDistTurn;
        private System.Windows.Forms.TextBox tbRallyGateDistFromTurn;
        private System.Windows.Forms.Button btRallyApplyDistTurn;
        private System.Windows.Forms.Label lbTitle;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel8;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel10;
        private System.Windows.Forms.Button btRallySchedule;
        private System.Windows.Forms.Button btFullscreen;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel9;
        private System.Windows.Forms.LinkLabel lnkRptResults;
        private System.Windows.Forms.LinkLabel lnkRptCourse;
        private System.Windows.Forms.TableLayoutPanel tlpReports;
        private ChartAxisPanel pnChartY;
        private SelectGrid selectGrid;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private System.Windows.Forms.CheckBox cbLeaderBoard;
        private System.Windows.Forms.DataGridViewTextBoxColumn TackDataGridCol1;
        private System.Windows.Forms.DataGridViewTextBoxColumn TackDataGridCol3;
        private System.Windows.Forms.DataGridViewTextBoxColumn TackDataGridCol5;
        private System.Windows.Forms.DataGridViewTextBoxColumn TackDeviationCol;
        private System.Windows.Forms.DataGridViewTextBoxColumn TackDataGridCol4;
        private System.Windows.Forms.DataGridViewTextBoxColumn TackVMGWindCol;
        private System.Windows.Forms.DataGridViewTextBoxColumn TackVmgCol;
        private System.Windows.Forms.DataGridViewTextBoxColumn TackSpdCol;
        private System.Windows.Forms.DataGridViewTextBoxColumn TackMinSpdCol;
        private System.Windows.Forms.DataGridViewTextBoxColumn TackMaxSpdCol;
        private System.Windows.Forms.Panel pnTrack;
        private System.Windows.Forms.Label lbAuto;
        private System.Windows.Forms.Label lbTrack;
        private System.Windows.Forms.ComboBox cbChart2Select;
        private System.Windows.Forms.Label lbChart2;
        protected System.Windows.Forms.TabPage RacesTab;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel23;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel24;
        private System.Windows.Forms.Label label42;
        private System.Windows.Forms.Button button8;
        private System.Windows.Forms.Label label43;
        private System.Windows.Forms.Label label44;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel25;
        private System.Windows.Forms.Label label45;

        private System.Windows.Forms.ToolTip mTtShare = new System.Windows.Forms.ToolTip();
        private System.Windows.Forms.TextBox textBox7;
        private System.Windows.Forms.Button button9;
        private System.Windows.Forms.TextBox textBox8;
        private System.Windows.Forms.Label label46;
        private System.Windows.Forms.Label label47;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel13;
        private System.Windows.Forms.Button button10;

        /// <summary>
        /// Each ToolTip here is a separate component. The constructor sets text on several of them,
        /// one control each.
        /// </summary>
        private ToolTip mTtShowNames = new ToolTip();
        private ToolTip mTtLargeIcons = new ToolTip();
        private ToolTip mTtSlower = new ToolTip();
        private ToolTip mTtFaster = new ToolTip();
        private ToolTip mTtSpeed = new ToolTip();
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel6;
        private System.Windows.Forms.Label lbTime;
        private System.Windows.Forms.TableLayoutPanel toolbarGrid;
        private System.Windows.Forms.FlowLayoutPanel toolbarRightPanel;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel6;
        private System.Windows.Forms.Button btZoomOut;
        private ToolTip mTtTrack = new ToolTip();
        private System.Windows.Forms.Button btZoomIn;
        private System.Windows.Forms.Button btRaceEditor;
        /// <summary>
        /// zoomBar and throttle are passed to trackPlot.Initialise, and throttle is then
        /// initialised itself with the same list and navigator.
        /// </summary>
        CustomSlider zoomBar;
        private ToolTip mTtAuto = new ToolTip();
        Throttle throttle;
        PlotTextCombo plotTextCombo;
        PlotModeCombo plotModeCombo;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel11;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private ToolTip mTtMap = new ToolTip();
        private System.Windows.Forms.Button btTrackLoader;
        private System.Windows.Forms.Label lbMap;
        private ToolTip mTtSync = new ToolTip();
        private System.Windows.Forms.Label lbSync;
        private ToolTip mTtTod = new ToolTip();
        private System.Windows.Forms.Button btLogin;
        private ToolTip mTtCourseTime = new ToolTip();
        private ToolTip mTtFullscreen = new ToolTip();
        private System.Windows.Forms.DataGridViewTextBoxColumn RowCol;
        private System.Windows.Forms.DataGridViewTextBoxColumn trackeeCol;
        private System.Windows.Forms.DataGridViewTextBoxColumn DistCol;
        private System.Windows.Forms.DataGridViewTextBoxColumn TimeCol;
        private System.Windows.Forms.DataGridViewTextBoxColumn AdjTimeCol;
        private System.Windows.Forms.DataGridViewTextBoxColumn PortDeviationCol;
        private System.Windows.Forms.DataGridViewTextBoxColumn StbdDeviationCol;
        private System.Windows.Forms.DataGridViewTextBoxColumn VmgCol;
        private System.Windows.Forms.DataGridViewTextBoxColumn KmhCol;
        private System.Windows.Forms.DataGridViewTextBoxColumn KmhMinCol;
        private System.Windows.Forms.DataGridViewTextBoxColumn KmhMaxCol;
        private System.Windows.Forms.Button btRallyRules;
        private System.Windows.Forms.ComboBox cmbReportType;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel3;
        private System.Windows.Forms.Button btGoResults;
        private System.Windows.Forms.Button btClear;
        private System.Windows.Forms.DataGridViewCheckBoxColumn SelectCbCol;
        private System.Windows.Forms.DataGridViewImageColumn SelectColorCol;
        private System.Windows.Forms.DataGridViewTextBoxColumn SelectBoatCol;
        private System.Windows.Forms.DataGridViewTextBoxColumn SelectNameCol;
        private System.Windows.Forms.DataGridViewTextBoxColumn SelectPlaceCol;
        private System.Windows.Forms.DataGridViewTextBoxColumn SelectCorrectedPlaceCol;
        private System.Windows.Forms.DataGridViewTextBoxColumn ScoreCol;
        private System.Windows.Forms.DataGridViewTextBoxColumn D2FirstCol;
        private System.Windows.Forms.DataGridViewTextBoxColumn D2FinCol;
        private System.Windows.Forms.DataGridViewTextBoxColumn SelectP2WCol;
        private System.Windows.Forms.Button btCreateRaces;
        private System.Windows.Forms.DataGridViewTextBoxColumn RallyResultsColBoat;
        private System.Windows.Forms.DataGridViewTextBoxColumn RallyResultsColSpeed;
        private System.Windows.Forms.DataGridViewTextBoxColumn RallyResultsScoreCol;
        private System.Windows.Forms.DataGridViewTextBoxColumn XTDScoreCol;
        private System.Windows.Forms.DataGridViewButtonColumn RallyResultsColPenalties;
        private System.Windows.Forms.RadioButton rbTrue;
        private System.Windows.Forms.FlowLayoutPanel flpBearingType;
        private System.Windows.Forms.RadioButton rbMagnetic;
        #endregion

        /// <summary>
        /// Order matters throughout. Controls are created first, and saved data is restored before
        /// any tab is populated. The navigator exists before the widgets that take it, and a
        /// command-line file is opened only after the Browse wrapper exists.
        /// </summary>
        public MainForm(string[] args)
        {
            //  Compulsory for .NET 4.0
            System.Net.ServicePointManager.Expect100Continue = true;
            // The assignment replaces the whole protocol set, so connections made through
            // ServicePointManager after this point use TLS 1.2 only. It is set before any web call
            // in this constructor.
            System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls12;

            // Must run before any control is touched, since every designer field is null until
            // then.
            InitializeComponent();

            // Check for Error Reports
            if (SelnoRa.Model.WebReportError.ListReports().Length > 0)
            {
                // offer to send error reports to SelnoRa support
                DialogResult dr = MessageBox.Show(this,
                    "SelnoRa has found some error reports not yet sent to SelnoRa support.\nDo you wish to send these reports now?",
                    "Send Error Reports",
                    MessageBoxButtons.YesNo,
                    MessageBoxIcon.Question);
                // On No, the code here does nothing with the reports, so the same question comes
                // back on a later start while ListReports still returns any.
                if (dr == DialogResult.Yes) SelnoRa.Model.WebReportError.SendReports();
            }

            mSettings = new SavedSettings(mSaveData);
            mClientId = WebClientId.Instance();

            // There is a LandMarks - restore from saved data
            mTrackDataList.LandMarks = new SavedLandMarks(mSaveData);

            // Restore runs after SavedSettings and SavedLandMarks have been built on mSaveData,
            // and before the colour check below reads Framework.Settings.
            mSaveData.Restore();

            // Only the exact saved value DarkSlateGray is swapped, for LightBlue on MidnightBlue.
            // Any other background, and its foreground, is left as saved.
            if (Framework.Settings.BackGroundColor == "DarkSlateGray")
            {// LightBlue is new default colour scheme
                Framework.Settings.BackGroundColor = "LightBlue";
                Framework.Settings.ForeGroundColor = "MidnightBlue";
            }

            // hide the buttons
            btSettings.Hide();
            // The buttons and tab controls stay hidden while the form is first shown and the About
            // check runs. The tabs come back right after that check; the buttons come back only
            // once all wiring is done.
            btLoadFile.Hide();
            btTrackLoader.Hide();
            btCreateRaces.Hide();
            btRaceEditor.Hide();
            btHelp.Hide();
            btLicense.Hide();
            btLogin.Hide();
            btClear.Hide();

            // blank the tabs
            tabControlTop.Hide();
            tabControlBottom.Hide();

            lbTime.Text = "";
            lbTimeOfDay.Text = "";

            // The form becomes visible here, before any tab wrapper exists, so the About panel and
            // the license message box below have a visible owner.
            base.Show();

            // Enable the About panel if app info is not present
            showAboutPanel(mClientId.ClientId == 0);

            // Listen for a license upgrade, and tell of one reported while About was open and not yet acknowledged
            mClientId.LicenseUpgradedEvent += new EventHandler(mClientId_LicenseUpgradedEvent);
            // Called once by hand after subscribing, so an upgrade that is still unacknowledged is
            // announced at startup. The handler's acknowledged flag stops the message from showing
            // twice.
            mClientId_LicenseUpgradedEvent(mClientId, EventArgs.Empty);

            // and show them again
            tabControlTop.Show();
            tabControlBottom.Show();

            // Capture keypresses at form level
            KeyPreview = true;
            // KeyPreview lets the form see key presses before the focused control does, so the
            // shortcuts in HandleKeyPress work wherever focus is.
            KeyPress += new KeyPressEventHandler(HandleKeyPress);


            // Populate all the tabs with their data

            mTrackDataList.EventDataChangedEvent += new TrackDataList.TrackDataChanged(HandleEventChanged);
            // Event-level and track-level changes share one handler; active-track changes have
            // their own.
            mTrackDataList.TrackDataChangedEvent += new TrackDataList.TrackDataChanged(HandleEventChanged);
            mTrackDataList.ActiveTrackDataChangedEvent += new TrackDataList.TrackDataChanged(HandleActiveTrackDataChanged);

            // Wrappers are matched by page Name, so a page renamed in the designer gets no wrapper
            // and its field stays null. Of the top tabs, only Browse is populated here, from
            // earlier data.
            foreach (TabPage page in tabControlTop.TabPages)
            {
                switch (page.Name)
                {
                    case "RacesTab":
                        // Races is the only top tab wrapper not given mTrackLibrarian; it gets the
                        // browser plus the publish and refresh controls instead.
                        mRacesTabPage = new RacesTabPage(tabControlTop, page, mTrackDataList, RaceBrowser, cbPublish, lbRefresh);
                        break;
                    case "BrowseTab":
                        mBrowseTabPage = new BrowseTabPage(tabControlTop, page, 
                            mTrackDataList, mTrackLibrarian, trackPlot, trackImages, this);
                        mBrowseTabPage.Populate();  // populate from last time
                        break;
                    case "LogRallyEventTab":
                        // The rally event wrapper receives every rally editing control and
                        // mSaveData, so the form attaches no handlers of its own to those
                        // controls.
                        mLogRallyEventTabPage = new RallyEventTabPage(tabControlTop, page,
                            mTrackDataList, mTrackLibrarian, mSaveData, trackPlot,
                            // form controls
                            lbRallyEventName, btRallyRename, dtRallyStart, cmbRallyInterval,
                            btRallyAddTurn, btRallyAddGate, btRallyDeleteLast,
                            lbRallyCourse, cbRallyFinishAtStart, lbRallyTask, 
                            lbRallyLat, lbRallyLon, lbRallyDist, lbRallyBearing, lbRallyDistTurn,
                            btRallyApplyLatLong, btRallyApplyDistBrng, btRallyApplyDistTurn,
                            rbTrue, rbMagnetic,
                            tbRallyLat, tbRallyLon, tbRallyDist, tbRallyBearing, 
                            tbRallyGateDistFromTurn, btRallyLay, 
                            btRallySchedule, btRallyRules, btRallySaveEvent);
                        break;
                    case "NotesTab":
                        mNotesTabPage = new NotesTabPage(tabControlTop, page, mTrackDataList, mTrackLibrarian,
                            gbEventNotes, tbEventNotes, gbLegNotes, tbLegNotes, btSaveNotes);
                        break;
                }
            }

            // Select, Legs and Tack are populated at once. Chart, Report and the rally results tab
            // are only constructed here.
            foreach (TabPage page in tabControlBottom.TabPages)
            {
                switch (page.Name)
                {
                    case "SelectTab":
                        mSelectTabPage = new SelectTabPage(tabControlBottom, page, mTrackDataList,
                            cbSelectAll, cbLeaderBoard, cbCompare, selectGrid);
                        mSelectTabPage.Populate();
                        break;
                    case "LegsTab":
                        mLegsTabPage = new LegsTabPage(tabControlBottom, page, mTrackDataList,
                            legsDataGrid, cbCurrentLeg);
                        mLegsTabPage.Populate();
                        break;
                    case "TackTab":
                        mTackTabPage = new TackTabPage(tabControlBottom, page, mTrackDataList,
                            cbTackTrackee, tackDataGrid);
                        mTackTabPage.Populate();
                        break;
                    case "ChartTab":
                        mChartTabPage = new ChartTabPage(tabControlBottom, page, mTrackDataList,
                            cbChart1Select, cbChart2Select, pnChartY, pnChart);
                        break;
                    case "ReportTab":
                        mReportsTabPage = new ReportsTabPage(tabControlBottom, page, mTrackDataList,
                            listBoxReports, cmbReportType, btCreateReport);
                        break;
                    case "LogRallyResultsTab":
                        mLogRallyResultsTabPage = new RallyResultsTabPage(tabControlBottom, page, mTrackDataList,
                            mTrackLibrarian, rallyResultsDataGrid, lnkRptCourse, lnkRptResults);
                        break;
                }
            }

            // NavStats fills navStatsDataGrid from the same shared list.
            mNavStats = new NavStats(mTrackDataList, navStatsDataGrid);

            // The navigator takes the point, tack and leg step buttons and both time labels, so
            // the form only sets tooltips on those labels.
            mNavigator = new Navigator(mTrackDataList, 
                trackPlot, mTrackLibrarian, 
                btPlotAction, btPtL, btPtR, btTackL, btTackR, btLegL, btLegR,
                lbTimeOfDay, lbTime);

            // These calls need mTrackDataList and mNavigator already built. throttle and zoomBar
            // reach trackPlot here, before throttle.Initialise runs.
            trackPlot.Initialise(mTrackDataList, mNavigator, throttle, zoomBar);
            timeLine1.Initialise(mTrackDataList, mNavigator);
            throttle.Initialise(mTrackDataList, mNavigator);
            plotModeCombo.Initialize(mTrackDataList, trackPlot);
            plotTextCombo.Initialize(mTrackDataList, trackPlot);

            // Set the Track/Auto/Sync button tooltips
            mTtTrack.SetToolTip(lbTrack, "Track the current boat");
            mTtAuto.SetToolTip(lbAuto, "Automatic pan and zoom for unattended replay");
            mTtSync.SetToolTip(lbSync, "Simulate all boats rounding the prior mark at the same time");
            // and the Time and Course Time
            mTtTod.SetToolTip(lbTimeOfDay, "Time of day");
            mTtCourseTime.SetToolTip(lbTime, "Elapsed time since start");
            mTtFullscreen.SetToolTip(btFullscreen, "Switch fullscreen mode");

            // The plot starts in Classic map mode, and lbMap's OrangeRed colour and tooltip go
            // with that starting state.
            trackPlot.MapMode = PlayerSettings.eMapMode.Classic;
            lbMap.BackColor = Color.OrangeRed;
            mTtMap.SetToolTip(lbMap, "Show Satellite Map (Higher zoom levels not available outside of US.)");

            // Show all the buttons now
            btSettings.Show();
            btLogin.Show();
            btCreateRaces.Show();
            btRaceEditor.Show();
            // Exactly one loader button is shown: Track Loader when any of bits 16, 64 or 256 is
            // set, otherwise Load File. For example, AppCode 80 (16 + 64) shows Track Loader, and
            // AppCode 32 shows Load File.
            if ((Register.AppCode & 16) != 0
                || (Register.AppCode & 64) != 0
                || (Register.AppCode & 256) != 0)
            {
                btTrackLoader.Show();
            }
            else
            {// racer
                btLoadFile.Show();
            }

            btHelp.Show();
            btLicense.Show();

            // create the trackee schedule
            if ((Register.AppCode & 32) != 0)
                mTrackeeSchedule = new TrackeeSchedule("");

            // monitor file processing events
            WebCloudService.Instance().RequestCompleteEvent += new WebCloudService.RequestComplete(HandleWcsComplete);

            // process the command line arguments
            foreach (string str in args)
            {
                // Arguments are checked in order. The first one whose source type is TTX or TTZ
                // and that exists on disk is loaded unsplit through the Browse tab, and the rest
                // are ignored. With args {"a.gpx", "b.ttz", "c.ttx"} and b.ttz present, only b.ttz
                // opens.
                if ((ConverterFactory.GetGpsSourceType(str) == GpsSourceType.SelnoRaTTX || ConverterFactory.GetGpsSourceType(str) == GpsSourceType.SelnoRaTTZ)
                    && File.Exists(str))
                {// open the first race file passed in, e.g. by double-click or from Desktop
                    mBrowseTabPage.InputGpsData(str, TrackSplitMode.NoSplit);
                    break;
                }
            }


            // Runs whether or not a file was opened above, so the tabs and plot start from a full
            // analysis of whatever the list holds.
            mTrackDataList.AnalyseFull();
        }

        /// <summary>
        /// Shortcuts act only when the list is non-empty. Space toggles playback, + and - zoom the
        /// plot, and comma and period step the current point back and forward. Any other key is
        /// left alone.
        /// </summary>
        private void HandleKeyPress(object sender, KeyPressEventArgs e)
        {
            if (mTrackDataList.Count > 0)
            {
                switch (e.KeyChar.ToString())
                {
                    case " ":
                        mNavigator.TogglePlay();
                        break;
                    case "+":
                        trackPlot.ZoomIn();
                        break;
                    case "-":
                        trackPlot.ZoomOut();
                        break;
                    case ",":
                        mTrackDataList.PrevPoint();
                        break;
                    case ".":
                        mTrackDataList.NextPoint();
                        break;
                }
            }
        }

        /// <summary>
        /// Shows the notice at most once. It sets LicenseUpgradeAcknowledged after the box closes,
        /// so later raises, and the direct call from the constructor, do nothing while the flag
        /// stays true.
        /// </summary>
        private void mClientId_LicenseUpgradedEvent(object sender, EventArgs e)
        {
            if (!mClientId.LicenseUpgradeAcknowledged)
            {
                MessageBox.Show(this, "Your license has been upgraded and will take effect next time you start SelnoRa.",
                    "License Upgraded", MessageBoxButtons.OK, MessageBoxIcon.Information);
                mClientId.LicenseUpgradeAcknowledged = true;
            }
        }

        /// <summary>
        /// Exposes the designer ImageList, the same one handed to the Browse tab wrapper.
        /// </summary>
        public ImageList TrackImages
        { get { return trackImages; } }

        /// <summary>
        /// The getter returns the window caption, not the value that was set. Setting "Race 3" puts
        /// "Race 3" in lbTitle, but Text, and so the getter, holds the prefixed caption. Null or
        /// empty resets both to the bare name and hides btClear; any other value shows btClear.
        /// </summary>
        public string Title
        {
            get { return this.Text; }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    Text = lbTitle.Text =  "SelnoRa";
                    btClear.Hide();
                }
                else
                {
                    btClear.Show();
                    lbTitle.Text = value;
                    Text = "SelnoRa: " + value;
                }
            }
        }

        /// <summary>
        /// Null unless the bit 32 check in the constructor created it.
        /// </summary>
        public TrackeeSchedule Schedule
        { get { return mTrackeeSchedule;} }

        /// <summary>
        /// Called for every completed web request. Only a Login completion copies the profile photo
        /// onto btLogin, and only when a photo exists. The label refresh runs after every
        /// completion, and when signed out it puts the cloud icon back in place of any photo.
        /// </summary>
        private void HandleWcsComplete(WebCloudConnection aWcc, object aContext)
        {
            if (aWcc.ServiceType == WebServer.ServiceType.Login)
            {// got a Photo from SelnoRa login - set the button image
                if (WebServer.Profile.Photo != null)
                    btLogin.Image = WebServer.Profile.Photo as Image;
            }
            SetBtLoginText();
        }

        /// <summary>
        /// Toggles the sign-in state. ShowDialog blocks until the login form closes. SetBtLoginText
        /// then reads WebServer.LoggedIn as it stands at that moment; later changes reach the
        /// button through HandleWcsComplete.
        /// </summary>
        private void btLogin_Click(object sender, EventArgs e)
        {// logout?
            if (WebServer.LoggedIn)
                WebCloudService.Instance().Logout();
            else
            {// present html form to handle login
                CloudWebForm wf = new CloudWebForm(CloudWebForm.Mode.Login);
                wf.ShowDialog(this);
            }
            SetBtLoginText();
        }
        /// <summary>
        /// When signed in, only the text changes, keeping any photo set by HandleWcsComplete. When
        /// signed out, both the text and the cloud24 icon are reset.
        /// </summary>
        private void SetBtLoginText()
        {
            if (WebServer.LoggedIn)
                btLogin.Text = "Sign\nout";
            else
            {
                btLogin.Text = "Sign in";
                btLogin.Image = Resources.cloud24;
            }
        }
        /// <summary>
        /// Callback passed to each TrackLoader. It keeps the loader's AutoSaveOnLoad choice for the
        /// next one, then clears mTrackLoader so the next click creates a fresh window. It must
        /// read mTrackLoader before clearing it.
        /// </summary>
        private void OnTrackLoaderClosing()
        {
            mTlAutoSaveOnLoad = mTrackLoader.AutoSaveOnLoad;
            mTrackLoader = null;
        }
        /// <summary>
        /// Loads one user-chosen GPS file into the shared list, replacing what was there.
        /// Cancelling returns before anything changes. The dialog starts in the saved FilePath, or
        /// in the user's Personal folder when none is saved.
        /// </summary>
        private void btLoadFile_Click(object sender, System.EventArgs e)
        {
            OpenFileDialog ofd = new OpenFileDialog();

            string path = Framework.Settings.FilePath;// restore from persisted value
            if (string.IsNullOrEmpty(path))
                path = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
            ofd.InitialDirectory = path;
            // The first filter entry lists the extensions in one pattern, so a single choice shows
            // all supported types; each later entry narrows to one format.
            ofd.Filter = "All Supported GPS files|*.csv;*.gpx;*.ttx;*.ttz;*.vcc;*.log;*.nmea;*.nme;*.sbp" +
                    "|QStarz CSV|*.csv|GPX|*.gpx|NMEA|*.log;*.nmea;*.nme;*.nma|SelnoRa TTX and TTZ|*.ttx;*.ttz|Velocitek VCC|*.vcc|GT-31 SBP|*.sbp";
            ofd.Title = "Select a GPS Log File";
            ofd.CheckPathExists = true;

            if (ofd.ShowDialog(this) != DialogResult.OK)
                return;

            // save the current directory for next time
            Framework.Settings.FilePath = Path.GetDirectoryName(ofd.FileName);

            // The list is cleared, and the folder already saved, before the load is tried. A file
            // that fails to load therefore leaves the list empty and the new folder remembered.
            mTrackDataList.Clear(0, "");

            try
            {
                // Only the four exception types below are shown to the user, with
                // ApplicationException reported under a license title. Any other exception is not
                // caught by this handler.
                mTrackLibrarian.LoadFile(ofd.FileName, mTrackDataList, TrackSplitMode.NoSplit);
                mTrackDataList.AnalyseFull();
            }
            catch (InvalidDataException bad)
            {
                MessageBox.Show(this, bad.Message, "Invalid GPS Data - Cannot Load", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            catch (XmlException xx)
            {
                MessageBox.Show(this, xx.Message, "Invalid GPS XML Data - Cannot Load", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            catch (FileNotFoundException fnf)
            {
                MessageBox.Show(this, fnf.Message, "File Not Found", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            catch (ApplicationException ae)
            {
                MessageBox.Show(this, ae.Message, "License Violation", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
        /// <summary>
        /// Creates RawTracks once and shares it with every TrackLoader. At most one loader window
        /// exists: when one is open, a click only switches it back to its TrackLoader panel group;
        /// otherwise a new one is created and shown, owned by this form.
        /// </summary>
        private void btTrackLoader_Click(object sender, System.EventArgs e)
        {
            if (mRawTracks == null) mRawTracks = new RawTracks();

            if (mTrackLoader == null)
            {
                mTrackLoader = new TrackLoader(mTrackDataList, mTrackLibrarian, mRawTracks, mTrackeeSchedule,
                    trackPlot, mSaveData, OnTrackLoaderClosing);
                // Set before SetGroup and Show, so the new window starts with the choice made in
                // the previous one.
                mTrackLoader.AutoSaveOnLoad = mTlAutoSaveOnLoad;
                mTrackLoader.SetGroup(TrackLoader.PanelGroup.TrackLoader);
                mTrackLoader.Show(this);
            }
            else
                mTrackLoader.SetGroup(TrackLoader.PanelGroup.TrackLoader);

        }
    }
}
