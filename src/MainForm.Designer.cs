namespace SelnoRa.View
{
    public partial class MainForm
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(View.MainForm));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle9 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle10 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle11 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle12 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle13 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle14 = new System.Windows.Forms.DataGridViewCellStyle();
            this.trackImages = new System.Windows.Forms.ImageList(this.components);
            this.topLayoutPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.btSettings = new System.Windows.Forms.Button();
            this.btLoadFile = new System.Windows.Forms.Button();
            this.btTrackLoader = new System.Windows.Forms.Button();
            this.btCreateRaces = new System.Windows.Forms.Button();
            this.btRaceEditor = new System.Windows.Forms.Button();
            this.mainGrid = new System.Windows.Forms.TableLayoutPanel();
            this.verticalSplitter = new System.Windows.Forms.SplitContainer();
            this.sidebarSplitter = new System.Windows.Forms.SplitContainer();
            this.tabControlTop = new System.Windows.Forms.TabControl();
            this.BrowseTab = new System.Windows.Forms.TabPage();
            this.RacesTab = new System.Windows.Forms.TabPage();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.RaceBrowser = new System.Windows.Forms.WebBrowser();
            this.lbRefresh = new System.Windows.Forms.LinkLabel();
            this.cbPublish = new System.Windows.Forms.CheckBox();
            this.LogRallyEventTab = new System.Windows.Forms.TabPage();
            this.tableLayoutPanel13 = new System.Windows.Forms.TableLayoutPanel();
            this.label3 = new System.Windows.Forms.Label();
            this.tableLayoutPanel14 = new System.Windows.Forms.TableLayoutPanel();
            this.lbRally = new System.Windows.Forms.Label();
            this.btRallyRename = new System.Windows.Forms.Button();
            this.lbRallyEventName = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.dtRallyStart = new System.Windows.Forms.DateTimePicker();
            this.label18 = new System.Windows.Forms.Label();
            this.lbRallyCourse = new System.Windows.Forms.ListBox();
            this.RallyEditLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.btRallyApplyDistBrng = new System.Windows.Forms.Button();
            this.lbRallyDist = new System.Windows.Forms.Label();
            this.lbRallyLat = new System.Windows.Forms.Label();
            this.lbRallyBearing = new System.Windows.Forms.Label();
            this.btRallyApplyLatLong = new System.Windows.Forms.Button();
            this.lbRallyLon = new System.Windows.Forms.Label();
            this.tbRallyLat = new System.Windows.Forms.TextBox();
            this.tbRallyLon = new System.Windows.Forms.TextBox();
            this.tbRallyDist = new System.Windows.Forms.TextBox();
            this.lbRallyTask = new System.Windows.Forms.Label();
            this.tbRallyBearing = new System.Windows.Forms.TextBox();
            this.lbRallyDistUnits = new System.Windows.Forms.Label();
            this.btRallyApplyDistTurn = new System.Windows.Forms.Button();
            this.tbRallyGateDistFromTurn = new System.Windows.Forms.TextBox();
            this.lbRallyDistTurn = new System.Windows.Forms.Label();
            this.flpBearingType = new System.Windows.Forms.FlowLayoutPanel();
            this.rbTrue = new System.Windows.Forms.RadioButton();
            this.rbMagnetic = new System.Windows.Forms.RadioButton();
            this.label23 = new System.Windows.Forms.Label();
            this.flowLayoutPanel7 = new System.Windows.Forms.FlowLayoutPanel();
            this.btRallyAddTurn = new System.Windows.Forms.Button();
            this.btRallyAddGate = new System.Windows.Forms.Button();
            this.btRallyDeleteLast = new System.Windows.Forms.Button();
            this.cmbRallyInterval = new System.Windows.Forms.ComboBox();
            this.label19 = new System.Windows.Forms.Label();
            this.flowLayoutPanel8 = new System.Windows.Forms.FlowLayoutPanel();
            this.cbRallyFinishAtStart = new System.Windows.Forms.CheckBox();
            this.btRallyLay = new System.Windows.Forms.Button();
            this.flowLayoutPanel10 = new System.Windows.Forms.FlowLayoutPanel();
            this.btRallySchedule = new System.Windows.Forms.Button();
            this.btRallyRules = new System.Windows.Forms.Button();
            this.flowLayoutPanel3 = new System.Windows.Forms.FlowLayoutPanel();
            this.btRallySaveEvent = new System.Windows.Forms.Button();
            this.btGoResults = new System.Windows.Forms.Button();
            this.NotesTab = new System.Windows.Forms.TabPage();
            this.notesLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.gbEventNotes = new System.Windows.Forms.GroupBox();
            this.tbEventNotes = new System.Windows.Forms.RichTextBox();
            this.gbLegNotes = new System.Windows.Forms.GroupBox();
            this.tbLegNotes = new System.Windows.Forms.RichTextBox();
            this.flowLayoutPanel5 = new System.Windows.Forms.FlowLayoutPanel();
            this.btSaveNotes = new System.Windows.Forms.Button();
            this.tabControlBottom = new System.Windows.Forms.TabControl();
            this.SelectTab = new System.Windows.Forms.TabPage();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.selectGrid = new View.SelectGrid();
            this.SelectCbCol = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.SelectColorCol = new System.Windows.Forms.DataGridViewImageColumn();
            this.SelectBoatCol = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SelectNameCol = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SelectPlaceCol = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SelectCorrectedPlaceCol = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ScoreCol = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.D2FirstCol = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.D2FinCol = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SelectP2WCol = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.cbSelectAll = new System.Windows.Forms.CheckBox();
            this.cbLeaderBoard = new System.Windows.Forms.CheckBox();
            this.cbCompare = new System.Windows.Forms.CheckBox();
            this.LegsTab = new System.Windows.Forms.TabPage();
            this.tableLayoutPanel10 = new System.Windows.Forms.TableLayoutPanel();
            this.legsDataGrid = new System.Windows.Forms.DataGridView();
            this.RowCol = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.trackeeCol = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DistCol = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.TimeCol = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.AdjTimeCol = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PortDeviationCol = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.StbdDeviationCol = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.VmgCol = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.KmhCol = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.KmhMinCol = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.KmhMaxCol = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cbCurrentLeg = new System.Windows.Forms.CheckBox();
            this.TackTab = new System.Windows.Forms.TabPage();
            this.tableLayoutPanel11 = new System.Windows.Forms.TableLayoutPanel();
            this.tackDataGrid = new System.Windows.Forms.DataGridView();
            this.TackDataGridCol1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.TackDataGridCol3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.TackDataGridCol5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.TackDeviationCol = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.TackDataGridCol4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.TackVMGWindCol = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.TackVmgCol = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.TackSpdCol = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.TackMinSpdCol = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.TackMaxSpdCol = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.label15 = new System.Windows.Forms.Label();
            this.cbTackTrackee = new System.Windows.Forms.ComboBox();
            this.ChartTab = new System.Windows.Forms.TabPage();
            this.tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
            this.lbChart1 = new System.Windows.Forms.Label();
            this.cbChart1Select = new System.Windows.Forms.ComboBox();
            this.pnChartY = new View.ChartAxisPanel();
            this.pnChart = new View.ChartPanel();
            this.cbChart2Select = new System.Windows.Forms.ComboBox();
            this.cbStretchChart = new System.Windows.Forms.CheckBox();
            this.lbChart2 = new System.Windows.Forms.Label();
            this.ReportTab = new System.Windows.Forms.TabPage();
            this.tlpReports = new System.Windows.Forms.TableLayoutPanel();
            this.label8 = new System.Windows.Forms.Label();
            this.listBoxReports = new System.Windows.Forms.ListBox();
            this.btCreateReport = new System.Windows.Forms.Button();
            this.cmbReportType = new System.Windows.Forms.ComboBox();
            this.LogRallyResultsTab = new System.Windows.Forms.TabPage();
            this.tableLayoutPanel12 = new System.Windows.Forms.TableLayoutPanel();
            this.rallyResultsDataGrid = new System.Windows.Forms.DataGridView();
            this.RallyResultsColBoat = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.RallyResultsColSpeed = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.RallyResultsScoreCol = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.XTDScoreCol = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.RallyResultsColPenalties = new System.Windows.Forms.DataGridViewButtonColumn();
            this.flowLayoutPanel9 = new System.Windows.Forms.FlowLayoutPanel();
            this.lnkRptResults = new System.Windows.Forms.LinkLabel();
            this.lnkRptCourse = new System.Windows.Forms.LinkLabel();
            this.plotTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.trackPlot = new View.TrackPlotter();
            this.navStatsDataGrid = new System.Windows.Forms.DataGridView();
            this.CurrTrackeeCol = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tableLayoutPanel6 = new System.Windows.Forms.TableLayoutPanel();
            this.timeLine1 = new View.TimeLine();
            this.lbTime = new System.Windows.Forms.Label();
            this.toolbarGrid = new System.Windows.Forms.TableLayoutPanel();
            this.toolbarRightPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.btPtR = new System.Windows.Forms.Button();
            this.btTackR = new System.Windows.Forms.Button();
            this.btLegR = new System.Windows.Forms.Button();
            this.throttle = new View.Throttle();
            this.btZoomOut = new System.Windows.Forms.Button();
            this.zoomBar = new View.CustomSlider();
            this.btZoomIn = new System.Windows.Forms.Button();
            this.flowLayoutPanel6 = new System.Windows.Forms.FlowLayoutPanel();
            this.btPtL = new System.Windows.Forms.Button();
            this.btTackL = new System.Windows.Forms.Button();
            this.btLegL = new System.Windows.Forms.Button();
            this.pnTrack = new System.Windows.Forms.Panel();
            this.lbAuto = new System.Windows.Forms.Label();
            this.lbSync = new System.Windows.Forms.Label();
            this.lbMap = new System.Windows.Forms.Label();
            this.lbTrack = new System.Windows.Forms.Label();
            this.flowLayoutPanel11 = new System.Windows.Forms.FlowLayoutPanel();
            this.plotTextCombo = new View.PlotTextCombo();
            this.label1 = new System.Windows.Forms.Label();
            this.flowLayoutPanel2 = new System.Windows.Forms.FlowLayoutPanel();
            this.plotModeCombo = new View.PlotModeCombo();
            this.label2 = new System.Windows.Forms.Label();
            this.btPlotAction = new System.Windows.Forms.Button();
            this.lbTimeOfDay = new System.Windows.Forms.Label();
            this.tableLayoutPanel5 = new System.Windows.Forms.TableLayoutPanel();
            this.btClear = new System.Windows.Forms.Button();
            this.lbTitle = new System.Windows.Forms.Label();
            this.flowLayoutPanel4 = new System.Windows.Forms.FlowLayoutPanel();
            this.btFullscreen = new System.Windows.Forms.Button();
            this.btLogin = new System.Windows.Forms.Button();
            this.btLicense = new System.Windows.Forms.Button();
            this.btHelp = new System.Windows.Forms.Button();
            this.tableLayoutPanel23 = new System.Windows.Forms.TableLayoutPanel();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel24 = new System.Windows.Forms.TableLayoutPanel();
            this.label42 = new System.Windows.Forms.Label();
            this.button8 = new System.Windows.Forms.Button();
            this.label43 = new System.Windows.Forms.Label();
            this.label44 = new System.Windows.Forms.Label();
            this.tableLayoutPanel25 = new System.Windows.Forms.TableLayoutPanel();
            this.label45 = new System.Windows.Forms.Label();
            this.textBox7 = new System.Windows.Forms.TextBox();
            this.button9 = new System.Windows.Forms.Button();
            this.textBox8 = new System.Windows.Forms.TextBox();
            this.label46 = new System.Windows.Forms.Label();
            this.label47 = new System.Windows.Forms.Label();
            this.flowLayoutPanel13 = new System.Windows.Forms.FlowLayoutPanel();
            this.button10 = new System.Windows.Forms.Button();
            this.mfToolTip = new System.Windows.Forms.ToolTip(this.components);
            this.topLayoutPanel.SuspendLayout();
            this.mainGrid.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.verticalSplitter)).BeginInit();
            this.verticalSplitter.Panel1.SuspendLayout();
            this.verticalSplitter.Panel2.SuspendLayout();
            this.verticalSplitter.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sidebarSplitter)).BeginInit();
            this.sidebarSplitter.Panel1.SuspendLayout();
            this.sidebarSplitter.Panel2.SuspendLayout();
            this.sidebarSplitter.SuspendLayout();
            this.tabControlTop.SuspendLayout();
            this.RacesTab.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.LogRallyEventTab.SuspendLayout();
            this.tableLayoutPanel13.SuspendLayout();
            this.tableLayoutPanel14.SuspendLayout();
            this.RallyEditLayoutPanel.SuspendLayout();
            this.flpBearingType.SuspendLayout();
            this.flowLayoutPanel7.SuspendLayout();
            this.flowLayoutPanel8.SuspendLayout();
            this.flowLayoutPanel10.SuspendLayout();
            this.flowLayoutPanel3.SuspendLayout();
            this.NotesTab.SuspendLayout();
            this.notesLayoutPanel.SuspendLayout();
            this.gbEventNotes.SuspendLayout();
            this.gbLegNotes.SuspendLayout();
            this.flowLayoutPanel5.SuspendLayout();
            this.tabControlBottom.SuspendLayout();
            this.SelectTab.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.selectGrid)).BeginInit();
            this.flowLayoutPanel1.SuspendLayout();
            this.LegsTab.SuspendLayout();
            this.tableLayoutPanel10.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.legsDataGrid)).BeginInit();
            this.TackTab.SuspendLayout();
            this.tableLayoutPanel11.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tackDataGrid)).BeginInit();
            this.ChartTab.SuspendLayout();
            this.tableLayoutPanel4.SuspendLayout();
            this.ReportTab.SuspendLayout();
            this.tlpReports.SuspendLayout();
            this.LogRallyResultsTab.SuspendLayout();
            this.tableLayoutPanel12.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rallyResultsDataGrid)).BeginInit();
            this.flowLayoutPanel9.SuspendLayout();
            this.plotTableLayoutPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.navStatsDataGrid)).BeginInit();
            this.tableLayoutPanel6.SuspendLayout();
            this.toolbarGrid.SuspendLayout();
            this.toolbarRightPanel.SuspendLayout();
            this.flowLayoutPanel6.SuspendLayout();
            this.pnTrack.SuspendLayout();
            this.flowLayoutPanel11.SuspendLayout();
            this.flowLayoutPanel2.SuspendLayout();
            this.tableLayoutPanel5.SuspendLayout();
            this.flowLayoutPanel4.SuspendLayout();
            this.tableLayoutPanel23.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.tableLayoutPanel24.SuspendLayout();
            this.tableLayoutPanel25.SuspendLayout();
            this.flowLayoutPanel13.SuspendLayout();
            this.SuspendLayout();
            // 
            // trackImages
            // 
            this.trackImages.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("trackImages.ImageStream")));
            this.trackImages.TransparentColor = System.Drawing.Color.Transparent;
            this.trackImages.Images.SetKeyName(0, "Blank.ico");
            this.trackImages.Images.SetKeyName(1, "Year.ico");
            this.trackImages.Images.SetKeyName(2, "Month.ico");
            this.trackImages.Images.SetKeyName(3, "Event.ico");
            this.trackImages.Images.SetKeyName(4, "EventLocked.ico");
            this.trackImages.Images.SetKeyName(5, "Track.ico");
            this.trackImages.Images.SetKeyName(6, "EventAutoPlay.ico");
            this.trackImages.Images.SetKeyName(7, "EventLockedAutoPlay.ico");
            this.trackImages.Images.SetKeyName(8, "TrackeeSchedule.ico");
            this.trackImages.Images.SetKeyName(9, "Lock.ico");
            this.trackImages.Images.SetKeyName(10, "Unlock.ico");
            this.trackImages.Images.SetKeyName(11, "Delete.ico");
            this.trackImages.Images.SetKeyName(12, "Refresh.ico");
            this.trackImages.Images.SetKeyName(13, "AutoPlay.ico");
            this.trackImages.Images.SetKeyName(14, "UpdateTrackeeSchedule.ico");
            this.trackImages.Images.SetKeyName(15, "UpdateTrackeeFromSchedule.ico");
            this.trackImages.Images.SetKeyName(16, "Wind.ico");
            this.trackImages.Images.SetKeyName(17, "cloudget.png");
            this.trackImages.Images.SetKeyName(18, "publish.png");
            this.trackImages.Images.SetKeyName(19, "cloud.png");
            // 
            // topLayoutPanel
            // 
            this.topLayoutPanel.BackColor = System.Drawing.Color.Transparent;
            this.topLayoutPanel.Controls.Add(this.btSettings);
            this.topLayoutPanel.Controls.Add(this.btLoadFile);
            this.topLayoutPanel.Controls.Add(this.btTrackLoader);
            this.topLayoutPanel.Controls.Add(this.btCreateRaces);
            this.topLayoutPanel.Controls.Add(this.btRaceEditor);
            this.topLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.topLayoutPanel.Margin = new System.Windows.Forms.Padding(0);
            this.topLayoutPanel.Name = "topLayoutPanel";
            this.topLayoutPanel.Size = new System.Drawing.Size(435, 43);
            this.topLayoutPanel.TabIndex = 12;
            this.topLayoutPanel.WrapContents = false;
            // 
            // btSettings
            // 
            this.btSettings.BackColor = System.Drawing.Color.Transparent;
            this.btSettings.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.75F);
            this.btSettings.ForeColor = System.Drawing.Color.Black;
            this.btSettings.Image = global::SelnoRa.View.Properties.Resources.settings;
            this.btSettings.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btSettings.Location = new System.Drawing.Point(3, 3);
            this.btSettings.Name = "btSettings";
            this.btSettings.Size = new System.Drawing.Size(85, 40);
            this.btSettings.TabIndex = 6;
            this.btSettings.Text = "Settings";
            this.btSettings.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btSettings.UseVisualStyleBackColor = false;
            this.btSettings.Click += new System.EventHandler(this.btSettings_Click);
            // 
            // btLoadFile
            // 
            this.btLoadFile.BackColor = System.Drawing.Color.Transparent;
            this.btLoadFile.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.75F);
            this.btLoadFile.ForeColor = System.Drawing.Color.Black;
            this.btLoadFile.Image = global::SelnoRa.View.Properties.Resources.gpsfile24;
            this.btLoadFile.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btLoadFile.Location = new System.Drawing.Point(94, 3);
            this.btLoadFile.Name = "btLoadFile";
            this.btLoadFile.Size = new System.Drawing.Size(80, 40);
            this.btLoadFile.TabIndex = 2;
            this.btLoadFile.Text = "Load\r\nFile";
            this.btLoadFile.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btLoadFile.UseVisualStyleBackColor = false;
            this.btLoadFile.Click += new System.EventHandler(this.btLoadFile_Click);
            // 
            // btTrackLoader
            // 
            this.btTrackLoader.BackColor = System.Drawing.Color.Transparent;
            this.btTrackLoader.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.75F);
            this.btTrackLoader.ForeColor = System.Drawing.Color.Black;
            this.btTrackLoader.Image = global::SelnoRa.View.Properties.Resources.btq1000xsmall;
            this.btTrackLoader.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btTrackLoader.Location = new System.Drawing.Point(180, 3);
            this.btTrackLoader.Name = "btTrackLoader";
            this.btTrackLoader.Size = new System.Drawing.Size(80, 40);
            this.btTrackLoader.TabIndex = 2;
            this.btTrackLoader.Text = "Track\r\nLoader";
            this.btTrackLoader.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btTrackLoader.UseVisualStyleBackColor = false;
            this.btTrackLoader.Click += new System.EventHandler(this.btTrackLoader_Click);
            // 
            // btCreateRaces
            // 
            this.btCreateRaces.BackColor = System.Drawing.Color.Transparent;
            this.btCreateRaces.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.75F);
            this.btCreateRaces.ForeColor = System.Drawing.Color.Black;
            this.btCreateRaces.Image = global::SelnoRa.View.Properties.Resources.createraces24;
            this.btCreateRaces.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btCreateRaces.Location = new System.Drawing.Point(266, 3);
            this.btCreateRaces.Name = "btCreateRaces";
            this.btCreateRaces.Size = new System.Drawing.Size(80, 40);
            this.btCreateRaces.TabIndex = 7;
            this.btCreateRaces.Text = "Create\r\nRaces";
            this.btCreateRaces.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btCreateRaces.UseVisualStyleBackColor = false;
            this.btCreateRaces.Click += new System.EventHandler(this.btCreateRaces_Click);
            // 
            // btRaceEditor
            // 
            this.btRaceEditor.BackColor = System.Drawing.Color.Transparent;
            this.btRaceEditor.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.75F);
            this.btRaceEditor.ForeColor = System.Drawing.Color.Black;
            this.btRaceEditor.Image = global::SelnoRa.View.Properties.Resources.raceeditor24;
            this.btRaceEditor.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btRaceEditor.Location = new System.Drawing.Point(352, 3);
            this.btRaceEditor.Name = "btRaceEditor";
            this.btRaceEditor.Size = new System.Drawing.Size(80, 40);
            this.btRaceEditor.TabIndex = 2;
            this.btRaceEditor.Text = "Race\r\nEditor";
            this.btRaceEditor.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btRaceEditor.UseVisualStyleBackColor = false;
            this.btRaceEditor.Click += new System.EventHandler(this.btRaceEditor_Click);
            // 
            // mainGrid
            // 
            this.mainGrid.BackColor = System.Drawing.Color.Transparent;
            this.mainGrid.ColumnCount = 1;
            this.mainGrid.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.mainGrid.Controls.Add(this.verticalSplitter, 0, 2);
            this.mainGrid.Controls.Add(this.tableLayoutPanel5, 0, 0);
            this.mainGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mainGrid.Location = new System.Drawing.Point(0, 0);
            this.mainGrid.Name = "mainGrid";
            this.mainGrid.RowCount = 3;
            this.mainGrid.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 43F));
            this.mainGrid.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.mainGrid.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.mainGrid.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.mainGrid.Size = new System.Drawing.Size(1192, 859);
            this.mainGrid.TabIndex = 13;
            // 
            // verticalSplitter
            // 
            this.verticalSplitter.BackColor = System.Drawing.Color.Transparent;
            this.verticalSplitter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.verticalSplitter.Location = new System.Drawing.Point(3, 46);
            this.verticalSplitter.Name = "verticalSplitter";
            // 
            // verticalSplitter.Panel1
            // 
            this.verticalSplitter.Panel1.Controls.Add(this.sidebarSplitter);
            this.verticalSplitter.Panel1MinSize = 0;
            // 
            // verticalSplitter.Panel2
            // 
            this.verticalSplitter.Panel2.BackColor = System.Drawing.Color.Transparent;
            this.verticalSplitter.Panel2.Controls.Add(this.plotTableLayoutPanel);
            this.verticalSplitter.Size = new System.Drawing.Size(1186, 810);
            this.verticalSplitter.SplitterDistance = 374;
            this.verticalSplitter.SplitterWidth = 9;
            this.verticalSplitter.TabIndex = 13;
            this.verticalSplitter.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.verticalSplitter_SplitterMoved);
            // 
            // sidebarSplitter
            // 
            this.sidebarSplitter.BackColor = System.Drawing.Color.Transparent;
            this.sidebarSplitter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sidebarSplitter.Location = new System.Drawing.Point(0, 0);
            this.sidebarSplitter.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.sidebarSplitter.Name = "sidebarSplitter";
            this.sidebarSplitter.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // sidebarSplitter.Panel1
            // 
            this.sidebarSplitter.Panel1.BackColor = System.Drawing.Color.Transparent;
            this.sidebarSplitter.Panel1.Controls.Add(this.tabControlTop);
            this.sidebarSplitter.Panel1MinSize = 300;
            // 
            // sidebarSplitter.Panel2
            // 
            this.sidebarSplitter.Panel2.Controls.Add(this.tabControlBottom);
            this.sidebarSplitter.Panel2MinSize = 0;
            this.sidebarSplitter.Size = new System.Drawing.Size(374, 810);
            this.sidebarSplitter.SplitterDistance = 538;
            this.sidebarSplitter.SplitterWidth = 6;
            this.sidebarSplitter.TabIndex = 0;
            // 
            // tabControlTop
            // 
            this.tabControlTop.Controls.Add(this.BrowseTab);
            this.tabControlTop.Controls.Add(this.RacesTab);
            this.tabControlTop.Controls.Add(this.LogRallyEventTab);
            this.tabControlTop.Controls.Add(this.NotesTab);
            this.tabControlTop.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlTop.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.tabControlTop.HotTrack = true;
            this.tabControlTop.ImageList = this.trackImages;
            this.tabControlTop.ItemSize = new System.Drawing.Size(40, 20);
            this.tabControlTop.Location = new System.Drawing.Point(0, 0);
            this.tabControlTop.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.tabControlTop.Name = "tabControlTop";
            this.tabControlTop.Padding = new System.Drawing.Point(4, 3);
            this.tabControlTop.SelectedIndex = 0;
            this.tabControlTop.Size = new System.Drawing.Size(374, 538);
            this.tabControlTop.TabIndex = 11;
            this.tabControlTop.SelectedIndexChanged += new System.EventHandler(this.tabControlTop_SelectedIndexChanged);
            // 
            // BrowseTab
            // 
            this.BrowseTab.BackColor = System.Drawing.Color.AliceBlue;
            this.BrowseTab.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.BrowseTab.Location = new System.Drawing.Point(4, 24);
            this.BrowseTab.Name = "BrowseTab";
            this.BrowseTab.Padding = new System.Windows.Forms.Padding(3);
            this.BrowseTab.Size = new System.Drawing.Size(366, 510);
            this.BrowseTab.TabIndex = 1;
            this.BrowseTab.Text = "Library";
            this.BrowseTab.UseVisualStyleBackColor = true;
            // 
            // RacesTab
            // 
            this.RacesTab.Controls.Add(this.tableLayoutPanel2);
            this.RacesTab.Location = new System.Drawing.Point(4, 24);
            this.RacesTab.Name = "RacesTab";
            this.RacesTab.Padding = new System.Windows.Forms.Padding(3);
            this.RacesTab.Size = new System.Drawing.Size(366, 491);
            this.RacesTab.TabIndex = 4;
            this.RacesTab.Text = "Cloud Races";
            this.RacesTab.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.ColumnCount = 2;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel2.Controls.Add(this.RaceBrowser, 0, 1);
            this.tableLayoutPanel2.Controls.Add(this.lbRefresh, 1, 0);
            this.tableLayoutPanel2.Controls.Add(this.cbPublish, 0, 0);
            this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel2.Location = new System.Drawing.Point(3, 3);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 2;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.Size = new System.Drawing.Size(360, 485);
            this.tableLayoutPanel2.TabIndex = 1;
            // 
            // RaceBrowser
            // 
            this.tableLayoutPanel2.SetColumnSpan(this.RaceBrowser, 2);
            this.RaceBrowser.Dock = System.Windows.Forms.DockStyle.Fill;
            this.RaceBrowser.Location = new System.Drawing.Point(3, 27);
            this.RaceBrowser.MinimumSize = new System.Drawing.Size(20, 20);
            this.RaceBrowser.Name = "RaceBrowser";
            this.RaceBrowser.ScriptErrorsSuppressed = true;
            this.RaceBrowser.Size = new System.Drawing.Size(354, 455);
            this.RaceBrowser.TabIndex = 0;
            // 
            // lbRefresh
            // 
            this.lbRefresh.AutoSize = true;
            this.lbRefresh.Dock = System.Windows.Forms.DockStyle.Right;
            this.lbRefresh.Location = new System.Drawing.Point(313, 0);
            this.lbRefresh.Name = "lbRefresh";
            this.lbRefresh.Size = new System.Drawing.Size(44, 24);
            this.lbRefresh.TabIndex = 1;
            this.lbRefresh.TabStop = true;
            this.lbRefresh.Text = "Refresh";
            // 
            // cbPublish
            // 
            this.cbPublish.AutoSize = true;
            this.cbPublish.Location = new System.Drawing.Point(3, 0);
            this.cbPublish.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.cbPublish.Name = "cbPublish";
            this.cbPublish.Size = new System.Drawing.Size(110, 17);
            this.cbPublish.TabIndex = 2;
            this.cbPublish.Text = "Regatta Publisher";
            this.cbPublish.UseVisualStyleBackColor = true;
            // 
            // LogRallyEventTab
            // 
            this.LogRallyEventTab.BackColor = System.Drawing.Color.AliceBlue;
            this.LogRallyEventTab.Controls.Add(this.tableLayoutPanel13);
            this.LogRallyEventTab.Location = new System.Drawing.Point(4, 24);
            this.LogRallyEventTab.Name = "LogRallyEventTab";
            this.LogRallyEventTab.Padding = new System.Windows.Forms.Padding(3);
            this.LogRallyEventTab.Size = new System.Drawing.Size(366, 491);
            this.LogRallyEventTab.TabIndex = 5;
            this.LogRallyEventTab.Text = "Nav Rally";
            this.LogRallyEventTab.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanel13
            // 
            this.tableLayoutPanel13.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.tableLayoutPanel13.ColumnCount = 3;
            this.tableLayoutPanel13.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel13.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel13.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 70F));
            this.tableLayoutPanel13.Controls.Add(this.label3, 0, 7);
            this.tableLayoutPanel13.Controls.Add(this.tableLayoutPanel14, 0, 0);
            this.tableLayoutPanel13.Controls.Add(this.label17, 0, 1);
            this.tableLayoutPanel13.Controls.Add(this.dtRallyStart, 1, 2);
            this.tableLayoutPanel13.Controls.Add(this.label18, 0, 3);
            this.tableLayoutPanel13.Controls.Add(this.lbRallyCourse, 1, 5);
            this.tableLayoutPanel13.Controls.Add(this.RallyEditLayoutPanel, 1, 6);
            this.tableLayoutPanel13.Controls.Add(this.label23, 0, 9);
            this.tableLayoutPanel13.Controls.Add(this.flowLayoutPanel7, 1, 4);
            this.tableLayoutPanel13.Controls.Add(this.cmbRallyInterval, 2, 2);
            this.tableLayoutPanel13.Controls.Add(this.label19, 2, 1);
            this.tableLayoutPanel13.Controls.Add(this.flowLayoutPanel8, 2, 5);
            this.tableLayoutPanel13.Controls.Add(this.flowLayoutPanel10, 1, 8);
            this.tableLayoutPanel13.Controls.Add(this.flowLayoutPanel3, 1, 10);
            this.tableLayoutPanel13.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel13.Location = new System.Drawing.Point(3, 3);
            this.tableLayoutPanel13.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel13.Name = "tableLayoutPanel13";
            this.tableLayoutPanel13.RowCount = 11;
            this.tableLayoutPanel13.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.tableLayoutPanel13.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 16F));
            this.tableLayoutPanel13.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableLayoutPanel13.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel13.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel13.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel13.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 160F));
            this.tableLayoutPanel13.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableLayoutPanel13.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel13.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel13.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel13.Size = new System.Drawing.Size(360, 485);
            this.tableLayoutPanel13.TabIndex = 0;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.tableLayoutPanel13.SetColumnSpan(this.label3, 2);
            this.label3.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.label3.Location = new System.Drawing.Point(3, 392);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(284, 13);
            this.label3.TabIndex = 16;
            this.label3.Text = "3. Customize";
            // 
            // tableLayoutPanel14
            // 
            this.tableLayoutPanel14.BackColor = System.Drawing.SystemColors.ControlLight;
            this.tableLayoutPanel14.ColumnCount = 3;
            this.tableLayoutPanel13.SetColumnSpan(this.tableLayoutPanel14, 3);
            this.tableLayoutPanel14.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 48F));
            this.tableLayoutPanel14.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel14.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 70F));
            this.tableLayoutPanel14.Controls.Add(this.lbRally, 0, 0);
            this.tableLayoutPanel14.Controls.Add(this.btRallyRename, 2, 0);
            this.tableLayoutPanel14.Controls.Add(this.lbRallyEventName, 1, 0);
            this.tableLayoutPanel14.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel14.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel14.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel14.Name = "tableLayoutPanel14";
            this.tableLayoutPanel14.RowCount = 1;
            this.tableLayoutPanel14.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel14.Size = new System.Drawing.Size(360, 28);
            this.tableLayoutPanel14.TabIndex = 0;
            // 
            // lbRally
            // 
            this.lbRally.AutoSize = true;
            this.lbRally.Dock = System.Windows.Forms.DockStyle.Left;
            this.lbRally.Location = new System.Drawing.Point(3, 0);
            this.lbRally.Name = "lbRally";
            this.lbRally.Size = new System.Drawing.Size(38, 28);
            this.lbRally.TabIndex = 0;
            this.lbRally.Text = "Name:";
            // 
            // btRallyRename
            // 
            this.btRallyRename.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btRallyRename.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.btRallyRename.Location = new System.Drawing.Point(293, 2);
            this.btRallyRename.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btRallyRename.Name = "btRallyRename";
            this.btRallyRename.Size = new System.Drawing.Size(64, 24);
            this.btRallyRename.TabIndex = 1;
            this.btRallyRename.Text = "Rename";
            this.btRallyRename.UseVisualStyleBackColor = true;
            // 
            // lbRallyEventName
            // 
            this.lbRallyEventName.AutoSize = true;
            this.lbRallyEventName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbRallyEventName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.lbRallyEventName.Location = new System.Drawing.Point(51, 0);
            this.lbRallyEventName.Name = "lbRallyEventName";
            this.lbRallyEventName.Size = new System.Drawing.Size(236, 28);
            this.lbRallyEventName.TabIndex = 2;
            this.lbRallyEventName.Text = "Rally Name";
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.tableLayoutPanel13.SetColumnSpan(this.label17, 2);
            this.label17.Dock = System.Windows.Forms.DockStyle.Left;
            this.label17.Location = new System.Drawing.Point(3, 28);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(174, 16);
            this.label17.TabIndex = 1;
            this.label17.Text = "1. Set Date, Start Time and Interval";
            // 
            // dtRallyStart
            // 
            this.dtRallyStart.CustomFormat = "HH:mm, dddd dd MMM yyyy";
            this.dtRallyStart.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dtRallyStart.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtRallyStart.Location = new System.Drawing.Point(23, 47);
            this.dtRallyStart.MinDate = new System.DateTime(2008, 1, 1, 0, 0, 0, 0);
            this.dtRallyStart.Name = "dtRallyStart";
            this.dtRallyStart.Size = new System.Drawing.Size(264, 20);
            this.dtRallyStart.TabIndex = 2;
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.tableLayoutPanel13.SetColumnSpan(this.label18, 2);
            this.label18.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.label18.Location = new System.Drawing.Point(3, 76);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(284, 13);
            this.label18.TabIndex = 3;
            this.label18.Text = "2. Define Course";
            // 
            // lbRallyCourse
            // 
            this.lbRallyCourse.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbRallyCourse.FormattingEnabled = true;
            this.lbRallyCourse.Items.AddRange(new object[] {
            "Point: Start",
            "Point: Finish"});
            this.lbRallyCourse.Location = new System.Drawing.Point(23, 122);
            this.lbRallyCourse.Name = "lbRallyCourse";
            this.lbRallyCourse.Size = new System.Drawing.Size(264, 95);
            this.lbRallyCourse.TabIndex = 4;
            // 
            // RallyEditLayoutPanel
            // 
            this.RallyEditLayoutPanel.BackColor = System.Drawing.SystemColors.ControlLight;
            this.RallyEditLayoutPanel.ColumnCount = 4;
            this.tableLayoutPanel13.SetColumnSpan(this.RallyEditLayoutPanel, 2);
            this.RallyEditLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.RallyEditLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 6F));
            this.RallyEditLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.RallyEditLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 90F));
            this.RallyEditLayoutPanel.Controls.Add(this.btRallyApplyDistBrng, 3, 5);
            this.RallyEditLayoutPanel.Controls.Add(this.lbRallyDist, 0, 4);
            this.RallyEditLayoutPanel.Controls.Add(this.lbRallyLat, 0, 2);
            this.RallyEditLayoutPanel.Controls.Add(this.lbRallyBearing, 2, 4);
            this.RallyEditLayoutPanel.Controls.Add(this.btRallyApplyLatLong, 3, 3);
            this.RallyEditLayoutPanel.Controls.Add(this.lbRallyLon, 2, 2);
            this.RallyEditLayoutPanel.Controls.Add(this.tbRallyLat, 0, 3);
            this.RallyEditLayoutPanel.Controls.Add(this.tbRallyLon, 2, 3);
            this.RallyEditLayoutPanel.Controls.Add(this.tbRallyDist, 0, 5);
            this.RallyEditLayoutPanel.Controls.Add(this.lbRallyTask, 0, 0);
            this.RallyEditLayoutPanel.Controls.Add(this.tbRallyBearing, 2, 5);
            this.RallyEditLayoutPanel.Controls.Add(this.lbRallyDistUnits, 1, 5);
            this.RallyEditLayoutPanel.Controls.Add(this.btRallyApplyDistTurn, 3, 1);
            this.RallyEditLayoutPanel.Controls.Add(this.tbRallyGateDistFromTurn, 2, 1);
            this.RallyEditLayoutPanel.Controls.Add(this.lbRallyDistTurn, 0, 1);
            this.RallyEditLayoutPanel.Controls.Add(this.flpBearingType, 2, 6);
            this.RallyEditLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.RallyEditLayoutPanel.Location = new System.Drawing.Point(20, 220);
            this.RallyEditLayoutPanel.Margin = new System.Windows.Forms.Padding(0);
            this.RallyEditLayoutPanel.Name = "RallyEditLayoutPanel";
            this.RallyEditLayoutPanel.RowCount = 7;
            this.RallyEditLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.RallyEditLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            this.RallyEditLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 18F));
            this.RallyEditLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.RallyEditLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.RallyEditLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.RallyEditLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.RallyEditLayoutPanel.Size = new System.Drawing.Size(340, 160);
            this.RallyEditLayoutPanel.TabIndex = 8;
            // 
            // btRallyApplyDistBrng
            // 
            this.btRallyApplyDistBrng.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.btRallyApplyDistBrng.Location = new System.Drawing.Point(253, 110);
            this.btRallyApplyDistBrng.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.btRallyApplyDistBrng.Name = "btRallyApplyDistBrng";
            this.btRallyApplyDistBrng.Size = new System.Drawing.Size(84, 25);
            this.btRallyApplyDistBrng.TabIndex = 18;
            this.btRallyApplyDistBrng.Text = "Apply";
            this.btRallyApplyDistBrng.UseVisualStyleBackColor = true;
            // 
            // lbRallyDist
            // 
            this.lbRallyDist.AutoSize = true;
            this.lbRallyDist.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.lbRallyDist.Location = new System.Drawing.Point(3, 97);
            this.lbRallyDist.Name = "lbRallyDist";
            this.lbRallyDist.Size = new System.Drawing.Size(116, 13);
            this.lbRallyDist.TabIndex = 17;
            this.lbRallyDist.Text = "Distance:";
            this.lbRallyDist.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbRallyLat
            // 
            this.lbRallyLat.AutoSize = true;
            this.lbRallyLat.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.lbRallyLat.Location = new System.Drawing.Point(3, 52);
            this.lbRallyLat.Name = "lbRallyLat";
            this.lbRallyLat.Size = new System.Drawing.Size(116, 13);
            this.lbRallyLat.TabIndex = 16;
            this.lbRallyLat.Text = "Latitude:";
            this.lbRallyLat.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbRallyBearing
            // 
            this.lbRallyBearing.AutoSize = true;
            this.lbRallyBearing.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.lbRallyBearing.Location = new System.Drawing.Point(131, 97);
            this.lbRallyBearing.Name = "lbRallyBearing";
            this.lbRallyBearing.Size = new System.Drawing.Size(116, 13);
            this.lbRallyBearing.TabIndex = 3;
            this.lbRallyBearing.Text = "Bearing (deg):";
            this.lbRallyBearing.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btRallyApplyLatLong
            // 
            this.btRallyApplyLatLong.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.btRallyApplyLatLong.Location = new System.Drawing.Point(253, 65);
            this.btRallyApplyLatLong.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.btRallyApplyLatLong.Name = "btRallyApplyLatLong";
            this.btRallyApplyLatLong.Size = new System.Drawing.Size(84, 25);
            this.btRallyApplyLatLong.TabIndex = 2;
            this.btRallyApplyLatLong.Text = "Apply";
            this.btRallyApplyLatLong.UseVisualStyleBackColor = true;
            // 
            // lbRallyLon
            // 
            this.lbRallyLon.AutoSize = true;
            this.lbRallyLon.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.lbRallyLon.Location = new System.Drawing.Point(131, 52);
            this.lbRallyLon.Name = "lbRallyLon";
            this.lbRallyLon.Size = new System.Drawing.Size(116, 13);
            this.lbRallyLon.TabIndex = 1;
            this.lbRallyLon.Text = "Longitude:";
            this.lbRallyLon.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tbRallyLat
            // 
            this.tbRallyLat.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbRallyLat.Location = new System.Drawing.Point(3, 68);
            this.tbRallyLat.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.tbRallyLat.Name = "tbRallyLat";
            this.tbRallyLat.Size = new System.Drawing.Size(119, 20);
            this.tbRallyLat.TabIndex = 4;
            // 
            // tbRallyLon
            // 
            this.tbRallyLon.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbRallyLon.Location = new System.Drawing.Point(131, 68);
            this.tbRallyLon.Name = "tbRallyLon";
            this.tbRallyLon.Size = new System.Drawing.Size(116, 20);
            this.tbRallyLon.TabIndex = 5;
            // 
            // tbRallyDist
            // 
            this.tbRallyDist.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbRallyDist.Location = new System.Drawing.Point(3, 113);
            this.tbRallyDist.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.tbRallyDist.Name = "tbRallyDist";
            this.tbRallyDist.Size = new System.Drawing.Size(119, 20);
            this.tbRallyDist.TabIndex = 6;
            // 
            // lbRallyTask
            // 
            this.lbRallyTask.AutoSize = true;
            this.RallyEditLayoutPanel.SetColumnSpan(this.lbRallyTask, 2);
            this.lbRallyTask.Dock = System.Windows.Forms.DockStyle.Left;
            this.lbRallyTask.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.lbRallyTask.Location = new System.Drawing.Point(3, 0);
            this.lbRallyTask.Name = "lbRallyTask";
            this.lbRallyTask.Size = new System.Drawing.Size(113, 20);
            this.lbRallyTask.TabIndex = 7;
            this.lbRallyTask.Text = "Edit Turning Point:";
            this.lbRallyTask.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tbRallyBearing
            // 
            this.tbRallyBearing.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbRallyBearing.Location = new System.Drawing.Point(131, 113);
            this.tbRallyBearing.Name = "tbRallyBearing";
            this.tbRallyBearing.Size = new System.Drawing.Size(116, 20);
            this.tbRallyBearing.TabIndex = 7;
            // 
            // lbRallyDistUnits
            // 
            this.lbRallyDistUnits.AutoSize = true;
            this.lbRallyDistUnits.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.lbRallyDistUnits.Location = new System.Drawing.Point(122, 110);
            this.lbRallyDistUnits.Margin = new System.Windows.Forms.Padding(0);
            this.lbRallyDistUnits.Name = "lbRallyDistUnits";
            this.lbRallyDistUnits.Size = new System.Drawing.Size(6, 25);
            this.lbRallyDistUnits.TabIndex = 9;
            this.lbRallyDistUnits.Text = "NM";
            // 
            // btRallyApplyDistTurn
            // 
            this.btRallyApplyDistTurn.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.btRallyApplyDistTurn.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.btRallyApplyDistTurn.Location = new System.Drawing.Point(253, 22);
            this.btRallyApplyDistTurn.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.btRallyApplyDistTurn.Name = "btRallyApplyDistTurn";
            this.btRallyApplyDistTurn.Size = new System.Drawing.Size(84, 25);
            this.btRallyApplyDistTurn.TabIndex = 21;
            this.btRallyApplyDistTurn.Text = "Apply";
            this.btRallyApplyDistTurn.UseVisualStyleBackColor = true;
            // 
            // tbRallyGateDistFromTurn
            // 
            this.tbRallyGateDistFromTurn.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbRallyGateDistFromTurn.Location = new System.Drawing.Point(131, 23);
            this.tbRallyGateDistFromTurn.Name = "tbRallyGateDistFromTurn";
            this.tbRallyGateDistFromTurn.Size = new System.Drawing.Size(116, 20);
            this.tbRallyGateDistFromTurn.TabIndex = 20;
            // 
            // lbRallyDistTurn
            // 
            this.lbRallyDistTurn.AutoSize = true;
            this.lbRallyDistTurn.Dock = System.Windows.Forms.DockStyle.Top;
            this.lbRallyDistTurn.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.lbRallyDistTurn.Location = new System.Drawing.Point(3, 25);
            this.lbRallyDistTurn.Margin = new System.Windows.Forms.Padding(3, 5, 3, 0);
            this.lbRallyDistTurn.Name = "lbRallyDistTurn";
            this.lbRallyDistTurn.Size = new System.Drawing.Size(116, 13);
            this.lbRallyDistTurn.TabIndex = 19;
            this.lbRallyDistTurn.Text = "Dist. from Turn (Nm):";
            this.lbRallyDistTurn.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // flpBearingType
            // 
            this.RallyEditLayoutPanel.SetColumnSpan(this.flpBearingType, 2);
            this.flpBearingType.Controls.Add(this.rbTrue);
            this.flpBearingType.Controls.Add(this.rbMagnetic);
            this.flpBearingType.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flpBearingType.Location = new System.Drawing.Point(128, 135);
            this.flpBearingType.Margin = new System.Windows.Forms.Padding(0);
            this.flpBearingType.Name = "flpBearingType";
            this.flpBearingType.Size = new System.Drawing.Size(212, 25);
            this.flpBearingType.TabIndex = 23;
            // 
            // rbTrue
            // 
            this.rbTrue.AutoSize = true;
            this.rbTrue.Checked = true;
            this.rbTrue.Location = new System.Drawing.Point(3, 3);
            this.rbTrue.Name = "rbTrue";
            this.rbTrue.Size = new System.Drawing.Size(47, 17);
            this.rbTrue.TabIndex = 22;
            this.rbTrue.TabStop = true;
            this.rbTrue.Text = "True";
            this.rbTrue.UseVisualStyleBackColor = true;
            // 
            // rbMagnetic
            // 
            this.rbMagnetic.AutoSize = true;
            this.rbMagnetic.Location = new System.Drawing.Point(56, 3);
            this.rbMagnetic.Name = "rbMagnetic";
            this.rbMagnetic.Size = new System.Drawing.Size(46, 17);
            this.rbMagnetic.TabIndex = 23;
            this.rbMagnetic.Text = "Mag";
            this.rbMagnetic.UseVisualStyleBackColor = true;
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.tableLayoutPanel13.SetColumnSpan(this.label23, 2);
            this.label23.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.label23.Location = new System.Drawing.Point(3, 442);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(284, 13);
            this.label23.TabIndex = 11;
            this.label23.Text = "4. Save";
            // 
            // flowLayoutPanel7
            // 
            this.tableLayoutPanel13.SetColumnSpan(this.flowLayoutPanel7, 2);
            this.flowLayoutPanel7.Controls.Add(this.btRallyAddTurn);
            this.flowLayoutPanel7.Controls.Add(this.btRallyAddGate);
            this.flowLayoutPanel7.Controls.Add(this.btRallyDeleteLast);
            this.flowLayoutPanel7.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanel7.Location = new System.Drawing.Point(20, 89);
            this.flowLayoutPanel7.Margin = new System.Windows.Forms.Padding(0);
            this.flowLayoutPanel7.Name = "flowLayoutPanel7";
            this.flowLayoutPanel7.Size = new System.Drawing.Size(340, 30);
            this.flowLayoutPanel7.TabIndex = 9;
            // 
            // btRallyAddTurn
            // 
            this.btRallyAddTurn.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.btRallyAddTurn.Location = new System.Drawing.Point(3, 3);
            this.btRallyAddTurn.Name = "btRallyAddTurn";
            this.btRallyAddTurn.Size = new System.Drawing.Size(78, 23);
            this.btRallyAddTurn.TabIndex = 7;
            this.btRallyAddTurn.Text = "Add Turn";
            this.btRallyAddTurn.UseVisualStyleBackColor = true;
            // 
            // btRallyAddGate
            // 
            this.btRallyAddGate.Location = new System.Drawing.Point(87, 3);
            this.btRallyAddGate.Name = "btRallyAddGate";
            this.btRallyAddGate.Size = new System.Drawing.Size(78, 23);
            this.btRallyAddGate.TabIndex = 8;
            this.btRallyAddGate.Text = "Add Gate";
            this.btRallyAddGate.UseVisualStyleBackColor = true;
            // 
            // btRallyDeleteLast
            // 
            this.btRallyDeleteLast.Location = new System.Drawing.Point(171, 3);
            this.btRallyDeleteLast.Name = "btRallyDeleteLast";
            this.btRallyDeleteLast.Size = new System.Drawing.Size(78, 23);
            this.btRallyDeleteLast.TabIndex = 9;
            this.btRallyDeleteLast.Text = "Delete";
            this.btRallyDeleteLast.UseVisualStyleBackColor = true;
            // 
            // cmbRallyInterval
            // 
            this.cmbRallyInterval.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cmbRallyInterval.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbRallyInterval.FormattingEnabled = true;
            this.cmbRallyInterval.Items.AddRange(new object[] {
            "1 min",
            "2 min",
            "5 min",
            "free"});
            this.cmbRallyInterval.Location = new System.Drawing.Point(290, 47);
            this.cmbRallyInterval.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
            this.cmbRallyInterval.Name = "cmbRallyInterval";
            this.cmbRallyInterval.Size = new System.Drawing.Size(67, 21);
            this.cmbRallyInterval.TabIndex = 13;
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label19.Location = new System.Drawing.Point(293, 28);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(64, 16);
            this.label19.TabIndex = 14;
            this.label19.Text = "Interval";
            // 
            // flowLayoutPanel8
            // 
            this.flowLayoutPanel8.Controls.Add(this.cbRallyFinishAtStart);
            this.flowLayoutPanel8.Controls.Add(this.btRallyLay);
            this.flowLayoutPanel8.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanel8.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.flowLayoutPanel8.Location = new System.Drawing.Point(290, 119);
            this.flowLayoutPanel8.Margin = new System.Windows.Forms.Padding(0);
            this.flowLayoutPanel8.Name = "flowLayoutPanel8";
            this.flowLayoutPanel8.Size = new System.Drawing.Size(70, 101);
            this.flowLayoutPanel8.TabIndex = 15;
            // 
            // cbRallyFinishAtStart
            // 
            this.cbRallyFinishAtStart.AutoSize = true;
            this.cbRallyFinishAtStart.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.cbRallyFinishAtStart.Location = new System.Drawing.Point(3, 3);
            this.cbRallyFinishAtStart.Name = "cbRallyFinishAtStart";
            this.cbRallyFinishAtStart.Size = new System.Drawing.Size(60, 30);
            this.cbRallyFinishAtStart.TabIndex = 6;
            this.cbRallyFinishAtStart.Text = "Finish\r\nat Start";
            this.cbRallyFinishAtStart.UseVisualStyleBackColor = true;
            // 
            // btRallyLay
            // 
            this.btRallyLay.Location = new System.Drawing.Point(3, 42);
            this.btRallyLay.Margin = new System.Windows.Forms.Padding(3, 6, 3, 0);
            this.btRallyLay.Name = "btRallyLay";
            this.btRallyLay.Size = new System.Drawing.Size(65, 23);
            this.btRallyLay.TabIndex = 1;
            this.btRallyLay.Text = "Lay";
            this.btRallyLay.UseVisualStyleBackColor = true;
            // 
            // flowLayoutPanel10
            // 
            this.tableLayoutPanel13.SetColumnSpan(this.flowLayoutPanel10, 2);
            this.flowLayoutPanel10.Controls.Add(this.btRallySchedule);
            this.flowLayoutPanel10.Controls.Add(this.btRallyRules);
            this.flowLayoutPanel10.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanel10.Location = new System.Drawing.Point(20, 405);
            this.flowLayoutPanel10.Margin = new System.Windows.Forms.Padding(0);
            this.flowLayoutPanel10.Name = "flowLayoutPanel10";
            this.flowLayoutPanel10.Size = new System.Drawing.Size(340, 30);
            this.flowLayoutPanel10.TabIndex = 17;
            // 
            // btRallySchedule
            // 
            this.btRallySchedule.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btRallySchedule.Location = new System.Drawing.Point(3, 3);
            this.btRallySchedule.Name = "btRallySchedule";
            this.btRallySchedule.Size = new System.Drawing.Size(85, 24);
            this.btRallySchedule.TabIndex = 1;
            this.btRallySchedule.Text = "Schedule ...";
            this.btRallySchedule.UseVisualStyleBackColor = true;
            // 
            // btRallyRules
            // 
            this.btRallyRules.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btRallyRules.Location = new System.Drawing.Point(97, 3);
            this.btRallyRules.Margin = new System.Windows.Forms.Padding(6, 3, 3, 3);
            this.btRallyRules.Name = "btRallyRules";
            this.btRallyRules.Size = new System.Drawing.Size(85, 24);
            this.btRallyRules.TabIndex = 0;
            this.btRallyRules.Text = "Rules ...";
            this.btRallyRules.UseVisualStyleBackColor = true;
            // 
            // flowLayoutPanel3
            // 
            this.tableLayoutPanel13.SetColumnSpan(this.flowLayoutPanel3, 2);
            this.flowLayoutPanel3.Controls.Add(this.btRallySaveEvent);
            this.flowLayoutPanel3.Controls.Add(this.btGoResults);
            this.flowLayoutPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanel3.Location = new System.Drawing.Point(20, 455);
            this.flowLayoutPanel3.Margin = new System.Windows.Forms.Padding(0);
            this.flowLayoutPanel3.Name = "flowLayoutPanel3";
            this.flowLayoutPanel3.Size = new System.Drawing.Size(340, 30);
            this.flowLayoutPanel3.TabIndex = 18;
            // 
            // btRallySaveEvent
            // 
            this.btRallySaveEvent.Image = ((System.Drawing.Image)(resources.GetObject("btRallySaveEvent.Image")));
            this.btRallySaveEvent.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btRallySaveEvent.Location = new System.Drawing.Point(3, 3);
            this.btRallySaveEvent.Name = "btRallySaveEvent";
            this.btRallySaveEvent.Size = new System.Drawing.Size(154, 24);
            this.btRallySaveEvent.TabIndex = 12;
            this.btRallySaveEvent.Text = "Save Rally Course";
            this.btRallySaveEvent.UseVisualStyleBackColor = true;
            // 
            // btGoResults
            // 
            this.btGoResults.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btGoResults.Location = new System.Drawing.Point(166, 3);
            this.btGoResults.Margin = new System.Windows.Forms.Padding(6, 3, 3, 3);
            this.btGoResults.Name = "btGoResults";
            this.btGoResults.Size = new System.Drawing.Size(91, 23);
            this.btGoResults.TabIndex = 13;
            this.btGoResults.Text = "Show Results";
            this.btGoResults.UseVisualStyleBackColor = true;
            this.btGoResults.Click += new System.EventHandler(this.btGoResults_Click);
            // 
            // NotesTab
            // 
            this.NotesTab.BackColor = System.Drawing.Color.AliceBlue;
            this.NotesTab.Controls.Add(this.notesLayoutPanel);
            this.NotesTab.Location = new System.Drawing.Point(4, 24);
            this.NotesTab.Name = "NotesTab";
            this.NotesTab.Padding = new System.Windows.Forms.Padding(3);
            this.NotesTab.Size = new System.Drawing.Size(366, 491);
            this.NotesTab.TabIndex = 3;
            this.NotesTab.Text = "Notes";
            this.NotesTab.UseVisualStyleBackColor = true;
            // 
            // notesLayoutPanel
            // 
            this.notesLayoutPanel.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.notesLayoutPanel.ColumnCount = 1;
            this.notesLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.notesLayoutPanel.Controls.Add(this.gbEventNotes, 0, 0);
            this.notesLayoutPanel.Controls.Add(this.gbLegNotes, 0, 1);
            this.notesLayoutPanel.Controls.Add(this.flowLayoutPanel5, 0, 2);
            this.notesLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.notesLayoutPanel.Location = new System.Drawing.Point(3, 3);
            this.notesLayoutPanel.Margin = new System.Windows.Forms.Padding(0);
            this.notesLayoutPanel.Name = "notesLayoutPanel";
            this.notesLayoutPanel.RowCount = 3;
            this.notesLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 40F));
            this.notesLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 60F));
            this.notesLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.notesLayoutPanel.Size = new System.Drawing.Size(360, 485);
            this.notesLayoutPanel.TabIndex = 0;
            // 
            // gbEventNotes
            // 
            this.gbEventNotes.BackColor = System.Drawing.Color.Transparent;
            this.gbEventNotes.Controls.Add(this.tbEventNotes);
            this.gbEventNotes.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbEventNotes.Location = new System.Drawing.Point(3, 3);
            this.gbEventNotes.Name = "gbEventNotes";
            this.gbEventNotes.Size = new System.Drawing.Size(354, 176);
            this.gbEventNotes.TabIndex = 0;
            this.gbEventNotes.TabStop = false;
            this.gbEventNotes.Text = "Event Notes:";
            // 
            // tbEventNotes
            // 
            this.tbEventNotes.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbEventNotes.Location = new System.Drawing.Point(3, 16);
            this.tbEventNotes.Name = "tbEventNotes";
            this.tbEventNotes.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.ForcedVertical;
            this.tbEventNotes.Size = new System.Drawing.Size(348, 157);
            this.tbEventNotes.TabIndex = 0;
            this.tbEventNotes.Text = "";
            // 
            // gbLegNotes
            // 
            this.gbLegNotes.BackColor = System.Drawing.Color.Transparent;
            this.gbLegNotes.Controls.Add(this.tbLegNotes);
            this.gbLegNotes.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbLegNotes.Location = new System.Drawing.Point(3, 185);
            this.gbLegNotes.Name = "gbLegNotes";
            this.gbLegNotes.Size = new System.Drawing.Size(354, 267);
            this.gbLegNotes.TabIndex = 1;
            this.gbLegNotes.TabStop = false;
            this.gbLegNotes.Text = "Leg Notes:";
            // 
            // tbLegNotes
            // 
            this.tbLegNotes.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbLegNotes.Location = new System.Drawing.Point(3, 16);
            this.tbLegNotes.Name = "tbLegNotes";
            this.tbLegNotes.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.ForcedVertical;
            this.tbLegNotes.Size = new System.Drawing.Size(348, 248);
            this.tbLegNotes.TabIndex = 0;
            this.tbLegNotes.Text = "";
            // 
            // flowLayoutPanel5
            // 
            this.flowLayoutPanel5.BackColor = System.Drawing.Color.Transparent;
            this.flowLayoutPanel5.Controls.Add(this.btSaveNotes);
            this.flowLayoutPanel5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanel5.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
            this.flowLayoutPanel5.Location = new System.Drawing.Point(0, 455);
            this.flowLayoutPanel5.Margin = new System.Windows.Forms.Padding(0);
            this.flowLayoutPanel5.Name = "flowLayoutPanel5";
            this.flowLayoutPanel5.Size = new System.Drawing.Size(360, 30);
            this.flowLayoutPanel5.TabIndex = 2;
            // 
            // btSaveNotes
            // 
            this.btSaveNotes.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btSaveNotes.Image = ((System.Drawing.Image)(resources.GetObject("btSaveNotes.Image")));
            this.btSaveNotes.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btSaveNotes.Location = new System.Drawing.Point(287, 0);
            this.btSaveNotes.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.btSaveNotes.MinimumSize = new System.Drawing.Size(70, 26);
            this.btSaveNotes.Name = "btSaveNotes";
            this.btSaveNotes.Size = new System.Drawing.Size(70, 26);
            this.btSaveNotes.TabIndex = 33;
            this.btSaveNotes.Text = "Save";
            this.btSaveNotes.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btSaveNotes.UseVisualStyleBackColor = true;
            // 
            // tabControlBottom
            // 
            this.tabControlBottom.Controls.Add(this.SelectTab);
            this.tabControlBottom.Controls.Add(this.LegsTab);
            this.tabControlBottom.Controls.Add(this.TackTab);
            this.tabControlBottom.Controls.Add(this.ChartTab);
            this.tabControlBottom.Controls.Add(this.ReportTab);
            this.tabControlBottom.Controls.Add(this.LogRallyResultsTab);
            this.tabControlBottom.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlBottom.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.tabControlBottom.HotTrack = true;
            this.tabControlBottom.ItemSize = new System.Drawing.Size(46, 20);
            this.tabControlBottom.Location = new System.Drawing.Point(0, 0);
            this.tabControlBottom.Name = "tabControlBottom";
            this.tabControlBottom.Padding = new System.Drawing.Point(4, 3);
            this.tabControlBottom.SelectedIndex = 0;
            this.tabControlBottom.Size = new System.Drawing.Size(374, 266);
            this.tabControlBottom.TabIndex = 0;
            // 
            // SelectTab
            // 
            this.SelectTab.Controls.Add(this.tableLayoutPanel3);
            this.SelectTab.Location = new System.Drawing.Point(4, 24);
            this.SelectTab.Name = "SelectTab";
            this.SelectTab.Padding = new System.Windows.Forms.Padding(3);
            this.SelectTab.Size = new System.Drawing.Size(366, 238);
            this.SelectTab.TabIndex = 0;
            this.SelectTab.Text = "Select";
            this.SelectTab.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanel3
            // 
            this.tableLayoutPanel3.BackColor = System.Drawing.Color.AliceBlue;
            this.tableLayoutPanel3.ColumnCount = 2;
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 3F));
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel3.Controls.Add(this.selectGrid, 1, 1);
            this.tableLayoutPanel3.Controls.Add(this.flowLayoutPanel1, 1, 0);
            this.tableLayoutPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel3.Location = new System.Drawing.Point(3, 3);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            this.tableLayoutPanel3.RowCount = 2;
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel3.Size = new System.Drawing.Size(360, 232);
            this.tableLayoutPanel3.TabIndex = 0;
            // 
            // selectGrid
            // 
            this.selectGrid.AllowUserToAddRows = false;
            this.selectGrid.AllowUserToDeleteRows = false;
            this.selectGrid.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.selectGrid.BackgroundColor = System.Drawing.SystemColors.ControlLightLight;
            this.selectGrid.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.selectGrid.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.selectGrid.ColumnHeadersHeight = 42;
            this.selectGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.selectGrid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.SelectCbCol,
            this.SelectColorCol,
            this.SelectBoatCol,
            this.SelectNameCol,
            this.SelectPlaceCol,
            this.SelectCorrectedPlaceCol,
            this.ScoreCol,
            this.D2FirstCol,
            this.D2FinCol,
            this.SelectP2WCol});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.selectGrid.DefaultCellStyle = dataGridViewCellStyle2;
            this.selectGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.selectGrid.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.selectGrid.Location = new System.Drawing.Point(3, 24);
            this.selectGrid.Margin = new System.Windows.Forms.Padding(0);
            this.selectGrid.MultiSelect = false;
            this.selectGrid.Name = "selectGrid";
            this.selectGrid.ReadOnly = true;
            this.selectGrid.RowHeadersVisible = false;
            this.selectGrid.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.selectGrid.RowTemplate.Height = 24;
            this.selectGrid.RowTemplate.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.selectGrid.SelectedRow = -1;
            this.selectGrid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.selectGrid.Size = new System.Drawing.Size(357, 208);
            this.selectGrid.TabIndex = 28;
            // 
            // SelectCbCol
            // 
            this.SelectCbCol.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.SelectCbCol.FalseValue = "0";
            this.SelectCbCol.HeaderText = "";
            this.SelectCbCol.Name = "SelectCbCol";
            this.SelectCbCol.ReadOnly = true;
            this.SelectCbCol.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.SelectCbCol.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.SelectCbCol.ToolTipText = "Select active tracks to display";
            this.SelectCbCol.TrueValue = "1";
            this.SelectCbCol.Width = 19;
            // 
            // SelectColorCol
            // 
            this.SelectColorCol.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.SelectColorCol.HeaderText = "";
            this.SelectColorCol.Name = "SelectColorCol";
            this.SelectColorCol.ReadOnly = true;
            this.SelectColorCol.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.SelectColorCol.Width = 26;
            // 
            // SelectBoatCol
            // 
            this.SelectBoatCol.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.SelectBoatCol.HeaderText = "Name";
            this.SelectBoatCol.MinimumWidth = 20;
            this.SelectBoatCol.Name = "SelectBoatCol";
            this.SelectBoatCol.ReadOnly = true;
            this.SelectBoatCol.Width = 60;
            // 
            // SelectNameCol
            // 
            this.SelectNameCol.HeaderText = "Details";
            this.SelectNameCol.Name = "SelectNameCol";
            this.SelectNameCol.ReadOnly = true;
            // 
            // SelectPlaceCol
            // 
            this.SelectPlaceCol.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle3.Format = "N0";
            dataGridViewCellStyle3.NullValue = null;
            this.SelectPlaceCol.DefaultCellStyle = dataGridViewCellStyle3;
            this.SelectPlaceCol.HeaderText = "Pl";
            this.SelectPlaceCol.MinimumWidth = 28;
            this.SelectPlaceCol.Name = "SelectPlaceCol";
            this.SelectPlaceCol.ReadOnly = true;
            this.SelectPlaceCol.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.SelectPlaceCol.ToolTipText = "Current Place";
            this.SelectPlaceCol.Width = 28;
            // 
            // SelectCorrectedPlaceCol
            // 
            this.SelectCorrectedPlaceCol.HeaderText = "Adj Pl";
            this.SelectCorrectedPlaceCol.MinimumWidth = 30;
            this.SelectCorrectedPlaceCol.Name = "SelectCorrectedPlaceCol";
            this.SelectCorrectedPlaceCol.ReadOnly = true;
            this.SelectCorrectedPlaceCol.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.SelectCorrectedPlaceCol.ToolTipText = "Corrected Place";
            this.SelectCorrectedPlaceCol.Width = 30;
            // 
            // ScoreCol
            // 
            this.ScoreCol.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.ScoreCol.HeaderText = "Score";
            this.ScoreCol.MinimumWidth = 30;
            this.ScoreCol.Name = "ScoreCol";
            this.ScoreCol.ReadOnly = true;
            this.ScoreCol.ToolTipText = "Rally Score";
            this.ScoreCol.Width = 60;
            // 
            // D2FirstCol
            // 
            this.D2FirstCol.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.D2FirstCol.HeaderText = "Dist to First";
            this.D2FirstCol.MaxInputLength = 20;
            this.D2FirstCol.Name = "D2FirstCol";
            this.D2FirstCol.ReadOnly = true;
            this.D2FirstCol.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.D2FirstCol.Width = 60;
            // 
            // D2FinCol
            // 
            this.D2FinCol.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.D2FinCol.HeaderText = "Dist to Finish";
            this.D2FinCol.Name = "D2FinCol";
            this.D2FinCol.ReadOnly = true;
            this.D2FinCol.Width = 60;
            // 
            // SelectP2WCol
            // 
            this.SelectP2WCol.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.SelectP2WCol.HeaderText = "To Win";
            this.SelectP2WCol.Name = "SelectP2WCol";
            this.SelectP2WCol.ReadOnly = true;
            this.SelectP2WCol.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.SelectP2WCol.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.SelectP2WCol.ToolTipText = "Percent improvement needed to Win";
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.BackColor = System.Drawing.Color.GhostWhite;
            this.flowLayoutPanel1.Controls.Add(this.cbSelectAll);
            this.flowLayoutPanel1.Controls.Add(this.cbLeaderBoard);
            this.flowLayoutPanel1.Controls.Add(this.cbCompare);
            this.flowLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanel1.Location = new System.Drawing.Point(3, 0);
            this.flowLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(357, 24);
            this.flowLayoutPanel1.TabIndex = 29;
            // 
            // cbSelectAll
            // 
            this.cbSelectAll.AutoSize = true;
            this.cbSelectAll.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cbSelectAll.Location = new System.Drawing.Point(3, 3);
            this.cbSelectAll.Margin = new System.Windows.Forms.Padding(3, 3, 6, 3);
            this.cbSelectAll.Name = "cbSelectAll";
            this.cbSelectAll.Size = new System.Drawing.Size(70, 17);
            this.cbSelectAll.TabIndex = 26;
            this.cbSelectAll.Text = "Select All";
            this.cbSelectAll.UseVisualStyleBackColor = true;
            // 
            // cbLeaderBoard
            // 
            this.cbLeaderBoard.AutoSize = true;
            this.cbLeaderBoard.Checked = true;
            this.cbLeaderBoard.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbLeaderBoard.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cbLeaderBoard.Location = new System.Drawing.Point(82, 3);
            this.cbLeaderBoard.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.cbLeaderBoard.Name = "cbLeaderBoard";
            this.cbLeaderBoard.Size = new System.Drawing.Size(75, 17);
            this.cbLeaderBoard.TabIndex = 28;
            this.cbLeaderBoard.Text = "Sort Place";
            this.cbLeaderBoard.UseVisualStyleBackColor = true;
            // 
            // cbCompare
            // 
            this.cbCompare.AutoSize = true;
            this.cbCompare.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cbCompare.Location = new System.Drawing.Point(160, 3);
            this.cbCompare.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.cbCompare.Name = "cbCompare";
            this.cbCompare.Size = new System.Drawing.Size(68, 17);
            this.cbCompare.TabIndex = 27;
            this.cbCompare.Text = "Compare";
            this.cbCompare.UseVisualStyleBackColor = true;
            // 
            // LegsTab
            // 
            this.LegsTab.Controls.Add(this.tableLayoutPanel10);
            this.LegsTab.Location = new System.Drawing.Point(4, 24);
            this.LegsTab.Margin = new System.Windows.Forms.Padding(0);
            this.LegsTab.Name = "LegsTab";
            this.LegsTab.Padding = new System.Windows.Forms.Padding(3);
            this.LegsTab.Size = new System.Drawing.Size(366, 227);
            this.LegsTab.TabIndex = 1;
            this.LegsTab.Text = "Legs";
            this.LegsTab.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanel10
            // 
            this.tableLayoutPanel10.ColumnCount = 1;
            this.tableLayoutPanel10.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel10.Controls.Add(this.legsDataGrid, 0, 1);
            this.tableLayoutPanel10.Controls.Add(this.cbCurrentLeg, 0, 0);
            this.tableLayoutPanel10.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel10.Location = new System.Drawing.Point(3, 3);
            this.tableLayoutPanel10.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel10.Name = "tableLayoutPanel10";
            this.tableLayoutPanel10.RowCount = 2;
            this.tableLayoutPanel10.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 18F));
            this.tableLayoutPanel10.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel10.Size = new System.Drawing.Size(360, 221);
            this.tableLayoutPanel10.TabIndex = 25;
            // 
            // legsDataGrid
            // 
            this.legsDataGrid.AllowUserToAddRows = false;
            this.legsDataGrid.AllowUserToDeleteRows = false;
            this.legsDataGrid.AllowUserToOrderColumns = true;
            this.legsDataGrid.AllowUserToResizeRows = false;
            this.legsDataGrid.BackgroundColor = System.Drawing.SystemColors.ControlLightLight;
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.legsDataGrid.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle4;
            this.legsDataGrid.ColumnHeadersHeight = 42;
            this.legsDataGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.legsDataGrid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.RowCol,
            this.trackeeCol,
            this.DistCol,
            this.TimeCol,
            this.AdjTimeCol,
            this.PortDeviationCol,
            this.StbdDeviationCol,
            this.VmgCol,
            this.KmhCol,
            this.KmhMinCol,
            this.KmhMaxCol});
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle5.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle5.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle5.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle5.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle5.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.legsDataGrid.DefaultCellStyle = dataGridViewCellStyle5;
            this.legsDataGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.legsDataGrid.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.legsDataGrid.Location = new System.Drawing.Point(0, 18);
            this.legsDataGrid.Margin = new System.Windows.Forms.Padding(0);
            this.legsDataGrid.MultiSelect = false;
            this.legsDataGrid.Name = "legsDataGrid";
            this.legsDataGrid.ReadOnly = true;
            this.legsDataGrid.RowHeadersVisible = false;
            this.legsDataGrid.RowHeadersWidth = 130;
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.legsDataGrid.RowsDefaultCellStyle = dataGridViewCellStyle6;
            this.legsDataGrid.RowTemplate.Height = 20;
            this.legsDataGrid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.legsDataGrid.Size = new System.Drawing.Size(360, 203);
            this.legsDataGrid.TabIndex = 24;
            // 
            // RowCol
            // 
            this.RowCol.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCellsExceptHeader;
            this.RowCol.FillWeight = 25F;
            this.RowCol.Frozen = true;
            this.RowCol.HeaderText = "Leg";
            this.RowCol.MinimumWidth = 50;
            this.RowCol.Name = "RowCol";
            this.RowCol.ReadOnly = true;
            this.RowCol.ToolTipText = "Click to sort by Leg";
            this.RowCol.Width = 50;
            // 
            // trackeeCol
            // 
            this.trackeeCol.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.trackeeCol.FillWeight = 75F;
            this.trackeeCol.Frozen = true;
            this.trackeeCol.HeaderText = "Trackee";
            this.trackeeCol.MinimumWidth = 60;
            this.trackeeCol.Name = "trackeeCol";
            this.trackeeCol.ReadOnly = true;
            this.trackeeCol.ToolTipText = "Click to sort by Trackee";
            this.trackeeCol.Width = 60;
            // 
            // DistCol
            // 
            this.DistCol.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCellsExceptHeader;
            this.DistCol.HeaderText = "Distance (m)";
            this.DistCol.MinimumWidth = 60;
            this.DistCol.Name = "DistCol";
            this.DistCol.ReadOnly = true;
            this.DistCol.ToolTipText = "Click to sort by distance";
            this.DistCol.Width = 60;
            // 
            // TimeCol
            // 
            this.TimeCol.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCellsExceptHeader;
            this.TimeCol.HeaderText = "Time (h:m:s)";
            this.TimeCol.MinimumWidth = 40;
            this.TimeCol.Name = "TimeCol";
            this.TimeCol.ReadOnly = true;
            this.TimeCol.ToolTipText = "Click to sort by Time";
            this.TimeCol.Width = 40;
            // 
            // AdjTimeCol
            // 
            this.AdjTimeCol.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCellsExceptHeader;
            this.AdjTimeCol.HeaderText = "Adj Time";
            this.AdjTimeCol.MinimumWidth = 40;
            this.AdjTimeCol.Name = "AdjTimeCol";
            this.AdjTimeCol.ReadOnly = true;
            this.AdjTimeCol.ToolTipText = "Handicap Adjusted Time";
            this.AdjTimeCol.Visible = false;
            this.AdjTimeCol.Width = 40;
            // 
            // PortDeviationCol
            // 
            this.PortDeviationCol.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCellsExceptHeader;
            this.PortDeviationCol.HeaderText = "Port Deviation";
            this.PortDeviationCol.MinimumWidth = 65;
            this.PortDeviationCol.Name = "PortDeviationCol";
            this.PortDeviationCol.ReadOnly = true;
            this.PortDeviationCol.Width = 65;
            // 
            // StbdDeviationCol
            // 
            this.StbdDeviationCol.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCellsExceptHeader;
            this.StbdDeviationCol.HeaderText = "Starboard Deviation";
            this.StbdDeviationCol.MinimumWidth = 65;
            this.StbdDeviationCol.Name = "StbdDeviationCol";
            this.StbdDeviationCol.ReadOnly = true;
            this.StbdDeviationCol.Width = 65;
            // 
            // VmgCol
            // 
            this.VmgCol.HeaderText = "VMG";
            this.VmgCol.MinimumWidth = 60;
            this.VmgCol.Name = "VmgCol";
            this.VmgCol.ReadOnly = true;
            this.VmgCol.ToolTipText = "Velocity Made Good";
            this.VmgCol.Width = 60;
            // 
            // KmhCol
            // 
            this.KmhCol.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.KmhCol.HeaderText = "Km/h (Avg)";
            this.KmhCol.Name = "KmhCol";
            this.KmhCol.ReadOnly = true;
            this.KmhCol.ToolTipText = "Click to sort by Speed (km/h)";
            this.KmhCol.Width = 79;
            // 
            // KmhMinCol
            // 
            this.KmhMinCol.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.KmhMinCol.HeaderText = "Kmh (Min)";
            this.KmhMinCol.Name = "KmhMinCol";
            this.KmhMinCol.ReadOnly = true;
            this.KmhMinCol.Width = 73;
            // 
            // KmhMaxCol
            // 
            this.KmhMaxCol.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.KmhMaxCol.HeaderText = "Kmh (Max)";
            this.KmhMaxCol.Name = "KmhMaxCol";
            this.KmhMaxCol.ReadOnly = true;
            this.KmhMaxCol.Width = 76;
            // 
            // cbCurrentLeg
            // 
            this.cbCurrentLeg.AutoSize = true;
            this.cbCurrentLeg.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.cbCurrentLeg.Location = new System.Drawing.Point(3, 0);
            this.cbCurrentLeg.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.cbCurrentLeg.Name = "cbCurrentLeg";
            this.cbCurrentLeg.Size = new System.Drawing.Size(105, 17);
            this.cbCurrentLeg.TabIndex = 25;
            this.cbCurrentLeg.Text = "Current Leg Only";
            this.cbCurrentLeg.UseVisualStyleBackColor = true;
            // 
            // TackTab
            // 
            this.TackTab.Controls.Add(this.tableLayoutPanel11);
            this.TackTab.Location = new System.Drawing.Point(4, 24);
            this.TackTab.Name = "TackTab";
            this.TackTab.Padding = new System.Windows.Forms.Padding(3);
            this.TackTab.Size = new System.Drawing.Size(366, 227);
            this.TackTab.TabIndex = 2;
            this.TackTab.Text = "Tacks";
            this.TackTab.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanel11
            // 
            this.tableLayoutPanel11.ColumnCount = 2;
            this.tableLayoutPanel11.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel11.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel11.Controls.Add(this.tackDataGrid, 0, 1);
            this.tableLayoutPanel11.Controls.Add(this.label15, 0, 0);
            this.tableLayoutPanel11.Controls.Add(this.cbTackTrackee, 1, 0);
            this.tableLayoutPanel11.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel11.Location = new System.Drawing.Point(3, 3);
            this.tableLayoutPanel11.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel11.Name = "tableLayoutPanel11";
            this.tableLayoutPanel11.RowCount = 2;
            this.tableLayoutPanel11.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel11.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel11.Size = new System.Drawing.Size(360, 221);
            this.tableLayoutPanel11.TabIndex = 0;
            // 
            // tackDataGrid
            // 
            this.tackDataGrid.AllowUserToAddRows = false;
            this.tackDataGrid.AllowUserToDeleteRows = false;
            this.tackDataGrid.AllowUserToOrderColumns = true;
            this.tackDataGrid.AllowUserToResizeRows = false;
            this.tackDataGrid.BackgroundColor = System.Drawing.SystemColors.ControlLightLight;
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle7.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle7.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle7.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle7.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle7.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle7.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.tackDataGrid.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle7;
            this.tackDataGrid.ColumnHeadersHeight = 42;
            this.tackDataGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.tackDataGrid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.TackDataGridCol1,
            this.TackDataGridCol3,
            this.TackDataGridCol5,
            this.TackDeviationCol,
            this.TackDataGridCol4,
            this.TackVMGWindCol,
            this.TackVmgCol,
            this.TackSpdCol,
            this.TackMinSpdCol,
            this.TackMaxSpdCol});
            this.tableLayoutPanel11.SetColumnSpan(this.tackDataGrid, 2);
            dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle8.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle8.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle8.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle8.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle8.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle8.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.tackDataGrid.DefaultCellStyle = dataGridViewCellStyle8;
            this.tackDataGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tackDataGrid.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.tackDataGrid.Location = new System.Drawing.Point(0, 30);
            this.tackDataGrid.Margin = new System.Windows.Forms.Padding(0);
            this.tackDataGrid.MultiSelect = false;
            this.tackDataGrid.Name = "tackDataGrid";
            this.tackDataGrid.ReadOnly = true;
            this.tackDataGrid.RowHeadersVisible = false;
            this.tackDataGrid.RowHeadersWidth = 130;
            dataGridViewCellStyle9.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.tackDataGrid.RowsDefaultCellStyle = dataGridViewCellStyle9;
            this.tackDataGrid.RowTemplate.Height = 20;
            this.tackDataGrid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.tackDataGrid.Size = new System.Drawing.Size(360, 191);
            this.tackDataGrid.TabIndex = 25;
            // 
            // TackDataGridCol1
            // 
            this.TackDataGridCol1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.TackDataGridCol1.FillWeight = 25F;
            this.TackDataGridCol1.HeaderText = "Tack";
            this.TackDataGridCol1.MinimumWidth = 50;
            this.TackDataGridCol1.Name = "TackDataGridCol1";
            this.TackDataGridCol1.ReadOnly = true;
            this.TackDataGridCol1.ToolTipText = "Click to sort by Tack";
            // 
            // TackDataGridCol3
            // 
            this.TackDataGridCol3.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCellsExceptHeader;
            this.TackDataGridCol3.HeaderText = "Distance (m)";
            this.TackDataGridCol3.MinimumWidth = 60;
            this.TackDataGridCol3.Name = "TackDataGridCol3";
            this.TackDataGridCol3.ReadOnly = true;
            this.TackDataGridCol3.ToolTipText = "Click to sort by distance";
            this.TackDataGridCol3.Width = 60;
            // 
            // TackDataGridCol5
            // 
            this.TackDataGridCol5.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCellsExceptHeader;
            this.TackDataGridCol5.HeaderText = "Time (h:m:s)";
            this.TackDataGridCol5.MinimumWidth = 60;
            this.TackDataGridCol5.Name = "TackDataGridCol5";
            this.TackDataGridCol5.ReadOnly = true;
            this.TackDataGridCol5.ToolTipText = "Click to sort by Time";
            this.TackDataGridCol5.Width = 60;
            // 
            // TackDeviationCol
            // 
            this.TackDeviationCol.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCellsExceptHeader;
            this.TackDeviationCol.HeaderText = "Deviation (deg)";
            this.TackDeviationCol.MinimumWidth = 60;
            this.TackDeviationCol.Name = "TackDeviationCol";
            this.TackDeviationCol.ReadOnly = true;
            this.TackDeviationCol.Width = 60;
            // 
            // TackDataGridCol4
            // 
            this.TackDataGridCol4.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCellsExceptHeader;
            this.TackDataGridCol4.HeaderText = "Bearing (deg)";
            this.TackDataGridCol4.MinimumWidth = 60;
            this.TackDataGridCol4.Name = "TackDataGridCol4";
            this.TackDataGridCol4.ReadOnly = true;
            this.TackDataGridCol4.Width = 60;
            // 
            // TackVMGWindCol
            // 
            this.TackVMGWindCol.HeaderText = "VMG Wind";
            this.TackVMGWindCol.MinimumWidth = 60;
            this.TackVMGWindCol.Name = "TackVMGWindCol";
            this.TackVMGWindCol.ReadOnly = true;
            this.TackVMGWindCol.ToolTipText = "Velocity Made Good relative to the wind";
            this.TackVMGWindCol.Width = 60;
            // 
            // TackVmgCol
            // 
            this.TackVmgCol.HeaderText = "VMG Course";
            this.TackVmgCol.MinimumWidth = 60;
            this.TackVmgCol.Name = "TackVmgCol";
            this.TackVmgCol.ReadOnly = true;
            this.TackVmgCol.ToolTipText = "Velocity Made Good relative to the rhumb line.";
            this.TackVmgCol.Width = 60;
            // 
            // TackSpdCol
            // 
            this.TackSpdCol.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.TackSpdCol.HeaderText = "Km/h";
            this.TackSpdCol.Name = "TackSpdCol";
            this.TackSpdCol.ReadOnly = true;
            this.TackSpdCol.ToolTipText = "Click to sort by Speed (km/h)";
            this.TackSpdCol.Width = 58;
            // 
            // TackMinSpdCol
            // 
            this.TackMinSpdCol.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.TackMinSpdCol.HeaderText = "Min Km/h";
            this.TackMinSpdCol.Name = "TackMinSpdCol";
            this.TackMinSpdCol.ReadOnly = true;
            this.TackMinSpdCol.Width = 72;
            // 
            // TackMaxSpdCol
            // 
            this.TackMaxSpdCol.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.TackMaxSpdCol.HeaderText = "Max Km/h";
            this.TackMaxSpdCol.Name = "TackMaxSpdCol";
            this.TackMaxSpdCol.ReadOnly = true;
            this.TackMaxSpdCol.Width = 75;
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Dock = System.Windows.Forms.DockStyle.Left;
            this.label15.Location = new System.Drawing.Point(3, 0);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(38, 30);
            this.label15.TabIndex = 26;
            this.label15.Text = "Name:";
            this.label15.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cbTackTrackee
            // 
            this.cbTackTrackee.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cbTackTrackee.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbTackTrackee.FormattingEnabled = true;
            this.cbTackTrackee.Location = new System.Drawing.Point(47, 3);
            this.cbTackTrackee.Name = "cbTackTrackee";
            this.cbTackTrackee.Size = new System.Drawing.Size(310, 21);
            this.cbTackTrackee.TabIndex = 27;
            // 
            // ChartTab
            // 
            this.ChartTab.Controls.Add(this.tableLayoutPanel4);
            this.ChartTab.Location = new System.Drawing.Point(4, 24);
            this.ChartTab.Name = "ChartTab";
            this.ChartTab.Padding = new System.Windows.Forms.Padding(3);
            this.ChartTab.Size = new System.Drawing.Size(366, 227);
            this.ChartTab.TabIndex = 3;
            this.ChartTab.Text = "Charts";
            this.ChartTab.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanel4
            // 
            this.tableLayoutPanel4.BackColor = System.Drawing.Color.GhostWhite;
            this.tableLayoutPanel4.ColumnCount = 6;
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 49F));
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 82F));
            this.tableLayoutPanel4.Controls.Add(this.lbChart1, 0, 0);
            this.tableLayoutPanel4.Controls.Add(this.cbChart1Select, 2, 0);
            this.tableLayoutPanel4.Controls.Add(this.pnChartY, 0, 1);
            this.tableLayoutPanel4.Controls.Add(this.pnChart, 1, 1);
            this.tableLayoutPanel4.Controls.Add(this.cbChart2Select, 4, 0);
            this.tableLayoutPanel4.Controls.Add(this.cbStretchChart, 5, 0);
            this.tableLayoutPanel4.Controls.Add(this.lbChart2, 3, 0);
            this.tableLayoutPanel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel4.Location = new System.Drawing.Point(3, 3);
            this.tableLayoutPanel4.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel4.Name = "tableLayoutPanel4";
            this.tableLayoutPanel4.RowCount = 2;
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 23F));
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel4.Size = new System.Drawing.Size(360, 221);
            this.tableLayoutPanel4.TabIndex = 0;
            // 
            // lbChart1
            // 
            this.lbChart1.AutoSize = true;
            this.lbChart1.BackColor = System.Drawing.Color.GhostWhite;
            this.tableLayoutPanel4.SetColumnSpan(this.lbChart1, 2);
            this.lbChart1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbChart1.Location = new System.Drawing.Point(0, 0);
            this.lbChart1.Margin = new System.Windows.Forms.Padding(0);
            this.lbChart1.Name = "lbChart1";
            this.lbChart1.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.lbChart1.Size = new System.Drawing.Size(49, 23);
            this.lbChart1.TabIndex = 5;
            this.lbChart1.Text = "Chart1:";
            this.lbChart1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cbChart1Select
            // 
            this.cbChart1Select.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cbChart1Select.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbChart1Select.DropDownWidth = 160;
            this.cbChart1Select.FormattingEnabled = true;
            this.cbChart1Select.Location = new System.Drawing.Point(49, 0);
            this.cbChart1Select.Margin = new System.Windows.Forms.Padding(0);
            this.cbChart1Select.Name = "cbChart1Select";
            this.cbChart1Select.Size = new System.Drawing.Size(90, 21);
            this.cbChart1Select.TabIndex = 4;
            // 
            // pnChartY
            // 
            this.pnChartY.BackColor = System.Drawing.Color.LightSkyBlue;
            this.pnChartY.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnChartY.Location = new System.Drawing.Point(0, 23);
            this.pnChartY.Margin = new System.Windows.Forms.Padding(0);
            this.pnChartY.Name = "pnChartY";
            this.pnChartY.Size = new System.Drawing.Size(24, 198);
            this.pnChartY.TabIndex = 7;
            // 
            // pnChart
            // 
            this.pnChart.AutoScrollMinSize = new System.Drawing.Size(10, 10);
            this.pnChart.BackColor = System.Drawing.Color.LightSkyBlue;
            this.tableLayoutPanel4.SetColumnSpan(this.pnChart, 5);
            this.pnChart.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnChart.Location = new System.Drawing.Point(24, 23);
            this.pnChart.Margin = new System.Windows.Forms.Padding(0);
            this.pnChart.Name = "pnChart";
            this.pnChart.PlotChart1Type = SelnoRa.Model.Chart.ChartType.Empty;
            this.pnChart.PlotChart2Type = SelnoRa.Model.Chart.ChartType.Leader;
            this.pnChart.Size = new System.Drawing.Size(336, 198);
            this.pnChart.StretchMode = false;
            this.pnChart.TabIndex = 3;
            // 
            // cbChart2Select
            // 
            this.cbChart2Select.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cbChart2Select.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbChart2Select.DropDownWidth = 160;
            this.cbChart2Select.FormattingEnabled = true;
            this.cbChart2Select.Location = new System.Drawing.Point(188, 0);
            this.cbChart2Select.Margin = new System.Windows.Forms.Padding(0);
            this.cbChart2Select.Name = "cbChart2Select";
            this.cbChart2Select.Size = new System.Drawing.Size(90, 21);
            this.cbChart2Select.TabIndex = 8;
            // 
            // cbStretchChart
            // 
            this.cbStretchChart.AutoSize = true;
            this.cbStretchChart.Location = new System.Drawing.Point(281, 0);
            this.cbStretchChart.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.cbStretchChart.Name = "cbStretchChart";
            this.cbStretchChart.Size = new System.Drawing.Size(60, 17);
            this.cbStretchChart.TabIndex = 6;
            this.cbStretchChart.Text = "Stretch";
            this.cbStretchChart.UseVisualStyleBackColor = true;
            this.cbStretchChart.CheckedChanged += new System.EventHandler(this.cbStretchChart_CheckedChanged);
            // 
            // lbChart2
            // 
            this.lbChart2.AutoSize = true;
            this.lbChart2.BackColor = System.Drawing.Color.Transparent;
            this.lbChart2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbChart2.Location = new System.Drawing.Point(139, 0);
            this.lbChart2.Margin = new System.Windows.Forms.Padding(0);
            this.lbChart2.Name = "lbChart2";
            this.lbChart2.Size = new System.Drawing.Size(49, 23);
            this.lbChart2.TabIndex = 9;
            this.lbChart2.Text = "Chart2:";
            this.lbChart2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ReportTab
            // 
            this.ReportTab.BackColor = System.Drawing.Color.AliceBlue;
            this.ReportTab.Controls.Add(this.tlpReports);
            this.ReportTab.Location = new System.Drawing.Point(4, 24);
            this.ReportTab.Name = "ReportTab";
            this.ReportTab.Padding = new System.Windows.Forms.Padding(3);
            this.ReportTab.Size = new System.Drawing.Size(366, 227);
            this.ReportTab.TabIndex = 4;
            this.ReportTab.Text = "Reports";
            this.ReportTab.UseVisualStyleBackColor = true;
            // 
            // tlpReports
            // 
            this.tlpReports.BackColor = System.Drawing.Color.Transparent;
            this.tlpReports.ColumnCount = 4;
            this.tlpReports.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpReports.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpReports.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpReports.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 14F));
            this.tlpReports.Controls.Add(this.label8, 1, 0);
            this.tlpReports.Controls.Add(this.listBoxReports, 1, 1);
            this.tlpReports.Controls.Add(this.btCreateReport, 2, 2);
            this.tlpReports.Controls.Add(this.cmbReportType, 1, 2);
            this.tlpReports.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpReports.Location = new System.Drawing.Point(3, 3);
            this.tlpReports.Margin = new System.Windows.Forms.Padding(0);
            this.tlpReports.Name = "tlpReports";
            this.tlpReports.RowCount = 3;
            this.tlpReports.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpReports.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpReports.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tlpReports.Size = new System.Drawing.Size(360, 221);
            this.tlpReports.TabIndex = 0;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.tlpReports.SetColumnSpan(this.label8, 2);
            this.label8.Location = new System.Drawing.Point(23, 0);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(159, 13);
            this.label8.TabIndex = 0;
            this.label8.Text = "Select a report and click Create:";
            // 
            // listBoxReports
            // 
            this.tlpReports.SetColumnSpan(this.listBoxReports, 2);
            this.listBoxReports.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listBoxReports.FormattingEnabled = true;
            this.listBoxReports.Location = new System.Drawing.Point(23, 23);
            this.listBoxReports.Name = "listBoxReports";
            this.listBoxReports.Size = new System.Drawing.Size(320, 165);
            this.listBoxReports.TabIndex = 1;
            // 
            // btCreateReport
            // 
            this.btCreateReport.Dock = System.Windows.Forms.DockStyle.Right;
            this.btCreateReport.Location = new System.Drawing.Point(229, 194);
            this.btCreateReport.Margin = new System.Windows.Forms.Padding(6, 3, 3, 3);
            this.btCreateReport.Name = "btCreateReport";
            this.btCreateReport.Size = new System.Drawing.Size(114, 24);
            this.btCreateReport.TabIndex = 2;
            this.btCreateReport.Text = "Create";
            this.btCreateReport.UseVisualStyleBackColor = true;
            // 
            // cmbReportType
            // 
            this.cmbReportType.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cmbReportType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbReportType.FormattingEnabled = true;
            this.cmbReportType.Items.AddRange(new object[] {
            "HTML Report",
            "XML Report",
            "CSV Report"});
            this.cmbReportType.Location = new System.Drawing.Point(23, 194);
            this.cmbReportType.Margin = new System.Windows.Forms.Padding(3, 3, 6, 3);
            this.cmbReportType.Name = "cmbReportType";
            this.cmbReportType.Size = new System.Drawing.Size(154, 21);
            this.cmbReportType.TabIndex = 3;
            // 
            // LogRallyResultsTab
            // 
            this.LogRallyResultsTab.Controls.Add(this.tableLayoutPanel12);
            this.LogRallyResultsTab.Location = new System.Drawing.Point(4, 24);
            this.LogRallyResultsTab.Name = "LogRallyResultsTab";
            this.LogRallyResultsTab.Padding = new System.Windows.Forms.Padding(3);
            this.LogRallyResultsTab.Size = new System.Drawing.Size(366, 227);
            this.LogRallyResultsTab.TabIndex = 5;
            this.LogRallyResultsTab.Text = "Nav Rally Results";
            this.LogRallyResultsTab.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanel12
            // 
            this.tableLayoutPanel12.ColumnCount = 1;
            this.tableLayoutPanel12.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel12.Controls.Add(this.rallyResultsDataGrid, 0, 1);
            this.tableLayoutPanel12.Controls.Add(this.flowLayoutPanel9, 0, 0);
            this.tableLayoutPanel12.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel12.Location = new System.Drawing.Point(3, 3);
            this.tableLayoutPanel12.Name = "tableLayoutPanel12";
            this.tableLayoutPanel12.RowCount = 2;
            this.tableLayoutPanel12.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel12.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel12.Size = new System.Drawing.Size(360, 221);
            this.tableLayoutPanel12.TabIndex = 1;
            // 
            // rallyResultsDataGrid
            // 
            this.rallyResultsDataGrid.AllowUserToAddRows = false;
            this.rallyResultsDataGrid.AllowUserToDeleteRows = false;
            this.rallyResultsDataGrid.AllowUserToResizeRows = false;
            this.rallyResultsDataGrid.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.ColumnHeader;
            this.rallyResultsDataGrid.BackgroundColor = System.Drawing.SystemColors.ControlLightLight;
            this.rallyResultsDataGrid.ClipboardCopyMode = System.Windows.Forms.DataGridViewClipboardCopyMode.EnableAlwaysIncludeHeaderText;
            dataGridViewCellStyle10.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle10.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle10.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle10.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle10.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle10.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle10.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.rallyResultsDataGrid.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle10;
            this.rallyResultsDataGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.rallyResultsDataGrid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.RallyResultsColBoat,
            this.RallyResultsColSpeed,
            this.RallyResultsScoreCol,
            this.XTDScoreCol,
            this.RallyResultsColPenalties});
            dataGridViewCellStyle11.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle11.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle11.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle11.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle11.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle11.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle11.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.rallyResultsDataGrid.DefaultCellStyle = dataGridViewCellStyle11;
            this.rallyResultsDataGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rallyResultsDataGrid.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.rallyResultsDataGrid.Location = new System.Drawing.Point(3, 23);
            this.rallyResultsDataGrid.Name = "rallyResultsDataGrid";
            this.rallyResultsDataGrid.ReadOnly = true;
            this.rallyResultsDataGrid.RowHeadersVisible = false;
            this.rallyResultsDataGrid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.rallyResultsDataGrid.Size = new System.Drawing.Size(354, 195);
            this.rallyResultsDataGrid.TabIndex = 0;
            // 
            // RallyResultsColBoat
            // 
            this.RallyResultsColBoat.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.RallyResultsColBoat.Frozen = true;
            this.RallyResultsColBoat.HeaderText = "Boat";
            this.RallyResultsColBoat.Name = "RallyResultsColBoat";
            this.RallyResultsColBoat.ReadOnly = true;
            // 
            // RallyResultsColSpeed
            // 
            this.RallyResultsColSpeed.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle12.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle12.Format = "N1";
            dataGridViewCellStyle12.NullValue = null;
            this.RallyResultsColSpeed.DefaultCellStyle = dataGridViewCellStyle12;
            this.RallyResultsColSpeed.FillWeight = 1F;
            this.RallyResultsColSpeed.Frozen = true;
            this.RallyResultsColSpeed.HeaderText = "Speed";
            this.RallyResultsColSpeed.Name = "RallyResultsColSpeed";
            this.RallyResultsColSpeed.ReadOnly = true;
            this.RallyResultsColSpeed.Width = 45;
            // 
            // RallyResultsScoreCol
            // 
            dataGridViewCellStyle13.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle13.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.RallyResultsScoreCol.DefaultCellStyle = dataGridViewCellStyle13;
            this.RallyResultsScoreCol.Frozen = true;
            this.RallyResultsScoreCol.HeaderText = "Score";
            this.RallyResultsScoreCol.Name = "RallyResultsScoreCol";
            this.RallyResultsScoreCol.ReadOnly = true;
            this.RallyResultsScoreCol.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.RallyResultsScoreCol.Width = 60;
            // 
            // XTDScoreCol
            // 
            this.XTDScoreCol.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.XTDScoreCol.HeaderText = "XTD";
            this.XTDScoreCol.MaxInputLength = 100;
            this.XTDScoreCol.Name = "XTDScoreCol";
            this.XTDScoreCol.ReadOnly = true;
            this.XTDScoreCol.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.XTDScoreCol.ToolTipText = "Score contribution by XTD penalty";
            this.XTDScoreCol.Width = 60;
            // 
            // RallyResultsColPenalties
            // 
            this.RallyResultsColPenalties.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.RallyResultsColPenalties.HeaderText = "Penalties";
            this.RallyResultsColPenalties.Name = "RallyResultsColPenalties";
            this.RallyResultsColPenalties.ReadOnly = true;
            this.RallyResultsColPenalties.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.RallyResultsColPenalties.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.RallyResultsColPenalties.ToolTipText = "Sum of Judge imposed penalties";
            this.RallyResultsColPenalties.Width = 60;
            // 
            // flowLayoutPanel9
            // 
            this.flowLayoutPanel9.Controls.Add(this.lnkRptResults);
            this.flowLayoutPanel9.Controls.Add(this.lnkRptCourse);
            this.flowLayoutPanel9.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanel9.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
            this.flowLayoutPanel9.Location = new System.Drawing.Point(0, 0);
            this.flowLayoutPanel9.Margin = new System.Windows.Forms.Padding(0);
            this.flowLayoutPanel9.Name = "flowLayoutPanel9";
            this.flowLayoutPanel9.Size = new System.Drawing.Size(360, 20);
            this.flowLayoutPanel9.TabIndex = 1;
            // 
            // lnkRptResults
            // 
            this.lnkRptResults.AutoSize = true;
            this.lnkRptResults.Location = new System.Drawing.Point(291, 0);
            this.lnkRptResults.Name = "lnkRptResults";
            this.lnkRptResults.Size = new System.Drawing.Size(66, 13);
            this.lnkRptResults.TabIndex = 0;
            this.lnkRptResults.TabStop = true;
            this.lnkRptResults.Text = "Print Results";
            // 
            // lnkRptCourse
            // 
            this.lnkRptCourse.AutoSize = true;
            this.lnkRptCourse.Location = new System.Drawing.Point(221, 0);
            this.lnkRptCourse.Name = "lnkRptCourse";
            this.lnkRptCourse.Size = new System.Drawing.Size(64, 13);
            this.lnkRptCourse.TabIndex = 1;
            this.lnkRptCourse.TabStop = true;
            this.lnkRptCourse.Text = "Print Course";
            // 
            // plotTableLayoutPanel
            // 
            this.plotTableLayoutPanel.BackColor = System.Drawing.Color.Transparent;
            this.plotTableLayoutPanel.ColumnCount = 1;
            this.plotTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.plotTableLayoutPanel.Controls.Add(this.trackPlot, 0, 1);
            this.plotTableLayoutPanel.Controls.Add(this.navStatsDataGrid, 0, 3);
            this.plotTableLayoutPanel.Controls.Add(this.tableLayoutPanel6, 0, 4);
            this.plotTableLayoutPanel.Controls.Add(this.toolbarGrid, 0, 5);
            this.plotTableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.plotTableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.plotTableLayoutPanel.Margin = new System.Windows.Forms.Padding(0);
            this.plotTableLayoutPanel.Name = "plotTableLayoutPanel";
            this.plotTableLayoutPanel.RowCount = 6;
            this.plotTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 1F));
            this.plotTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.plotTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 23F));
            this.plotTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 46F));
            this.plotTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.plotTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 44F));
            this.plotTableLayoutPanel.Size = new System.Drawing.Size(803, 810);
            this.plotTableLayoutPanel.TabIndex = 0;
            // 
            // trackPlot
            // 
            this.trackPlot.AutoPlayMode = View.TrackPlotter.PlayMode.Free;
            this.trackPlot.BackColor = System.Drawing.Color.LightSkyBlue;
            this.trackPlot.Cursor = System.Windows.Forms.Cursors.Default;
            this.trackPlot.Dock = System.Windows.Forms.DockStyle.Fill;
            this.trackPlot.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.trackPlot.ForeColor = System.Drawing.Color.Black;
            this.trackPlot.Location = new System.Drawing.Point(0, 3);
            this.trackPlot.MapMode = SelnoRa.Model.PlayerSettings.eMapMode.Enc;
            this.trackPlot.Margin = new System.Windows.Forms.Padding(0, 2, 0, 0);
            this.trackPlot.Name = "trackPlot";
            this.plotTableLayoutPanel.SetRowSpan(this.trackPlot, 2);
            this.trackPlot.Size = new System.Drawing.Size(803, 689);
            this.trackPlot.TabIndex = 17;
            // 
            // navStatsDataGrid
            // 
            this.navStatsDataGrid.AllowUserToAddRows = false;
            this.navStatsDataGrid.AllowUserToDeleteRows = false;
            this.navStatsDataGrid.AllowUserToOrderColumns = true;
            this.navStatsDataGrid.BackgroundColor = System.Drawing.Color.GhostWhite;
            dataGridViewCellStyle14.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle14.BackColor = System.Drawing.Color.AliceBlue;
            dataGridViewCellStyle14.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle14.ForeColor = System.Drawing.Color.DimGray;
            dataGridViewCellStyle14.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle14.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle14.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.navStatsDataGrid.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle14;
            this.navStatsDataGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.navStatsDataGrid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.CurrTrackeeCol});
            this.navStatsDataGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.navStatsDataGrid.EnableHeadersVisualStyles = false;
            this.navStatsDataGrid.Location = new System.Drawing.Point(0, 692);
            this.navStatsDataGrid.Margin = new System.Windows.Forms.Padding(0);
            this.navStatsDataGrid.MultiSelect = false;
            this.navStatsDataGrid.Name = "navStatsDataGrid";
            this.navStatsDataGrid.ReadOnly = true;
            this.navStatsDataGrid.RowHeadersVisible = false;
            this.navStatsDataGrid.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.navStatsDataGrid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.navStatsDataGrid.Size = new System.Drawing.Size(803, 46);
            this.navStatsDataGrid.TabIndex = 29;
            // 
            // CurrTrackeeCol
            // 
            this.CurrTrackeeCol.Frozen = true;
            this.CurrTrackeeCol.HeaderText = "Trackee";
            this.CurrTrackeeCol.MinimumWidth = 100;
            this.CurrTrackeeCol.Name = "CurrTrackeeCol";
            this.CurrTrackeeCol.ReadOnly = true;
            this.CurrTrackeeCol.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.CurrTrackeeCol.Width = 150;
            // 
            // tableLayoutPanel6
            // 
            this.tableLayoutPanel6.ColumnCount = 2;
            this.tableLayoutPanel6.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel6.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 98F));
            this.tableLayoutPanel6.Controls.Add(this.timeLine1, 0, 0);
            this.tableLayoutPanel6.Controls.Add(this.lbTime, 1, 0);
            this.tableLayoutPanel6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel6.Location = new System.Drawing.Point(0, 738);
            this.tableLayoutPanel6.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel6.Name = "tableLayoutPanel6";
            this.tableLayoutPanel6.RowCount = 1;
            this.tableLayoutPanel6.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel6.Size = new System.Drawing.Size(803, 28);
            this.tableLayoutPanel6.TabIndex = 31;
            // 
            // timeLine1
            // 
            this.timeLine1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.timeLine1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.timeLine1.ForeColor = System.Drawing.Color.Black;
            this.timeLine1.Location = new System.Drawing.Point(0, 0);
            this.timeLine1.Margin = new System.Windows.Forms.Padding(0);
            this.timeLine1.Name = "timeLine1";
            this.timeLine1.Size = new System.Drawing.Size(705, 28);
            this.timeLine1.TabIndex = 30;
            this.timeLine1.Text = "Track Plot";
            // 
            // lbTime
            // 
            this.lbTime.AutoSize = true;
            this.lbTime.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.lbTime.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbTime.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F);
            this.lbTime.ForeColor = System.Drawing.Color.White;
            this.lbTime.Location = new System.Drawing.Point(705, 0);
            this.lbTime.Margin = new System.Windows.Forms.Padding(0);
            this.lbTime.Name = "lbTime";
            this.lbTime.Size = new System.Drawing.Size(98, 28);
            this.lbTime.TabIndex = 31;
            this.lbTime.Text = "00:00:00";
            this.lbTime.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // toolbarGrid
            // 
            this.toolbarGrid.ColumnCount = 4;
            this.toolbarGrid.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 390F));
            this.toolbarGrid.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 56F));
            this.toolbarGrid.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.toolbarGrid.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 116F));
            this.toolbarGrid.Controls.Add(this.toolbarRightPanel, 2, 0);
            this.toolbarGrid.Controls.Add(this.flowLayoutPanel6, 0, 0);
            this.toolbarGrid.Controls.Add(this.btPlotAction, 1, 0);
            this.toolbarGrid.Controls.Add(this.lbTimeOfDay, 3, 0);
            this.toolbarGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.toolbarGrid.Location = new System.Drawing.Point(0, 766);
            this.toolbarGrid.Margin = new System.Windows.Forms.Padding(0);
            this.toolbarGrid.Name = "toolbarGrid";
            this.toolbarGrid.RowCount = 1;
            this.toolbarGrid.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.toolbarGrid.Size = new System.Drawing.Size(803, 44);
            this.toolbarGrid.TabIndex = 32;
            // 
            // toolbarRightPanel
            // 
            this.toolbarRightPanel.BackColor = System.Drawing.Color.Transparent;
            this.toolbarRightPanel.Controls.Add(this.btPtR);
            this.toolbarRightPanel.Controls.Add(this.btTackR);
            this.toolbarRightPanel.Controls.Add(this.btLegR);
            this.toolbarRightPanel.Controls.Add(this.throttle);
            this.toolbarRightPanel.Controls.Add(this.btZoomOut);
            this.toolbarRightPanel.Controls.Add(this.zoomBar);
            this.toolbarRightPanel.Controls.Add(this.btZoomIn);
            this.toolbarRightPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.toolbarRightPanel.Location = new System.Drawing.Point(446, 0);
            this.toolbarRightPanel.Margin = new System.Windows.Forms.Padding(0);
            this.toolbarRightPanel.Name = "toolbarRightPanel";
            this.toolbarRightPanel.Size = new System.Drawing.Size(241, 44);
            this.toolbarRightPanel.TabIndex = 1;
            // 
            // btPtR
            // 
            this.btPtR.BackgroundImage = global::SelnoRa.View.Properties.Resources.PtRight;
            this.btPtR.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btPtR.FlatAppearance.BorderSize = 0;
            this.btPtR.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.btPtR.ForeColor = System.Drawing.Color.Black;
            this.btPtR.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btPtR.Location = new System.Drawing.Point(0, 6);
            this.btPtR.Margin = new System.Windows.Forms.Padding(0, 6, 3, 6);
            this.btPtR.Name = "btPtR";
            this.btPtR.Size = new System.Drawing.Size(24, 30);
            this.btPtR.TabIndex = 0;
            this.btPtR.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.mfToolTip.SetToolTip(this.btPtR, "Move current boat ahead one log point");
            this.btPtR.UseVisualStyleBackColor = true;
            // 
            // btTackR
            // 
            this.btTackR.BackgroundImage = global::SelnoRa.View.Properties.Resources.TackRight;
            this.btTackR.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btTackR.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btTackR.FlatAppearance.BorderSize = 0;
            this.btTackR.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.btTackR.ForeColor = System.Drawing.Color.Black;
            this.btTackR.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btTackR.Location = new System.Drawing.Point(27, 6);
            this.btTackR.Margin = new System.Windows.Forms.Padding(0, 6, 3, 6);
            this.btTackR.Name = "btTackR";
            this.btTackR.Size = new System.Drawing.Size(34, 30);
            this.btTackR.TabIndex = 1;
            this.btTackR.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.mfToolTip.SetToolTip(this.btTackR, "Move current boat ahead one tack");
            this.btTackR.UseVisualStyleBackColor = true;
            // 
            // btLegR
            // 
            this.btLegR.BackgroundImage = global::SelnoRa.View.Properties.Resources.LegRight;
            this.btLegR.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btLegR.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btLegR.FlatAppearance.BorderSize = 0;
            this.btLegR.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.btLegR.ForeColor = System.Drawing.Color.Black;
            this.btLegR.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btLegR.Location = new System.Drawing.Point(64, 6);
            this.btLegR.Margin = new System.Windows.Forms.Padding(0, 6, 18, 6);
            this.btLegR.Name = "btLegR";
            this.btLegR.Size = new System.Drawing.Size(34, 30);
            this.btLegR.TabIndex = 2;
            this.btLegR.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.mfToolTip.SetToolTip(this.btLegR, "Move current boat ahead one leg");
            this.btLegR.UseVisualStyleBackColor = true;
            // 
            // throttle
            // 
            this.throttle.BackColor = System.Drawing.Color.GhostWhite;
            this.throttle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.throttle.Location = new System.Drawing.Point(119, 2);
            this.throttle.Margin = new System.Windows.Forms.Padding(3, 2, 3, 3);
            this.throttle.Max = 50D;
            this.throttle.Min = 0D;
            this.throttle.Name = "throttle";
            this.throttle.Size = new System.Drawing.Size(80, 37);
            this.throttle.SliderMode = View.CustomSlider.Mode.Slider;
            this.throttle.TabIndex = 35;
            this.throttle.Text = "Throttle";
            this.throttle.Units = "";
            this.throttle.Value = 0D;
            // 
            // btZoomOut
            // 
            this.btZoomOut.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btZoomOut.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.btZoomOut.Image = global::SelnoRa.View.Properties.Resources.ZoomOut;
            this.btZoomOut.Location = new System.Drawing.Point(208, 6);
            this.btZoomOut.Margin = new System.Windows.Forms.Padding(6, 6, 0, 12);
            this.btZoomOut.Name = "btZoomOut";
            this.btZoomOut.Size = new System.Drawing.Size(20, 24);
            this.btZoomOut.TabIndex = 32;
            this.btZoomOut.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btZoomOut.UseVisualStyleBackColor = true;
            this.btZoomOut.Click += new System.EventHandler(this.btZoomOut_Click);
            // 
            // zoomBar
            // 
            this.zoomBar.BackColor = System.Drawing.Color.GhostWhite;
            this.zoomBar.Dock = System.Windows.Forms.DockStyle.Fill;
            this.zoomBar.Location = new System.Drawing.Point(0, 44);
            this.zoomBar.Margin = new System.Windows.Forms.Padding(0, 2, 0, 0);
            this.zoomBar.Max = 50D;
            this.zoomBar.Min = 1D;
            this.zoomBar.Name = "zoomBar";
            this.zoomBar.Size = new System.Drawing.Size(80, 16);
            this.zoomBar.SliderMode = View.CustomSlider.Mode.Slider;
            this.zoomBar.TabIndex = 34;
            this.zoomBar.Text = "Zoom";
            this.zoomBar.Units = "";
            this.zoomBar.Value = 0D;
            // 
            // btZoomIn
            // 
            this.btZoomIn.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btZoomIn.Image = global::SelnoRa.View.Properties.Resources.ZoomIn;
            this.btZoomIn.Location = new System.Drawing.Point(80, 48);
            this.btZoomIn.Margin = new System.Windows.Forms.Padding(0, 6, 0, 12);
            this.btZoomIn.Name = "btZoomIn";
            this.btZoomIn.Size = new System.Drawing.Size(20, 0);
            this.btZoomIn.TabIndex = 33;
            this.btZoomIn.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btZoomIn.UseVisualStyleBackColor = true;
            this.btZoomIn.Click += new System.EventHandler(this.btZoomIn_Click);
            // 
            // flowLayoutPanel6
            // 
            this.flowLayoutPanel6.Controls.Add(this.btPtL);
            this.flowLayoutPanel6.Controls.Add(this.btTackL);
            this.flowLayoutPanel6.Controls.Add(this.btLegL);
            this.flowLayoutPanel6.Controls.Add(this.pnTrack);
            this.flowLayoutPanel6.Controls.Add(this.flowLayoutPanel11);
            this.flowLayoutPanel6.Controls.Add(this.flowLayoutPanel2);
            this.flowLayoutPanel6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanel6.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
            this.flowLayoutPanel6.Location = new System.Drawing.Point(0, 0);
            this.flowLayoutPanel6.Margin = new System.Windows.Forms.Padding(0);
            this.flowLayoutPanel6.Name = "flowLayoutPanel6";
            this.flowLayoutPanel6.Size = new System.Drawing.Size(390, 44);
            this.flowLayoutPanel6.TabIndex = 2;
            // 
            // btPtL
            // 
            this.btPtL.BackgroundImage = global::SelnoRa.View.Properties.Resources.PtLeft;
            this.btPtL.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btPtL.FlatAppearance.BorderSize = 0;
            this.btPtL.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.btPtL.ForeColor = System.Drawing.Color.Black;
            this.btPtL.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btPtL.Location = new System.Drawing.Point(366, 6);
            this.btPtL.Margin = new System.Windows.Forms.Padding(0, 6, 0, 6);
            this.btPtL.Name = "btPtL";
            this.btPtL.Size = new System.Drawing.Size(24, 30);
            this.btPtL.TabIndex = 0;
            this.btPtL.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.mfToolTip.SetToolTip(this.btPtL, "Move current boat back one log point");
            this.btPtL.UseVisualStyleBackColor = true;
            // 
            // btTackL
            // 
            this.btTackL.BackgroundImage = global::SelnoRa.View.Properties.Resources.TackLeft;
            this.btTackL.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btTackL.FlatAppearance.BorderSize = 0;
            this.btTackL.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.btTackL.ForeColor = System.Drawing.Color.Black;
            this.btTackL.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btTackL.Location = new System.Drawing.Point(329, 6);
            this.btTackL.Margin = new System.Windows.Forms.Padding(0, 6, 3, 6);
            this.btTackL.Name = "btTackL";
            this.btTackL.Size = new System.Drawing.Size(34, 30);
            this.btTackL.TabIndex = 1;
            this.btTackL.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.mfToolTip.SetToolTip(this.btTackL, "Move current boat back one tack");
            this.btTackL.UseVisualStyleBackColor = true;
            // 
            // btLegL
            // 
            this.btLegL.BackgroundImage = global::SelnoRa.View.Properties.Resources.LegLeft;
            this.btLegL.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btLegL.FlatAppearance.BorderSize = 0;
            this.btLegL.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.btLegL.ForeColor = System.Drawing.Color.Black;
            this.btLegL.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btLegL.Location = new System.Drawing.Point(292, 6);
            this.btLegL.Margin = new System.Windows.Forms.Padding(18, 6, 3, 6);
            this.btLegL.Name = "btLegL";
            this.btLegL.Size = new System.Drawing.Size(34, 30);
            this.btLegL.TabIndex = 2;
            this.btLegL.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.mfToolTip.SetToolTip(this.btLegL, "Move current boat back one leg");
            this.btLegL.UseVisualStyleBackColor = true;
            // 
            // pnTrack
            // 
            this.pnTrack.Controls.Add(this.lbAuto);
            this.pnTrack.Controls.Add(this.lbSync);
            this.pnTrack.Controls.Add(this.lbMap);
            this.pnTrack.Controls.Add(this.lbTrack);
            this.pnTrack.Location = new System.Drawing.Point(194, 0);
            this.pnTrack.Margin = new System.Windows.Forms.Padding(0);
            this.pnTrack.Name = "pnTrack";
            this.pnTrack.Size = new System.Drawing.Size(80, 50);
            this.pnTrack.TabIndex = 9;
            // 
            // lbAuto
            // 
            this.lbAuto.AutoSize = true;
            this.lbAuto.BackColor = System.Drawing.Color.DarkGray;
            this.lbAuto.ForeColor = System.Drawing.Color.White;
            this.lbAuto.Location = new System.Drawing.Point(3, 24);
            this.lbAuto.Name = "lbAuto";
            this.lbAuto.Padding = new System.Windows.Forms.Padding(0, 0, 1, 0);
            this.lbAuto.Size = new System.Drawing.Size(36, 13);
            this.lbAuto.TabIndex = 1;
            this.lbAuto.Text = " Auto ";
            this.lbAuto.Click += new System.EventHandler(this.lbAuto_Click);
            // 
            // lbSync
            // 
            this.lbSync.AutoSize = true;
            this.lbSync.BackColor = System.Drawing.Color.DarkGray;
            this.lbSync.ForeColor = System.Drawing.Color.White;
            this.lbSync.Location = new System.Drawing.Point(46, 24);
            this.lbSync.Name = "lbSync";
            this.lbSync.Size = new System.Drawing.Size(31, 13);
            this.lbSync.TabIndex = 0;
            this.lbSync.Text = "Sync";
            this.lbSync.Click += new System.EventHandler(this.lbSync_Click);
            // 
            // lbMap
            // 
            this.lbMap.AutoSize = true;
            this.lbMap.BackColor = System.Drawing.Color.DarkGray;
            this.lbMap.ForeColor = System.Drawing.Color.White;
            this.lbMap.Location = new System.Drawing.Point(46, 5);
            this.lbMap.Name = "lbMap";
            this.lbMap.Padding = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.lbMap.Size = new System.Drawing.Size(31, 13);
            this.lbMap.TabIndex = 0;
            this.lbMap.Text = "Map";
            this.lbMap.Click += new System.EventHandler(this.lbMap_Click);
            // 
            // lbTrack
            // 
            this.lbTrack.AutoSize = true;
            this.lbTrack.BackColor = System.Drawing.Color.DarkGray;
            this.lbTrack.ForeColor = System.Drawing.Color.White;
            this.lbTrack.Location = new System.Drawing.Point(3, 5);
            this.lbTrack.Name = "lbTrack";
            this.lbTrack.Size = new System.Drawing.Size(35, 13);
            this.lbTrack.TabIndex = 0;
            this.lbTrack.Text = "Track";
            this.lbTrack.Click += new System.EventHandler(this.lbTrack_Click);
            // 
            // flowLayoutPanel11
            // 
            this.flowLayoutPanel11.Controls.Add(this.plotTextCombo);
            this.flowLayoutPanel11.Controls.Add(this.label1);
            this.flowLayoutPanel11.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanel11.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.flowLayoutPanel11.Location = new System.Drawing.Point(105, 0);
            this.flowLayoutPanel11.Margin = new System.Windows.Forms.Padding(0, 0, 9, 0);
            this.flowLayoutPanel11.Name = "flowLayoutPanel11";
            this.flowLayoutPanel11.Size = new System.Drawing.Size(80, 50);
            this.flowLayoutPanel11.TabIndex = 13;
            // 
            // plotTextCombo
            // 
            this.plotTextCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.plotTextCombo.FormattingEnabled = true;
            this.plotTextCombo.Items.AddRange(new object[] {
            "None",
            "Name",
            "Speed",
            "VMG Course",
            "VMG Wind",
            "Bearing",
            "All"});
            this.plotTextCombo.Location = new System.Drawing.Point(0, 3);
            this.plotTextCombo.Margin = new System.Windows.Forms.Padding(0, 3, 0, 0);
            this.plotTextCombo.Name = "plotTextCombo";
            this.plotTextCombo.Size = new System.Drawing.Size(80, 21);
            this.plotTextCombo.TabIndex = 10;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.label1.Location = new System.Drawing.Point(18, 24);
            this.label1.Margin = new System.Windows.Forms.Padding(18, 0, 0, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(28, 13);
            this.label1.TabIndex = 11;
            this.label1.Text = "Text";
            this.label1.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // flowLayoutPanel2
            // 
            this.flowLayoutPanel2.Controls.Add(this.plotModeCombo);
            this.flowLayoutPanel2.Controls.Add(this.label2);
            this.flowLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanel2.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.flowLayoutPanel2.Location = new System.Drawing.Point(19, 0);
            this.flowLayoutPanel2.Margin = new System.Windows.Forms.Padding(0, 0, 6, 0);
            this.flowLayoutPanel2.Name = "flowLayoutPanel2";
            this.flowLayoutPanel2.Size = new System.Drawing.Size(80, 50);
            this.flowLayoutPanel2.TabIndex = 12;
            // 
            // plotModeCombo
            // 
            this.plotModeCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.plotModeCombo.FormattingEnabled = true;
            this.plotModeCombo.Items.AddRange(new object[] {
            "None",
            "Short",
            "Leader",
            "Long",
            "Full Path"});
            this.plotModeCombo.Location = new System.Drawing.Point(0, 3);
            this.plotModeCombo.Margin = new System.Windows.Forms.Padding(0, 3, 0, 0);
            this.plotModeCombo.Name = "plotModeCombo";
            this.plotModeCombo.Size = new System.Drawing.Size(80, 21);
            this.plotModeCombo.TabIndex = 11;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(18, 24);
            this.label2.Margin = new System.Windows.Forms.Padding(18, 0, 3, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(24, 13);
            this.label2.TabIndex = 12;
            this.label2.Text = "Tail";
            // 
            // btPlotAction
            // 
            this.btPlotAction.BackColor = System.Drawing.Color.Transparent;
            this.btPlotAction.BackgroundImage = global::SelnoRa.View.Properties.Resources.Play;
            this.btPlotAction.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btPlotAction.FlatAppearance.BorderSize = 0;
            this.btPlotAction.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.btPlotAction.ForeColor = System.Drawing.Color.Black;
            this.btPlotAction.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btPlotAction.Location = new System.Drawing.Point(393, 3);
            this.btPlotAction.Name = "btPlotAction";
            this.btPlotAction.Size = new System.Drawing.Size(49, 36);
            this.btPlotAction.TabIndex = 24;
            this.btPlotAction.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btPlotAction.UseVisualStyleBackColor = false;
            // 
            // lbTimeOfDay
            // 
            this.lbTimeOfDay.AutoSize = true;
            this.lbTimeOfDay.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbTimeOfDay.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lbTimeOfDay.Location = new System.Drawing.Point(687, 6);
            this.lbTimeOfDay.Margin = new System.Windows.Forms.Padding(0, 6, 9, 0);
            this.lbTimeOfDay.Name = "lbTimeOfDay";
            this.lbTimeOfDay.Size = new System.Drawing.Size(107, 38);
            this.lbTimeOfDay.TabIndex = 3;
            this.lbTimeOfDay.Text = "Sat Oct 23\r\n2:35pm";
            this.lbTimeOfDay.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tableLayoutPanel5
            // 
            this.tableLayoutPanel5.BackColor = System.Drawing.Color.Transparent;
            this.tableLayoutPanel5.ColumnCount = 6;
            this.tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 435F));
            this.tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 282F));
            this.tableLayoutPanel5.Controls.Add(this.btClear, 3, 0);
            this.tableLayoutPanel5.Controls.Add(this.lbTitle, 2, 0);
            this.tableLayoutPanel5.Controls.Add(this.topLayoutPanel, 0, 0);
            this.tableLayoutPanel5.Controls.Add(this.flowLayoutPanel4, 5, 0);
            this.tableLayoutPanel5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel5.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel5.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel5.Name = "tableLayoutPanel5";
            this.tableLayoutPanel5.RowCount = 1;
            this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel5.Size = new System.Drawing.Size(1192, 43);
            this.tableLayoutPanel5.TabIndex = 14;
            // 
            // btClear
            // 
            this.btClear.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btClear.Location = new System.Drawing.Point(717, 12);
            this.btClear.Margin = new System.Windows.Forms.Padding(6, 12, 6, 6);
            this.btClear.Name = "btClear";
            this.btClear.Size = new System.Drawing.Size(19, 20);
            this.btClear.TabIndex = 15;
            this.btClear.Text = "X";
            this.mfToolTip.SetToolTip(this.btClear, "Unload this Race");
            this.btClear.UseVisualStyleBackColor = true;
            this.btClear.Click += new System.EventHandler(this.btClear_Click);
            // 
            // lbTitle
            // 
            this.lbTitle.AutoSize = true;
            this.lbTitle.BackColor = System.Drawing.Color.Transparent;
            this.lbTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.lbTitle.ForeColor = System.Drawing.Color.MidnightBlue;
            this.lbTitle.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lbTitle.Location = new System.Drawing.Point(609, 12);
            this.lbTitle.Margin = new System.Windows.Forms.Padding(6, 12, 6, 6);
            this.lbTitle.Name = "lbTitle";
            this.lbTitle.Size = new System.Drawing.Size(96, 20);
            this.lbTitle.TabIndex = 14;
            this.lbTitle.Text = "SelnoRa";
            this.lbTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // flowLayoutPanel4
            // 
            this.flowLayoutPanel4.BackColor = System.Drawing.Color.Transparent;
            this.flowLayoutPanel4.Controls.Add(this.btFullscreen);
            this.flowLayoutPanel4.Controls.Add(this.btLogin);
            this.flowLayoutPanel4.Controls.Add(this.btLicense);
            this.flowLayoutPanel4.Controls.Add(this.btHelp);
            this.flowLayoutPanel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanel4.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
            this.flowLayoutPanel4.Location = new System.Drawing.Point(910, 0);
            this.flowLayoutPanel4.Margin = new System.Windows.Forms.Padding(0);
            this.flowLayoutPanel4.Name = "flowLayoutPanel4";
            this.flowLayoutPanel4.Size = new System.Drawing.Size(282, 43);
            this.flowLayoutPanel4.TabIndex = 13;
            // 
            // btFullscreen
            // 
            this.btFullscreen.BackgroundImage = global::SelnoRa.View.Properties.Resources.fullscreen;
            this.btFullscreen.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btFullscreen.FlatAppearance.BorderSize = 0;
            this.btFullscreen.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btFullscreen.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.btFullscreen.Location = new System.Drawing.Point(259, 9);
            this.btFullscreen.Margin = new System.Windows.Forms.Padding(3, 9, 9, 3);
            this.btFullscreen.Name = "btFullscreen";
            this.btFullscreen.Size = new System.Drawing.Size(14, 40);
            this.btFullscreen.TabIndex = 6;
            this.btFullscreen.UseVisualStyleBackColor = true;
            this.btFullscreen.Click += new System.EventHandler(this.HandleBtFullscreenClick);
            // 
            // btLogin
            // 
            this.btLogin.BackColor = System.Drawing.Color.Transparent;
            this.btLogin.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.75F);
            this.btLogin.ForeColor = System.Drawing.Color.Black;
            this.btLogin.Image = global::SelnoRa.View.Properties.Resources.cloud24;
            this.btLogin.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btLogin.Location = new System.Drawing.Point(173, 3);
            this.btLogin.Name = "btLogin";
            this.btLogin.Size = new System.Drawing.Size(80, 40);
            this.btLogin.TabIndex = 5;
            this.btLogin.Text = "Sign in";
            this.btLogin.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btLogin.UseVisualStyleBackColor = false;
            this.btLogin.Click += new System.EventHandler(this.btLogin_Click);
            // 
            // btLicense
            // 
            this.btLicense.BackColor = System.Drawing.Color.Transparent;
            this.btLicense.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.75F);
            this.btLicense.ForeColor = System.Drawing.Color.Black;
            this.btLicense.Image = global::SelnoRa.View.Properties.Resources.license;
            this.btLicense.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btLicense.Location = new System.Drawing.Point(87, 3);
            this.btLicense.Name = "btLicense";
            this.btLicense.Size = new System.Drawing.Size(80, 40);
            this.btLicense.TabIndex = 4;
            this.btLicense.Text = "About";
            this.btLicense.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btLicense.UseVisualStyleBackColor = false;
            this.btLicense.Click += new System.EventHandler(this.btLicense_Click);
            // 
            // btHelp
            // 
            this.btHelp.BackColor = System.Drawing.Color.Transparent;
            this.btHelp.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.75F);
            this.btHelp.ForeColor = System.Drawing.Color.Black;
            this.btHelp.Image = global::SelnoRa.View.Properties.Resources.help;
            this.btHelp.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btHelp.Location = new System.Drawing.Point(1, 3);
            this.btHelp.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
            this.btHelp.Name = "btHelp";
            this.btHelp.Size = new System.Drawing.Size(80, 40);
            this.btHelp.TabIndex = 5;
            this.btHelp.Text = "Guide";
            this.btHelp.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btHelp.UseVisualStyleBackColor = false;
            this.btHelp.Click += new System.EventHandler(this.btHelp_Click);
            // 
            // tableLayoutPanel23
            // 
            this.tableLayoutPanel23.BackColor = System.Drawing.Color.AliceBlue;
            this.tableLayoutPanel23.ColumnCount = 1;
            this.tableLayoutPanel23.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel23.Controls.Add(this.groupBox4, 0, 0);
            this.tableLayoutPanel23.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel23.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel23.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel23.Name = "tableLayoutPanel23";
            this.tableLayoutPanel23.RowCount = 2;
            this.tableLayoutPanel23.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel23.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel23.Size = new System.Drawing.Size(200, 100);
            this.tableLayoutPanel23.TabIndex = 0;
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.tableLayoutPanel24);
            this.groupBox4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox4.Location = new System.Drawing.Point(3, 3);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(194, 14);
            this.groupBox4.TabIndex = 0;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Event Name and Start Time";
            // 
            // tableLayoutPanel24
            // 
            this.tableLayoutPanel24.ColumnCount = 3;
            this.tableLayoutPanel24.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 50F));
            this.tableLayoutPanel24.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel24.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 60F));
            this.tableLayoutPanel24.Controls.Add(this.label42, 0, 2);
            this.tableLayoutPanel24.Controls.Add(this.button8, 2, 0);
            this.tableLayoutPanel24.Controls.Add(this.label43, 1, 0);
            this.tableLayoutPanel24.Controls.Add(this.label44, 0, 0);
            this.tableLayoutPanel24.Controls.Add(this.tableLayoutPanel25, 0, 3);
            this.tableLayoutPanel24.Controls.Add(this.label47, 0, 4);
            this.tableLayoutPanel24.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel24.Location = new System.Drawing.Point(3, 16);
            this.tableLayoutPanel24.Name = "tableLayoutPanel24";
            this.tableLayoutPanel24.RowCount = 5;
            this.tableLayoutPanel24.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.tableLayoutPanel24.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this.tableLayoutPanel24.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel24.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 48F));
            this.tableLayoutPanel24.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel24.Size = new System.Drawing.Size(188, 0);
            this.tableLayoutPanel24.TabIndex = 0;
            // 
            // label42
            // 
            this.label42.AutoSize = true;
            this.tableLayoutPanel24.SetColumnSpan(this.label42, 2);
            this.label42.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.label42.Location = new System.Drawing.Point(3, 45);
            this.label42.Name = "label42";
            this.label42.Size = new System.Drawing.Size(122, 13);
            this.label42.TabIndex = 32;
            this.label42.Text = "Start Time:";
            // 
            // button8
            // 
            this.button8.AutoSize = true;
            this.button8.Dock = System.Windows.Forms.DockStyle.Fill;
            this.button8.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.button8.Location = new System.Drawing.Point(131, 3);
            this.button8.Name = "button8";
            this.button8.Size = new System.Drawing.Size(54, 22);
            this.button8.TabIndex = 31;
            this.button8.Text = "Rename";
            this.button8.UseVisualStyleBackColor = true;
            // 
            // label43
            // 
            this.label43.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label43.AutoSize = true;
            this.label43.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.label43.Location = new System.Drawing.Point(53, 7);
            this.label43.Name = "label43";
            this.label43.Size = new System.Drawing.Size(39, 13);
            this.label43.TabIndex = 24;
            this.label43.Text = "event";
            // 
            // label44
            // 
            this.label44.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label44.AutoSize = true;
            this.label44.Location = new System.Drawing.Point(3, 7);
            this.label44.Name = "label44";
            this.label44.Size = new System.Drawing.Size(38, 13);
            this.label44.TabIndex = 0;
            this.label44.Text = "Name:";
            // 
            // tableLayoutPanel25
            // 
            this.tableLayoutPanel25.ColumnCount = 3;
            this.tableLayoutPanel24.SetColumnSpan(this.tableLayoutPanel25, 3);
            this.tableLayoutPanel25.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 35F));
            this.tableLayoutPanel25.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 30F));
            this.tableLayoutPanel25.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 35F));
            this.tableLayoutPanel25.Controls.Add(this.label45, 0, 1);
            this.tableLayoutPanel25.Controls.Add(this.textBox7, 2, 0);
            this.tableLayoutPanel25.Controls.Add(this.button9, 1, 0);
            this.tableLayoutPanel25.Controls.Add(this.textBox8, 0, 0);
            this.tableLayoutPanel25.Controls.Add(this.label46, 2, 1);
            this.tableLayoutPanel25.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel25.Location = new System.Drawing.Point(0, 58);
            this.tableLayoutPanel25.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel25.Name = "tableLayoutPanel25";
            this.tableLayoutPanel25.RowCount = 2;
            this.tableLayoutPanel25.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.tableLayoutPanel25.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel25.Size = new System.Drawing.Size(188, 48);
            this.tableLayoutPanel25.TabIndex = 33;
            // 
            // label45
            // 
            this.label45.AutoSize = true;
            this.label45.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.label45.Location = new System.Drawing.Point(3, 28);
            this.label45.Name = "label45";
            this.label45.Size = new System.Drawing.Size(55, 13);
            this.label45.TabIndex = 33;
            this.label45.Text = "Start Time";
            // 
            // textBox7
            // 
            this.textBox7.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBox7.Location = new System.Drawing.Point(124, 3);
            this.textBox7.Name = "textBox7";
            this.textBox7.ReadOnly = true;
            this.textBox7.Size = new System.Drawing.Size(61, 20);
            this.textBox7.TabIndex = 31;
            // 
            // button9
            // 
            this.button9.Dock = System.Windows.Forms.DockStyle.Fill;
            this.button9.Image = global::SelnoRa.View.Properties.Resources.prev;
            this.button9.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.button9.Location = new System.Drawing.Point(68, 3);
            this.button9.Name = "button9";
            this.button9.Size = new System.Drawing.Size(50, 22);
            this.button9.TabIndex = 30;
            this.button9.Text = "Set";
            this.button9.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.button9.UseVisualStyleBackColor = true;
            // 
            // textBox8
            // 
            this.textBox8.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBox8.Location = new System.Drawing.Point(3, 3);
            this.textBox8.Name = "textBox8";
            this.textBox8.Size = new System.Drawing.Size(59, 20);
            this.textBox8.TabIndex = 28;
            // 
            // label46
            // 
            this.label46.AutoSize = true;
            this.label46.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.label46.Location = new System.Drawing.Point(124, 28);
            this.label46.Name = "label46";
            this.label46.Size = new System.Drawing.Size(49, 20);
            this.label46.TabIndex = 32;
            this.label46.Text = "Timeline Time";
            // 
            // label47
            // 
            this.label47.AutoSize = true;
            this.tableLayoutPanel24.SetColumnSpan(this.label47, 3);
            this.label47.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label47.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.label47.Location = new System.Drawing.Point(3, 106);
            this.label47.Name = "label47";
            this.label47.Padding = new System.Windows.Forms.Padding(3);
            this.label47.Size = new System.Drawing.Size(182, 20);
            this.label47.TabIndex = 34;
            this.label47.Text = "To find the start time, drag the boat along\r\nthe timeline to the point at which the first\r\nrace begins - then click Set. \r\n";
            // 
            // flowLayoutPanel13
            // 
            this.flowLayoutPanel13.Controls.Add(this.button10);
            this.flowLayoutPanel13.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanel13.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
            this.flowLayoutPanel13.Location = new System.Drawing.Point(0, 220);
            this.flowLayoutPanel13.Margin = new System.Windows.Forms.Padding(0);
            this.flowLayoutPanel13.Name = "flowLayoutPanel13";
            this.flowLayoutPanel13.Size = new System.Drawing.Size(340, 26);
            this.flowLayoutPanel13.TabIndex = 1;
            // 
            // button10
            // 
            this.button10.Image = global::SelnoRa.View.Properties.Resources.next;
            this.button10.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.button10.Location = new System.Drawing.Point(272, 3);
            this.button10.Name = "button10";
            this.button10.Size = new System.Drawing.Size(65, 23);
            this.button10.TabIndex = 0;
            this.button10.Text = "Next";
            this.button10.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.button10.UseVisualStyleBackColor = true;
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.GhostWhite;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ClientSize = new System.Drawing.Size(1192, 859);
            this.Controls.Add(this.mainGrid);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(599, 600);
            this.Name = "MainForm";
            this.RightToLeftLayout = true;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "SelnoRa";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.topLayoutPanel.ResumeLayout(false);
            this.mainGrid.ResumeLayout(false);
            this.verticalSplitter.Panel1.ResumeLayout(false);
            this.verticalSplitter.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.verticalSplitter)).EndInit();
            this.verticalSplitter.ResumeLayout(false);
            this.sidebarSplitter.Panel1.ResumeLayout(false);
            this.sidebarSplitter.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.sidebarSplitter)).EndInit();
            this.sidebarSplitter.ResumeLayout(false);
            this.tabControlTop.ResumeLayout(false);
            this.RacesTab.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.LogRallyEventTab.ResumeLayout(false);
            this.tableLayoutPanel13.ResumeLayout(false);
            this.tableLayoutPanel13.PerformLayout();
            this.tableLayoutPanel14.ResumeLayout(false);
            this.tableLayoutPanel14.PerformLayout();
            this.RallyEditLayoutPanel.ResumeLayout(false);
            this.RallyEditLayoutPanel.PerformLayout();
            this.flpBearingType.ResumeLayout(false);
            this.flpBearingType.PerformLayout();
            this.flowLayoutPanel7.ResumeLayout(false);
            this.flowLayoutPanel8.ResumeLayout(false);
            this.flowLayoutPanel8.PerformLayout();
            this.flowLayoutPanel10.ResumeLayout(false);
            this.flowLayoutPanel3.ResumeLayout(false);
            this.NotesTab.ResumeLayout(false);
            this.notesLayoutPanel.ResumeLayout(false);
            this.gbEventNotes.ResumeLayout(false);
            this.gbLegNotes.ResumeLayout(false);
            this.flowLayoutPanel5.ResumeLayout(false);
            this.tabControlBottom.ResumeLayout(false);
            this.SelectTab.ResumeLayout(false);
            this.tableLayoutPanel3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.selectGrid)).EndInit();
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            this.LegsTab.ResumeLayout(false);
            this.tableLayoutPanel10.ResumeLayout(false);
            this.tableLayoutPanel10.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.legsDataGrid)).EndInit();
            this.TackTab.ResumeLayout(false);
            this.tableLayoutPanel11.ResumeLayout(false);
            this.tableLayoutPanel11.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tackDataGrid)).EndInit();
            this.ChartTab.ResumeLayout(false);
            this.tableLayoutPanel4.ResumeLayout(false);
            this.tableLayoutPanel4.PerformLayout();
            this.ReportTab.ResumeLayout(false);
            this.tlpReports.ResumeLayout(false);
            this.tlpReports.PerformLayout();
            this.LogRallyResultsTab.ResumeLayout(false);
            this.tableLayoutPanel12.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.rallyResultsDataGrid)).EndInit();
            this.flowLayoutPanel9.ResumeLayout(false);
            this.flowLayoutPanel9.PerformLayout();
            this.plotTableLayoutPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.navStatsDataGrid)).EndInit();
            this.tableLayoutPanel6.ResumeLayout(false);
            this.tableLayoutPanel6.PerformLayout();
            this.toolbarGrid.ResumeLayout(false);
            this.toolbarGrid.PerformLayout();
            this.toolbarRightPanel.ResumeLayout(false);
            this.flowLayoutPanel6.ResumeLayout(false);
            this.pnTrack.ResumeLayout(false);
            this.pnTrack.PerformLayout();
            this.flowLayoutPanel11.ResumeLayout(false);
            this.flowLayoutPanel11.PerformLayout();
            this.flowLayoutPanel2.ResumeLayout(false);
            this.flowLayoutPanel2.PerformLayout();
            this.tableLayoutPanel5.ResumeLayout(false);
            this.tableLayoutPanel5.PerformLayout();
            this.flowLayoutPanel4.ResumeLayout(false);
            this.tableLayoutPanel23.ResumeLayout(false);
            this.groupBox4.ResumeLayout(false);
            this.tableLayoutPanel24.ResumeLayout(false);
            this.tableLayoutPanel24.PerformLayout();
            this.tableLayoutPanel25.ResumeLayout(false);
            this.tableLayoutPanel25.PerformLayout();
            this.flowLayoutPanel13.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
