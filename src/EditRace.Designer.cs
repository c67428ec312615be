using System.ComponentModel;
using System.Windows.Forms;

namespace SelnoRa.View
{
    partial class EditRace
    {
        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
          this.components = new System.ComponentModel.Container();
          System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EditRace));
          this.tlpMain = new System.Windows.Forms.TableLayoutPanel();
          this.tabControl = new System.Windows.Forms.TabControl();
          this.startTab = new System.Windows.Forms.TabPage();
          this.tlpStart = new System.Windows.Forms.TableLayoutPanel();
          this.lbFinishOnStation = new System.Windows.Forms.Label();
          this.label21 = new System.Windows.Forms.Label();
          this.label1 = new System.Windows.Forms.Label();
          this.lbNumStarts = new System.Windows.Forms.Label();
          this.nudNumStarts = new System.Windows.Forms.NumericUpDown();
          this.cbMultipleStarts = new System.Windows.Forms.CheckBox();
          this.label5 = new System.Windows.Forms.Label();
          this.btSetStart = new System.Windows.Forms.Button();
          this.tbStartTime = new System.Windows.Forms.MaskedTextBox();
          this.timeSplitter = new TimeSplitter();
          this.nudSplitBeforeStart = new System.Windows.Forms.NumericUpDown();
          this.lbRaceDate = new System.Windows.Forms.Label();
          this.cbFinishOnStationTime = new System.Windows.Forms.CheckBox();
          this.tbFinishOnStation = new System.Windows.Forms.MaskedTextBox();
          this.lbFinishOnStationHelp = new System.Windows.Forms.Label();
          this.lbMultipleStarts = new System.Windows.Forms.Label();
          this.flpStartTime = new System.Windows.Forms.FlowLayoutPanel();
          this.lbStart = new System.Windows.Forms.Label();
          this.cmbSelectStart = new System.Windows.Forms.ComboBox();
          this.cbFreeStart = new System.Windows.Forms.CheckBox();
          this.courseTab = new System.Windows.Forms.TabPage();
          this.tlpCourse = new System.Windows.Forms.TableLayoutPanel();
          this.label12 = new System.Windows.Forms.Label();
          this.flowLayoutPanel3 = new System.Windows.Forms.FlowLayoutPanel();
          this.rbGateA = new System.Windows.Forms.RadioButton();
          this.rbGateCenter = new System.Windows.Forms.RadioButton();
          this.rbGateB = new System.Windows.Forms.RadioButton();
          this.tlpLatLon = new System.Windows.Forms.TableLayoutPanel();
          this.tbBrngTurn = new System.Windows.Forms.TextBox();
          this.tbDistTurn = new System.Windows.Forms.TextBox();
          this.label10 = new System.Windows.Forms.Label();
          this.tbMarkLat = new System.Windows.Forms.TextBox();
          this.tbMarkLon = new System.Windows.Forms.TextBox();
          this.label11 = new System.Windows.Forms.Label();
          this.btApplyLatLon = new System.Windows.Forms.Button();
          this.lbDistTurn = new System.Windows.Forms.Label();
          this.lbBrngTurn = new System.Windows.Forms.Label();
          this.btApplyDistBrng = new System.Windows.Forms.Button();
          this.cbFinishAtStart = new System.Windows.Forms.CheckBox();
          this.lvMarks = new System.Windows.Forms.ListView();
          this.MarkImages = new System.Windows.Forms.ImageList(this.components);
          this.lbCourseHint = new System.Windows.Forms.Label();
          this.btSetCourse = new System.Windows.Forms.Button();
          this.label6 = new System.Windows.Forms.Label();
          this.label2 = new System.Windows.Forms.Label();
          this.cmbCourse = new System.Windows.Forms.ComboBox();
          this.cmbEventType = new System.Windows.Forms.ComboBox();
          this.lbCourseType = new System.Windows.Forms.Label();
          this.flowLayoutPanel6 = new System.Windows.Forms.FlowLayoutPanel();
          this.btPaste = new System.Windows.Forms.Button();
          this.btCopy = new System.Windows.Forms.Button();
          this.tracksTab = new System.Windows.Forms.TabPage();
          this.flpTracksParent = new System.Windows.Forms.FlowLayoutPanel();
          this.btGetRaceTracks = new System.Windows.Forms.Button();
          this.tlpTracks = new System.Windows.Forms.TableLayoutPanel();
          this.label7 = new System.Windows.Forms.Label();
          this.btTrkTools = new System.Windows.Forms.Button();
          this.cmbTracks = new System.Windows.Forms.ComboBox();
          this.btApplyLengthAllTracks = new System.Windows.Forms.Button();
          this.label3 = new System.Windows.Forms.Label();
          this.label4 = new System.Windows.Forms.Label();
          this.label8 = new System.Windows.Forms.Label();
          this.label9 = new System.Windows.Forms.Label();
          this.label13 = new System.Windows.Forms.Label();
          this.lbTrkOptionLabel = new System.Windows.Forms.Label();
          this.flowLayoutPanel4 = new System.Windows.Forms.FlowLayoutPanel();
          this.tbTrkLength = new System.Windows.Forms.TextBox();
          this.lbTrkLengthUnits = new System.Windows.Forms.Label();
          this.flowLayoutPanel5 = new System.Windows.Forms.FlowLayoutPanel();
          this.tbTrkOption = new System.Windows.Forms.TextBox();
          this.lbTrkOptionUnits = new System.Windows.Forms.Label();
          this.cmbColorSelect = new ColorListBox();
          this.btApplyCraftAllTracks = new System.Windows.Forms.Button();
          this.btTrkCraft = new CraftButton();
          this.tbTrkName = new System.Windows.Forms.TextBox();
          this.tbTrkDetails = new System.Windows.Forms.TextBox();
          this.label15 = new System.Windows.Forms.Label();
          this.lbOrcRef = new System.Windows.Forms.Label();
          this.flowLayoutPanel9 = new System.Windows.Forms.FlowLayoutPanel();
          this.tbOrcRef = new System.Windows.Forms.TextBox();
          this.btOrcFind = new System.Windows.Forms.Button();
          this.gbHandicapData = new System.Windows.Forms.GroupBox();
          this.tbTccHigh = new System.Windows.Forms.TextBox();
          this.lbTccHigh = new System.Windows.Forms.Label();
          this.tbTccMed = new System.Windows.Forms.TextBox();
          this.lbTccMed = new System.Windows.Forms.Label();
          this.tbTccLow = new System.Windows.Forms.TextBox();
          this.lbTccLow = new System.Windows.Forms.Label();
          this.tbToD = new System.Windows.Forms.TextBox();
          this.lbTod = new System.Windows.Forms.Label();
          this.tbTcc = new System.Windows.Forms.TextBox();
          this.lbTcc = new System.Windows.Forms.Label();
          this.tbPld = new System.Windows.Forms.TextBox();
          this.lbPld = new System.Windows.Forms.Label();
          this.tbPlt = new System.Windows.Forms.TextBox();
          this.lbPlt = new System.Windows.Forms.Label();
          this.optionsTab = new System.Windows.Forms.TabPage();
          this.tlpOptions = new System.Windows.Forms.TableLayoutPanel();
          this.cmbCourseType = new System.Windows.Forms.ComboBox();
          this.label23 = new System.Windows.Forms.Label();
          this.cbRotateAutoPlay = new System.Windows.Forms.CheckBox();
          this.label14 = new System.Windows.Forms.Label();
          this.label16 = new System.Windows.Forms.Label();
          this.label17 = new System.Windows.Forms.Label();
          this.tbYachtClass = new System.Windows.Forms.TextBox();
          this.label18 = new System.Windows.Forms.Label();
          this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
          this.nudWindSpeed = new System.Windows.Forms.NumericUpDown();
          this.lbWindSpeedUnits = new System.Windows.Forms.Label();
          this.label19 = new System.Windows.Forms.Label();
          this.cmbHandicap = new System.Windows.Forms.ComboBox();
          this.label24 = new System.Windows.Forms.Label();
          this.cbDetectStart = new System.Windows.Forms.CheckBox();
          this.publishTab = new System.Windows.Forms.TabPage();
          this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
          this.gbLiveStart = new System.Windows.Forms.GroupBox();
          this.label25 = new System.Windows.Forms.Label();
          this.pnClock = new System.Windows.Forms.Panel();
          this.lbStartTimer = new System.Windows.Forms.Label();
          this.btSync = new System.Windows.Forms.Button();
          this.lbRaceStart = new System.Windows.Forms.Label();
          this.tbPostponeMsg = new System.Windows.Forms.TextBox();
          this.label27 = new System.Windows.Forms.Label();
          this.nudDelayMins = new System.Windows.Forms.NumericUpDown();
          this.label20 = new System.Windows.Forms.Label();
          this.label22 = new System.Windows.Forms.Label();
          this.nudStartInMins = new System.Windows.Forms.NumericUpDown();
          this.btPostpone = new System.Windows.Forms.Button();
          this.btDelayBy = new System.Windows.Forms.Button();
          this.btStartIn = new System.Windows.Forms.Button();
          this.btStartNow = new System.Windows.Forms.Button();
          this.groupBox1 = new System.Windows.Forms.GroupBox();
          this.label26 = new System.Windows.Forms.Label();
          this.lbPublishData = new System.Windows.Forms.Label();
          this.btClearPublish = new System.Windows.Forms.Button();
          this.cbRaceOnly = new System.Windows.Forms.CheckBox();
          this.cbHidden = new System.Windows.Forms.CheckBox();
          this.gbSchedule = new System.Windows.Forms.GroupBox();
          this.lbSchedule = new System.Windows.Forms.LinkLabel();
          this.btManageSchedule = new System.Windows.Forms.Button();
          this.lbTitle = new System.Windows.Forms.Label();
          this.flowLayoutPanel2 = new System.Windows.Forms.FlowLayoutPanel();
          this.btSaveEvent = new System.Windows.Forms.Button();
          this.btPublish = new System.Windows.Forms.Button();
          this.tteditRace = new System.Windows.Forms.ToolTip(this.components);
          this.tlpMain.SuspendLayout();
          this.tabControl.SuspendLayout();
          this.startTab.SuspendLayout();
          this.tlpStart.SuspendLayout();
          ((System.ComponentModel.ISupportInitialize)(this.nudNumStarts)).BeginInit();
          ((System.ComponentModel.ISupportInitialize)(this.nudSplitBeforeStart)).BeginInit();
          this.flpStartTime.SuspendLayout();
          this.courseTab.SuspendLayout();
          this.tlpCourse.SuspendLayout();
          this.flowLayoutPanel3.SuspendLayout();
          this.tlpLatLon.SuspendLayout();
          this.flowLayoutPanel6.SuspendLayout();
          this.tracksTab.SuspendLayout();
          this.flpTracksParent.SuspendLayout();
          this.tlpTracks.SuspendLayout();
          this.flowLayoutPanel4.SuspendLayout();
          this.flowLayoutPanel5.SuspendLayout();
          this.flowLayoutPanel9.SuspendLayout();
          this.gbHandicapData.SuspendLayout();
          this.optionsTab.SuspendLayout();
          this.tlpOptions.SuspendLayout();
          this.flowLayoutPanel1.SuspendLayout();
          ((System.ComponentModel.ISupportInitialize)(this.nudWindSpeed)).BeginInit();
          this.publishTab.SuspendLayout();
          this.tableLayoutPanel1.SuspendLayout();
          this.gbLiveStart.SuspendLayout();
          this.pnClock.SuspendLayout();
          ((System.ComponentModel.ISupportInitialize)(this.nudDelayMins)).BeginInit();
          ((System.ComponentModel.ISupportInitialize)(this.nudStartInMins)).BeginInit();
          this.groupBox1.SuspendLayout();
          this.gbSchedule.SuspendLayout();
          this.flowLayoutPanel2.SuspendLayout();
          this.SuspendLayout();
          // 
          // tlpMain
          // 
          this.tlpMain.ColumnCount = 1;
          this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
          this.tlpMain.Controls.Add(this.tabControl, 0, 1);
          this.tlpMain.Controls.Add(this.lbTitle, 0, 0);
          this.tlpMain.Controls.Add(this.flowLayoutPanel2, 0, 2);
          this.tlpMain.Dock = System.Windows.Forms.DockStyle.Fill;
          this.tlpMain.Location = new System.Drawing.Point(0, 0);
          this.tlpMain.Margin = new System.Windows.Forms.Padding(0);
          this.tlpMain.Name = "tlpMain";
          this.tlpMain.RowCount = 3;
          this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
          this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
          this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
          this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
          this.tlpMain.Size = new System.Drawing.Size(380, 500);
          this.tlpMain.TabIndex = 0;
          // 
          // tabControl
          // 
          this.tabControl.Controls.Add(this.startTab);
          this.tabControl.Controls.Add(this.courseTab);
          this.tabControl.Controls.Add(this.tracksTab);
          this.tabControl.Controls.Add(this.optionsTab);
          this.tabControl.Controls.Add(this.publishTab);
          this.tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
          this.tabControl.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
          this.tabControl.HotTrack = true;
          this.tabControl.ItemSize = new System.Drawing.Size(83, 26);
          this.tabControl.Location = new System.Drawing.Point(0, 33);
          this.tabControl.Margin = new System.Windows.Forms.Padding(0, 3, 0, 0);
          this.tabControl.Name = "tabControl";
          this.tabControl.SelectedIndex = 0;
          this.tabControl.Size = new System.Drawing.Size(380, 437);
          this.tabControl.TabIndex = 0;
          this.tabControl.SelectedIndexChanged += new System.EventHandler(this.tabControl_SelectedIndexChanged);
          // 
          // startTab
          // 
          this.startTab.Controls.Add(this.tlpStart);
          this.startTab.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
          this.startTab.Location = new System.Drawing.Point(4, 30);
          this.startTab.Name = "startTab";
          this.startTab.Padding = new System.Windows.Forms.Padding(6);
          this.startTab.Size = new System.Drawing.Size(372, 403);
          this.startTab.TabIndex = 0;
          this.startTab.Text = "Start";
          this.startTab.UseVisualStyleBackColor = true;
          // 
          // tlpStart
          // 
          this.tlpStart.ColumnCount = 3;
          this.tlpStart.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 110F));
          this.tlpStart.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 65F));
          this.tlpStart.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
          this.tlpStart.Controls.Add(this.lbFinishOnStation, 0, 7);
          this.tlpStart.Controls.Add(this.label21, 2, 2);
          this.tlpStart.Controls.Add(this.label1, 0, 2);
          this.tlpStart.Controls.Add(this.lbNumStarts, 0, 9);
          this.tlpStart.Controls.Add(this.nudNumStarts, 1, 9);
          this.tlpStart.Controls.Add(this.cbMultipleStarts, 0, 8);
          this.tlpStart.Controls.Add(this.label5, 1, 5);
          this.tlpStart.Controls.Add(this.btSetStart, 2, 4);
          this.tlpStart.Controls.Add(this.tbStartTime, 1, 4);
          this.tlpStart.Controls.Add(this.timeSplitter, 0, 1);
          this.tlpStart.Controls.Add(this.nudSplitBeforeStart, 1, 2);
          this.tlpStart.Controls.Add(this.lbRaceDate, 0, 0);
          this.tlpStart.Controls.Add(this.cbFinishOnStationTime, 0, 6);
          this.tlpStart.Controls.Add(this.tbFinishOnStation, 1, 7);
          this.tlpStart.Controls.Add(this.lbFinishOnStationHelp, 2, 7);
          this.tlpStart.Controls.Add(this.lbMultipleStarts, 2, 10);
          this.tlpStart.Controls.Add(this.flpStartTime, 0, 4);
          this.tlpStart.Controls.Add(this.cbFreeStart, 0, 10);
          this.tlpStart.Dock = System.Windows.Forms.DockStyle.Fill;
          this.tlpStart.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
          this.tlpStart.Location = new System.Drawing.Point(6, 6);
          this.tlpStart.Margin = new System.Windows.Forms.Padding(0);
          this.tlpStart.Name = "tlpStart";
          this.tlpStart.RowCount = 11;
          this.tlpStart.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
          this.tlpStart.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 96F));
          this.tlpStart.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
          this.tlpStart.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 5F));
          this.tlpStart.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
          this.tlpStart.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 50F));
          this.tlpStart.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
          this.tlpStart.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
          this.tlpStart.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
          this.tlpStart.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
          this.tlpStart.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
          this.tlpStart.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
          this.tlpStart.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
          this.tlpStart.Size = new System.Drawing.Size(360, 391);
          this.tlpStart.TabIndex = 0;
          // 
          // lbFinishOnStation
          // 
          this.lbFinishOnStation.AutoSize = true;
          this.lbFinishOnStation.Dock = System.Windows.Forms.DockStyle.Fill;
          this.lbFinishOnStation.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
          this.lbFinishOnStation.Location = new System.Drawing.Point(3, 261);
          this.lbFinishOnStation.Name = "lbFinishOnStation";
          this.lbFinishOnStation.Size = new System.Drawing.Size(104, 30);
          this.lbFinishOnStation.TabIndex = 64;
          this.lbFinishOnStation.Text = "On-Station Time:";
          this.lbFinishOnStation.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
          // 
          // label21
          // 
          this.label21.AutoSize = true;
          this.label21.Dock = System.Windows.Forms.DockStyle.Left;
          this.label21.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.75F);
          this.label21.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
          this.label21.Location = new System.Drawing.Point(178, 126);
          this.label21.Name = "label21";
          this.label21.Size = new System.Drawing.Size(126, 25);
          this.label21.TabIndex = 57;
          this.label21.Text = "minutes before race start.";
          this.label21.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
          // 
          // label1
          // 
          this.label1.AutoSize = true;
          this.label1.Dock = System.Windows.Forms.DockStyle.Right;
          this.label1.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
          this.label1.Location = new System.Drawing.Point(23, 126);
          this.label1.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
          this.label1.Name = "label1";
          this.label1.Size = new System.Drawing.Size(87, 25);
          this.label1.TabIndex = 56;
          this.label1.Text = "Commence track";
          this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
          // 
          // lbNumStarts
          // 
          this.lbNumStarts.AutoSize = true;
          this.lbNumStarts.Dock = System.Windows.Forms.DockStyle.Fill;
          this.lbNumStarts.Location = new System.Drawing.Point(3, 316);
          this.lbNumStarts.Name = "lbNumStarts";
          this.lbNumStarts.Size = new System.Drawing.Size(104, 30);
          this.lbNumStarts.TabIndex = 48;
          this.lbNumStarts.Text = "Number of starts:";
          this.lbNumStarts.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
          // 
          // nudNumStarts
          // 
          this.nudNumStarts.Dock = System.Windows.Forms.DockStyle.Fill;
          this.nudNumStarts.Location = new System.Drawing.Point(113, 319);
          this.nudNumStarts.Maximum = new decimal(new int[] {
            20,
            0,
            0,
            0});
          this.nudNumStarts.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
          this.nudNumStarts.Name = "nudNumStarts";
          this.nudNumStarts.Size = new System.Drawing.Size(59, 20);
          this.nudNumStarts.TabIndex = 4;
          this.nudNumStarts.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
          this.nudNumStarts.ValueChanged += new System.EventHandler(this.nudNumStarts_ValueChanged);
          // 
          // cbMultipleStarts
          // 
          this.cbMultipleStarts.AutoSize = true;
          this.tlpStart.SetColumnSpan(this.cbMultipleStarts, 3);
          this.cbMultipleStarts.Dock = System.Windows.Forms.DockStyle.Fill;
          this.cbMultipleStarts.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
          this.cbMultipleStarts.Location = new System.Drawing.Point(3, 294);
          this.cbMultipleStarts.Name = "cbMultipleStarts";
          this.cbMultipleStarts.Size = new System.Drawing.Size(354, 19);
          this.cbMultipleStarts.TabIndex = 3;
          this.cbMultipleStarts.Text = "Multiple start times (Boats get allocated to a start)";
          this.cbMultipleStarts.UseVisualStyleBackColor = true;
          this.cbMultipleStarts.CheckedChanged += new System.EventHandler(this.cbMultipleStarts_CheckedChanged);
          // 
          // label5
          // 
          this.label5.AutoSize = true;
          this.tlpStart.SetColumnSpan(this.label5, 2);
          this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.25F);
          this.label5.ForeColor = System.Drawing.Color.Gray;
          this.label5.Location = new System.Drawing.Point(113, 186);
          this.label5.Name = "label5";
          this.label5.Padding = new System.Windows.Forms.Padding(3);
          this.label5.Size = new System.Drawing.Size(244, 45);
          this.label5.TabIndex = 45;
          this.label5.Text = "Type in the Start Time (HH:MM:SS)\r\nOr move the boat in the main window to the poin" +
    "t at which the race begins - then click Set. \r\n";
          // 
          // btSetStart
          // 
          this.btSetStart.Dock = System.Windows.Forms.DockStyle.Fill;
          this.btSetStart.Image = global::SelnoRa.View.Properties.Resources.prev;
          this.btSetStart.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
          this.btSetStart.Location = new System.Drawing.Point(178, 159);
          this.btSetStart.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
          this.btSetStart.Name = "btSetStart";
          this.btSetStart.Size = new System.Drawing.Size(182, 24);
          this.btSetStart.TabIndex = 2;
          this.btSetStart.Text = "Set Start";
          this.btSetStart.UseVisualStyleBackColor = true;
          this.btSetStart.Click += new System.EventHandler(this.HandleSetEventStart);
          // 
          // tbStartTime
          // 
          this.tbStartTime.Dock = System.Windows.Forms.DockStyle.Fill;
          this.tbStartTime.Location = new System.Drawing.Point(110, 159);
          this.tbStartTime.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
          this.tbStartTime.Mask = "00:00:00";
          this.tbStartTime.Name = "tbStartTime";
          this.tbStartTime.Size = new System.Drawing.Size(62, 20);
          this.tbStartTime.TabIndex = 1;
          this.tbStartTime.Leave += new System.EventHandler(this.HandleEventStartTextLeave);
          // 
          // timeSplitter
          // 
          this.timeSplitter.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
          this.timeSplitter.BackColor = System.Drawing.Color.Transparent;
          this.timeSplitter.BindFirstSegmentMinutes = false;
          this.tlpStart.SetColumnSpan(this.timeSplitter, 3);
          this.timeSplitter.DataColor = System.Drawing.Color.White;
          this.timeSplitter.DataSpan = System.TimeSpan.Parse("00:00:00");
          this.timeSplitter.DataStart = System.TimeSpan.Parse("00:00:00");
          this.timeSplitter.DefaultSpacing = System.TimeSpan.Parse("00:10:00");
          this.timeSplitter.Dock = System.Windows.Forms.DockStyle.Fill;
          this.timeSplitter.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
          this.timeSplitter.HasData = true;
          this.timeSplitter.InnerSegmentsFixed = true;
          this.timeSplitter.Location = new System.Drawing.Point(3, 33);
          this.timeSplitter.MinSpacing = System.TimeSpan.Parse("00:05:00");
          this.timeSplitter.Name = "timeSplitter";
          this.timeSplitter.RefDate = new System.DateTime(2015, 11, 29, 0, 0, 0, 0);
          this.timeSplitter.SegmentColor = System.Drawing.Color.IndianRed;
          this.timeSplitter.SegmentCount = 3;
          this.timeSplitter.SegSpan = System.TimeSpan.Parse("01:00:00");
          this.timeSplitter.SegStart = System.TimeSpan.Parse("12:00:00");
          this.timeSplitter.Size = new System.Drawing.Size(354, 90);
          this.timeSplitter.StartDate = new System.DateTime(2015, 11, 29, 0, 0, 0, 0);
          this.timeSplitter.TabIndex = 0;
          this.timeSplitter.TabStop = false;
          this.timeSplitter.ViewSpan = System.TimeSpan.Parse("01:40:00");
          this.timeSplitter.ViewStart = System.TimeSpan.Parse("12:00:00");
          // 
          // nudSplitBeforeStart
          // 
          this.nudSplitBeforeStart.Location = new System.Drawing.Point(113, 129);
          this.nudSplitBeforeStart.Maximum = new decimal(new int[] {
            30,
            0,
            0,
            0});
          this.nudSplitBeforeStart.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
          this.nudSplitBeforeStart.Name = "nudSplitBeforeStart";
          this.nudSplitBeforeStart.Size = new System.Drawing.Size(59, 20);
          this.nudSplitBeforeStart.TabIndex = 55;
          this.nudSplitBeforeStart.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
          this.nudSplitBeforeStart.ValueChanged += new System.EventHandler(this.nudSplitBeforeStart_ValueChanged);
          // 
          // lbRaceDate
          // 
          this.lbRaceDate.AutoSize = true;
          this.tlpStart.SetColumnSpan(this.lbRaceDate, 3);
          this.lbRaceDate.Dock = System.Windows.Forms.DockStyle.Fill;
          this.lbRaceDate.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
          this.lbRaceDate.Location = new System.Drawing.Point(3, 0);
          this.lbRaceDate.Name = "lbRaceDate";
          this.lbRaceDate.Size = new System.Drawing.Size(354, 30);
          this.lbRaceDate.TabIndex = 60;
          this.lbRaceDate.Text = "Saturday March 3, 2012";
          this.lbRaceDate.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
          // 
          // cbFinishOnStationTime
          // 
          this.cbFinishOnStationTime.AutoSize = true;
          this.tlpStart.SetColumnSpan(this.cbFinishOnStationTime, 2);
          this.cbFinishOnStationTime.Location = new System.Drawing.Point(3, 239);
          this.cbFinishOnStationTime.Name = "cbFinishOnStationTime";
          this.cbFinishOnStationTime.Size = new System.Drawing.Size(151, 17);
          this.cbFinishOnStationTime.TabIndex = 61;
          this.cbFinishOnStationTime.Text = "Set Finish On-Station Time";
          this.cbFinishOnStationTime.UseVisualStyleBackColor = true;
          this.cbFinishOnStationTime.CheckedChanged += new System.EventHandler(this.cbFinishOnStationTime_CheckedChanged);
          // 
          // tbFinishOnStation
          // 
          this.tbFinishOnStation.Dock = System.Windows.Forms.DockStyle.Fill;
          this.tbFinishOnStation.Location = new System.Drawing.Point(110, 264);
          this.tbFinishOnStation.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
          this.tbFinishOnStation.Mask = "00:00:00";
          this.tbFinishOnStation.Name = "tbFinishOnStation";
          this.tbFinishOnStation.Size = new System.Drawing.Size(62, 20);
          this.tbFinishOnStation.TabIndex = 62;
          this.tbFinishOnStation.Leave += new System.EventHandler(this.HandleFinishOnStationTextLeave);
          // 
          // lbFinishOnStationHelp
          // 
          this.lbFinishOnStationHelp.AutoSize = true;
          this.lbFinishOnStationHelp.Dock = System.Windows.Forms.DockStyle.Fill;
          this.lbFinishOnStationHelp.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
          this.lbFinishOnStationHelp.ForeColor = System.Drawing.Color.Gray;
          this.lbFinishOnStationHelp.Location = new System.Drawing.Point(178, 261);
          this.lbFinishOnStationHelp.Name = "lbFinishOnStationHelp";
          this.lbFinishOnStationHelp.Size = new System.Drawing.Size(179, 30);
          this.lbFinishOnStationHelp.TabIndex = 63;
          this.lbFinishOnStationHelp.Text = "Boats cannot finish before this time.";
          this.lbFinishOnStationHelp.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
          // 
          // lbMultipleStarts
          // 
          this.lbMultipleStarts.AutoSize = true;
          this.lbMultipleStarts.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.25F);
          this.lbMultipleStarts.ForeColor = System.Drawing.Color.Gray;
          this.lbMultipleStarts.Location = new System.Drawing.Point(3, 376);
          this.lbMultipleStarts.Name = "lbMultipleStarts";
          this.lbMultipleStarts.Padding = new System.Windows.Forms.Padding(3);
          this.tlpStart.SetRowSpan(this.lbMultipleStarts, 2);
          this.lbMultipleStarts.Size = new System.Drawing.Size(6, 19);
          this.lbMultipleStarts.TabIndex = 49;
          // 
          // flpStartTime
          // 
          this.flpStartTime.Controls.Add(this.lbStart);
          this.flpStartTime.Controls.Add(this.cmbSelectStart);
          this.flpStartTime.Location = new System.Drawing.Point(0, 156);
          this.flpStartTime.Margin = new System.Windows.Forms.Padding(0);
          this.flpStartTime.Name = "flpStartTime";
          this.flpStartTime.RightToLeft = System.Windows.Forms.RightToLeft.No;
          this.flpStartTime.Size = new System.Drawing.Size(110, 30);
          this.flpStartTime.TabIndex = 65;
          // 
          // lbStart
          // 
          this.lbStart.AutoSize = true;
          this.lbStart.Dock = System.Windows.Forms.DockStyle.Fill;
          this.lbStart.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
          this.lbStart.Location = new System.Drawing.Point(3, 6);
          this.lbStart.Margin = new System.Windows.Forms.Padding(3, 6, 3, 3);
          this.lbStart.Name = "lbStart";
          this.lbStart.RightToLeft = System.Windows.Forms.RightToLeft.No;
          this.lbStart.Size = new System.Drawing.Size(69, 13);
          this.lbStart.TabIndex = 58;
          this.lbStart.Text = "Start Time:";
          this.lbStart.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
          // 
          // cmbSelectStart
          // 
          this.cmbSelectStart.Dock = System.Windows.Forms.DockStyle.Right;
          this.cmbSelectStart.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
          this.cmbSelectStart.FormattingEnabled = true;
          this.cmbSelectStart.Location = new System.Drawing.Point(78, 3);
          this.cmbSelectStart.Name = "cmbSelectStart";
          this.cmbSelectStart.Size = new System.Drawing.Size(26, 21);
          this.cmbSelectStart.TabIndex = 0;
          this.cmbSelectStart.SelectedIndexChanged += new System.EventHandler(this.cmbNumStarts_SelectedIndexChanged);
          // 
          // cbFreeStart
          // 
          this.cbFreeStart.AutoSize = true;
          this.tlpStart.SetColumnSpan(this.cbFreeStart, 3);
          this.cbFreeStart.Dock = System.Windows.Forms.DockStyle.Fill;
          this.cbFreeStart.Location = new System.Drawing.Point(3, 349);
          this.cbFreeStart.Name = "cbFreeStart";
          this.cbFreeStart.Size = new System.Drawing.Size(354, 24);
          this.cbFreeStart.TabIndex = 66;
          this.cbFreeStart.Text = "Open Start (Boats start when they wish after scheduled start)";
          this.cbFreeStart.UseVisualStyleBackColor = true;
          this.cbFreeStart.CheckedChanged += new System.EventHandler(this.cbFreeStart_CheckedChanged);
          // 
          // courseTab
          // 
          this.courseTab.Controls.Add(this.tlpCourse);
          this.courseTab.Location = new System.Drawing.Point(4, 30);
          this.courseTab.Name = "courseTab";
          this.courseTab.Padding = new System.Windows.Forms.Padding(6);
          this.courseTab.Size = new System.Drawing.Size(372, 403);
          this.courseTab.TabIndex = 1;
          this.courseTab.Text = "Course & Marks";
          this.courseTab.UseVisualStyleBackColor = true;
          // 
          // tlpCourse
          // 
          this.tlpCourse.ColumnCount = 3;
          this.tlpCourse.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 60F));
          this.tlpCourse.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
          this.tlpCourse.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 59F));
          this.tlpCourse.Controls.Add(this.label12, 1, 4);
          this.tlpCourse.Controls.Add(this.flowLayoutPanel3, 1, 7);
          this.tlpCourse.Controls.Add(this.tlpLatLon, 1, 8);
          this.tlpCourse.Controls.Add(this.cbFinishAtStart, 1, 6);
          this.tlpCourse.Controls.Add(this.lvMarks, 1, 5);
          this.tlpCourse.Controls.Add(this.lbCourseHint, 1, 3);
          this.tlpCourse.Controls.Add(this.btSetCourse, 2, 2);
          this.tlpCourse.Controls.Add(this.label6, 0, 2);
          this.tlpCourse.Controls.Add(this.label2, 0, 4);
          this.tlpCourse.Controls.Add(this.cmbCourse, 1, 2);
          this.tlpCourse.Controls.Add(this.cmbEventType, 1, 1);
          this.tlpCourse.Controls.Add(this.lbCourseType, 0, 1);
          this.tlpCourse.Controls.Add(this.flowLayoutPanel6, 1, 0);
          this.tlpCourse.Dock = System.Windows.Forms.DockStyle.Fill;
          this.tlpCourse.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
          this.tlpCourse.Location = new System.Drawing.Point(6, 6);
          this.tlpCourse.Margin = new System.Windows.Forms.Padding(0, 6, 0, 0);
          this.tlpCourse.Name = "tlpCourse";
          this.tlpCourse.RowCount = 9;
          this.tlpCourse.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
          this.tlpCourse.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
          this.tlpCourse.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
          this.tlpCourse.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
          this.tlpCourse.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
          this.tlpCourse.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
          this.tlpCourse.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
          this.tlpCourse.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
          this.tlpCourse.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 88F));
          this.tlpCourse.Size = new System.Drawing.Size(360, 391);
          this.tlpCourse.TabIndex = 0;
          // 
          // label12
          // 
          this.label12.AutoSize = true;
          this.tlpCourse.SetColumnSpan(this.label12, 2);
          this.label12.Dock = System.Windows.Forms.DockStyle.Bottom;
          this.label12.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.25F);
          this.label12.ForeColor = System.Drawing.Color.Gray;
          this.label12.Location = new System.Drawing.Point(63, 137);
          this.label12.Name = "label12";
          this.label12.Size = new System.Drawing.Size(294, 13);
          this.label12.TabIndex = 54;
          this.label12.Text = "Select a mark and click in map to lay. ";
          this.label12.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
          // 
          // flowLayoutPanel3
          // 
          this.flowLayoutPanel3.Controls.Add(this.rbGateA);
          this.flowLayoutPanel3.Controls.Add(this.rbGateCenter);
          this.flowLayoutPanel3.Controls.Add(this.rbGateB);
          this.flowLayoutPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
          this.flowLayoutPanel3.Location = new System.Drawing.Point(60, 279);
          this.flowLayoutPanel3.Margin = new System.Windows.Forms.Padding(0);
          this.flowLayoutPanel3.Name = "flowLayoutPanel3";
          this.flowLayoutPanel3.Size = new System.Drawing.Size(241, 24);
          this.flowLayoutPanel3.TabIndex = 53;
          // 
          // rbGateA
          // 
          this.rbGateA.AutoSize = true;
          this.rbGateA.Location = new System.Drawing.Point(3, 3);
          this.rbGateA.Name = "rbGateA";
          this.rbGateA.Size = new System.Drawing.Size(58, 17);
          this.rbGateA.TabIndex = 29;
          this.rbGateA.TabStop = true;
          this.rbGateA.Text = "Gate A";
          this.rbGateA.UseVisualStyleBackColor = true;
          this.rbGateA.Click += new System.EventHandler(this.HandleRadioButtonClick);
          // 
          // rbGateCenter
          // 
          this.rbGateCenter.AutoSize = true;
          this.rbGateCenter.Location = new System.Drawing.Point(67, 3);
          this.rbGateCenter.Name = "rbGateCenter";
          this.rbGateCenter.Size = new System.Drawing.Size(56, 17);
          this.rbGateCenter.TabIndex = 29;
          this.rbGateCenter.TabStop = true;
          this.rbGateCenter.Text = "Center";
          this.rbGateCenter.UseVisualStyleBackColor = true;
          this.rbGateCenter.Click += new System.EventHandler(this.HandleRadioButtonClick);
          // 
          // rbGateB
          // 
          this.rbGateB.AutoSize = true;
          this.rbGateB.Location = new System.Drawing.Point(129, 3);
          this.rbGateB.Name = "rbGateB";
          this.rbGateB.Size = new System.Drawing.Size(58, 17);
          this.rbGateB.TabIndex = 29;
          this.rbGateB.TabStop = true;
          this.rbGateB.Text = "Gate B";
          this.rbGateB.UseVisualStyleBackColor = true;
          this.rbGateB.Click += new System.EventHandler(this.HandleRadioButtonClick);
          // 
          // tlpLatLon
          // 
          this.tlpLatLon.ColumnCount = 3;
          this.tlpCourse.SetColumnSpan(this.tlpLatLon, 2);
          this.tlpLatLon.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
          this.tlpLatLon.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
          this.tlpLatLon.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 59F));
          this.tlpLatLon.Controls.Add(this.tbBrngTurn, 1, 3);
          this.tlpLatLon.Controls.Add(this.tbDistTurn, 0, 3);
          this.tlpLatLon.Controls.Add(this.label10, 1, 0);
          this.tlpLatLon.Controls.Add(this.tbMarkLat, 0, 1);
          this.tlpLatLon.Controls.Add(this.tbMarkLon, 1, 1);
          this.tlpLatLon.Controls.Add(this.label11, 0, 0);
          this.tlpLatLon.Controls.Add(this.btApplyLatLon, 2, 1);
          this.tlpLatLon.Controls.Add(this.lbDistTurn, 0, 2);
          this.tlpLatLon.Controls.Add(this.lbBrngTurn, 1, 2);
          this.tlpLatLon.Controls.Add(this.btApplyDistBrng, 2, 3);
          this.tlpLatLon.Dock = System.Windows.Forms.DockStyle.Fill;
          this.tlpLatLon.Location = new System.Drawing.Point(60, 303);
          this.tlpLatLon.Margin = new System.Windows.Forms.Padding(0);
          this.tlpLatLon.Name = "tlpLatLon";
          this.tlpLatLon.RowCount = 4;
          this.tlpLatLon.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 18F));
          this.tlpLatLon.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
          this.tlpLatLon.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 18F));
          this.tlpLatLon.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
          this.tlpLatLon.Size = new System.Drawing.Size(300, 88);
          this.tlpLatLon.TabIndex = 52;
          // 
          // tbBrngTurn
          // 
          this.tbBrngTurn.Dock = System.Windows.Forms.DockStyle.Fill;
          this.tbBrngTurn.Location = new System.Drawing.Point(126, 65);
          this.tbBrngTurn.Margin = new System.Windows.Forms.Padding(6, 3, 6, 3);
          this.tbBrngTurn.Name = "tbBrngTurn";
          this.tbBrngTurn.Size = new System.Drawing.Size(108, 20);
          this.tbBrngTurn.TabIndex = 43;
          // 
          // tbDistTurn
          // 
          this.tbDistTurn.Dock = System.Windows.Forms.DockStyle.Fill;
          this.tbDistTurn.Location = new System.Drawing.Point(6, 65);
          this.tbDistTurn.Margin = new System.Windows.Forms.Padding(6, 3, 6, 3);
          this.tbDistTurn.Name = "tbDistTurn";
          this.tbDistTurn.Size = new System.Drawing.Size(108, 20);
          this.tbDistTurn.TabIndex = 42;
          // 
          // label10
          // 
          this.label10.AutoSize = true;
          this.label10.Dock = System.Windows.Forms.DockStyle.Bottom;
          this.label10.Location = new System.Drawing.Point(123, 5);
          this.label10.Name = "label10";
          this.label10.Size = new System.Drawing.Size(114, 13);
          this.label10.TabIndex = 38;
          this.label10.Text = "Longitude:";
          // 
          // tbMarkLat
          // 
          this.tbMarkLat.Dock = System.Windows.Forms.DockStyle.Fill;
          this.tbMarkLat.Location = new System.Drawing.Point(6, 21);
          this.tbMarkLat.Margin = new System.Windows.Forms.Padding(6, 3, 6, 3);
          this.tbMarkLat.Name = "tbMarkLat";
          this.tbMarkLat.Size = new System.Drawing.Size(108, 20);
          this.tbMarkLat.TabIndex = 26;
          // 
          // tbMarkLon
          // 
          this.tbMarkLon.Dock = System.Windows.Forms.DockStyle.Fill;
          this.tbMarkLon.Location = new System.Drawing.Point(126, 21);
          this.tbMarkLon.Margin = new System.Windows.Forms.Padding(6, 3, 6, 3);
          this.tbMarkLon.Name = "tbMarkLon";
          this.tbMarkLon.Size = new System.Drawing.Size(108, 20);
          this.tbMarkLon.TabIndex = 27;
          // 
          // label11
          // 
          this.label11.AutoSize = true;
          this.label11.Dock = System.Windows.Forms.DockStyle.Bottom;
          this.label11.Location = new System.Drawing.Point(3, 5);
          this.label11.Name = "label11";
          this.label11.Size = new System.Drawing.Size(114, 13);
          this.label11.TabIndex = 34;
          this.label11.Text = "Latitude:";
          // 
          // btApplyLatLon
          // 
          this.btApplyLatLon.Location = new System.Drawing.Point(243, 21);
          this.btApplyLatLon.Margin = new System.Windows.Forms.Padding(3, 3, 3, 1);
          this.btApplyLatLon.Name = "btApplyLatLon";
          this.btApplyLatLon.Size = new System.Drawing.Size(53, 22);
          this.btApplyLatLon.TabIndex = 28;
          this.btApplyLatLon.Text = "Apply";
          this.btApplyLatLon.UseVisualStyleBackColor = true;
          this.btApplyLatLon.Click += new System.EventHandler(this.HandleApplyLatLon);
          // 
          // lbDistTurn
          // 
          this.lbDistTurn.AutoSize = true;
          this.lbDistTurn.Dock = System.Windows.Forms.DockStyle.Bottom;
          this.lbDistTurn.Location = new System.Drawing.Point(3, 49);
          this.lbDistTurn.Name = "lbDistTurn";
          this.lbDistTurn.Size = new System.Drawing.Size(114, 13);
          this.lbDistTurn.TabIndex = 39;
          this.lbDistTurn.Text = "Distance:";
          // 
          // lbBrngTurn
          // 
          this.lbBrngTurn.AutoSize = true;
          this.lbBrngTurn.Dock = System.Windows.Forms.DockStyle.Bottom;
          this.lbBrngTurn.Location = new System.Drawing.Point(123, 49);
          this.lbBrngTurn.Name = "lbBrngTurn";
          this.lbBrngTurn.Size = new System.Drawing.Size(114, 13);
          this.lbBrngTurn.TabIndex = 40;
          this.lbBrngTurn.Text = "Bearing:";
          // 
          // btApplyDistBrng
          // 
          this.btApplyDistBrng.Location = new System.Drawing.Point(243, 65);
          this.btApplyDistBrng.Margin = new System.Windows.Forms.Padding(3, 3, 3, 1);
          this.btApplyDistBrng.Name = "btApplyDistBrng";
          this.btApplyDistBrng.Size = new System.Drawing.Size(54, 22);
          this.btApplyDistBrng.TabIndex = 41;
          this.btApplyDistBrng.Text = "Apply";
          this.btApplyDistBrng.UseVisualStyleBackColor = true;
          this.btApplyDistBrng.Click += new System.EventHandler(this.HandleApplyDistBrng);
          // 
          // cbFinishAtStart
          // 
          this.cbFinishAtStart.AutoSize = true;
          this.cbFinishAtStart.Dock = System.Windows.Forms.DockStyle.Fill;
          this.cbFinishAtStart.Location = new System.Drawing.Point(63, 258);
          this.cbFinishAtStart.Name = "cbFinishAtStart";
          this.cbFinishAtStart.Size = new System.Drawing.Size(235, 18);
          this.cbFinishAtStart.TabIndex = 25;
          this.cbFinishAtStart.Text = "Finish through the start line";
          this.cbFinishAtStart.UseVisualStyleBackColor = true;
          this.cbFinishAtStart.CheckedChanged += new System.EventHandler(this.cbFinishAtStart_CheckedChanged);
          // 
          // lvMarks
          // 
          this.lvMarks.Alignment = System.Windows.Forms.ListViewAlignment.Default;
          this.lvMarks.AutoArrange = false;
          this.tlpCourse.SetColumnSpan(this.lvMarks, 2);
          this.lvMarks.Dock = System.Windows.Forms.DockStyle.Fill;
          this.lvMarks.ForeColor = System.Drawing.SystemColors.WindowText;
          this.lvMarks.HideSelection = false;
          this.lvMarks.LargeImageList = this.MarkImages;
          this.lvMarks.Location = new System.Drawing.Point(63, 153);
          this.lvMarks.MultiSelect = false;
          this.lvMarks.Name = "lvMarks";
          this.lvMarks.Size = new System.Drawing.Size(294, 99);
          this.lvMarks.SmallImageList = this.MarkImages;
          this.lvMarks.TabIndex = 24;
          this.lvMarks.UseCompatibleStateImageBehavior = false;
          this.lvMarks.View = System.Windows.Forms.View.List;
          this.lvMarks.ItemSelectionChanged += new System.Windows.Forms.ListViewItemSelectionChangedEventHandler(this.HandleSelectedMarkChanged);
          this.lvMarks.Click += new System.EventHandler(this.HandleLayMark);
          // 
          // MarkImages
          // 
          this.MarkImages.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("MarkImages.ImageStream")));
          this.MarkImages.TransparentColor = System.Drawing.Color.Transparent;
          this.MarkImages.Images.SetKeyName(0, "StartBoat.bmp");
          this.MarkImages.Images.SetKeyName(1, "startpin.bmp");
          this.MarkImages.Images.SetKeyName(2, "FinishBoat.bmp");
          this.MarkImages.Images.SetKeyName(3, "finishpin.bmp");
          this.MarkImages.Images.SetKeyName(4, "Mark.bmp");
          this.MarkImages.Images.SetKeyName(5, "GateMark.bmp");
          this.MarkImages.Images.SetKeyName(6, "Hazard.bmp");
          this.MarkImages.Images.SetKeyName(7, "NewHazard.bmp");
          this.MarkImages.Images.SetKeyName(8, "MarkLayTool.bmp");
          this.MarkImages.Images.SetKeyName(9, "MarkMoveTool.bmp");
          // 
          // lbCourseHint
          // 
          this.lbCourseHint.AutoSize = true;
          this.lbCourseHint.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.25F);
          this.lbCourseHint.ForeColor = System.Drawing.Color.Gray;
          this.lbCourseHint.Location = new System.Drawing.Point(63, 90);
          this.lbCourseHint.Name = "lbCourseHint";
          this.lbCourseHint.Size = new System.Drawing.Size(234, 39);
          this.lbCourseHint.TabIndex = 48;
          this.lbCourseHint.Text = "List mark names in rounding sequence, separate with spaces.  Do not include the s" +
    "tart and finish.  Use a dash to define gate marks, e.g: \"2a-2b\".\r\n";
          // 
          // btSetCourse
          // 
          this.btSetCourse.BackColor = System.Drawing.Color.Transparent;
          this.btSetCourse.Dock = System.Windows.Forms.DockStyle.Fill;
          this.btSetCourse.Location = new System.Drawing.Point(304, 63);
          this.btSetCourse.Name = "btSetCourse";
          this.btSetCourse.Size = new System.Drawing.Size(53, 24);
          this.btSetCourse.TabIndex = 22;
          this.btSetCourse.Text = "Apply";
          this.btSetCourse.UseVisualStyleBackColor = false;
          this.btSetCourse.Click += new System.EventHandler(this.HandleSetCourse);
          // 
          // label6
          // 
          this.label6.AutoSize = true;
          this.label6.Dock = System.Windows.Forms.DockStyle.Right;
          this.label6.Location = new System.Drawing.Point(14, 60);
          this.label6.Name = "label6";
          this.label6.Size = new System.Drawing.Size(43, 30);
          this.label6.TabIndex = 33;
          this.label6.Text = "Course:";
          this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
          // 
          // label2
          // 
          this.label2.AutoSize = true;
          this.label2.Dock = System.Windows.Forms.DockStyle.Bottom;
          this.label2.Location = new System.Drawing.Point(3, 137);
          this.label2.Name = "label2";
          this.label2.Size = new System.Drawing.Size(54, 13);
          this.label2.TabIndex = 33;
          this.label2.Text = "Marks:";
          this.label2.TextAlign = System.Drawing.ContentAlignment.BottomRight;
          // 
          // cmbCourse
          // 
          this.cmbCourse.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
          this.cmbCourse.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
          this.cmbCourse.Dock = System.Windows.Forms.DockStyle.Fill;
          this.cmbCourse.FormattingEnabled = true;
          this.cmbCourse.Location = new System.Drawing.Point(63, 63);
          this.cmbCourse.Name = "cmbCourse";
          this.cmbCourse.Size = new System.Drawing.Size(235, 21);
          this.cmbCourse.TabIndex = 55;
          // 
          // cmbEventType
          // 
          this.cmbEventType.BackColor = System.Drawing.Color.WhiteSmoke;
          this.cmbEventType.Dock = System.Windows.Forms.DockStyle.Fill;
          this.cmbEventType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
          this.cmbEventType.FormattingEnabled = true;
          this.cmbEventType.Items.AddRange(new object[] {
            "Yacht Race",
            "Variable Laps Race",
            "Multi-Purpose Race",
            "Navigation Rally"});
          this.cmbEventType.Location = new System.Drawing.Point(63, 33);
          this.cmbEventType.Name = "cmbEventType";
          this.cmbEventType.Size = new System.Drawing.Size(235, 21);
          this.cmbEventType.TabIndex = 56;
          this.cmbEventType.SelectedIndexChanged += new System.EventHandler(this.HandleSelectEventType);
          // 
          // lbCourseType
          // 
          this.lbCourseType.AutoSize = true;
          this.lbCourseType.Dock = System.Windows.Forms.DockStyle.Fill;
          this.lbCourseType.Location = new System.Drawing.Point(3, 30);
          this.lbCourseType.Name = "lbCourseType";
          this.lbCourseType.Size = new System.Drawing.Size(54, 30);
          this.lbCourseType.TabIndex = 57;
          this.lbCourseType.Text = "Type:";
          this.lbCourseType.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
          // 
          // flowLayoutPanel6
          // 
          this.tlpCourse.SetColumnSpan(this.flowLayoutPanel6, 2);
          this.flowLayoutPanel6.Controls.Add(this.btPaste);
          this.flowLayoutPanel6.Controls.Add(this.btCopy);
          this.flowLayoutPanel6.Dock = System.Windows.Forms.DockStyle.Fill;
          this.flowLayoutPanel6.Location = new System.Drawing.Point(60, 0);
          this.flowLayoutPanel6.Margin = new System.Windows.Forms.Padding(0);
          this.flowLayoutPanel6.Name = "flowLayoutPanel6";
          this.flowLayoutPanel6.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
          this.flowLayoutPanel6.Size = new System.Drawing.Size(300, 30);
          this.flowLayoutPanel6.TabIndex = 59;
          // 
          // btPaste
          // 
          this.btPaste.FlatAppearance.BorderColor = System.Drawing.Color.LightGray;
          this.btPaste.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
          this.btPaste.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
          this.btPaste.Location = new System.Drawing.Point(244, 0);
          this.btPaste.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
          this.btPaste.Name = "btPaste";
          this.btPaste.Size = new System.Drawing.Size(53, 23);
          this.btPaste.TabIndex = 59;
          this.btPaste.Text = "Paste";
          this.tteditRace.SetToolTip(this.btPaste, "Replace course and marks for this race with the definition copied to the clipboard" +
        ".");
          this.btPaste.UseVisualStyleBackColor = true;
          this.btPaste.Click += new System.EventHandler(this.btPaste_Click);
          // 
          // btCopy
          // 
          this.btCopy.FlatAppearance.BorderColor = System.Drawing.Color.LightGray;
          this.btCopy.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
          this.btCopy.Location = new System.Drawing.Point(185, 0);
          this.btCopy.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
          this.btCopy.Name = "btCopy";
          this.btCopy.Size = new System.Drawing.Size(53, 23);
          this.btCopy.TabIndex = 58;
          this.btCopy.Text = "Copy";
          this.tteditRace.SetToolTip(this.btCopy, "Copy Course and Marks to an internal clipboard, to be pasted into another race.");
          this.btCopy.UseVisualStyleBackColor = true;
          this.btCopy.Click += new System.EventHandler(this.btCopy_Click);
          // 
          // tracksTab
          // 
          this.tracksTab.Controls.Add(this.flpTracksParent);
          this.tracksTab.Location = new System.Drawing.Point(4, 30);
          this.tracksTab.Name = "tracksTab";
          this.tracksTab.Padding = new System.Windows.Forms.Padding(6);
          this.tracksTab.Size = new System.Drawing.Size(372, 403);
          this.tracksTab.TabIndex = 3;
          this.tracksTab.Text = "Tracks";
          this.tracksTab.UseVisualStyleBackColor = true;
          // 
          // flpTracksParent
          // 
          this.flpTracksParent.Controls.Add(this.btGetRaceTracks);
          this.flpTracksParent.Controls.Add(this.tlpTracks);
          this.flpTracksParent.Dock = System.Windows.Forms.DockStyle.Fill;
          this.flpTracksParent.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
          this.flpTracksParent.Location = new System.Drawing.Point(6, 6);
          this.flpTracksParent.Margin = new System.Windows.Forms.Padding(0);
          this.flpTracksParent.Name = "flpTracksParent";
          this.flpTracksParent.Size = new System.Drawing.Size(360, 391);
          this.flpTracksParent.TabIndex = 1;
          // 
          // btGetRaceTracks
          // 
          this.btGetRaceTracks.Image = global::SelnoRa.View.Properties.Resources.cloudget;
          this.btGetRaceTracks.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
          this.btGetRaceTracks.Location = new System.Drawing.Point(3, 3);
          this.btGetRaceTracks.Name = "btGetRaceTracks";
          this.btGetRaceTracks.Size = new System.Drawing.Size(354, 26);
          this.btGetRaceTracks.TabIndex = 52;
          this.btGetRaceTracks.Text = "Get cloud tracks matching this race";
          this.btGetRaceTracks.UseVisualStyleBackColor = true;
          this.btGetRaceTracks.Click += new System.EventHandler(this.btGetRaceTracks_Click);
          // 
          // tlpTracks
          // 
          this.tlpTracks.ColumnCount = 3;
          this.tlpTracks.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 90F));
          this.tlpTracks.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
          this.tlpTracks.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 80F));
          this.tlpTracks.Controls.Add(this.label7, 0, 0);
          this.tlpTracks.Controls.Add(this.btTrkTools, 2, 0);
          this.tlpTracks.Controls.Add(this.cmbTracks, 1, 0);
          this.tlpTracks.Controls.Add(this.btApplyLengthAllTracks, 2, 5);
          this.tlpTracks.Controls.Add(this.label3, 0, 1);
          this.tlpTracks.Controls.Add(this.label4, 0, 2);
          this.tlpTracks.Controls.Add(this.label8, 0, 3);
          this.tlpTracks.Controls.Add(this.label9, 0, 4);
          this.tlpTracks.Controls.Add(this.label13, 0, 5);
          this.tlpTracks.Controls.Add(this.lbTrkOptionLabel, 0, 6);
          this.tlpTracks.Controls.Add(this.flowLayoutPanel4, 1, 5);
          this.tlpTracks.Controls.Add(this.flowLayoutPanel5, 1, 6);
          this.tlpTracks.Controls.Add(this.cmbColorSelect, 1, 3);
          this.tlpTracks.Controls.Add(this.btApplyCraftAllTracks, 2, 4);
          this.tlpTracks.Controls.Add(this.btTrkCraft, 1, 4);
          this.tlpTracks.Controls.Add(this.tbTrkName, 1, 1);
          this.tlpTracks.Controls.Add(this.tbTrkDetails, 1, 2);
          this.tlpTracks.Controls.Add(this.label15, 0, 7);
          this.tlpTracks.Controls.Add(this.lbOrcRef, 0, 8);
          this.tlpTracks.Controls.Add(this.flowLayoutPanel9, 1, 8);
          this.tlpTracks.Controls.Add(this.gbHandicapData, 1, 7);
          this.tlpTracks.Dock = System.Windows.Forms.DockStyle.Fill;
          this.tlpTracks.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
          this.tlpTracks.Location = new System.Drawing.Point(0, 38);
          this.tlpTracks.Margin = new System.Windows.Forms.Padding(0, 6, 0, 0);
          this.tlpTracks.MinimumSize = new System.Drawing.Size(360, 350);
          this.tlpTracks.Name = "tlpTracks";
          this.tlpTracks.RowCount = 9;
          this.tlpTracks.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
          this.tlpTracks.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
          this.tlpTracks.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
          this.tlpTracks.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
          this.tlpTracks.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
          this.tlpTracks.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
          this.tlpTracks.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
          this.tlpTracks.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 106F));
          this.tlpTracks.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
          this.tlpTracks.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
          this.tlpTracks.Size = new System.Drawing.Size(360, 350);
          this.tlpTracks.TabIndex = 0;
          // 
          // label7
          // 
          this.label7.AutoSize = true;
          this.label7.Dock = System.Windows.Forms.DockStyle.Fill;
          this.label7.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
          this.label7.Location = new System.Drawing.Point(3, 0);
          this.label7.Name = "label7";
          this.label7.Size = new System.Drawing.Size(84, 30);
          this.label7.TabIndex = 0;
          this.label7.Text = "Select Track:";
          this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
          // 
          // btTrkTools
          // 
          this.btTrkTools.Image = global::SelnoRa.View.Properties.Resources.configure;
          this.btTrkTools.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
          this.btTrkTools.Location = new System.Drawing.Point(283, 3);
          this.btTrkTools.Name = "btTrkTools";
          this.btTrkTools.Size = new System.Drawing.Size(74, 23);
          this.btTrkTools.TabIndex = 101;
          this.btTrkTools.Text = "Tools";
          this.btTrkTools.UseVisualStyleBackColor = true;
          this.btTrkTools.Click += new System.EventHandler(this.btTrkTools_Click);
          // 
          // cmbTracks
          // 
          this.cmbTracks.Dock = System.Windows.Forms.DockStyle.Fill;
          this.cmbTracks.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
          this.cmbTracks.FormattingEnabled = true;
          this.cmbTracks.Location = new System.Drawing.Point(93, 3);
          this.cmbTracks.Name = "cmbTracks";
          this.cmbTracks.Size = new System.Drawing.Size(184, 21);
          this.cmbTracks.TabIndex = 30;
          this.cmbTracks.SelectedIndexChanged += new System.EventHandler(this.cmbTracks_SelectedIndexChanged);
          // 
          // btApplyLengthAllTracks
          // 
          this.btApplyLengthAllTracks.Dock = System.Windows.Forms.DockStyle.Fill;
          this.btApplyLengthAllTracks.Location = new System.Drawing.Point(283, 153);
          this.btApplyLengthAllTracks.Name = "btApplyLengthAllTracks";
          this.btApplyLengthAllTracks.RightToLeft = System.Windows.Forms.RightToLeft.No;
          this.btApplyLengthAllTracks.Size = new System.Drawing.Size(74, 24);
          this.btApplyLengthAllTracks.TabIndex = 37;
          this.btApplyLengthAllTracks.Text = "Apply All";
          this.btApplyLengthAllTracks.UseVisualStyleBackColor = true;
          this.btApplyLengthAllTracks.Click += new System.EventHandler(this.btApplyLengthAllTracks_Click);
          // 
          // label3
          // 
          this.label3.AutoSize = true;
          this.label3.Dock = System.Windows.Forms.DockStyle.Fill;
          this.label3.Location = new System.Drawing.Point(3, 30);
          this.label3.Name = "label3";
          this.label3.Size = new System.Drawing.Size(84, 30);
          this.label3.TabIndex = 0;
          this.label3.Text = "Name:";
          this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
          // 
          // label4
          // 
          this.label4.AutoSize = true;
          this.label4.Dock = System.Windows.Forms.DockStyle.Fill;
          this.label4.Location = new System.Drawing.Point(3, 60);
          this.label4.Name = "label4";
          this.label4.Size = new System.Drawing.Size(84, 30);
          this.label4.TabIndex = 0;
          this.label4.Text = "Details:";
          this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
          // 
          // label8
          // 
          this.label8.AutoSize = true;
          this.label8.Dock = System.Windows.Forms.DockStyle.Fill;
          this.label8.Location = new System.Drawing.Point(3, 90);
          this.label8.Name = "label8";
          this.label8.Size = new System.Drawing.Size(84, 30);
          this.label8.TabIndex = 0;
          this.label8.Text = "Color:";
          this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
          // 
          // label9
          // 
          this.label9.AutoSize = true;
          this.label9.Dock = System.Windows.Forms.DockStyle.Fill;
          this.label9.Location = new System.Drawing.Point(3, 120);
          this.label9.Name = "label9";
          this.label9.Size = new System.Drawing.Size(84, 30);
          this.label9.TabIndex = 0;
          this.label9.Text = "Craft:";
          this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
          // 
          // label13
          // 
          this.label13.AutoSize = true;
          this.label13.Dock = System.Windows.Forms.DockStyle.Fill;
          this.label13.Location = new System.Drawing.Point(3, 150);
          this.label13.Name = "label13";
          this.label13.Size = new System.Drawing.Size(84, 30);
          this.label13.TabIndex = 0;
          this.label13.Text = "Length:";
          this.label13.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
          // 
          // lbTrkOptionLabel
          // 
          this.lbTrkOptionLabel.AutoSize = true;
          this.lbTrkOptionLabel.Dock = System.Windows.Forms.DockStyle.Fill;
          this.lbTrkOptionLabel.Location = new System.Drawing.Point(3, 180);
          this.lbTrkOptionLabel.Name = "lbTrkOptionLabel";
          this.lbTrkOptionLabel.Size = new System.Drawing.Size(84, 30);
          this.lbTrkOptionLabel.TabIndex = 0;
          this.lbTrkOptionLabel.Text = "Option:";
          this.lbTrkOptionLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
          // 
          // flowLayoutPanel4
          // 
          this.flowLayoutPanel4.Controls.Add(this.tbTrkLength);
          this.flowLayoutPanel4.Controls.Add(this.lbTrkLengthUnits);
          this.flowLayoutPanel4.Dock = System.Windows.Forms.DockStyle.Fill;
          this.flowLayoutPanel4.Location = new System.Drawing.Point(90, 150);
          this.flowLayoutPanel4.Margin = new System.Windows.Forms.Padding(0);
          this.flowLayoutPanel4.Name = "flowLayoutPanel4";
          this.flowLayoutPanel4.Size = new System.Drawing.Size(190, 30);
          this.flowLayoutPanel4.TabIndex = 3;
          // 
          // tbTrkLength
          // 
          this.tbTrkLength.Location = new System.Drawing.Point(3, 6);
          this.tbTrkLength.Margin = new System.Windows.Forms.Padding(3, 6, 3, 3);
          this.tbTrkLength.MaxLength = 10;
          this.tbTrkLength.Name = "tbTrkLength";
          this.tbTrkLength.Size = new System.Drawing.Size(84, 20);
          this.tbTrkLength.TabIndex = 36;
          this.tbTrkLength.Leave += new System.EventHandler(this.tbTrkLength_Leave);
          // 
          // lbTrkLengthUnits
          // 
          this.lbTrkLengthUnits.AutoSize = true;
          this.lbTrkLengthUnits.Location = new System.Drawing.Point(93, 8);
          this.lbTrkLengthUnits.Margin = new System.Windows.Forms.Padding(3, 8, 3, 3);
          this.lbTrkLengthUnits.Name = "lbTrkLengthUnits";
          this.lbTrkLengthUnits.Size = new System.Drawing.Size(15, 13);
          this.lbTrkLengthUnits.TabIndex = 5;
          this.lbTrkLengthUnits.Text = "m";
          this.lbTrkLengthUnits.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
          // 
          // flowLayoutPanel5
          // 
          this.flowLayoutPanel5.Controls.Add(this.tbTrkOption);
          this.flowLayoutPanel5.Controls.Add(this.lbTrkOptionUnits);
          this.flowLayoutPanel5.Dock = System.Windows.Forms.DockStyle.Fill;
          this.flowLayoutPanel5.Location = new System.Drawing.Point(90, 180);
          this.flowLayoutPanel5.Margin = new System.Windows.Forms.Padding(0);
          this.flowLayoutPanel5.Name = "flowLayoutPanel5";
          this.flowLayoutPanel5.Size = new System.Drawing.Size(190, 30);
          this.flowLayoutPanel5.TabIndex = 4;
          // 
          // tbTrkOption
          // 
          this.tbTrkOption.Location = new System.Drawing.Point(3, 6);
          this.tbTrkOption.Margin = new System.Windows.Forms.Padding(3, 6, 3, 3);
          this.tbTrkOption.MaxLength = 10;
          this.tbTrkOption.Name = "tbTrkOption";
          this.tbTrkOption.Size = new System.Drawing.Size(84, 20);
          this.tbTrkOption.TabIndex = 38;
          this.tbTrkOption.Leave += new System.EventHandler(this.tbTrkOption_Leave);
          // 
          // lbTrkOptionUnits
          // 
          this.lbTrkOptionUnits.AutoSize = true;
          this.lbTrkOptionUnits.Location = new System.Drawing.Point(93, 8);
          this.lbTrkOptionUnits.Margin = new System.Windows.Forms.Padding(3, 8, 3, 3);
          this.lbTrkOptionUnits.Name = "lbTrkOptionUnits";
          this.lbTrkOptionUnits.Size = new System.Drawing.Size(31, 13);
          this.lbTrkOptionUnits.TabIndex = 5;
          this.lbTrkOptionUnits.Text = "Units";
          this.lbTrkOptionUnits.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
          // 
          // cmbColorSelect
          // 
          this.cmbColorSelect.Dock = System.Windows.Forms.DockStyle.Fill;
          this.cmbColorSelect.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
          this.cmbColorSelect.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
          this.cmbColorSelect.FormattingEnabled = true;
          this.cmbColorSelect.Items.AddRange(new object[] {
            "Maroon",
            "Red",
            "Firebrick",
            "LightCoral",
            "Tomato",
            "Coral",
            "OrangeRed",
            "Sienna",
            "Chocolate",
            "Peru",
            "Tan",
            "Orange",
            "DarkKhaki",
            "Olive",
            "GreenYellow",
            "Green",
            "LightGreen",
            "Lime",
            "Yellow",
            "Turquoise",
            "CornflowerBlue",
            "Blue",
            "SlateBlue",
            "Purple",
            "Violet",
            "Orchid",
            "DeepPink",
            "White",
            "Maroon",
            "Red",
            "Firebrick",
            "LightCoral",
            "Tomato",
            "Coral",
            "OrangeRed",
            "Sienna",
            "Chocolate",
            "Peru",
            "Tan",
            "Orange",
            "DarkKhaki",
            "Olive",
            "GreenYellow",
            "Green",
            "LightGreen",
            "Lime",
            "Yellow",
            "Turquoise",
            "CornflowerBlue",
            "Blue",
            "SlateBlue",
            "Purple",
            "Violet",
            "Orchid",
            "DeepPink",
            "White",
            "Maroon",
            "Red",
            "Firebrick",
            "LightCoral",
            "Tomato",
            "Coral",
            "OrangeRed",
            "Sienna",
            "Chocolate",
            "Peru",
            "Tan",
            "Orange",
            "DarkKhaki",
            "Olive",
            "GreenYellow",
            "Green",
            "LightGreen",
            "Lime",
            "Yellow",
            "Turquoise",
            "CornflowerBlue",
            "Blue",
            "SlateBlue",
            "Purple",
            "Violet",
            "Orchid",
            "DeepPink",
            "White",
            "Maroon",
            "Red",
            "Firebrick",
            "LightCoral",
            "Tomato",
            "Coral",
            "OrangeRed",
            "Sienna",
            "Chocolate",
            "Peru",
            "Tan",
            "Orange",
            "DarkKhaki",
            "Olive",
            "GreenYellow",
            "Green",
            "LightGreen",
            "Lime",
            "Yellow",
            "Turquoise",
            "CornflowerBlue",
            "Blue",
            "SlateBlue",
            "Purple",
            "Violet",
            "Orchid",
            "DeepPink",
            "White",
            "Maroon",
            "Red",
            "Firebrick",
            "LightCoral",
            "Tomato",
            "Coral",
            "OrangeRed",
            "Sienna",
            "Chocolate",
            "Peru",
            "Tan",
            "Orange",
            "DarkKhaki",
            "Olive",
            "GreenYellow",
            "Green",
            "LightGreen",
            "Lime",
            "Yellow",
            "Turquoise",
            "CornflowerBlue",
            "Blue",
            "SlateBlue",
            "Purple",
            "Violet",
            "Orchid",
            "DeepPink",
            "White",
            "Maroon",
            "Red",
            "Firebrick",
            "LightCoral",
            "Tomato",
            "Coral",
            "OrangeRed",
            "Sienna",
            "Chocolate",
            "Peru",
            "Tan",
            "Orange",
            "DarkKhaki",
            "Olive",
            "GreenYellow",
            "Green",
            "LightGreen",
            "Lime",
            "Yellow",
            "Turquoise",
            "CornflowerBlue",
            "Blue",
            "SlateBlue",
            "Purple",
            "Violet",
            "Orchid",
            "DeepPink",
            "White",
            "Maroon",
            "Red",
            "Firebrick",
            "LightCoral",
            "Tomato",
            "Coral",
            "OrangeRed",
            "Sienna",
            "Chocolate",
            "Peru",
            "Tan",
            "Orange",
            "DarkKhaki",
            "Olive",
            "GreenYellow",
            "Green",
            "LightGreen",
            "Lime",
            "Yellow",
            "Turquoise",
            "CornflowerBlue",
            "Blue",
            "SlateBlue",
            "Purple",
            "Violet",
            "Orchid",
            "DeepPink",
            "White",
            "Maroon",
            "Red",
            "Firebrick",
            "LightCoral",
            "Tomato",
            "Coral",
            "OrangeRed",
            "Sienna",
            "Chocolate",
            "Peru",
            "Tan",
            "Orange",
            "DarkKhaki",
            "Olive",
            "GreenYellow",
            "Green",
            "LightGreen",
            "Lime",
            "Yellow",
            "Turquoise",
            "CornflowerBlue",
            "Blue",
            "SlateBlue",
            "Purple",
            "Violet",
            "Orchid",
            "DeepPink",
            "White",
            "Maroon",
            "Red",
            "Firebrick",
            "LightCoral",
            "Tomato",
            "Coral",
            "OrangeRed",
            "Sienna",
            "Chocolate",
            "Peru",
            "Tan",
            "Orange",
            "DarkKhaki",
            "Olive",
            "GreenYellow",
            "Green",
            "LightGreen",
            "Lime",
            "Yellow",
            "Turquoise",
            "CornflowerBlue",
            "Blue",
            "SlateBlue",
            "Purple",
            "Violet",
            "Orchid",
            "DeepPink",
            "White",
            "Maroon",
            "Red",
            "Firebrick",
            "LightCoral",
            "Tomato",
            "Coral",
            "OrangeRed",
            "Sienna",
            "Chocolate",
            "Peru",
            "Tan",
            "Orange",
            "DarkKhaki",
            "Olive",
            "GreenYellow",
            "Green",
            "LightGreen",
            "Lime",
            "Yellow",
            "Turquoise",
            "CornflowerBlue",
            "Blue",
            "SlateBlue",
            "Purple",
            "Violet",
            "Orchid",
            "DeepPink",
            "White",
            "Maroon",
            "Red",
            "Firebrick",
            "LightCoral",
            "Tomato",
            "Coral",
            "OrangeRed",
            "Sienna",
            "Chocolate",
            "Peru",
            "Tan",
            "Orange",
            "DarkKhaki",
            "Olive",
            "GreenYellow",
            "Green",
            "LightGreen",
            "Lime",
            "Yellow",
            "Turquoise",
            "CornflowerBlue",
            "Blue",
            "SlateBlue",
            "Purple",
            "Violet",
            "Orchid",
            "DeepPink",
            "White",
            "Maroon",
            "Red",
            "Firebrick",
            "LightCoral",
            "Tomato",
            "Coral",
            "OrangeRed",
            "Sienna",
            "Chocolate",
            "Peru",
            "Tan",
            "Orange",
            "DarkKhaki",
            "Olive",
            "GreenYellow",
            "Green",
            "LightGreen",
            "Lime",
            "Yellow",
            "Turquoise",
            "CornflowerBlue",
            "Blue",
            "SlateBlue",
            "Purple",
            "Violet",
            "Orchid",
            "DeepPink",
            "White",
            "Maroon",
            "Red",
            "Firebrick",
            "LightCoral",
            "Tomato",
            "Coral",
            "OrangeRed",
            "Sienna",
            "Chocolate",
            "Peru",
            "Tan",
            "Orange",
            "DarkKhaki",
            "Olive",
            "GreenYellow",
            "Green",
            "LightGreen",
            "Lime",
            "Yellow",
            "Turquoise",
            "CornflowerBlue",
            "Blue",
            "SlateBlue",
            "Purple",
            "Violet",
            "Orchid",
            "DeepPink",
            "White",
            "Maroon",
            "Red",
            "Firebrick",
            "LightCoral",
            "Tomato",
            "Coral",
            "OrangeRed",
            "Sienna",
            "Chocolate",
            "Peru",
            "Tan",
            "Orange",
            "DarkKhaki",
            "Olive",
            "GreenYellow",
            "Green",
            "LightGreen",
            "Lime",
            "Yellow",
            "Turquoise",
            "CornflowerBlue",
            "Blue",
            "SlateBlue",
            "Purple",
            "Violet",
            "Orchid",
            "DeepPink",
            "White",
            "Maroon",
            "Red",
            "Firebrick",
            "LightCoral",
            "Tomato",
            "Coral",
            "OrangeRed",
            "Sienna",
            "Chocolate",
            "Peru",
            "Tan",
            "Orange",
            "DarkKhaki",
            "Olive",
            "GreenYellow",
            "Green",
            "LightGreen",
            "Lime",
            "Yellow",
            "Turquoise",
            "CornflowerBlue",
            "Blue",
            "SlateBlue",
            "Purple",
            "Violet",
            "Orchid",
            "DeepPink",
            "White",
            "Maroon",
            "Red",
            "Firebrick",
            "LightCoral",
            "Tomato",
            "Coral",
            "OrangeRed",
            "Sienna",
            "Chocolate",
            "Peru",
            "Tan",
            "Orange",
            "DarkKhaki",
            "Olive",
            "GreenYellow",
            "Green",
            "LightGreen",
            "Lime",
            "Yellow",
            "Turquoise",
            "CornflowerBlue",
            "Blue",
            "SlateBlue",
            "Purple",
            "Violet",
            "Orchid",
            "DeepPink",
            "White",
            "Maroon",
            "Red",
            "Firebrick",
            "LightCoral",
            "Tomato",
            "Coral",
            "OrangeRed",
            "Sienna",
            "Chocolate",
            "Peru",
            "Tan",
            "Orange",
            "DarkKhaki",
            "Olive",
            "GreenYellow",
            "Green",
            "LightGreen",
            "Lime",
            "Yellow",
            "Turquoise",
            "CornflowerBlue",
            "Blue",
            "SlateBlue",
            "Purple",
            "Violet",
            "Orchid",
            "DeepPink",
            "White",
            "Maroon",
            "Red",
            "Firebrick",
            "LightCoral",
            "Tomato",
            "Coral",
            "OrangeRed",
            "Sienna",
            "Chocolate",
            "Peru",
            "Tan",
            "Orange",
            "DarkKhaki",
            "Olive",
            "GreenYellow",
            "Green",
            "LightGreen",
            "Lime",
            "Yellow",
            "Turquoise",
            "CornflowerBlue",
            "Blue",
            "SlateBlue",
            "Purple",
            "Violet",
            "Orchid",
            "DeepPink",
            "White",
            "Maroon",
            "Red",
            "Firebrick",
            "LightCoral",
            "Tomato",
            "Coral",
            "OrangeRed",
            "Sienna",
            "Chocolate",
            "Peru",
            "Tan",
            "Orange",
            "DarkKhaki",
            "Olive",
            "GreenYellow",
            "Green",
            "LightGreen",
            "Lime",
            "Yellow",
            "Turquoise",
            "CornflowerBlue",
            "Blue",
            "SlateBlue",
            "Purple",
            "Violet",
            "Orchid",
            "DeepPink",
            "White",
            "Maroon",
            "Red",
            "Firebrick",
            "LightCoral",
            "Tomato",
            "Coral",
            "OrangeRed",
            "Sienna",
            "Chocolate",
            "Peru",
            "Tan",
            "Orange",
            "DarkKhaki",
            "Olive",
            "GreenYellow",
            "Green",
            "LightGreen",
            "Lime",
            "Yellow",
            "Turquoise",
            "CornflowerBlue",
            "Blue",
            "SlateBlue",
            "Purple",
            "Violet",
            "Orchid",
            "DeepPink",
            "White",
            "Maroon",
            "Red",
            "Firebrick",
            "LightCoral",
            "Tomato",
            "Coral",
            "OrangeRed",
            "Sienna",
            "Chocolate",
            "Peru",
            "Tan",
            "Orange",
            "DarkKhaki",
            "Olive",
            "GreenYellow",
            "Green",
            "LightGreen",
            "Lime",
            "Yellow",
            "Turquoise",
            "CornflowerBlue",
            "Blue",
            "SlateBlue",
            "Purple",
            "Violet",
            "Orchid",
            "DeepPink",
            "White",
            "Maroon",
            "Red",
            "Firebrick",
            "LightCoral",
            "Tomato",
            "Coral",
            "OrangeRed",
            "Sienna",
            "Chocolate",
            "Peru",
            "Tan",
            "Orange",
            "DarkKhaki",
            "Olive",
            "GreenYellow",
            "Green",
            "LightGreen",
            "Lime",
            "Yellow",
            "Turquoise",
            "CornflowerBlue",
            "Blue",
            "SlateBlue",
            "Purple",
            "Violet",
            "Orchid",
            "DeepPink",
            "White",
            "Maroon",
            "Red",
            "Firebrick",
            "LightCoral",
            "Tomato",
            "Coral",
            "OrangeRed",
            "Sienna",
            "Chocolate",
            "Peru",
            "Tan",
            "Orange",
            "DarkKhaki",
            "Olive",
            "GreenYellow",
            "Green",
            "LightGreen",
            "Lime",
            "Yellow",
            "Turquoise",
            "CornflowerBlue",
            "Blue",
            "SlateBlue",
            "Purple",
            "Violet",
            "Orchid",
            "DeepPink",
            "White",
            "Maroon",
            "Red",
            "Firebrick",
            "LightCoral",
            "Tomato",
            "Coral",
            "OrangeRed",
            "Sienna",
            "Chocolate",
            "Peru",
            "Tan",
            "Orange",
            "DarkKhaki",
            "Olive",
            "GreenYellow",
            "Green",
            "LightGreen",
            "Lime",
            "Yellow",
            "Turquoise",
            "CornflowerBlue",
            "Blue",
            "SlateBlue",
            "Purple",
            "Violet",
            "Orchid",
            "DeepPink",
            "White",
            "Maroon",
            "Red",
            "Firebrick",
            "LightCoral",
            "Tomato",
            "Coral",
            "OrangeRed",
            "Sienna",
            "Chocolate",
            "Peru",
            "Tan",
            "Orange",
            "DarkKhaki",
            "Olive",
            "GreenYellow",
            "Green",
            "LightGreen",
            "Lime",
            "Yellow",
            "Turquoise",
            "CornflowerBlue",
            "Blue",
            "SlateBlue",
            "Purple",
            "Violet",
            "Orchid",
            "DeepPink",
            "White",
            "Maroon",
            "Red",
            "Firebrick",
            "LightCoral",
            "Tomato",
            "Coral",
            "OrangeRed",
            "Sienna",
            "Chocolate",
            "Peru",
            "Tan",
            "Orange",
            "DarkKhaki",
            "Olive",
            "GreenYellow",
            "Green",
            "LightGreen",
            "Lime",
            "Yellow",
            "Turquoise",
            "CornflowerBlue",
            "Blue",
            "SlateBlue",
            "Purple",
            "Violet",
            "Orchid",
            "DeepPink",
            "White",
            "Maroon",
            "Red",
            "Firebrick",
            "LightCoral",
            "Tomato",
            "Coral",
            "OrangeRed",
            "Sienna",
            "Chocolate",
            "Peru",
            "Tan",
            "Orange",
            "DarkKhaki",
            "Olive",
            "GreenYellow",
            "Green",
            "LightGreen",
            "Lime",
            "Yellow",
            "Turquoise",
            "CornflowerBlue",
            "Blue",
            "SlateBlue",
            "Purple",
            "Violet",
            "Orchid",
            "DeepPink",
            "White",
            "Maroon",
            "Red",
            "Firebrick",
            "LightCoral",
            "Tomato",
            "Coral",
            "OrangeRed",
            "Sienna",
            "Chocolate",
            "Peru",
            "Tan",
            "Orange",
            "DarkKhaki",
            "Olive",
            "GreenYellow",
            "Green",
            "LightGreen",
            "Lime",
            "Yellow",
            "Turquoise",
            "CornflowerBlue",
            "Blue",
            "SlateBlue",
            "Purple",
            "Violet",
            "Orchid",
            "DeepPink",
            "White",
            "Maroon",
            "Red",
            "Firebrick",
            "LightCoral",
            "Tomato",
            "Coral",
            "OrangeRed",
            "Sienna",
            "Chocolate",
            "Peru",
            "Tan",
            "Orange",
            "DarkKhaki",
            "Olive",
            "GreenYellow",
            "Green",
            "LightGreen",
            "Lime",
            "Yellow",
            "Turquoise",
            "CornflowerBlue",
            "Blue",
            "SlateBlue",
            "Purple",
            "Violet",
            "Orchid",
            "DeepPink",
            "White",
            "Maroon",
            "Red",
            "Firebrick",
            "LightCoral",
            "Tomato",
            "Coral",
            "OrangeRed",
            "Sienna",
            "Chocolate",
            "Peru",
            "Tan",
            "Orange",
            "DarkKhaki",
            "Olive",
            "GreenYellow",
            "Green",
            "LightGreen",
            "Lime",
            "Yellow",
            "Turquoise",
            "CornflowerBlue",
            "Blue",
            "SlateBlue",
            "Purple",
            "Violet",
            "Orchid",
            "DeepPink",
            "White",
            "Maroon",
            "Red",
            "Firebrick",
            "LightCoral",
            "Tomato",
            "Coral",
            "OrangeRed",
            "Sienna",
            "Chocolate",
            "Peru",
            "Tan",
            "Orange",
            "DarkKhaki",
            "Olive",
            "GreenYellow",
            "Green",
            "LightGreen",
            "Lime",
            "Yellow",
            "Turquoise",
            "CornflowerBlue",
            "Blue",
            "SlateBlue",
            "Purple",
            "Violet",
            "Orchid",
            "DeepPink",
            "White",
            "Maroon",
            "Red",
            "Firebrick",
            "LightCoral",
            "Tomato",
            "Coral",
            "OrangeRed",
            "Sienna",
            "Chocolate",
            "Peru",
            "Tan",
            "Orange",
            "DarkKhaki",
            "Olive",
            "GreenYellow",
            "Green",
            "LightGreen",
            "Lime",
            "Yellow",
            "Turquoise",
            "CornflowerBlue",
            "Blue",
            "SlateBlue",
            "Purple",
            "Violet",
            "Orchid",
            "DeepPink",
            "White",
            "Maroon",
            "Red",
            "Firebrick",
            "LightCoral",
            "Tomato",
            "Coral",
            "OrangeRed",
            "Sienna",
            "Chocolate",
            "Peru",
            "Tan",
            "Orange",
            "DarkKhaki",
            "Olive",
            "GreenYellow",
            "Green",
            "LightGreen",
            "Lime",
            "Yellow",
            "Turquoise",
            "CornflowerBlue",
            "Blue",
            "SlateBlue",
            "Purple",
            "Violet",
            "Orchid",
            "DeepPink",
            "White",
            "Maroon",
            "Red",
            "Firebrick",
            "LightCoral",
            "Tomato",
            "Coral",
            "OrangeRed",
            "Sienna",
            "Chocolate",
            "Peru",
            "Tan",
            "Orange",
            "DarkKhaki",
            "Olive",
            "GreenYellow",
            "Green",
            "LightGreen",
            "Lime",
            "Yellow",
            "Turquoise",
            "CornflowerBlue",
            "Blue",
            "SlateBlue",
            "Purple",
            "Violet",
            "Orchid",
            "DeepPink",
            "White",
            "Maroon",
            "Red",
            "Firebrick",
            "LightCoral",
            "Tomato",
            "Coral",
            "OrangeRed",
            "Sienna",
            "Chocolate",
            "Peru",
            "Tan",
            "Orange",
            "DarkKhaki",
            "Olive",
            "GreenYellow",
            "Green",
            "LightGreen",
            "Lime",
            "Yellow",
            "Turquoise",
            "CornflowerBlue",
            "Blue",
            "SlateBlue",
            "Purple",
            "Violet",
            "Orchid",
            "DeepPink",
            "White",
            "Maroon",
            "Red",
            "Firebrick",
            "LightCoral",
            "Tomato",
            "Coral",
            "OrangeRed",
            "Sienna",
            "Chocolate",
            "Peru",
            "Tan",
            "Orange",
            "DarkKhaki",
            "Olive",
            "GreenYellow",
            "Green",
            "LightGreen",
            "Lime",
            "Yellow",
            "Turquoise",
            "CornflowerBlue",
            "Blue",
            "SlateBlue",
            "Purple",
            "Violet",
            "Orchid",
            "DeepPink",
            "White",
            "Maroon",
            "Red",
            "Firebrick",
            "LightCoral",
            "Tomato",
            "Coral",
            "OrangeRed",
            "Sienna",
            "Chocolate",
            "Peru",
            "Tan",
            "Orange",
            "DarkKhaki",
            "Olive",
            "GreenYellow",
            "Green",
            "LightGreen",
            "Lime",
            "Yellow",
            "Turquoise",
            "CornflowerBlue",
            "Blue",
            "SlateBlue",
            "Purple",
            "Violet",
            "Orchid",
            "DeepPink",
            "White",
            "Maroon",
            "Red",
            "Firebrick",
            "LightCoral",
            "Tomato",
            "Coral",
            "OrangeRed",
            "Sienna",
            "Chocolate",
            "Peru",
            "Tan",
            "Orange",
            "DarkKhaki",
            "Olive",
            "GreenYellow",
            "Green",
            "LightGreen",
            "Lime",
            "Yellow",
            "Turquoise",
            "CornflowerBlue",
            "Blue",
            "SlateBlue",
            "Purple",
            "Violet",
            "Orchid",
            "DeepPink",
            "White",
            "Maroon",
            "Red",
            "Firebrick",
            "LightCoral",
            "Tomato",
            "Coral",
            "OrangeRed",
            "Sienna",
            "Chocolate",
            "Peru",
            "Tan",
            "Orange",
            "DarkKhaki",
            "Olive",
            "GreenYellow",
            "Green",
            "LightGreen",
            "Lime",
            "Yellow",
            "Turquoise",
            "CornflowerBlue",
            "Blue",
            "SlateBlue",
            "Purple",
            "Violet",
            "Orchid",
            "DeepPink",
            "White",
            "Maroon",
            "Red",
            "Firebrick",
            "LightCoral",
            "Tomato",
            "Coral",
            "OrangeRed",
            "Sienna",
            "Chocolate",
            "Peru",
            "Tan",
            "Orange",
            "DarkKhaki",
            "Olive",
            "GreenYellow",
            "Green",
            "LightGreen",
            "Lime",
            "Yellow",
            "Turquoise",
            "CornflowerBlue",
            "Blue",
            "SlateBlue",
            "Purple",
            "Violet",
            "Orchid",
            "DeepPink",
            "White",
            "Maroon",
            "Red",
            "Firebrick",
            "LightCoral",
            "Tomato",
            "Coral",
            "OrangeRed",
            "Sienna",
            "Chocolate",
            "Peru",
            "Tan",
            "Orange",
            "DarkKhaki",
            "Olive",
            "GreenYellow",
            "Green",
            "LightGreen",
            "Lime",
            "Yellow",
            "Turquoise",
            "CornflowerBlue",
            "Blue",
            "SlateBlue",
            "Purple",
            "Violet",
            "Orchid",
            "DeepPink",
            "White",
            "Maroon",
            "Red",
            "Firebrick",
            "LightCoral",
            "Tomato",
            "Coral",
            "OrangeRed",
            "Sienna",
            "Chocolate",
            "Peru",
            "Tan",
            "Orange",
            "DarkKhaki",
            "Olive",
            "GreenYellow",
            "Green",
            "LightGreen",
            "Lime",
            "Yellow",
            "Turquoise",
            "CornflowerBlue",
            "Blue",
            "SlateBlue",
            "Purple",
            "Violet",
            "Orchid",
            "DeepPink",
            "White",
            "Maroon",
            "Red",
            "Firebrick",
            "LightCoral",
            "Tomato",
            "Coral",
            "OrangeRed",
            "Sienna",
            "Chocolate",
            "Peru",
            "Tan",
            "Orange",
            "DarkKhaki",
            "Olive",
            "GreenYellow",
            "Green",
            "LightGreen",
            "Lime",
            "Yellow",
            "Turquoise",
            "CornflowerBlue",
            "Blue",
            "SlateBlue",
            "Purple",
            "Violet",
            "Orchid",
            "DeepPink",
            "White",
            "Maroon",
            "Red",
            "Firebrick",
            "LightCoral",
            "Tomato",
            "Coral",
            "OrangeRed",
            "Sienna",
            "Chocolate",
            "Peru",
            "Tan",
            "Orange",
            "DarkKhaki",
            "Olive",
            "GreenYellow",
            "Green",
            "LightGreen",
            "Lime",
            "Yellow",
            "Turquoise",
            "CornflowerBlue",
            "Blue",
            "SlateBlue",
            "Purple",
            "Violet",
            "Orchid",
            "DeepPink",
            "White",
            "Maroon",
            "Red",
            "Firebrick",
            "LightCoral",
            "Tomato",
            "Coral",
            "OrangeRed",
            "Sienna",
            "Chocolate",
            "Peru",
            "Tan",
            "Orange",
            "DarkKhaki",
            "Olive",
            "GreenYellow",
            "Green",
            "LightGreen",
            "Lime",
            "Yellow",
            "Turquoise",
            "CornflowerBlue",
            "Blue",
            "SlateBlue",
            "Purple",
            "Violet",
            "Orchid",
            "DeepPink",
            "White",
            "Maroon",
            "Red",
            "Firebrick",
            "LightCoral",
            "Tomato",
            "Coral",
            "OrangeRed",
            "Sienna",
            "Chocolate",
            "Peru",
            "Tan",
            "Orange",
            "DarkKhaki",
            "Olive",
            "GreenYellow",
            "Green",
            "LightGreen",
            "Lime",
            "Yellow",
            "Turquoise",
            "CornflowerBlue",
            "Blue",
            "SlateBlue",
            "Purple",
            "Violet",
            "Orchid",
            "DeepPink",
            "White",
            "Maroon",
            "Red",
            "Firebrick",
            "LightCoral",
            "Tomato",
            "Coral",
            "OrangeRed",
            "Sienna",
            "Chocolate",
            "Peru",
            "Tan",
            "Orange",
            "DarkKhaki",
            "Olive",
            "GreenYellow",
            "Green",
            "LightGreen",
            "Lime",
            "Yellow",
            "Turquoise",
            "CornflowerBlue",
            "Blue",
            "SlateBlue",
            "Purple",
            "Violet",
            "Orchid",
            "DeepPink",
            "White",
            "Maroon",
            "Red",
            "Firebrick",
            "LightCoral",
            "Tomato",
            "Coral",
            "OrangeRed",
            "Sienna",
            "Chocolate",
            "Peru",
            "Tan",
            "Orange",
            "DarkKhaki",
            "Olive",
            "GreenYellow",
            "Green",
            "LightGreen",
            "Lime",
            "Yellow",
            "Turquoise",
            "CornflowerBlue",
            "Blue",
            "SlateBlue",
            "Purple",
            "Violet",
            "Orchid",
            "DeepPink",
            "White",
            "Maroon",
            "Red",
            "Firebrick",
            "LightCoral",
            "Tomato",
            "Coral",
            "OrangeRed",
            "Sienna",
            "Chocolate",
            "Peru",
            "Tan",
            "Orange",
            "DarkKhaki",
            "Olive",
            "GreenYellow",
            "Green",
            "LightGreen",
            "Lime",
            "Yellow",
            "Turquoise",
            "CornflowerBlue",
            "Blue",
            "SlateBlue",
            "Purple",
            "Violet",
            "Orchid",
            "DeepPink",
            "White",
            "Maroon",
            "Red",
            "Firebrick",
            "LightCoral",
            "Tomato",
            "Coral",
            "OrangeRed",
            "Sienna",
            "Chocolate",
            "Peru",
            "Tan",
            "Orange",
            "DarkKhaki",
            "Olive",
            "GreenYellow",
            "Green",
            "LightGreen",
            "Lime",
            "Yellow",
            "Turquoise",
            "CornflowerBlue",
            "Blue",
            "SlateBlue",
            "Purple",
            "Violet",
            "Orchid",
            "DeepPink",
            "White",
            "Maroon",
            "Red",
            "Firebrick",
            "LightCoral",
            "Tomato",
            "Coral",
            "OrangeRed",
            "Sienna",
            "Chocolate",
            "Peru",
            "Tan",
            "Orange",
            "DarkKhaki",
            "Olive",
            "GreenYellow",
            "Green",
            "LightGreen",
            "Lime",
            "Yellow",
            "Turquoise",
            "CornflowerBlue",
            "Blue",
            "SlateBlue",
            "Purple",
            "Violet",
            "Orchid",
            "DeepPink",
            "White",
            "Maroon",
            "Red",
            "Firebrick",
            "LightCoral",
            "Tomato",
            "Coral",
            "OrangeRed",
            "Sienna",
            "Chocolate",
            "Peru",
            "Tan",
            "Orange",
            "DarkKhaki",
            "Olive",
            "GreenYellow",
            "Green",
            "LightGreen",
            "Lime",
            "Yellow",
            "Turquoise",
            "CornflowerBlue",
            "Blue",
            "SlateBlue",
            "Purple",
            "Violet",
            "Orchid",
            "DeepPink",
            "White",
            "Maroon",
            "Red",
            "Firebrick",
            "LightCoral",
            "Tomato",
            "Coral",
            "OrangeRed",
            "Sienna",
            "Chocolate",
            "Peru",
            "Tan",
            "Orange",
            "DarkKhaki",
            "Olive",
            "GreenYellow",
            "Green",
            "LightGreen",
            "Lime",
            "Yellow",
            "Turquoise",
            "CornflowerBlue",
            "Blue",
            "SlateBlue",
            "Purple",
            "Violet",
            "Orchid",
            "DeepPink",
            "White",
            "Maroon",
            "Red",
            "Firebrick",
            "LightCoral",
            "Tomato",
            "Coral",
            "OrangeRed",
            "Sienna",
            "Chocolate",
            "Peru",
            "Tan",
            "Orange",
            "DarkKhaki",
            "Olive",
            "GreenYellow",
            "Green",
            "LightGreen",
            "Lime",
            "Yellow",
            "Turquoise",
            "CornflowerBlue",
            "Blue",
            "SlateBlue",
            "Purple",
            "Violet",
            "Orchid",
            "DeepPink",
            "White",
            "Maroon",
            "Red",
            "Firebrick",
            "LightCoral",
            "Tomato",
            "Coral",
            "OrangeRed",
            "Sienna",
            "Chocolate",
            "Peru",
            "Tan",
            "Orange",
            "DarkKhaki",
            "Olive",
            "GreenYellow",
            "Green",
            "LightGreen",
            "Lime",
            "Yellow",
            "Turquoise",
            "CornflowerBlue",
            "Blue",
            "SlateBlue",
            "Purple",
            "Violet",
            "Orchid",
            "DeepPink",
            "White",
            "Maroon",
            "Red",
            "Firebrick",
            "LightCoral",
            "Tomato",
            "Coral",
            "OrangeRed",
            "Sienna",
            "Chocolate",
            "Peru",
            "Tan",
            "Orange",
            "DarkKhaki",
            "Olive",
            "GreenYellow",
            "Green",
            "LightGreen",
            "Lime",
            "Yellow",
            "Turquoise",
            "CornflowerBlue",
            "Blue",
            "SlateBlue",
            "Purple",
            "Violet",
            "Orchid",
            "DeepPink",
            "White"});
          this.cmbColorSelect.Location = new System.Drawing.Point(93, 93);
          this.cmbColorSelect.Name = "cmbColorSelect";
          this.cmbColorSelect.Size = new System.Drawing.Size(184, 21);
          this.cmbColorSelect.TabIndex = 33;
          this.cmbColorSelect.SelectedIndexChanged += new System.EventHandler(this.cmbColorSelect_SelectedIndexChanged);
          // 
          // btApplyCraftAllTracks
          // 
          this.btApplyCraftAllTracks.Dock = System.Windows.Forms.DockStyle.Fill;
          this.btApplyCraftAllTracks.Location = new System.Drawing.Point(283, 123);
          this.btApplyCraftAllTracks.Name = "btApplyCraftAllTracks";
          this.btApplyCraftAllTracks.RightToLeft = System.Windows.Forms.RightToLeft.No;
          this.btApplyCraftAllTracks.Size = new System.Drawing.Size(74, 24);
          this.btApplyCraftAllTracks.TabIndex = 35;
          this.btApplyCraftAllTracks.Text = "Apply All";
          this.btApplyCraftAllTracks.UseVisualStyleBackColor = true;
          this.btApplyCraftAllTracks.Click += new System.EventHandler(this.btApplyCraftAllTracks_Click);
          // 
          // btTrkCraft
          // 
          this.btTrkCraft.CraftType = SelnoRa.Model.Trackee.Craft.SailingYachtOnly;
          this.btTrkCraft.Dock = System.Windows.Forms.DockStyle.Fill;
          this.btTrkCraft.Image = ((System.Drawing.Image)(resources.GetObject("btTrkCraft.Image")));
          this.btTrkCraft.LineColor = "White";
          this.btTrkCraft.Location = new System.Drawing.Point(93, 123);
          this.btTrkCraft.Name = "btTrkCraft";
          this.btTrkCraft.ShowText = false;
          this.btTrkCraft.Size = new System.Drawing.Size(184, 24);
          this.btTrkCraft.TabIndex = 34;
          this.btTrkCraft.Text = "craftButton1";
          this.btTrkCraft.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
          this.btTrkCraft.UseVisualStyleBackColor = true;
          this.btTrkCraft.Click += new System.EventHandler(this.btTrkCraft_Click);
          // 
          // tbTrkName
          // 
          this.tbTrkName.Dock = System.Windows.Forms.DockStyle.Fill;
          this.tbTrkName.Location = new System.Drawing.Point(93, 33);
          this.tbTrkName.MaxLength = 40;
          this.tbTrkName.Name = "tbTrkName";
          this.tbTrkName.Size = new System.Drawing.Size(184, 20);
          this.tbTrkName.TabIndex = 31;
          this.tbTrkName.Leave += new System.EventHandler(this.tbTrkName_Leave);
          // 
          // tbTrkDetails
          // 
          this.tbTrkDetails.Dock = System.Windows.Forms.DockStyle.Fill;
          this.tbTrkDetails.Location = new System.Drawing.Point(93, 63);
          this.tbTrkDetails.MaxLength = 40;
          this.tbTrkDetails.Name = "tbTrkDetails";
          this.tbTrkDetails.Size = new System.Drawing.Size(184, 20);
          this.tbTrkDetails.TabIndex = 32;
          this.tbTrkDetails.Leave += new System.EventHandler(this.tbTrkDetails_Leave);
          // 
          // label15
          // 
          this.label15.AutoSize = true;
          this.label15.Dock = System.Windows.Forms.DockStyle.Fill;
          this.label15.Location = new System.Drawing.Point(3, 210);
          this.label15.Name = "label15";
          this.label15.Size = new System.Drawing.Size(84, 106);
          this.label15.TabIndex = 39;
          this.label15.Text = "Handicap\r\nData:";
          this.label15.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
          // 
          // lbOrcRef
          // 
          this.lbOrcRef.AutoSize = true;
          this.lbOrcRef.Dock = System.Windows.Forms.DockStyle.Fill;
          this.lbOrcRef.Location = new System.Drawing.Point(3, 316);
          this.lbOrcRef.Name = "lbOrcRef";
          this.lbOrcRef.Size = new System.Drawing.Size(84, 34);
          this.lbOrcRef.TabIndex = 48;
          this.lbOrcRef.Text = "ORC Ref:";
          this.lbOrcRef.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
          // 
          // flowLayoutPanel9
          // 
          this.tlpTracks.SetColumnSpan(this.flowLayoutPanel9, 2);
          this.flowLayoutPanel9.Controls.Add(this.tbOrcRef);
          this.flowLayoutPanel9.Controls.Add(this.btOrcFind);
          this.flowLayoutPanel9.Dock = System.Windows.Forms.DockStyle.Fill;
          this.flowLayoutPanel9.Location = new System.Drawing.Point(90, 319);
          this.flowLayoutPanel9.Margin = new System.Windows.Forms.Padding(0, 3, 0, 0);
          this.flowLayoutPanel9.Name = "flowLayoutPanel9";
          this.flowLayoutPanel9.Size = new System.Drawing.Size(270, 31);
          this.flowLayoutPanel9.TabIndex = 49;
          // 
          // tbOrcRef
          // 
          this.tbOrcRef.Location = new System.Drawing.Point(3, 3);
          this.tbOrcRef.MaxLength = 11;
          this.tbOrcRef.Name = "tbOrcRef";
          this.tbOrcRef.Size = new System.Drawing.Size(184, 20);
          this.tbOrcRef.TabIndex = 88;
          this.tbOrcRef.TextChanged += new System.EventHandler(this.tbOrcRef_TextChanged);
          this.tbOrcRef.Leave += new System.EventHandler(this.tbOrcRef_Leave);
          // 
          // btOrcFind
          // 
          this.btOrcFind.Location = new System.Drawing.Point(193, 1);
          this.btOrcFind.Margin = new System.Windows.Forms.Padding(3, 1, 3, 3);
          this.btOrcFind.Name = "btOrcFind";
          this.btOrcFind.RightToLeft = System.Windows.Forms.RightToLeft.No;
          this.btOrcFind.Size = new System.Drawing.Size(74, 24);
          this.btOrcFind.TabIndex = 89;
          this.btOrcFind.Text = "Get Data";
          this.btOrcFind.UseVisualStyleBackColor = true;
          this.btOrcFind.Click += new System.EventHandler(this.btOrcFind_Click);
          // 
          // gbHandicapData
          // 
          this.tlpTracks.SetColumnSpan(this.gbHandicapData, 2);
          this.gbHandicapData.Controls.Add(this.tbTccHigh);
          this.gbHandicapData.Controls.Add(this.lbTccHigh);
          this.gbHandicapData.Controls.Add(this.tbTccMed);
          this.gbHandicapData.Controls.Add(this.lbTccMed);
          this.gbHandicapData.Controls.Add(this.tbTccLow);
          this.gbHandicapData.Controls.Add(this.lbTccLow);
          this.gbHandicapData.Controls.Add(this.tbToD);
          this.gbHandicapData.Controls.Add(this.lbTod);
          this.gbHandicapData.Controls.Add(this.tbTcc);
          this.gbHandicapData.Controls.Add(this.lbTcc);
          this.gbHandicapData.Controls.Add(this.tbPld);
          this.gbHandicapData.Controls.Add(this.lbPld);
          this.gbHandicapData.Controls.Add(this.tbPlt);
          this.gbHandicapData.Controls.Add(this.lbPlt);
          this.gbHandicapData.Dock = System.Windows.Forms.DockStyle.Fill;
          this.gbHandicapData.Location = new System.Drawing.Point(93, 213);
          this.gbHandicapData.Name = "gbHandicapData";
          this.gbHandicapData.Size = new System.Drawing.Size(264, 100);
          this.gbHandicapData.TabIndex = 51;
          this.gbHandicapData.TabStop = false;
          this.gbHandicapData.Text = "Handicap Data";
          // 
          // tbTccHigh
          // 
          this.tbTccHigh.Location = new System.Drawing.Point(45, 69);
          this.tbTccHigh.Margin = new System.Windows.Forms.Padding(0, 6, 3, 3);
          this.tbTccHigh.MaxLength = 10;
          this.tbTccHigh.Name = "tbTccHigh";
          this.tbTccHigh.Size = new System.Drawing.Size(60, 20);
          this.tbTccHigh.TabIndex = 86;
          this.tbTccHigh.Leave += new System.EventHandler(this.tbTccHigh_Leave);
          // 
          // lbTccHigh
          // 
          this.lbTccHigh.AutoSize = true;
          this.lbTccHigh.Location = new System.Drawing.Point(10, 72);
          this.lbTccHigh.Margin = new System.Windows.Forms.Padding(3, 9, 3, 0);
          this.lbTccHigh.Name = "lbTccHigh";
          this.lbTccHigh.Size = new System.Drawing.Size(32, 13);
          this.lbTccHigh.TabIndex = 51;
          this.lbTccHigh.Text = "High:";
          // 
          // tbTccMed
          // 
          this.tbTccMed.Location = new System.Drawing.Point(45, 43);
          this.tbTccMed.Margin = new System.Windows.Forms.Padding(0, 6, 3, 3);
          this.tbTccMed.MaxLength = 10;
          this.tbTccMed.Name = "tbTccMed";
          this.tbTccMed.Size = new System.Drawing.Size(60, 20);
          this.tbTccMed.TabIndex = 85;
          this.tbTccMed.Leave += new System.EventHandler(this.tbTccMed_Leave);
          // 
          // lbTccMed
          // 
          this.lbTccMed.AutoSize = true;
          this.lbTccMed.Location = new System.Drawing.Point(12, 46);
          this.lbTccMed.Margin = new System.Windows.Forms.Padding(3, 9, 3, 0);
          this.lbTccMed.Name = "lbTccMed";
          this.lbTccMed.Size = new System.Drawing.Size(31, 13);
          this.lbTccMed.TabIndex = 49;
          this.lbTccMed.Text = "Med:";
          // 
          // tbTccLow
          // 
          this.tbTccLow.Location = new System.Drawing.Point(45, 18);
          this.tbTccLow.Margin = new System.Windows.Forms.Padding(0, 6, 3, 3);
          this.tbTccLow.MaxLength = 10;
          this.tbTccLow.Name = "tbTccLow";
          this.tbTccLow.Size = new System.Drawing.Size(60, 20);
          this.tbTccLow.TabIndex = 84;
          this.tbTccLow.Leave += new System.EventHandler(this.tbTccLow_Leave);
          // 
          // lbTccLow
          // 
          this.lbTccLow.AutoSize = true;
          this.lbTccLow.Location = new System.Drawing.Point(12, 21);
          this.lbTccLow.Margin = new System.Windows.Forms.Padding(3, 9, 3, 0);
          this.lbTccLow.Name = "lbTccLow";
          this.lbTccLow.Size = new System.Drawing.Size(30, 13);
          this.lbTccLow.TabIndex = 47;
          this.lbTccLow.Text = "Low:";
          // 
          // tbToD
          // 
          this.tbToD.Location = new System.Drawing.Point(45, 18);
          this.tbToD.Margin = new System.Windows.Forms.Padding(0, 6, 3, 3);
          this.tbToD.MaxLength = 10;
          this.tbToD.Name = "tbToD";
          this.tbToD.Size = new System.Drawing.Size(60, 20);
          this.tbToD.TabIndex = 81;
          this.tbToD.Leave += new System.EventHandler(this.tbToD_Leave);
          // 
          // lbTod
          // 
          this.lbTod.AutoSize = true;
          this.lbTod.Location = new System.Drawing.Point(11, 21);
          this.lbTod.Margin = new System.Windows.Forms.Padding(3, 9, 3, 0);
          this.lbTod.Name = "lbTod";
          this.lbTod.Size = new System.Drawing.Size(31, 13);
          this.lbTod.TabIndex = 46;
          this.lbTod.Text = "ToD:";
          // 
          // tbTcc
          // 
          this.tbTcc.Location = new System.Drawing.Point(45, 18);
          this.tbTcc.Margin = new System.Windows.Forms.Padding(0, 6, 3, 3);
          this.tbTcc.MaxLength = 10;
          this.tbTcc.Name = "tbTcc";
          this.tbTcc.Size = new System.Drawing.Size(60, 20);
          this.tbTcc.TabIndex = 80;
          this.tbTcc.Leave += new System.EventHandler(this.tbTcc_Leave);
          // 
          // lbTcc
          // 
          this.lbTcc.AutoSize = true;
          this.lbTcc.Location = new System.Drawing.Point(6, 21);
          this.lbTcc.Margin = new System.Windows.Forms.Padding(3, 9, 3, 0);
          this.lbTcc.Name = "lbTcc";
          this.lbTcc.Size = new System.Drawing.Size(31, 13);
          this.lbTcc.TabIndex = 0;
          this.lbTcc.Text = "TCC:";
          // 
          // tbPld
          // 
          this.tbPld.Location = new System.Drawing.Point(145, 18);
          this.tbPld.Margin = new System.Windows.Forms.Padding(0, 6, 3, 3);
          this.tbPld.MaxLength = 10;
          this.tbPld.Name = "tbPld";
          this.tbPld.Size = new System.Drawing.Size(60, 20);
          this.tbPld.TabIndex = 83;
          this.tbPld.Leave += new System.EventHandler(this.tbPld_Leave);
          // 
          // lbPld
          // 
          this.lbPld.AutoSize = true;
          this.lbPld.Location = new System.Drawing.Point(111, 21);
          this.lbPld.Margin = new System.Windows.Forms.Padding(3, 9, 3, 0);
          this.lbPld.Name = "lbPld";
          this.lbPld.Size = new System.Drawing.Size(31, 13);
          this.lbPld.TabIndex = 46;
          this.lbPld.Text = "PLD:";
          // 
          // tbPlt
          // 
          this.tbPlt.Location = new System.Drawing.Point(45, 18);
          this.tbPlt.Margin = new System.Windows.Forms.Padding(0, 6, 3, 3);
          this.tbPlt.MaxLength = 10;
          this.tbPlt.Name = "tbPlt";
          this.tbPlt.Size = new System.Drawing.Size(60, 20);
          this.tbPlt.TabIndex = 82;
          this.tbPlt.Leave += new System.EventHandler(this.tbPlt_Leave);
          // 
          // lbPlt
          // 
          this.lbPlt.AutoSize = true;
          this.lbPlt.Location = new System.Drawing.Point(7, 21);
          this.lbPlt.Margin = new System.Windows.Forms.Padding(3, 9, 3, 0);
          this.lbPlt.Name = "lbPlt";
          this.lbPlt.Size = new System.Drawing.Size(30, 13);
          this.lbPlt.TabIndex = 45;
          this.lbPlt.Text = "PLT:";
          // 
          // optionsTab
          // 
          this.optionsTab.Controls.Add(this.tlpOptions);
          this.optionsTab.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
          this.optionsTab.Location = new System.Drawing.Point(4, 30);
          this.optionsTab.Name = "optionsTab";
          this.optionsTab.Padding = new System.Windows.Forms.Padding(6);
          this.optionsTab.Size = new System.Drawing.Size(372, 403);
          this.optionsTab.TabIndex = 2;
          this.optionsTab.Text = "Options";
          this.optionsTab.UseVisualStyleBackColor = true;
          // 
          // tlpOptions
          // 
          this.tlpOptions.ColumnCount = 3;
          this.tlpOptions.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 30F));
          this.tlpOptions.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
          this.tlpOptions.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 204F));
          this.tlpOptions.Controls.Add(this.cmbCourseType, 2, 6);
          this.tlpOptions.Controls.Add(this.label23, 1, 6);
          this.tlpOptions.Controls.Add(this.cbRotateAutoPlay, 1, 1);
          this.tlpOptions.Controls.Add(this.label14, 0, 0);
          this.tlpOptions.Controls.Add(this.label16, 0, 2);
          this.tlpOptions.Controls.Add(this.label17, 1, 3);
          this.tlpOptions.Controls.Add(this.tbYachtClass, 2, 3);
          this.tlpOptions.Controls.Add(this.label18, 1, 4);
          this.tlpOptions.Controls.Add(this.flowLayoutPanel1, 2, 4);
          this.tlpOptions.Controls.Add(this.label19, 1, 5);
          this.tlpOptions.Controls.Add(this.cmbHandicap, 2, 5);
          this.tlpOptions.Controls.Add(this.label24, 1, 7);
          this.tlpOptions.Controls.Add(this.cbDetectStart, 2, 7);
          this.tlpOptions.Dock = System.Windows.Forms.DockStyle.Fill;
          this.tlpOptions.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
          this.tlpOptions.Location = new System.Drawing.Point(6, 6);
          this.tlpOptions.Margin = new System.Windows.Forms.Padding(0, 6, 0, 0);
          this.tlpOptions.Name = "tlpOptions";
          this.tlpOptions.RowCount = 9;
          this.tlpOptions.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
          this.tlpOptions.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 33F));
          this.tlpOptions.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
          this.tlpOptions.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
          this.tlpOptions.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
          this.tlpOptions.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
          this.tlpOptions.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
          this.tlpOptions.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
          this.tlpOptions.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
          this.tlpOptions.Size = new System.Drawing.Size(360, 391);
          this.tlpOptions.TabIndex = 7;
          // 
          // cmbCourseType
          // 
          this.cmbCourseType.Dock = System.Windows.Forms.DockStyle.Fill;
          this.cmbCourseType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
          this.cmbCourseType.FormattingEnabled = true;
          this.cmbCourseType.Items.AddRange(new object[] {
            "Inshore (Windward/Leeward)",
            "Offshore (Coastal/Long)"});
          this.cmbCourseType.Location = new System.Drawing.Point(159, 183);
          this.cmbCourseType.Margin = new System.Windows.Forms.Padding(3, 6, 3, 3);
          this.cmbCourseType.Name = "cmbCourseType";
          this.cmbCourseType.Size = new System.Drawing.Size(198, 21);
          this.cmbCourseType.TabIndex = 16;
          this.cmbCourseType.SelectedIndexChanged += new System.EventHandler(this.cmbCourseType_SelectedIndexChanged);
          // 
          // label23
          // 
          this.label23.AutoSize = true;
          this.label23.Dock = System.Windows.Forms.DockStyle.Fill;
          this.label23.Location = new System.Drawing.Point(33, 177);
          this.label23.Name = "label23";
          this.label23.Size = new System.Drawing.Size(120, 30);
          this.label23.TabIndex = 15;
          this.label23.Text = "Course Type:";
          this.label23.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
          // 
          // cbRotateAutoPlay
          // 
          this.cbRotateAutoPlay.AutoSize = true;
          this.cbRotateAutoPlay.Checked = true;
          this.cbRotateAutoPlay.CheckState = System.Windows.Forms.CheckState.Checked;
          this.tlpOptions.SetColumnSpan(this.cbRotateAutoPlay, 2);
          this.cbRotateAutoPlay.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
          this.cbRotateAutoPlay.Location = new System.Drawing.Point(33, 30);
          this.cbRotateAutoPlay.Name = "cbRotateAutoPlay";
          this.cbRotateAutoPlay.Size = new System.Drawing.Size(160, 17);
          this.cbRotateAutoPlay.TabIndex = 6;
          this.cbRotateAutoPlay.Text = "Rotate course in Auto replay";
          this.cbRotateAutoPlay.UseVisualStyleBackColor = true;
          this.cbRotateAutoPlay.CheckedChanged += new System.EventHandler(this.cbRotateAutoPlay_CheckedChanged);
          // 
          // label14
          // 
          this.label14.AutoSize = true;
          this.tlpOptions.SetColumnSpan(this.label14, 3);
          this.label14.Dock = System.Windows.Forms.DockStyle.Fill;
          this.label14.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
          this.label14.Location = new System.Drawing.Point(3, 0);
          this.label14.Name = "label14";
          this.label14.Size = new System.Drawing.Size(354, 27);
          this.label14.TabIndex = 7;
          this.label14.Text = "Player Options";
          this.label14.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
          // 
          // label16
          // 
          this.label16.AutoSize = true;
          this.tlpOptions.SetColumnSpan(this.label16, 3);
          this.label16.Dock = System.Windows.Forms.DockStyle.Fill;
          this.label16.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
          this.label16.Location = new System.Drawing.Point(3, 60);
          this.label16.Name = "label16";
          this.label16.Size = new System.Drawing.Size(354, 27);
          this.label16.TabIndex = 8;
          this.label16.Text = "Event Metadata:";
          this.label16.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
          // 
          // label17
          // 
          this.label17.AutoSize = true;
          this.label17.Dock = System.Windows.Forms.DockStyle.Fill;
          this.label17.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
          this.label17.Location = new System.Drawing.Point(33, 87);
          this.label17.Name = "label17";
          this.label17.Size = new System.Drawing.Size(120, 30);
          this.label17.TabIndex = 9;
          this.label17.Text = "Class:";
          this.label17.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
          // 
          // tbYachtClass
          // 
          this.tbYachtClass.Dock = System.Windows.Forms.DockStyle.Fill;
          this.tbYachtClass.Location = new System.Drawing.Point(159, 90);
          this.tbYachtClass.Name = "tbYachtClass";
          this.tbYachtClass.Size = new System.Drawing.Size(198, 20);
          this.tbYachtClass.TabIndex = 10;
          this.tbYachtClass.Leave += new System.EventHandler(this.tbYachtClass_Leave);
          // 
          // label18
          // 
          this.label18.AutoSize = true;
          this.label18.Dock = System.Windows.Forms.DockStyle.Fill;
          this.label18.Location = new System.Drawing.Point(33, 117);
          this.label18.Name = "label18";
          this.label18.Size = new System.Drawing.Size(120, 30);
          this.label18.TabIndex = 11;
          this.label18.Text = "Average Wind Speed:";
          this.label18.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
          // 
          // flowLayoutPanel1
          // 
          this.flowLayoutPanel1.Controls.Add(this.nudWindSpeed);
          this.flowLayoutPanel1.Controls.Add(this.lbWindSpeedUnits);
          this.flowLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
          this.flowLayoutPanel1.Location = new System.Drawing.Point(156, 117);
          this.flowLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
          this.flowLayoutPanel1.Name = "flowLayoutPanel1";
          this.flowLayoutPanel1.Size = new System.Drawing.Size(204, 30);
          this.flowLayoutPanel1.TabIndex = 12;
          // 
          // nudWindSpeed
          // 
          this.nudWindSpeed.Dock = System.Windows.Forms.DockStyle.Left;
          this.nudWindSpeed.Location = new System.Drawing.Point(3, 6);
          this.nudWindSpeed.Margin = new System.Windows.Forms.Padding(3, 6, 3, 3);
          this.nudWindSpeed.Name = "nudWindSpeed";
          this.nudWindSpeed.Size = new System.Drawing.Size(47, 20);
          this.nudWindSpeed.TabIndex = 0;
          this.nudWindSpeed.ValueChanged += new System.EventHandler(this.nudWindSpeed_ValueChanged);
          // 
          // lbWindSpeedUnits
          // 
          this.lbWindSpeedUnits.AutoSize = true;
          this.lbWindSpeedUnits.Dock = System.Windows.Forms.DockStyle.Left;
          this.lbWindSpeedUnits.Location = new System.Drawing.Point(56, 9);
          this.lbWindSpeedUnits.Margin = new System.Windows.Forms.Padding(3, 9, 3, 0);
          this.lbWindSpeedUnits.Name = "lbWindSpeedUnits";
          this.lbWindSpeedUnits.Size = new System.Drawing.Size(34, 13);
          this.lbWindSpeedUnits.TabIndex = 1;
          this.lbWindSpeedUnits.Text = "Knots";
          // 
          // label19
          // 
          this.label19.AutoSize = true;
          this.label19.Dock = System.Windows.Forms.DockStyle.Fill;
          this.label19.Location = new System.Drawing.Point(33, 147);
          this.label19.Name = "label19";
          this.label19.Size = new System.Drawing.Size(120, 30);
          this.label19.TabIndex = 13;
          this.label19.Text = "Handicap Mode:";
          this.label19.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
          // 
          // cmbHandicap
          // 
          this.cmbHandicap.Dock = System.Windows.Forms.DockStyle.Fill;
          this.cmbHandicap.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
          this.cmbHandicap.FormattingEnabled = true;
          this.cmbHandicap.Items.AddRange(new object[] {
            "None",
            "Time on Time (TCC)",
            "Time on Distance (BSF)",
            "Performance Line",
            "Triple Number"});
          this.cmbHandicap.Location = new System.Drawing.Point(159, 153);
          this.cmbHandicap.Margin = new System.Windows.Forms.Padding(3, 6, 3, 3);
          this.cmbHandicap.Name = "cmbHandicap";
          this.cmbHandicap.Size = new System.Drawing.Size(198, 21);
          this.cmbHandicap.TabIndex = 14;
          this.cmbHandicap.SelectedIndexChanged += new System.EventHandler(this.cmbHandicap_SelectedIndexChanged);
          // 
          // label24
          // 
          this.label24.AutoSize = true;
          this.label24.Dock = System.Windows.Forms.DockStyle.Fill;
          this.label24.Location = new System.Drawing.Point(33, 207);
          this.label24.Name = "label24";
          this.label24.Size = new System.Drawing.Size(120, 30);
          this.label24.TabIndex = 17;
          this.label24.Text = "Start Analysis:";
          this.label24.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
          // 
          // cbDetectStart
          // 
          this.cbDetectStart.AutoSize = true;
          this.cbDetectStart.Location = new System.Drawing.Point(159, 210);
          this.cbDetectStart.Name = "cbDetectStart";
          this.cbDetectStart.Padding = new System.Windows.Forms.Padding(0, 4, 0, 0);
          this.cbDetectStart.Size = new System.Drawing.Size(133, 21);
          this.cbDetectStart.TabIndex = 18;
          this.cbDetectStart.Text = "Detect competitor start";
          this.cbDetectStart.UseVisualStyleBackColor = true;
          this.cbDetectStart.CheckedChanged += new System.EventHandler(this.cbDetectStart_CheckedChanged);
          // 
          // publishTab
          // 
          this.publishTab.Controls.Add(this.tableLayoutPanel1);
          this.publishTab.Location = new System.Drawing.Point(4, 30);
          this.publishTab.Name = "publishTab";
          this.publishTab.Padding = new System.Windows.Forms.Padding(6);
          this.publishTab.Size = new System.Drawing.Size(372, 403);
          this.publishTab.TabIndex = 4;
          this.publishTab.Text = "Live!";
          this.publishTab.UseVisualStyleBackColor = true;
          // 
          // tableLayoutPanel1
          // 
          this.tableLayoutPanel1.ColumnCount = 1;
          this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
          this.tableLayoutPanel1.Controls.Add(this.gbLiveStart, 0, 0);
          this.tableLayoutPanel1.Controls.Add(this.groupBox1, 0, 1);
          this.tableLayoutPanel1.Controls.Add(this.gbSchedule, 0, 2);
          this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
          this.tableLayoutPanel1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
          this.tableLayoutPanel1.Location = new System.Drawing.Point(6, 6);
          this.tableLayoutPanel1.Name = "tableLayoutPanel1";
          this.tableLayoutPanel1.RowCount = 4;
          this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 210F));
          this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 130F));
          this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 55F));
          this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
          this.tableLayoutPanel1.Size = new System.Drawing.Size(360, 391);
          this.tableLayoutPanel1.TabIndex = 56;
          // 
          // gbLiveStart
          // 
          this.gbLiveStart.Controls.Add(this.label25);
          this.gbLiveStart.Controls.Add(this.pnClock);
          this.gbLiveStart.Controls.Add(this.lbRaceStart);
          this.gbLiveStart.Controls.Add(this.tbPostponeMsg);
          this.gbLiveStart.Controls.Add(this.label27);
          this.gbLiveStart.Controls.Add(this.nudDelayMins);
          this.gbLiveStart.Controls.Add(this.label20);
          this.gbLiveStart.Controls.Add(this.label22);
          this.gbLiveStart.Controls.Add(this.nudStartInMins);
          this.gbLiveStart.Controls.Add(this.btPostpone);
          this.gbLiveStart.Controls.Add(this.btDelayBy);
          this.gbLiveStart.Controls.Add(this.btStartIn);
          this.gbLiveStart.Controls.Add(this.btStartNow);
          this.gbLiveStart.Dock = System.Windows.Forms.DockStyle.Fill;
          this.gbLiveStart.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
          this.gbLiveStart.Location = new System.Drawing.Point(3, 3);
          this.gbLiveStart.Name = "gbLiveStart";
          this.gbLiveStart.Size = new System.Drawing.Size(354, 204);
          this.gbLiveStart.TabIndex = 55;
          this.gbLiveStart.TabStop = false;
          this.gbLiveStart.Text = "Live Start Tools:  (1-Click set Start and RePublish)";
          // 
          // label25
          // 
          this.label25.AutoSize = true;
          this.label25.ForeColor = System.Drawing.Color.DimGray;
          this.label25.Location = new System.Drawing.Point(265, 86);
          this.label25.Name = "label25";
          this.label25.Size = new System.Drawing.Size(63, 15);
          this.label25.TabIndex = 9;
          this.label25.Text = "Start Time";
          // 
          // pnClock
          // 
          this.pnClock.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
          this.pnClock.BackColor = System.Drawing.Color.Black;
          this.pnClock.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
          this.pnClock.Controls.Add(this.lbStartTimer);
          this.pnClock.Controls.Add(this.btSync);
          this.pnClock.Location = new System.Drawing.Point(10, 20);
          this.pnClock.Name = "pnClock";
          this.pnClock.Size = new System.Drawing.Size(338, 51);
          this.pnClock.TabIndex = 10;
          // 
          // lbStartTimer
          // 
          this.lbStartTimer.AutoSize = true;
          this.lbStartTimer.Font = new System.Drawing.Font("Microsoft Sans Serif", 24F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
          this.lbStartTimer.ForeColor = System.Drawing.Color.OrangeRed;
          this.lbStartTimer.Location = new System.Drawing.Point(3, 3);
          this.lbStartTimer.Name = "lbStartTimer";
          this.lbStartTimer.Size = new System.Drawing.Size(90, 37);
          this.lbStartTimer.TabIndex = 8;
          this.lbStartTimer.Text = "-3:23";
          this.lbStartTimer.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
          // 
          // btSync
          // 
          this.btSync.ForeColor = System.Drawing.SystemColors.ControlText;
          this.btSync.Location = new System.Drawing.Point(211, 3);
          this.btSync.Name = "btSync";
          this.btSync.Size = new System.Drawing.Size(117, 37);
          this.btSync.TabIndex = 9;
          this.btSync.Text = "Sync to  -3:00";
          this.tteditRace.SetToolTip(this.btSync, "Sync the race start to the nearest whole minute and publish immediately.");
          this.btSync.UseVisualStyleBackColor = true;
          this.btSync.Click += new System.EventHandler(this.btSync_Click);
          // 
          // lbRaceStart
          // 
          this.lbRaceStart.AutoSize = true;
          this.lbRaceStart.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
          this.lbRaceStart.ForeColor = System.Drawing.SystemColors.ControlText;
          this.lbRaceStart.Location = new System.Drawing.Point(197, 83);
          this.lbRaceStart.Name = "lbRaceStart";
          this.lbRaceStart.Size = new System.Drawing.Size(64, 18);
          this.lbRaceStart.TabIndex = 8;
          this.lbRaceStart.Text = "14:36:37";
          // 
          // tbPostponeMsg
          // 
          this.tbPostponeMsg.Location = new System.Drawing.Point(110, 169);
          this.tbPostponeMsg.Name = "tbPostponeMsg";
          this.tbPostponeMsg.Size = new System.Drawing.Size(238, 21);
          this.tbPostponeMsg.TabIndex = 6;
          this.tbPostponeMsg.Text = "Race Postponed";
          // 
          // label27
          // 
          this.label27.AutoSize = true;
          this.label27.Location = new System.Drawing.Point(174, 114);
          this.label27.Name = "label27";
          this.label27.Size = new System.Drawing.Size(51, 15);
          this.label27.TabIndex = 5;
          this.label27.Text = "minutes";
          this.label27.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
          // 
          // nudDelayMins
          // 
          this.nudDelayMins.Location = new System.Drawing.Point(109, 141);
          this.nudDelayMins.Margin = new System.Windows.Forms.Padding(3, 5, 3, 3);
          this.nudDelayMins.Maximum = new decimal(new int[] {
            120,
            0,
            0,
            0});
          this.nudDelayMins.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
          this.nudDelayMins.Name = "nudDelayMins";
          this.nudDelayMins.Size = new System.Drawing.Size(59, 21);
          this.nudDelayMins.TabIndex = 4;
          this.nudDelayMins.Value = new decimal(new int[] {
            6,
            0,
            0,
            0});
          // 
          // label20
          // 
          this.label20.AutoSize = true;
          this.label20.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
          this.label20.Location = new System.Drawing.Point(231, 143);
          this.label20.Name = "label20";
          this.label20.Size = new System.Drawing.Size(97, 15);
          this.label20.TabIndex = 2;
          this.label20.Text = "(General Recall)";
          this.label20.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
          // 
          // label22
          // 
          this.label22.AutoSize = true;
          this.label22.Location = new System.Drawing.Point(174, 143);
          this.label22.Name = "label22";
          this.label22.Size = new System.Drawing.Size(51, 15);
          this.label22.TabIndex = 2;
          this.label22.Text = "minutes";
          this.label22.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
          // 
          // nudStartInMins
          // 
          this.nudStartInMins.Location = new System.Drawing.Point(109, 112);
          this.nudStartInMins.Margin = new System.Windows.Forms.Padding(3, 5, 3, 3);
          this.nudStartInMins.Maximum = new decimal(new int[] {
            120,
            0,
            0,
            0});
          this.nudStartInMins.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
          this.nudStartInMins.Name = "nudStartInMins";
          this.nudStartInMins.Size = new System.Drawing.Size(59, 21);
          this.nudStartInMins.TabIndex = 1;
          this.nudStartInMins.Value = new decimal(new int[] {
            5,
            0,
            0,
            0});
          // 
          // btPostpone
          // 
          this.btPostpone.Location = new System.Drawing.Point(10, 168);
          this.btPostpone.Name = "btPostpone";
          this.btPostpone.Size = new System.Drawing.Size(93, 23);
          this.btPostpone.TabIndex = 3;
          this.btPostpone.Text = "Postpone";
          this.tteditRace.SetToolTip(this.btPostpone, "Postpone the race indefinitely");
          this.btPostpone.UseVisualStyleBackColor = true;
          this.btPostpone.Click += new System.EventHandler(this.btPostpone_Click);
          // 
          // btDelayBy
          // 
          this.btDelayBy.Location = new System.Drawing.Point(10, 139);
          this.btDelayBy.Name = "btDelayBy";
          this.btDelayBy.Size = new System.Drawing.Size(93, 23);
          this.btDelayBy.TabIndex = 3;
          this.btDelayBy.Text = "Delay By:";
          this.tteditRace.SetToolTip(this.btDelayBy, "Delay the race start by the specified number of minutes and publish immediately");
          this.btDelayBy.UseVisualStyleBackColor = true;
          this.btDelayBy.Click += new System.EventHandler(this.btStartDelay_Click);
          // 
          // btStartIn
          // 
          this.btStartIn.Location = new System.Drawing.Point(10, 110);
          this.btStartIn.Name = "btStartIn";
          this.btStartIn.Size = new System.Drawing.Size(94, 23);
          this.btStartIn.TabIndex = 0;
          this.btStartIn.Text = "Start In:";
          this.tteditRace.SetToolTip(this.btStartIn, "Start the race in the specified number of minutes from now and publish immediately" +
        "");
          this.btStartIn.UseVisualStyleBackColor = true;
          this.btStartIn.Click += new System.EventHandler(this.btStartIn_Click);
          // 
          // btStartNow
          // 
          this.btStartNow.Image = global::SelnoRa.View.Properties.Resources.next;
          this.btStartNow.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
          this.btStartNow.Location = new System.Drawing.Point(10, 81);
          this.btStartNow.Name = "btStartNow";
          this.btStartNow.Size = new System.Drawing.Size(158, 23);
          this.btStartNow.TabIndex = 0;
          this.btStartNow.Text = "Start Now 14:33:14";
          this.tteditRace.SetToolTip(this.btStartNow, "Start the race and publish immediately");
          this.btStartNow.UseVisualStyleBackColor = true;
          this.btStartNow.Click += new System.EventHandler(this.btStartNow_Click);
          // 
          // groupBox1
          // 
          this.groupBox1.Controls.Add(this.label26);
          this.groupBox1.Controls.Add(this.lbPublishData);
          this.groupBox1.Controls.Add(this.btClearPublish);
          this.groupBox1.Controls.Add(this.cbRaceOnly);
          this.groupBox1.Controls.Add(this.cbHidden);
          this.groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
          this.groupBox1.Location = new System.Drawing.Point(3, 213);
          this.groupBox1.Name = "groupBox1";
          this.groupBox1.Size = new System.Drawing.Size(354, 124);
          this.groupBox1.TabIndex = 56;
          this.groupBox1.TabStop = false;
          this.groupBox1.Text = "Publish Status";
          // 
          // label26
          // 
          this.label26.AutoSize = true;
          this.label26.Location = new System.Drawing.Point(6, 98);
          this.label26.Name = "label26";
          this.label26.Size = new System.Drawing.Size(94, 15);
          this.label26.TabIndex = 5;
          this.label26.Text = "Publish options:";
          // 
          // lbPublishData
          // 
          this.lbPublishData.ForeColor = System.Drawing.SystemColors.GrayText;
          this.lbPublishData.Location = new System.Drawing.Point(7, 21);
          this.lbPublishData.Name = "lbPublishData";
          this.lbPublishData.Size = new System.Drawing.Size(273, 73);
          this.lbPublishData.TabIndex = 4;
          this.lbPublishData.Text = "There are no saved publish instructions for this race. \r\nClick the Publish button" +
    " below to start the publish wizard.";
          // 
          // btClearPublish
          // 
          this.btClearPublish.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
          this.btClearPublish.Location = new System.Drawing.Point(286, 21);
          this.btClearPublish.Name = "btClearPublish";
          this.btClearPublish.Size = new System.Drawing.Size(62, 27);
          this.btClearPublish.TabIndex = 3;
          this.btClearPublish.Text = "Clear";
          this.tteditRace.SetToolTip(this.btClearPublish, "Clear saved publish instructions.  When publishing, the Publish Wizard will be sh" +
        "own.");
          this.btClearPublish.UseVisualStyleBackColor = true;
          this.btClearPublish.Click += new System.EventHandler(this.btClearPublish_Click);
          // 
          // cbRaceOnly
          // 
          this.cbRaceOnly.AutoSize = true;
          this.cbRaceOnly.Location = new System.Drawing.Point(110, 98);
          this.cbRaceOnly.Name = "cbRaceOnly";
          this.cbRaceOnly.Size = new System.Drawing.Size(133, 19);
          this.cbRaceOnly.TabIndex = 2;
          this.cbRaceOnly.Text = "Race definition only";
          this.tteditRace.SetToolTip(this.cbRaceOnly, "Check to publish only the race definition.  Tracks will not be uploaded from your" +
        " computer.  This may speed publishing.");
          this.cbRaceOnly.UseVisualStyleBackColor = true;
          // 
          // cbHidden
          // 
          this.cbHidden.AutoSize = true;
          this.cbHidden.Location = new System.Drawing.Point(268, 97);
          this.cbHidden.Name = "cbHidden";
          this.cbHidden.Size = new System.Drawing.Size(66, 19);
          this.cbHidden.TabIndex = 1;
          this.cbHidden.Text = "Hidden";
          this.tteditRace.SetToolTip(this.cbHidden, "Check to publish this race visible only to you.  If publishing a new race, no pub" +
        "lish credits are used until you re-publish the race with this box unchecked.");
          this.cbHidden.UseVisualStyleBackColor = true;
          // 
          // gbSchedule
          // 
          this.gbSchedule.Controls.Add(this.lbSchedule);
          this.gbSchedule.Controls.Add(this.btManageSchedule);
          this.gbSchedule.Dock = System.Windows.Forms.DockStyle.Fill;
          this.gbSchedule.Location = new System.Drawing.Point(3, 343);
          this.gbSchedule.Name = "gbSchedule";
          this.gbSchedule.Size = new System.Drawing.Size(354, 49);
          this.gbSchedule.TabIndex = 57;
          this.gbSchedule.TabStop = false;
          this.gbSchedule.Text = "Scheduled Live Trackers";
          // 
          // lbSchedule
          // 
          this.lbSchedule.AutoSize = true;
          this.lbSchedule.Location = new System.Drawing.Point(6, 22);
          this.lbSchedule.Name = "lbSchedule";
          this.lbSchedule.Size = new System.Drawing.Size(150, 15);
          this.lbSchedule.TabIndex = 2;
          this.lbSchedule.TabStop = true;
          this.lbSchedule.Text = "No trackers are scheduled";
          this.lbSchedule.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lbSchedule_LinkClicked);
          // 
          // btManageSchedule
          // 
          this.btManageSchedule.Location = new System.Drawing.Point(223, 17);
          this.btManageSchedule.Name = "btManageSchedule";
          this.btManageSchedule.Size = new System.Drawing.Size(125, 24);
          this.btManageSchedule.TabIndex = 1;
          this.btManageSchedule.Text = "Manage Schedule";
          this.btManageSchedule.UseVisualStyleBackColor = true;
          this.btManageSchedule.Click += new System.EventHandler(this.btManageSchedule_Click);
          // 
          // lbTitle
          // 
          this.lbTitle.AutoSize = true;
          this.lbTitle.Dock = System.Windows.Forms.DockStyle.Left;
          this.lbTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
          this.lbTitle.Location = new System.Drawing.Point(3, 0);
          this.lbTitle.Name = "lbTitle";
          this.lbTitle.Size = new System.Drawing.Size(79, 30);
          this.lbTitle.TabIndex = 1;
          this.lbTitle.Text = "Edit Race";
          this.lbTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
          // 
          // flowLayoutPanel2
          // 
          this.flowLayoutPanel2.Controls.Add(this.btSaveEvent);
          this.flowLayoutPanel2.Controls.Add(this.btPublish);
          this.flowLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
          this.flowLayoutPanel2.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
          this.flowLayoutPanel2.Location = new System.Drawing.Point(0, 470);
          this.flowLayoutPanel2.Margin = new System.Windows.Forms.Padding(0);
          this.flowLayoutPanel2.Name = "flowLayoutPanel2";
          this.flowLayoutPanel2.Size = new System.Drawing.Size(380, 30);
          this.flowLayoutPanel2.TabIndex = 3;
          // 
          // btSaveEvent
          // 
          this.btSaveEvent.Location = new System.Drawing.Point(236, 3);
          this.btSaveEvent.Name = "btSaveEvent";
          this.btSaveEvent.Size = new System.Drawing.Size(141, 24);
          this.btSaveEvent.TabIndex = 100;
          this.btSaveEvent.Text = "Save and Close";
          this.btSaveEvent.UseVisualStyleBackColor = true;
          this.btSaveEvent.Click += new System.EventHandler(this.btSaveEvent_Click);
          // 
          // btPublish
          // 
          this.btPublish.Image = global::SelnoRa.View.Properties.Resources.publish;
          this.btPublish.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
          this.btPublish.Location = new System.Drawing.Point(103, 3);
          this.btPublish.Margin = new System.Windows.Forms.Padding(20, 3, 20, 3);
          this.btPublish.Name = "btPublish";
          this.btPublish.Size = new System.Drawing.Size(110, 23);
          this.btPublish.TabIndex = 102;
          this.btPublish.Text = "Publish";
          this.btPublish.UseVisualStyleBackColor = true;
          this.btPublish.Click += new System.EventHandler(this.btPublish_Click);
          // 
          // EditRace
          // 
          this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
          this.BackColor = System.Drawing.Color.Transparent;
          this.Controls.Add(this.tlpMain);
          this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
          this.Margin = new System.Windows.Forms.Padding(0);
          this.Name = "EditRace";
          this.Size = new System.Drawing.Size(380, 500);
          this.tlpMain.ResumeLayout(false);
          this.tlpMain.PerformLayout();
          this.tabControl.ResumeLayout(false);
          this.startTab.ResumeLayout(false);
          this.tlpStart.ResumeLayout(false);
          this.tlpStart.PerformLayout();
          ((System.ComponentModel.ISupportInitialize)(this.nudNumStarts)).EndInit();
          ((System.ComponentModel.ISupportInitialize)(this.nudSplitBeforeStart)).EndInit();
          this.flpStartTime.ResumeLayout(false);
          this.flpStartTime.PerformLayout();
          this.courseTab.ResumeLayout(false);
          this.tlpCourse.ResumeLayout(false);
          this.tlpCourse.PerformLayout();
          this.flowLayoutPanel3.ResumeLayout(false);
          this.flowLayoutPanel3.PerformLayout();
          this.tlpLatLon.ResumeLayout(false);
          this.tlpLatLon.PerformLayout();
          this.flowLayoutPanel6.ResumeLayout(false);
          this.tracksTab.ResumeLayout(false);
          this.flpTracksParent.ResumeLayout(false);
          this.tlpTracks.ResumeLayout(false);
          this.tlpTracks.PerformLayout();
          this.flowLayoutPanel4.ResumeLayout(false);
          this.flowLayoutPanel4.PerformLayout();
          this.flowLayoutPanel5.ResumeLayout(false);
          this.flowLayoutPanel5.PerformLayout();
          this.flowLayoutPanel9.ResumeLayout(false);
          this.flowLayoutPanel9.PerformLayout();
          this.gbHandicapData.ResumeLayout(false);
          this.gbHandicapData.PerformLayout();
          this.optionsTab.ResumeLayout(false);
          this.tlpOptions.ResumeLayout(false);
          this.tlpOptions.PerformLayout();
          this.flowLayoutPanel1.ResumeLayout(false);
          this.flowLayoutPanel1.PerformLayout();
          ((System.ComponentModel.ISupportInitialize)(this.nudWindSpeed)).EndInit();
          this.publishTab.ResumeLayout(false);
          this.tableLayoutPanel1.ResumeLayout(false);
          this.gbLiveStart.ResumeLayout(false);
          this.gbLiveStart.PerformLayout();
          this.pnClock.ResumeLayout(false);
          this.pnClock.PerformLayout();
          ((System.ComponentModel.ISupportInitialize)(this.nudDelayMins)).EndInit();
          ((System.ComponentModel.ISupportInitialize)(this.nudStartInMins)).EndInit();
          this.groupBox1.ResumeLayout(false);
          this.groupBox1.PerformLayout();
          this.gbSchedule.ResumeLayout(false);
          this.gbSchedule.PerformLayout();
          this.flowLayoutPanel2.ResumeLayout(false);
          this.ResumeLayout(false);

        }

        #endregion

    }
}
