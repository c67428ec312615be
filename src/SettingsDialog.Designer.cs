namespace SelnoRa.View
{
    partial class SettingsDialog
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button btOK;
        private System.Windows.Forms.ComboBox cmbLengthUnits;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox cmbSpeedUnits;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label lbLengthUnits;
        private System.Windows.Forms.TextBox tbLength;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.GroupBox gbSelected;
        private System.Windows.Forms.TextBox tbLmLon;
        private System.Windows.Forms.TextBox tbLmLat;
        private System.Windows.Forms.TextBox tbLmName;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Button btLmDelete;
        private System.Windows.Forms.Button btLmAddLandmark;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.DataGridView lmGridView;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.ComboBox cmbColor;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.ComboBox cmbLatLon;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.DataGridViewTextBoxColumn lmTypeCol;
        private System.Windows.Forms.DataGridViewTextBoxColumn lmNameCol;
        private System.Windows.Forms.DataGridViewTextBoxColumn lmLatCol;
        private System.Windows.Forms.DataGridViewTextBoxColumn lmLonCol;
        private System.Windows.Forms.DataGridViewTextBoxColumn lmColorCol;
        private System.Windows.Forms.TabControl tcSettings;
        private System.Windows.Forms.TabPage GeneralTab;
        private System.Windows.Forms.TabPage LandmarksTab;
        private System.Windows.Forms.TabPage CustomStatsTab;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.ComboBox cbSelectStat;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.TextBox tbTagName;
        private System.Windows.Forms.TextBox tbStatName;
        private System.Windows.Forms.TextBox tbStatKey;
        private System.Windows.Forms.TextBox tbStatUnits;
        private System.Windows.Forms.Label label33;
        private System.Windows.Forms.NumericUpDown udTimeIndex;
        private System.Windows.Forms.Label label31;
        private System.Windows.Forms.NumericUpDown udDateIndex;
        private System.Windows.Forms.Label label29;
        private System.Windows.Forms.NumericUpDown udTagIndex;
        private System.Windows.Forms.Label label37;
        private System.Windows.Forms.LinkLabel llSampleNmea;
        private System.Windows.Forms.LinkLabel llSampleCsv;
        private System.Windows.Forms.LinkLabel llSampleGpx;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Button btStatAdd;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.NumericUpDown udDecPlaces;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.Label label30;
        private System.Windows.Forms.Button btStatsImport;
        private System.Windows.Forms.Label label32;
        private System.Windows.Forms.Label label34;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.Label lbResult;
        private System.Windows.Forms.GroupBox groupBox6;
        private System.Windows.Forms.Label label35;
        private System.Windows.Forms.Label label38;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.ComboBox cmbAutoSlowSpeed;
        private System.Windows.Forms.ComboBox cmbAutoNormalSpeed;
        private System.Windows.Forms.Label label40;
        private System.Windows.Forms.Label label39;
        private System.Windows.Forms.CheckBox cbJuryMode;
        private System.Windows.Forms.CheckBox cbDrawCourse;
        private System.Windows.Forms.TabPage ClubToolsTab;
        private System.Windows.Forms.GroupBox groupBox7;
        private System.Windows.Forms.ComboBox cmbHandicap;
        private System.Windows.Forms.Label label42;
        private System.Windows.Forms.Label label46;
        private System.Windows.Forms.Label label47;
        private System.Windows.Forms.Button btLmLay;
        private System.Windows.Forms.Button btLmImport;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.TextBox tbLocationSearch;
        private System.Windows.Forms.Button btClearSearch;
        private System.Windows.Forms.TabPage NavRallyTab;
        private System.Windows.Forms.CheckBox cbShowRallyStartSeconds;
        private System.Windows.Forms.Button btLmApply;
        private System.Windows.Forms.Label label43;
        private System.Windows.Forms.TextBox tbGateLength;
        private System.Windows.Forms.Label label44;
        private System.Windows.Forms.Label label45;
        private System.Windows.Forms.TextBox tbGateOffset;
        private System.Windows.Forms.Label label48;
        private System.Windows.Forms.GroupBox groupBox9;
        private System.Windows.Forms.TextBox tbMaxGateScore;
        private System.Windows.Forms.Label label51;
        private System.Windows.Forms.TextBox tbMissOtherGate;
        private System.Windows.Forms.Label label50;
        private System.Windows.Forms.TextBox tbMissStartGate;
        private System.Windows.Forms.Label label49;
        private System.Windows.Forms.CheckBox cbRallyUseNm;
        private System.Windows.Forms.GroupBox groupBox10;
        private System.Windows.Forms.TextBox tbMinScoreSeconds;
        private System.Windows.Forms.Label label52;
        private System.Windows.Forms.Label label53;
        private System.Windows.Forms.Label label54;
        private System.Windows.Forms.NumericUpDown nudRallyLegNmDecPlaces;
        private System.Windows.Forms.GroupBox groupBox11;
        private System.Windows.Forms.Button btWgs84Reset;
        private System.Windows.Forms.TextBox tbWgs84Lon;
        private System.Windows.Forms.Label label56;
        private System.Windows.Forms.Label label55;
        private System.Windows.Forms.TextBox tbWgs84Lat;
        private System.Windows.Forms.Label label57;
        private System.Windows.Forms.Label label58;
        private System.Windows.Forms.CheckBox cbGeneralUseNm;
        private System.Windows.Forms.GroupBox groupBox8;
        private System.Windows.Forms.TextBox tbScheduleCustomCol2;
        private System.Windows.Forms.TextBox tbScheduleCustomCol1;
        private System.Windows.Forms.CheckBox cbScheduleCustomCol2;
        private System.Windows.Forms.CheckBox cbScheduleCustomCol1;
        private System.Windows.Forms.Label label36;
        private System.Windows.Forms.Button btGoogleEarth;
        private System.Windows.Forms.Label label41;
        private System.Windows.Forms.TextBox tbXTDPenalty;
        private System.Windows.Forms.CheckBox cbApplyXTD;
        private System.Windows.Forms.CheckBox cbRallyShowMagneticBearing;
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SettingsDialog));
            this.label13 = new System.Windows.Forms.Label();
            this.cmbLatLon = new System.Windows.Forms.ComboBox();
            this.label12 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.cmbSpeedUnits = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.cmbLengthUnits = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.btOK = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label40 = new System.Windows.Forms.Label();
            this.label39 = new System.Windows.Forms.Label();
            this.cbJuryMode = new System.Windows.Forms.CheckBox();
            this.cbDrawCourse = new System.Windows.Forms.CheckBox();
            this.label9 = new System.Windows.Forms.Label();
            this.lbLengthUnits = new System.Windows.Forms.Label();
            this.tbLength = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.lmGridView = new System.Windows.Forms.DataGridView();
            this.lmTypeCol = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.lmNameCol = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.lmLatCol = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.lmLonCol = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.lmColorCol = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.gbSelected = new System.Windows.Forms.GroupBox();
            this.label11 = new System.Windows.Forms.Label();
            this.cmbColor = new System.Windows.Forms.ComboBox();
            this.btLmLay = new System.Windows.Forms.Button();
            this.btLmApply = new System.Windows.Forms.Button();
            this.btLmDelete = new System.Windows.Forms.Button();
            this.tbLmLon = new System.Windows.Forms.TextBox();
            this.tbLmLat = new System.Windows.Forms.TextBox();
            this.tbLmName = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.btLmAddLandmark = new System.Windows.Forms.Button();
            this.tcSettings = new System.Windows.Forms.TabControl();
            this.GeneralTab = new System.Windows.Forms.TabPage();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.cmbAutoSlowSpeed = new System.Windows.Forms.ComboBox();
            this.cmbAutoNormalSpeed = new System.Windows.Forms.ComboBox();
            this.label38 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.label35 = new System.Windows.Forms.Label();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.cbGeneralUseNm = new System.Windows.Forms.CheckBox();
            this.label14 = new System.Windows.Forms.Label();
            this.LandmarksTab = new System.Windows.Forms.TabPage();
            this.label10 = new System.Windows.Forms.Label();
            this.tbLocationSearch = new System.Windows.Forms.TextBox();
            this.btGoogleEarth = new System.Windows.Forms.Button();
            this.btLmImport = new System.Windows.Forms.Button();
            this.label15 = new System.Windows.Forms.Label();
            this.btClearSearch = new System.Windows.Forms.Button();
            this.CustomStatsTab = new System.Windows.Forms.TabPage();
            this.label34 = new System.Windows.Forms.Label();
            this.btStatsImport = new System.Windows.Forms.Button();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.lbResult = new System.Windows.Forms.Label();
            this.label32 = new System.Windows.Forms.Label();
            this.label28 = new System.Windows.Forms.Label();
            this.udDecPlaces = new System.Windows.Forms.NumericUpDown();
            this.btStatAdd = new System.Windows.Forms.Button();
            this.label26 = new System.Windows.Forms.Label();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.llSampleNmea = new System.Windows.Forms.LinkLabel();
            this.llSampleCsv = new System.Windows.Forms.LinkLabel();
            this.llSampleGpx = new System.Windows.Forms.LinkLabel();
            this.label37 = new System.Windows.Forms.Label();
            this.tbStatUnits = new System.Windows.Forms.TextBox();
            this.label33 = new System.Windows.Forms.Label();
            this.udTimeIndex = new System.Windows.Forms.NumericUpDown();
            this.label30 = new System.Windows.Forms.Label();
            this.label31 = new System.Windows.Forms.Label();
            this.udDateIndex = new System.Windows.Forms.NumericUpDown();
            this.label29 = new System.Windows.Forms.Label();
            this.udTagIndex = new System.Windows.Forms.NumericUpDown();
            this.label27 = new System.Windows.Forms.Label();
            this.label25 = new System.Windows.Forms.Label();
            this.label24 = new System.Windows.Forms.Label();
            this.label23 = new System.Windows.Forms.Label();
            this.tbTagName = new System.Windows.Forms.TextBox();
            this.tbStatName = new System.Windows.Forms.TextBox();
            this.tbStatKey = new System.Windows.Forms.TextBox();
            this.label22 = new System.Windows.Forms.Label();
            this.label21 = new System.Windows.Forms.Label();
            this.label20 = new System.Windows.Forms.Label();
            this.cbSelectStat = new System.Windows.Forms.ComboBox();
            this.label19 = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.ClubToolsTab = new System.Windows.Forms.TabPage();
            this.groupBox7 = new System.Windows.Forms.GroupBox();
            this.cmbHandicap = new System.Windows.Forms.ComboBox();
            this.label42 = new System.Windows.Forms.Label();
            this.label46 = new System.Windows.Forms.Label();
            this.label47 = new System.Windows.Forms.Label();
            this.NavRallyTab = new System.Windows.Forms.TabPage();
            this.cbRallyShowMagneticBearing = new System.Windows.Forms.CheckBox();
            this.groupBox8 = new System.Windows.Forms.GroupBox();
            this.tbScheduleCustomCol2 = new System.Windows.Forms.TextBox();
            this.tbScheduleCustomCol1 = new System.Windows.Forms.TextBox();
            this.cbScheduleCustomCol2 = new System.Windows.Forms.CheckBox();
            this.cbScheduleCustomCol1 = new System.Windows.Forms.CheckBox();
            this.label36 = new System.Windows.Forms.Label();
            this.groupBox11 = new System.Windows.Forms.GroupBox();
            this.tbMinScoreSeconds = new System.Windows.Forms.TextBox();
            this.label54 = new System.Windows.Forms.Label();
            this.label58 = new System.Windows.Forms.Label();
            this.label53 = new System.Windows.Forms.Label();
            this.nudRallyLegNmDecPlaces = new System.Windows.Forms.NumericUpDown();
            this.label57 = new System.Windows.Forms.Label();
            this.btWgs84Reset = new System.Windows.Forms.Button();
            this.label52 = new System.Windows.Forms.Label();
            this.tbWgs84Lon = new System.Windows.Forms.TextBox();
            this.label56 = new System.Windows.Forms.Label();
            this.label55 = new System.Windows.Forms.Label();
            this.tbWgs84Lat = new System.Windows.Forms.TextBox();
            this.groupBox10 = new System.Windows.Forms.GroupBox();
            this.tbGateLength = new System.Windows.Forms.TextBox();
            this.label44 = new System.Windows.Forms.Label();
            this.label45 = new System.Windows.Forms.Label();
            this.label43 = new System.Windows.Forms.Label();
            this.tbGateOffset = new System.Windows.Forms.TextBox();
            this.label48 = new System.Windows.Forms.Label();
            this.groupBox9 = new System.Windows.Forms.GroupBox();
            this.label41 = new System.Windows.Forms.Label();
            this.tbXTDPenalty = new System.Windows.Forms.TextBox();
            this.cbApplyXTD = new System.Windows.Forms.CheckBox();
            this.tbMaxGateScore = new System.Windows.Forms.TextBox();
            this.label51 = new System.Windows.Forms.Label();
            this.tbMissOtherGate = new System.Windows.Forms.TextBox();
            this.label50 = new System.Windows.Forms.Label();
            this.tbMissStartGate = new System.Windows.Forms.TextBox();
            this.label49 = new System.Windows.Forms.Label();
            this.cbRallyUseNm = new System.Windows.Forms.CheckBox();
            this.cbShowRallyStartSeconds = new System.Windows.Forms.CheckBox();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lmGridView)).BeginInit();
            this.gbSelected.SuspendLayout();
            this.tcSettings.SuspendLayout();
            this.GeneralTab.SuspendLayout();
            this.groupBox6.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.LandmarksTab.SuspendLayout();
            this.CustomStatsTab.SuspendLayout();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.udDecPlaces)).BeginInit();
            this.groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.udTimeIndex)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.udDateIndex)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.udTagIndex)).BeginInit();
            this.ClubToolsTab.SuspendLayout();
            this.groupBox7.SuspendLayout();
            this.NavRallyTab.SuspendLayout();
            this.groupBox8.SuspendLayout();
            this.groupBox11.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudRallyLegNmDecPlaces)).BeginInit();
            this.groupBox10.SuspendLayout();
            this.groupBox9.SuspendLayout();
            this.SuspendLayout();
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(265, 109);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(155, 13);
            this.label13.TabIndex = 8;
            this.label13.Text = "Your preferred format for lat, lon";
            // 
            // cmbLatLon
            // 
            this.cmbLatLon.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbLatLon.FormattingEnabled = true;
            this.cmbLatLon.Items.AddRange(new object[] {
            "Decimal Degrees",
            "Degrees Minutes"});
            this.cmbLatLon.Location = new System.Drawing.Point(109, 106);
            this.cmbLatLon.Name = "cmbLatLon";
            this.cmbLatLon.Size = new System.Drawing.Size(113, 21);
            this.cmbLatLon.TabIndex = 7;
            this.cmbLatLon.SelectedIndexChanged += new System.EventHandler(this.cmbLatLon_SelectedIndexChanged);
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(8, 109);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(49, 13);
            this.label12.TabIndex = 6;
            this.label12.Text = "Lat, Lon:";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(265, 64);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(177, 26);
            this.label8.TabIndex = 5;
            this.label8.Text = "Unit for reported speed and VMG in \r\ntables and charts.";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(265, 20);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(150, 13);
            this.label7.TabIndex = 4;
            this.label7.Text = "Unit for lengths and distances.";
            // 
            // cmbSpeedUnits
            // 
            this.cmbSpeedUnits.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSpeedUnits.FormattingEnabled = true;
            this.cmbSpeedUnits.Items.AddRange(new object[] {
            "Knots",
            "Km/h",
            "Mph"});
            this.cmbSpeedUnits.Location = new System.Drawing.Point(109, 65);
            this.cmbSpeedUnits.Name = "cmbSpeedUnits";
            this.cmbSpeedUnits.Size = new System.Drawing.Size(113, 21);
            this.cmbSpeedUnits.TabIndex = 3;
            this.cmbSpeedUnits.SelectedIndexChanged += new System.EventHandler(this.cmbSpeedUnits_SelectedIndexChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(8, 68);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(71, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "Speed Units: ";
            // 
            // cmbLengthUnits
            // 
            this.cmbLengthUnits.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbLengthUnits.FormattingEnabled = true;
            this.cmbLengthUnits.Items.AddRange(new object[] {
            "Meter",
            "Feet"});
            this.cmbLengthUnits.Location = new System.Drawing.Point(109, 17);
            this.cmbLengthUnits.Name = "cmbLengthUnits";
            this.cmbLengthUnits.Size = new System.Drawing.Size(113, 21);
            this.cmbLengthUnits.TabIndex = 1;
            this.cmbLengthUnits.SelectedIndexChanged += new System.EventHandler(this.cmbLengthUnits_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(8, 20);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(73, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Length Units: ";
            // 
            // btOK
            // 
            this.btOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btOK.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btOK.Location = new System.Drawing.Point(433, 555);
            this.btOK.Name = "btOK";
            this.btOK.Size = new System.Drawing.Size(87, 27);
            this.btOK.TabIndex = 1;
            this.btOK.Text = "Close";
            this.btOK.UseVisualStyleBackColor = true;
            this.btOK.Click += new System.EventHandler(this.btOK_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label40);
            this.groupBox1.Controls.Add(this.label39);
            this.groupBox1.Controls.Add(this.cbJuryMode);
            this.groupBox1.Controls.Add(this.cbDrawCourse);
            this.groupBox1.Controls.Add(this.label9);
            this.groupBox1.Controls.Add(this.lbLengthUnits);
            this.groupBox1.Controls.Add(this.tbLength);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox1.Location = new System.Drawing.Point(5, 205);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(508, 119);
            this.groupBox1.TabIndex = 3;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Display";
            // 
            // label40
            // 
            this.label40.AutoSize = true;
            this.label40.ForeColor = System.Drawing.Color.DarkRed;
            this.label40.Location = new System.Drawing.Point(264, 84);
            this.label40.Name = "label40";
            this.label40.Size = new System.Drawing.Size(188, 26);
            this.label40.TabIndex = 10;
            this.label40.Text = "Note: Jury Mode shows GPS points\r\nonly and does not draw track or boats.";
            // 
            // label39
            // 
            this.label39.AutoSize = true;
            this.label39.Location = new System.Drawing.Point(265, 59);
            this.label39.Name = "label39";
            this.label39.Size = new System.Drawing.Size(166, 13);
            this.label39.TabIndex = 9;
            this.label39.Text = "Draw the rhumb line of the course";
            // 
            // cbJuryMode
            // 
            this.cbJuryMode.AutoSize = true;
            this.cbJuryMode.ForeColor = System.Drawing.SystemColors.ControlText;
            this.cbJuryMode.Location = new System.Drawing.Point(108, 83);
            this.cbJuryMode.Name = "cbJuryMode";
            this.cbJuryMode.Size = new System.Drawing.Size(75, 17);
            this.cbJuryMode.TabIndex = 8;
            this.cbJuryMode.Text = "Jury Mode";
            this.cbJuryMode.UseVisualStyleBackColor = true;
            this.cbJuryMode.CheckedChanged += new System.EventHandler(this.cbJuryMode_CheckedChanged);
            // 
            // cbDrawCourse
            // 
            this.cbDrawCourse.AutoSize = true;
            this.cbDrawCourse.Location = new System.Drawing.Point(108, 58);
            this.cbDrawCourse.Name = "cbDrawCourse";
            this.cbDrawCourse.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.cbDrawCourse.Size = new System.Drawing.Size(87, 17);
            this.cbDrawCourse.TabIndex = 7;
            this.cbDrawCourse.Text = "Draw Course";
            this.cbDrawCourse.UseVisualStyleBackColor = true;
            this.cbDrawCourse.CheckedChanged += new System.EventHandler(this.cbDrawCourse_CheckedChanged);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(265, 17);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(170, 26);
            this.label9.TabIndex = 6;
            this.label9.Text = "Default boat length used when not\r\notherwise specified.";
            // 
            // lbLengthUnits
            // 
            this.lbLengthUnits.AutoSize = true;
            this.lbLengthUnits.Location = new System.Drawing.Point(220, 28);
            this.lbLengthUnits.Name = "lbLengthUnits";
            this.lbLengthUnits.Size = new System.Drawing.Size(15, 13);
            this.lbLengthUnits.TabIndex = 6;
            this.lbLengthUnits.Text = "m";
            // 
            // tbLength
            // 
            this.tbLength.Location = new System.Drawing.Point(108, 25);
            this.tbLength.Name = "tbLength";
            this.tbLength.Size = new System.Drawing.Size(79, 20);
            this.tbLength.TabIndex = 5;
            this.tbLength.Leave += new System.EventHandler(this.tbLength_Leave);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(8, 28);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(71, 13);
            this.label3.TabIndex = 4;
            this.label3.Text = "Boat Length: ";
            // 
            // lmGridView
            // 
            this.lmGridView.AllowUserToAddRows = false;
            this.lmGridView.AllowUserToDeleteRows = false;
            this.lmGridView.AllowUserToResizeColumns = false;
            this.lmGridView.AllowUserToResizeRows = false;
            this.lmGridView.BackgroundColor = System.Drawing.SystemColors.ControlLightLight;
            this.lmGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.lmGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.lmTypeCol,
            this.lmNameCol,
            this.lmLatCol,
            this.lmLonCol,
            this.lmColorCol});
            this.lmGridView.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.lmGridView.Location = new System.Drawing.Point(6, 41);
            this.lmGridView.MultiSelect = false;
            this.lmGridView.Name = "lmGridView";
            this.lmGridView.ReadOnly = true;
            this.lmGridView.RowHeadersVisible = false;
            this.lmGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.lmGridView.Size = new System.Drawing.Size(515, 324);
            this.lmGridView.TabIndex = 7;
            this.lmGridView.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.lmGridView_SelectionChanged);
            this.lmGridView.SelectionChanged += new System.EventHandler(this.lmGridView_SelectionChanged);
            // 
            // lmTypeCol
            // 
            this.lmTypeCol.HeaderText = "Type";
            this.lmTypeCol.MaxInputLength = 100;
            this.lmTypeCol.MinimumWidth = 44;
            this.lmTypeCol.Name = "lmTypeCol";
            this.lmTypeCol.ReadOnly = true;
            this.lmTypeCol.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.lmTypeCol.Width = 44;
            // 
            // lmNameCol
            // 
            this.lmNameCol.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.lmNameCol.HeaderText = "Name";
            this.lmNameCol.Name = "lmNameCol";
            this.lmNameCol.ReadOnly = true;
            // 
            // lmLatCol
            // 
            this.lmLatCol.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.lmLatCol.HeaderText = "Latitude";
            this.lmLatCol.Name = "lmLatCol";
            this.lmLatCol.ReadOnly = true;
            this.lmLatCol.Width = 70;
            // 
            // lmLonCol
            // 
            this.lmLonCol.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.lmLonCol.HeaderText = "Longitude";
            this.lmLonCol.Name = "lmLonCol";
            this.lmLonCol.ReadOnly = true;
            this.lmLonCol.Width = 79;
            // 
            // lmColorCol
            // 
            this.lmColorCol.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.lmColorCol.HeaderText = "Color";
            this.lmColorCol.Name = "lmColorCol";
            this.lmColorCol.ReadOnly = true;
            this.lmColorCol.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.lmColorCol.Width = 56;
            // 
            // gbSelected
            // 
            this.gbSelected.BackColor = System.Drawing.Color.Transparent;
            this.gbSelected.Controls.Add(this.label11);
            this.gbSelected.Controls.Add(this.cmbColor);
            this.gbSelected.Controls.Add(this.btLmLay);
            this.gbSelected.Controls.Add(this.btLmApply);
            this.gbSelected.Controls.Add(this.btLmDelete);
            this.gbSelected.Controls.Add(this.tbLmLon);
            this.gbSelected.Controls.Add(this.tbLmLat);
            this.gbSelected.Controls.Add(this.tbLmName);
            this.gbSelected.Controls.Add(this.label6);
            this.gbSelected.Controls.Add(this.label5);
            this.gbSelected.Controls.Add(this.label4);
            this.gbSelected.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.gbSelected.Location = new System.Drawing.Point(7, 371);
            this.gbSelected.Name = "gbSelected";
            this.gbSelected.Size = new System.Drawing.Size(512, 98);
            this.gbSelected.TabIndex = 5;
            this.gbSelected.TabStop = false;
            this.gbSelected.Text = "Selected Landmark ";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(425, 42);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(31, 13);
            this.label11.TabIndex = 9;
            this.label11.Text = "Color";
            // 
            // cmbColor
            // 
            this.cmbColor.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbColor.FormattingEnabled = true;
            this.cmbColor.Location = new System.Drawing.Point(373, 18);
            this.cmbColor.Name = "cmbColor";
            this.cmbColor.Size = new System.Drawing.Size(129, 21);
            this.cmbColor.TabIndex = 8;
            this.cmbColor.SelectedIndexChanged += new System.EventHandler(this.cmbColor_SelectedIndexChanged);
            // 
            // btLmLay
            // 
            this.btLmLay.Location = new System.Drawing.Point(422, 62);
            this.btLmLay.Name = "btLmLay";
            this.btLmLay.Size = new System.Drawing.Size(80, 24);
            this.btLmLay.TabIndex = 7;
            this.btLmLay.Text = "Lay";
            this.btLmLay.UseVisualStyleBackColor = true;
            this.btLmLay.Click += new System.EventHandler(this.btLmLay_Click);
            // 
            // btLmApply
            // 
            this.btLmApply.Location = new System.Drawing.Point(250, 62);
            this.btLmApply.Name = "btLmApply";
            this.btLmApply.Size = new System.Drawing.Size(80, 24);
            this.btLmApply.TabIndex = 7;
            this.btLmApply.Text = "Apply";
            this.btLmApply.UseVisualStyleBackColor = true;
            this.btLmApply.Click += new System.EventHandler(this.btLmApply_Click);
            // 
            // btLmDelete
            // 
            this.btLmDelete.Location = new System.Drawing.Point(336, 62);
            this.btLmDelete.Name = "btLmDelete";
            this.btLmDelete.Size = new System.Drawing.Size(80, 24);
            this.btLmDelete.TabIndex = 7;
            this.btLmDelete.Text = "Delete";
            this.btLmDelete.UseVisualStyleBackColor = true;
            this.btLmDelete.Click += new System.EventHandler(this.btLmDelete_Click);
            // 
            // tbLmLon
            // 
            this.tbLmLon.Location = new System.Drawing.Point(257, 19);
            this.tbLmLon.Name = "tbLmLon";
            this.tbLmLon.Size = new System.Drawing.Size(110, 20);
            this.tbLmLon.TabIndex = 5;
            this.tbLmLon.Leave += new System.EventHandler(this.tbLmLon_Leave);
            // 
            // tbLmLat
            // 
            this.tbLmLat.Location = new System.Drawing.Point(141, 19);
            this.tbLmLat.Name = "tbLmLat";
            this.tbLmLat.Size = new System.Drawing.Size(110, 20);
            this.tbLmLat.TabIndex = 4;
            this.tbLmLat.Leave += new System.EventHandler(this.tbLmLat_Leave);
            // 
            // tbLmName
            // 
            this.tbLmName.Location = new System.Drawing.Point(6, 19);
            this.tbLmName.Name = "tbLmName";
            this.tbLmName.Size = new System.Drawing.Size(129, 20);
            this.tbLmName.TabIndex = 3;
            this.tbLmName.Leave += new System.EventHandler(this.tbLmName_Leave);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(286, 42);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(54, 13);
            this.label6.TabIndex = 2;
            this.label6.Text = "Longitude";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(174, 42);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(45, 13);
            this.label5.TabIndex = 1;
            this.label5.Text = "Latitude";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(52, 42);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(35, 13);
            this.label4.TabIndex = 0;
            this.label4.Text = "Name";
            // 
            // btLmAddLandmark
            // 
            this.btLmAddLandmark.Location = new System.Drawing.Point(399, 475);
            this.btLmAddLandmark.Name = "btLmAddLandmark";
            this.btLmAddLandmark.Size = new System.Drawing.Size(110, 24);
            this.btLmAddLandmark.TabIndex = 6;
            this.btLmAddLandmark.Text = "New Landmark";
            this.btLmAddLandmark.UseVisualStyleBackColor = true;
            this.btLmAddLandmark.Click += new System.EventHandler(this.btLmAddLandmark_Click);
            // 
            // tcSettings
            // 
            this.tcSettings.Controls.Add(this.GeneralTab);
            this.tcSettings.Controls.Add(this.LandmarksTab);
            this.tcSettings.Controls.Add(this.CustomStatsTab);
            this.tcSettings.Controls.Add(this.ClubToolsTab);
            this.tcSettings.Controls.Add(this.NavRallyTab);
            this.tcSettings.Location = new System.Drawing.Point(4, 6);
            this.tcSettings.Name = "tcSettings";
            this.tcSettings.SelectedIndex = 0;
            this.tcSettings.Size = new System.Drawing.Size(532, 535);
            this.tcSettings.TabIndex = 5;
            // 
            // GeneralTab
            // 
            this.GeneralTab.BackColor = System.Drawing.Color.White;
            this.GeneralTab.Controls.Add(this.groupBox6);
            this.GeneralTab.Controls.Add(this.groupBox4);
            this.GeneralTab.Controls.Add(this.label14);
            this.GeneralTab.Controls.Add(this.groupBox1);
            this.GeneralTab.Location = new System.Drawing.Point(4, 22);
            this.GeneralTab.Name = "GeneralTab";
            this.GeneralTab.Padding = new System.Windows.Forms.Padding(3);
            this.GeneralTab.Size = new System.Drawing.Size(524, 509);
            this.GeneralTab.TabIndex = 0;
            this.GeneralTab.Text = "General";
            // 
            // groupBox6
            // 
            this.groupBox6.Controls.Add(this.cmbAutoSlowSpeed);
            this.groupBox6.Controls.Add(this.cmbAutoNormalSpeed);
            this.groupBox6.Controls.Add(this.label38);
            this.groupBox6.Controls.Add(this.label17);
            this.groupBox6.Controls.Add(this.label35);
            this.groupBox6.Location = new System.Drawing.Point(6, 330);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Size = new System.Drawing.Size(506, 83);
            this.groupBox6.TabIndex = 11;
            this.groupBox6.TabStop = false;
            this.groupBox6.Text = "Auto Replay";
            // 
            // cmbAutoSlowSpeed
            // 
            this.cmbAutoSlowSpeed.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbAutoSlowSpeed.FormattingEnabled = true;
            this.cmbAutoSlowSpeed.Location = new System.Drawing.Point(104, 51);
            this.cmbAutoSlowSpeed.Name = "cmbAutoSlowSpeed";
            this.cmbAutoSlowSpeed.Size = new System.Drawing.Size(117, 21);
            this.cmbAutoSlowSpeed.TabIndex = 13;
            // 
            // cmbAutoNormalSpeed
            // 
            this.cmbAutoNormalSpeed.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbAutoNormalSpeed.FormattingEnabled = true;
            this.cmbAutoNormalSpeed.Location = new System.Drawing.Point(104, 19);
            this.cmbAutoNormalSpeed.Name = "cmbAutoNormalSpeed";
            this.cmbAutoNormalSpeed.Size = new System.Drawing.Size(117, 21);
            this.cmbAutoNormalSpeed.TabIndex = 12;
            // 
            // label38
            // 
            this.label38.AutoSize = true;
            this.label38.Location = new System.Drawing.Point(7, 22);
            this.label38.Name = "label38";
            this.label38.Size = new System.Drawing.Size(75, 13);
            this.label38.TabIndex = 11;
            this.label38.Text = "Normal speed:";
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(7, 54);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(65, 13);
            this.label17.TabIndex = 10;
            this.label17.Text = "Slow speed:";
            // 
            // label35
            // 
            this.label35.AutoSize = true;
            this.label35.Location = new System.Drawing.Point(264, 17);
            this.label35.Name = "label35";
            this.label35.Size = new System.Drawing.Size(180, 39);
            this.label35.TabIndex = 9;
            this.label35.Text = "Specify the Auto Mode normal replay\r\nspeed and slow speed for use at the\r\nstart, f" +
                "inish and around marks.";
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.cbGeneralUseNm);
            this.groupBox4.Controls.Add(this.label13);
            this.groupBox4.Controls.Add(this.cmbLengthUnits);
            this.groupBox4.Controls.Add(this.cmbLatLon);
            this.groupBox4.Controls.Add(this.label1);
            this.groupBox4.Controls.Add(this.label12);
            this.groupBox4.Controls.Add(this.label2);
            this.groupBox4.Controls.Add(this.label8);
            this.groupBox4.Controls.Add(this.cmbSpeedUnits);
            this.groupBox4.Controls.Add(this.label7);
            this.groupBox4.Location = new System.Drawing.Point(6, 61);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(507, 138);
            this.groupBox4.TabIndex = 6;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Units";
            // 
            // cbGeneralUseNm
            // 
            this.cbGeneralUseNm.AutoSize = true;
            this.cbGeneralUseNm.Location = new System.Drawing.Point(269, 37);
            this.cbGeneralUseNm.Name = "cbGeneralUseNm";
            this.cbGeneralUseNm.Size = new System.Drawing.Size(229, 17);
            this.cbGeneralUseNm.TabIndex = 9;
            this.cbGeneralUseNm.Text = "Use Nautical Miles (NM) for Rally distances";
            this.cbGeneralUseNm.UseVisualStyleBackColor = true;
            this.cbGeneralUseNm.CheckedChanged += new System.EventHandler(this.cbGeneralUseNm_CheckedChanged);
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.75F);
            this.label14.ForeColor = System.Drawing.Color.Gray;
            this.label14.Location = new System.Drawing.Point(6, 13);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(392, 39);
            this.label14.TabIndex = 4;
            this.label14.Text = "SelnoRa will remember your preferences that you set here.\r\nSee the other tab" +
                "s to store fixed marks, background images and landmarks and to\r\ndefine custom st" +
                "atistics.";
            // 
            // LandmarksTab
            // 
            this.LandmarksTab.BackColor = System.Drawing.Color.White;
            this.LandmarksTab.Controls.Add(this.label10);
            this.LandmarksTab.Controls.Add(this.tbLocationSearch);
            this.LandmarksTab.Controls.Add(this.btGoogleEarth);
            this.LandmarksTab.Controls.Add(this.btLmImport);
            this.LandmarksTab.Controls.Add(this.label15);
            this.LandmarksTab.Controls.Add(this.btLmAddLandmark);
            this.LandmarksTab.Controls.Add(this.lmGridView);
            this.LandmarksTab.Controls.Add(this.gbSelected);
            this.LandmarksTab.Controls.Add(this.btClearSearch);
            this.LandmarksTab.Location = new System.Drawing.Point(4, 22);
            this.LandmarksTab.Name = "LandmarksTab";
            this.LandmarksTab.Padding = new System.Windows.Forms.Padding(3);
            this.LandmarksTab.Size = new System.Drawing.Size(524, 509);
            this.LandmarksTab.TabIndex = 1;
            this.LandmarksTab.Text = "Landmarks";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(254, 7);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(120, 13);
            this.label10.TabIndex = 12;
            this.label10.Text = "Search for Place Name:";
            // 
            // tbLocationSearch
            // 
            this.tbLocationSearch.Location = new System.Drawing.Point(380, 4);
            this.tbLocationSearch.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.tbLocationSearch.Name = "tbLocationSearch";
            this.tbLocationSearch.Size = new System.Drawing.Size(123, 20);
            this.tbLocationSearch.TabIndex = 10;
            this.tbLocationSearch.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbLocationSearch_KeyPress);
            // 
            // btGoogleEarth
            // 
            this.btGoogleEarth.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btGoogleEarth.Location = new System.Drawing.Point(13, 475);
            this.btGoogleEarth.Name = "btGoogleEarth";
            this.btGoogleEarth.Size = new System.Drawing.Size(165, 24);
            this.btGoogleEarth.TabIndex = 6;
            this.btGoogleEarth.Text = "Send tracks to Google Earth";
            this.btGoogleEarth.UseVisualStyleBackColor = true;
            this.btGoogleEarth.Click += new System.EventHandler(this.btGoogleEarth_Click);
            // 
            // btLmImport
            // 
            this.btLmImport.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btLmImport.Location = new System.Drawing.Point(184, 475);
            this.btLmImport.Name = "btLmImport";
            this.btLmImport.Size = new System.Drawing.Size(110, 24);
            this.btLmImport.TabIndex = 6;
            this.btLmImport.Text = "Import KML File ...";
            this.btLmImport.UseVisualStyleBackColor = true;
            this.btLmImport.Click += new System.EventHandler(this.btLmImport_Click);
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.75F);
            this.label15.ForeColor = System.Drawing.Color.Gray;
            this.label15.Location = new System.Drawing.Point(8, 7);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(210, 13);
            this.label15.TabIndex = 8;
            this.label15.Text = "Landmarks identify fixed points on the map.";
            // 
            // btClearSearch
            // 
            this.btClearSearch.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btClearSearch.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btClearSearch.ForeColor = System.Drawing.Color.Gray;
            this.btClearSearch.Image = global::SelnoRa.View.Properties.Resources.Delete;
            this.btClearSearch.Location = new System.Drawing.Point(503, 4);
            this.btClearSearch.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.btClearSearch.Name = "btClearSearch";
            this.btClearSearch.Size = new System.Drawing.Size(16, 19);
            this.btClearSearch.TabIndex = 11;
            this.btClearSearch.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btClearSearch.UseVisualStyleBackColor = true;
            this.btClearSearch.Click += new System.EventHandler(this.btClearSearch_Click);
            // 
            // CustomStatsTab
            // 
            this.CustomStatsTab.BackColor = System.Drawing.Color.White;
            this.CustomStatsTab.Controls.Add(this.label34);
            this.CustomStatsTab.Controls.Add(this.btStatsImport);
            this.CustomStatsTab.Controls.Add(this.groupBox2);
            this.CustomStatsTab.Controls.Add(this.label16);
            this.CustomStatsTab.Location = new System.Drawing.Point(4, 22);
            this.CustomStatsTab.Name = "CustomStatsTab";
            this.CustomStatsTab.Padding = new System.Windows.Forms.Padding(3);
            this.CustomStatsTab.Size = new System.Drawing.Size(524, 509);
            this.CustomStatsTab.TabIndex = 2;
            this.CustomStatsTab.Text = "Custom Stats";
            // 
            // label34
            // 
            this.label34.AutoSize = true;
            this.label34.Location = new System.Drawing.Point(218, 464);
            this.label34.Name = "label34";
            this.label34.Size = new System.Drawing.Size(224, 13);
            this.label34.TabIndex = 46;
            this.label34.Text = "Merge custom stat data into an existing event.";
            // 
            // btStatsImport
            // 
            this.btStatsImport.Location = new System.Drawing.Point(93, 458);
            this.btStatsImport.Name = "btStatsImport";
            this.btStatsImport.Size = new System.Drawing.Size(108, 27);
            this.btStatsImport.TabIndex = 46;
            this.btStatsImport.Text = "Import Stats";
            this.btStatsImport.UseVisualStyleBackColor = true;
            this.btStatsImport.Click += new System.EventHandler(this.btStatsImport_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.lbResult);
            this.groupBox2.Controls.Add(this.label32);
            this.groupBox2.Controls.Add(this.label28);
            this.groupBox2.Controls.Add(this.udDecPlaces);
            this.groupBox2.Controls.Add(this.btStatAdd);
            this.groupBox2.Controls.Add(this.label26);
            this.groupBox2.Controls.Add(this.groupBox3);
            this.groupBox2.Controls.Add(this.label37);
            this.groupBox2.Controls.Add(this.tbStatUnits);
            this.groupBox2.Controls.Add(this.label33);
            this.groupBox2.Controls.Add(this.udTimeIndex);
            this.groupBox2.Controls.Add(this.label30);
            this.groupBox2.Controls.Add(this.label31);
            this.groupBox2.Controls.Add(this.udDateIndex);
            this.groupBox2.Controls.Add(this.label29);
            this.groupBox2.Controls.Add(this.udTagIndex);
            this.groupBox2.Controls.Add(this.label27);
            this.groupBox2.Controls.Add(this.label25);
            this.groupBox2.Controls.Add(this.label24);
            this.groupBox2.Controls.Add(this.label23);
            this.groupBox2.Controls.Add(this.tbTagName);
            this.groupBox2.Controls.Add(this.tbStatName);
            this.groupBox2.Controls.Add(this.tbStatKey);
            this.groupBox2.Controls.Add(this.label22);
            this.groupBox2.Controls.Add(this.label21);
            this.groupBox2.Controls.Add(this.label20);
            this.groupBox2.Controls.Add(this.cbSelectStat);
            this.groupBox2.Controls.Add(this.label19);
            this.groupBox2.Controls.Add(this.label18);
            this.groupBox2.Location = new System.Drawing.Point(11, 59);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(500, 379);
            this.groupBox2.TabIndex = 10;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Custom Stats Definitions";
            // 
            // lbResult
            // 
            this.lbResult.AutoSize = true;
            this.lbResult.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbResult.ForeColor = System.Drawing.Color.Red;
            this.lbResult.Location = new System.Drawing.Point(207, 285);
            this.lbResult.Name = "lbResult";
            this.lbResult.Size = new System.Drawing.Size(38, 13);
            this.lbResult.TabIndex = 46;
            this.lbResult.Text = "Error!";
            // 
            // label32
            // 
            this.label32.AutoSize = true;
            this.label32.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.75F);
            this.label32.Location = new System.Drawing.Point(207, 227);
            this.label32.Name = "label32";
            this.label32.Size = new System.Drawing.Size(116, 13);
            this.label32.TabIndex = 45;
            this.label32.Text = "Name of units, or blank";
            // 
            // label28
            // 
            this.label28.AutoSize = true;
            this.label28.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.75F);
            this.label28.Location = new System.Drawing.Point(207, 254);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(169, 13);
            this.label28.TabIndex = 44;
            this.label28.Text = "Number of decimal places to show";
            // 
            // udDecPlaces
            // 
            this.udDecPlaces.Location = new System.Drawing.Point(82, 252);
            this.udDecPlaces.Maximum = new decimal(new int[] {
            6,
            0,
            0,
            0});
            this.udDecPlaces.Name = "udDecPlaces";
            this.udDecPlaces.Size = new System.Drawing.Size(41, 20);
            this.udDecPlaces.TabIndex = 43;
            // 
            // btStatAdd
            // 
            this.btStatAdd.Location = new System.Drawing.Point(82, 279);
            this.btStatAdd.Name = "btStatAdd";
            this.btStatAdd.Size = new System.Drawing.Size(108, 27);
            this.btStatAdd.TabIndex = 42;
            this.btStatAdd.Text = "Add / Edit";
            this.btStatAdd.UseVisualStyleBackColor = true;
            this.btStatAdd.Click += new System.EventHandler(this.btStatAdd_Click);
            // 
            // label26
            // 
            this.label26.AutoSize = true;
            this.label26.Location = new System.Drawing.Point(79, 206);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(26, 13);
            this.label26.TabIndex = 41;
            this.label26.Text = "Stat";
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.llSampleNmea);
            this.groupBox3.Controls.Add(this.llSampleCsv);
            this.groupBox3.Controls.Add(this.llSampleGpx);
            this.groupBox3.Location = new System.Drawing.Point(82, 312);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(401, 52);
            this.groupBox3.TabIndex = 40;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Create a sample data file showing how to specify your custom stats:";
            // 
            // llSampleNmea
            // 
            this.llSampleNmea.AutoSize = true;
            this.llSampleNmea.Location = new System.Drawing.Point(270, 25);
            this.llSampleNmea.Name = "llSampleNmea";
            this.llSampleNmea.Size = new System.Drawing.Size(92, 13);
            this.llSampleNmea.TabIndex = 39;
            this.llSampleNmea.TabStop = true;
            this.llSampleNmea.Text = "Sample NMEA file";
            this.llSampleNmea.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.llSampleNmea_LinkClicked);
            // 
            // llSampleCsv
            // 
            this.llSampleCsv.AutoSize = true;
            this.llSampleCsv.Location = new System.Drawing.Point(16, 25);
            this.llSampleCsv.Name = "llSampleCsv";
            this.llSampleCsv.Size = new System.Drawing.Size(82, 13);
            this.llSampleCsv.TabIndex = 38;
            this.llSampleCsv.TabStop = true;
            this.llSampleCsv.Text = "Sample CSV file";
            this.llSampleCsv.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.llSampleCsv_LinkClicked);
            // 
            // llSampleGpx
            // 
            this.llSampleGpx.AutoSize = true;
            this.llSampleGpx.Location = new System.Drawing.Point(151, 25);
            this.llSampleGpx.Name = "llSampleGpx";
            this.llSampleGpx.Size = new System.Drawing.Size(83, 13);
            this.llSampleGpx.TabIndex = 37;
            this.llSampleGpx.TabStop = true;
            this.llSampleGpx.Text = "Sample GPX file";
            this.llSampleGpx.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.llSampleGpx_LinkClicked);
            // 
            // label37
            // 
            this.label37.AutoSize = true;
            this.label37.Location = new System.Drawing.Point(27, 252);
            this.label37.Name = "label37";
            this.label37.Size = new System.Drawing.Size(42, 13);
            this.label37.TabIndex = 28;
            this.label37.Text = "Format:";
            // 
            // tbStatUnits
            // 
            this.tbStatUnits.Location = new System.Drawing.Point(82, 224);
            this.tbStatUnits.Name = "tbStatUnits";
            this.tbStatUnits.Size = new System.Drawing.Size(41, 20);
            this.tbStatUnits.TabIndex = 23;
            // 
            // label33
            // 
            this.label33.AutoSize = true;
            this.label33.Location = new System.Drawing.Point(37, 227);
            this.label33.Name = "label33";
            this.label33.Size = new System.Drawing.Size(34, 13);
            this.label33.TabIndex = 22;
            this.label33.Text = "Units:";
            // 
            // udTimeIndex
            // 
            this.udTimeIndex.Location = new System.Drawing.Point(159, 182);
            this.udTimeIndex.Maximum = new decimal(new int[] {
            9,
            0,
            0,
            0});
            this.udTimeIndex.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            -2147483648});
            this.udTimeIndex.Name = "udTimeIndex";
            this.udTimeIndex.Size = new System.Drawing.Size(31, 20);
            this.udTimeIndex.TabIndex = 21;
            this.udTimeIndex.Value = new decimal(new int[] {
            1,
            0,
            0,
            -2147483648});
            this.udTimeIndex.ValueChanged += new System.EventHandler(this.udTimeIndex_ValueChanged);
            // 
            // label30
            // 
            this.label30.AutoSize = true;
            this.label30.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.75F);
            this.label30.Location = new System.Drawing.Point(207, 184);
            this.label30.Name = "label30";
            this.label30.Size = new System.Drawing.Size(238, 26);
            this.label30.TabIndex = 20;
            this.label30.Text = "Specify NMEA parameter index to stat, date, time\r\n\'-1\' means not present.";
            // 
            // label31
            // 
            this.label31.AutoSize = true;
            this.label31.Location = new System.Drawing.Point(156, 206);
            this.label31.Name = "label31";
            this.label31.Size = new System.Drawing.Size(30, 13);
            this.label31.TabIndex = 19;
            this.label31.Text = "Time";
            // 
            // udDateIndex
            // 
            this.udDateIndex.Location = new System.Drawing.Point(119, 182);
            this.udDateIndex.Maximum = new decimal(new int[] {
            9,
            0,
            0,
            0});
            this.udDateIndex.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            -2147483648});
            this.udDateIndex.Name = "udDateIndex";
            this.udDateIndex.Size = new System.Drawing.Size(31, 20);
            this.udDateIndex.TabIndex = 18;
            this.udDateIndex.Value = new decimal(new int[] {
            1,
            0,
            0,
            -2147483648});
            this.udDateIndex.ValueChanged += new System.EventHandler(this.udDateIndex_ValueChanged);
            // 
            // label29
            // 
            this.label29.AutoSize = true;
            this.label29.Location = new System.Drawing.Point(116, 206);
            this.label29.Name = "label29";
            this.label29.Size = new System.Drawing.Size(30, 13);
            this.label29.TabIndex = 16;
            this.label29.Text = "Date";
            // 
            // udTagIndex
            // 
            this.udTagIndex.Location = new System.Drawing.Point(82, 182);
            this.udTagIndex.Maximum = new decimal(new int[] {
            9,
            0,
            0,
            0});
            this.udTagIndex.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            -2147483648});
            this.udTagIndex.Name = "udTagIndex";
            this.udTagIndex.Size = new System.Drawing.Size(31, 20);
            this.udTagIndex.TabIndex = 15;
            this.udTagIndex.ValueChanged += new System.EventHandler(this.udTagIndex_ValueChanged);
            // 
            // label27
            // 
            this.label27.AutoSize = true;
            this.label27.Location = new System.Drawing.Point(3, 184);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(70, 13);
            this.label27.TabIndex = 12;
            this.label27.Text = "NMEA Index:";
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.75F);
            this.label25.Location = new System.Drawing.Point(207, 158);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(134, 13);
            this.label25.TabIndex = 11;
            this.label25.Text = "GPX and NMEA tag name.";
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.75F);
            this.label24.Location = new System.Drawing.Point(207, 131);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(192, 13);
            this.label24.TabIndex = 10;
            this.label24.Text = "Name that appears inside SelnoRa";
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.75F);
            this.label23.Location = new System.Drawing.Point(207, 104);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(191, 13);
            this.label23.TabIndex = 9;
            this.label23.Text = "Unique id.  Column header in CSV files.";
            // 
            // tbTagName
            // 
            this.tbTagName.Location = new System.Drawing.Point(82, 155);
            this.tbTagName.Name = "tbTagName";
            this.tbTagName.Size = new System.Drawing.Size(108, 20);
            this.tbTagName.TabIndex = 8;
            // 
            // tbStatName
            // 
            this.tbStatName.Location = new System.Drawing.Point(82, 128);
            this.tbStatName.Name = "tbStatName";
            this.tbStatName.Size = new System.Drawing.Size(108, 20);
            this.tbStatName.TabIndex = 7;
            this.tbStatName.TextChanged += new System.EventHandler(this.tbStatName_TextChanged);
            // 
            // tbStatKey
            // 
            this.tbStatKey.Location = new System.Drawing.Point(82, 101);
            this.tbStatKey.Name = "tbStatKey";
            this.tbStatKey.Size = new System.Drawing.Size(108, 20);
            this.tbStatKey.TabIndex = 6;
            this.tbStatKey.TextChanged += new System.EventHandler(this.tbStatKey_TextChanged);
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Location = new System.Drawing.Point(8, 155);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(60, 13);
            this.label22.TabIndex = 5;
            this.label22.Text = "Tag Name:";
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(32, 131);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(38, 13);
            this.label21.TabIndex = 4;
            this.label21.Text = "Name:";
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(46, 104);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(28, 13);
            this.label20.TabIndex = 3;
            this.label20.Text = "Key:";
            // 
            // cbSelectStat
            // 
            this.cbSelectStat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbSelectStat.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbSelectStat.FormattingEnabled = true;
            this.cbSelectStat.Location = new System.Drawing.Point(82, 65);
            this.cbSelectStat.Name = "cbSelectStat";
            this.cbSelectStat.Size = new System.Drawing.Size(108, 21);
            this.cbSelectStat.TabIndex = 2;
            this.cbSelectStat.SelectedIndexChanged += new System.EventHandler(this.cbSelectStat_SelectedIndexChanged);
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label19.Location = new System.Drawing.Point(32, 68);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(47, 13);
            this.label19.TabIndex = 1;
            this.label19.Text = "Select:";
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(6, 17);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(400, 26);
            this.label18.TabIndex = 0;
            this.label18.Text = "Customs stats can be defined here or learnt from an input data file.\r\nGet started" +
                " by defining your stat here, then creating a sample input file for your data.";
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.75F);
            this.label16.ForeColor = System.Drawing.Color.Gray;
            this.label16.Location = new System.Drawing.Point(18, 3);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(404, 39);
            this.label16.TabIndex = 9;
            this.label16.Text = resources.GetString("label16.Text");
            // 
            // ClubToolsTab
            // 
            this.ClubToolsTab.Controls.Add(this.groupBox7);
            this.ClubToolsTab.Controls.Add(this.label47);
            this.ClubToolsTab.Location = new System.Drawing.Point(4, 22);
            this.ClubToolsTab.Name = "ClubToolsTab";
            this.ClubToolsTab.Padding = new System.Windows.Forms.Padding(3);
            this.ClubToolsTab.Size = new System.Drawing.Size(524, 509);
            this.ClubToolsTab.TabIndex = 3;
            this.ClubToolsTab.Text = "Club Tools";
            this.ClubToolsTab.UseVisualStyleBackColor = true;
            // 
            // groupBox7
            // 
            this.groupBox7.Controls.Add(this.cmbHandicap);
            this.groupBox7.Controls.Add(this.label42);
            this.groupBox7.Controls.Add(this.label46);
            this.groupBox7.Location = new System.Drawing.Point(6, 51);
            this.groupBox7.Name = "groupBox7";
            this.groupBox7.Size = new System.Drawing.Size(507, 229);
            this.groupBox7.TabIndex = 8;
            this.groupBox7.TabStop = false;
            this.groupBox7.Text = "Default Handicap Settings";
            // 
            // cmbHandicap
            // 
            this.cmbHandicap.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbHandicap.FormattingEnabled = true;
            this.cmbHandicap.Items.AddRange(new object[] {
            "None",
            "Time on Time (TCC)",
            "Time on Distance (BSF)",
            "Performance Line",
            "Triple Number"});
            this.cmbHandicap.Location = new System.Drawing.Point(116, 17);
            this.cmbHandicap.Name = "cmbHandicap";
            this.cmbHandicap.Size = new System.Drawing.Size(214, 21);
            this.cmbHandicap.TabIndex = 1;
            this.cmbHandicap.SelectedIndexChanged += new System.EventHandler(this.cmbHandicap_SelectedIndexChanged);
            // 
            // label42
            // 
            this.label42.AutoSize = true;
            this.label42.Location = new System.Drawing.Point(8, 20);
            this.label42.Name = "label42";
            this.label42.Size = new System.Drawing.Size(89, 13);
            this.label42.TabIndex = 0;
            this.label42.Text = "Handicap Mode: ";
            // 
            // label46
            // 
            this.label46.AutoSize = true;
            this.label46.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.75F);
            this.label46.Location = new System.Drawing.Point(113, 54);
            this.label46.Name = "label46";
            this.label46.Size = new System.Drawing.Size(365, 169);
            this.label46.TabIndex = 4;
            this.label46.Text = resources.GetString("label46.Text");
            // 
            // label47
            // 
            this.label47.AutoSize = true;
            this.label47.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.75F);
            this.label47.ForeColor = System.Drawing.Color.Gray;
            this.label47.Location = new System.Drawing.Point(6, 13);
            this.label47.Name = "label47";
            this.label47.Size = new System.Drawing.Size(268, 13);
            this.label47.TabIndex = 7;
            this.label47.Text = "These settings are specific to the Club Regatta License";
            // 
            // NavRallyTab
            // 
            this.NavRallyTab.Controls.Add(this.cbRallyShowMagneticBearing);
            this.NavRallyTab.Controls.Add(this.groupBox8);
            this.NavRallyTab.Controls.Add(this.groupBox11);
            this.NavRallyTab.Controls.Add(this.groupBox10);
            this.NavRallyTab.Controls.Add(this.groupBox9);
            this.NavRallyTab.Controls.Add(this.cbRallyUseNm);
            this.NavRallyTab.Controls.Add(this.cbShowRallyStartSeconds);
            this.NavRallyTab.Location = new System.Drawing.Point(4, 22);
            this.NavRallyTab.Name = "NavRallyTab";
            this.NavRallyTab.Size = new System.Drawing.Size(524, 509);
            this.NavRallyTab.TabIndex = 4;
            this.NavRallyTab.Text = "Nav Rally";
            this.NavRallyTab.UseVisualStyleBackColor = true;
            // 
            // cbRallyShowMagneticBearing
            // 
            this.cbRallyShowMagneticBearing.AutoSize = true;
            this.cbRallyShowMagneticBearing.Location = new System.Drawing.Point(21, 73);
            this.cbRallyShowMagneticBearing.Name = "cbUseMagneticBearing";
            this.cbRallyShowMagneticBearing.Size = new System.Drawing.Size(210, 17);
            this.cbRallyShowMagneticBearing.TabIndex = 24;
            this.cbRallyShowMagneticBearing.Text = "Use magnetic bearings for Rally course";
            this.cbRallyShowMagneticBearing.UseVisualStyleBackColor = true;
            this.cbRallyShowMagneticBearing.CheckedChanged += new System.EventHandler(this.cbUseMagneticBearing_CheckedChanged);
            // 
            // groupBox8
            // 
            this.groupBox8.Controls.Add(this.tbScheduleCustomCol2);
            this.groupBox8.Controls.Add(this.tbScheduleCustomCol1);
            this.groupBox8.Controls.Add(this.cbScheduleCustomCol2);
            this.groupBox8.Controls.Add(this.cbScheduleCustomCol1);
            this.groupBox8.Controls.Add(this.label36);
            this.groupBox8.Location = new System.Drawing.Point(16, 291);
            this.groupBox8.Name = "groupBox8";
            this.groupBox8.Size = new System.Drawing.Size(491, 55);
            this.groupBox8.TabIndex = 23;
            this.groupBox8.TabStop = false;
            this.groupBox8.Text = "Schedule";
            // 
            // tbScheduleCustomCol2
            // 
            this.tbScheduleCustomCol2.Enabled = false;
            this.tbScheduleCustomCol2.Location = new System.Drawing.Point(301, 16);
            this.tbScheduleCustomCol2.Name = "tbScheduleCustomCol2";
            this.tbScheduleCustomCol2.Size = new System.Drawing.Size(100, 20);
            this.tbScheduleCustomCol2.TabIndex = 1;
            this.tbScheduleCustomCol2.Text = "Phone";
            this.tbScheduleCustomCol2.Leave += new System.EventHandler(this.tbScheduleCustomCol2_Leave);
            // 
            // tbScheduleCustomCol1
            // 
            this.tbScheduleCustomCol1.Enabled = false;
            this.tbScheduleCustomCol1.Location = new System.Drawing.Point(160, 17);
            this.tbScheduleCustomCol1.Name = "tbScheduleCustomCol1";
            this.tbScheduleCustomCol1.Size = new System.Drawing.Size(100, 20);
            this.tbScheduleCustomCol1.TabIndex = 1;
            this.tbScheduleCustomCol1.Text = "Email";
            this.tbScheduleCustomCol1.Leave += new System.EventHandler(this.tbScheduleCustomCol1_Leave);
            // 
            // cbScheduleCustomCol2
            // 
            this.cbScheduleCustomCol2.AutoSize = true;
            this.cbScheduleCustomCol2.Location = new System.Drawing.Point(280, 18);
            this.cbScheduleCustomCol2.Name = "cbScheduleCustomCol2";
            this.cbScheduleCustomCol2.Size = new System.Drawing.Size(15, 14);
            this.cbScheduleCustomCol2.TabIndex = 0;
            this.cbScheduleCustomCol2.UseVisualStyleBackColor = true;
            this.cbScheduleCustomCol2.CheckedChanged += new System.EventHandler(this.cbScheduleCustomCol2_CheckedChanged);
            // 
            // cbScheduleCustomCol1
            // 
            this.cbScheduleCustomCol1.AutoSize = true;
            this.cbScheduleCustomCol1.Location = new System.Drawing.Point(135, 19);
            this.cbScheduleCustomCol1.Name = "cbScheduleCustomCol1";
            this.cbScheduleCustomCol1.Size = new System.Drawing.Size(15, 14);
            this.cbScheduleCustomCol1.TabIndex = 0;
            this.cbScheduleCustomCol1.UseVisualStyleBackColor = true;
            this.cbScheduleCustomCol1.CheckedChanged += new System.EventHandler(this.cbScheduleCustomCol1_CheckedChanged);
            // 
            // label36
            // 
            this.label36.AutoSize = true;
            this.label36.Location = new System.Drawing.Point(15, 19);
            this.label36.Name = "label36";
            this.label36.Size = new System.Drawing.Size(88, 13);
            this.label36.TabIndex = 17;
            this.label36.Text = "Custom Columns:";
            // 
            // groupBox11
            // 
            this.groupBox11.Controls.Add(this.tbMinScoreSeconds);
            this.groupBox11.Controls.Add(this.label54);
            this.groupBox11.Controls.Add(this.label58);
            this.groupBox11.Controls.Add(this.label53);
            this.groupBox11.Controls.Add(this.nudRallyLegNmDecPlaces);
            this.groupBox11.Controls.Add(this.label57);
            this.groupBox11.Controls.Add(this.btWgs84Reset);
            this.groupBox11.Controls.Add(this.label52);
            this.groupBox11.Controls.Add(this.tbWgs84Lon);
            this.groupBox11.Controls.Add(this.label56);
            this.groupBox11.Controls.Add(this.label55);
            this.groupBox11.Controls.Add(this.tbWgs84Lat);
            this.groupBox11.Location = new System.Drawing.Point(16, 352);
            this.groupBox11.Name = "groupBox11";
            this.groupBox11.Size = new System.Drawing.Size(491, 144);
            this.groupBox11.TabIndex = 22;
            this.groupBox11.TabStop = false;
            this.groupBox11.Text = "Advanced";
            // 
            // tbMinScoreSeconds
            // 
            this.tbMinScoreSeconds.Location = new System.Drawing.Point(135, 22);
            this.tbMinScoreSeconds.Name = "tbMinScoreSeconds";
            this.tbMinScoreSeconds.Size = new System.Drawing.Size(57, 20);
            this.tbMinScoreSeconds.TabIndex = 18;
            this.tbMinScoreSeconds.Leave += new System.EventHandler(this.tbMinScoreSeconds_Leave);
            // 
            // label54
            // 
            this.label54.AutoSize = true;
            this.label54.Location = new System.Drawing.Point(20, 58);
            this.label54.Name = "label54";
            this.label54.Size = new System.Drawing.Size(106, 13);
            this.label54.TabIndex = 21;
            this.label54.Text = "NM Decimal Places: ";
            // 
            // label58
            // 
            this.label58.AutoSize = true;
            this.label58.Location = new System.Drawing.Point(220, 58);
            this.label58.Name = "label58";
            this.label58.Size = new System.Drawing.Size(170, 13);
            this.label58.TabIndex = 14;
            this.label58.Text = "(Reporting precision for distances.)";
            // 
            // label53
            // 
            this.label53.AutoSize = true;
            this.label53.Location = new System.Drawing.Point(220, 25);
            this.label53.Name = "label53";
            this.label53.Size = new System.Drawing.Size(228, 13);
            this.label53.TabIndex = 14;
            this.label53.Text = "(Minimum seconds value for one penalty point.)";
            // 
            // nudRallyLegNmDecPlaces
            // 
            this.nudRallyLegNmDecPlaces.Location = new System.Drawing.Point(135, 56);
            this.nudRallyLegNmDecPlaces.Maximum = new decimal(new int[] {
            6,
            0,
            0,
            0});
            this.nudRallyLegNmDecPlaces.Minimum = new decimal(new int[] {
            3,
            0,
            0,
            0});
            this.nudRallyLegNmDecPlaces.Name = "nudRallyLegNmDecPlaces";
            this.nudRallyLegNmDecPlaces.Size = new System.Drawing.Size(34, 20);
            this.nudRallyLegNmDecPlaces.TabIndex = 20;
            this.nudRallyLegNmDecPlaces.Value = new decimal(new int[] {
            3,
            0,
            0,
            0});
            this.nudRallyLegNmDecPlaces.ValueChanged += new System.EventHandler(this.nudRallyLegNmDecPlaces_ValueChanged);
            // 
            // label57
            // 
            this.label57.AutoSize = true;
            this.label57.Location = new System.Drawing.Point(20, 90);
            this.label57.Name = "label57";
            this.label57.Size = new System.Drawing.Size(191, 13);
            this.label57.TabIndex = 24;
            this.label57.Text = "Local WGS-84 Ellipsoid Model Factors:";
            // 
            // btWgs84Reset
            // 
            this.btWgs84Reset.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btWgs84Reset.Location = new System.Drawing.Point(404, 108);
            this.btWgs84Reset.Name = "btWgs84Reset";
            this.btWgs84Reset.Size = new System.Drawing.Size(65, 23);
            this.btWgs84Reset.TabIndex = 23;
            this.btWgs84Reset.Text = "Reset";
            this.btWgs84Reset.UseVisualStyleBackColor = true;
            this.btWgs84Reset.Click += new System.EventHandler(this.btWgs84Reset_Click);
            // 
            // label52
            // 
            this.label52.AutoSize = true;
            this.label52.Location = new System.Drawing.Point(20, 25);
            this.label52.Name = "label52";
            this.label52.Size = new System.Drawing.Size(89, 13);
            this.label52.TabIndex = 17;
            this.label52.Text = "Score Tolerance:";
            // 
            // tbWgs84Lon
            // 
            this.tbWgs84Lon.Location = new System.Drawing.Point(301, 110);
            this.tbWgs84Lon.Name = "tbWgs84Lon";
            this.tbWgs84Lon.Size = new System.Drawing.Size(57, 20);
            this.tbWgs84Lon.TabIndex = 21;
            this.tbWgs84Lon.Leave += new System.EventHandler(this.tbWgs84Lon_Leave);
            // 
            // label56
            // 
            this.label56.AutoSize = true;
            this.label56.Location = new System.Drawing.Point(51, 113);
            this.label56.Name = "label56";
            this.label56.Size = new System.Drawing.Size(58, 13);
            this.label56.TabIndex = 19;
            this.label56.Text = "Lat Factor:";
            // 
            // label55
            // 
            this.label55.AutoSize = true;
            this.label55.Location = new System.Drawing.Point(220, 113);
            this.label55.Name = "label55";
            this.label55.Size = new System.Drawing.Size(61, 13);
            this.label55.TabIndex = 20;
            this.label55.Text = "Lon Factor:";
            // 
            // tbWgs84Lat
            // 
            this.tbWgs84Lat.Location = new System.Drawing.Point(135, 110);
            this.tbWgs84Lat.Name = "tbWgs84Lat";
            this.tbWgs84Lat.Size = new System.Drawing.Size(57, 20);
            this.tbWgs84Lat.TabIndex = 22;
            this.tbWgs84Lat.Leave += new System.EventHandler(this.tbWgs84Lat_Leave);
            // 
            // groupBox10
            // 
            this.groupBox10.Controls.Add(this.tbGateLength);
            this.groupBox10.Controls.Add(this.label44);
            this.groupBox10.Controls.Add(this.label45);
            this.groupBox10.Controls.Add(this.label43);
            this.groupBox10.Controls.Add(this.tbGateOffset);
            this.groupBox10.Controls.Add(this.label48);
            this.groupBox10.Location = new System.Drawing.Point(16, 104);
            this.groupBox10.Name = "groupBox10";
            this.groupBox10.Size = new System.Drawing.Size(491, 76);
            this.groupBox10.TabIndex = 19;
            this.groupBox10.TabStop = false;
            this.groupBox10.Text = "Gates";
            // 
            // tbGateLength
            // 
            this.tbGateLength.Location = new System.Drawing.Point(135, 45);
            this.tbGateLength.Name = "tbGateLength";
            this.tbGateLength.Size = new System.Drawing.Size(57, 20);
            this.tbGateLength.TabIndex = 13;
            this.tbGateLength.Leave += new System.EventHandler(this.tbGateLength_Leave);
            // 
            // label44
            // 
            this.label44.AutoSize = true;
            this.label44.Location = new System.Drawing.Point(15, 48);
            this.label44.Name = "label44";
            this.label44.Size = new System.Drawing.Size(100, 13);
            this.label44.TabIndex = 12;
            this.label44.Text = "Defalt Gate Length:";
            // 
            // label45
            // 
            this.label45.AutoSize = true;
            this.label45.Location = new System.Drawing.Point(198, 22);
            this.label45.Name = "label45";
            this.label45.Size = new System.Drawing.Size(33, 13);
            this.label45.TabIndex = 17;
            this.label45.Text = "meter";
            // 
            // label43
            // 
            this.label43.AutoSize = true;
            this.label43.Location = new System.Drawing.Point(198, 48);
            this.label43.Name = "label43";
            this.label43.Size = new System.Drawing.Size(33, 13);
            this.label43.TabIndex = 14;
            this.label43.Text = "meter";
            // 
            // tbGateOffset
            // 
            this.tbGateOffset.Location = new System.Drawing.Point(135, 19);
            this.tbGateOffset.Name = "tbGateOffset";
            this.tbGateOffset.Size = new System.Drawing.Size(57, 20);
            this.tbGateOffset.TabIndex = 16;
            this.tbGateOffset.Leave += new System.EventHandler(this.tbGateOffset_Leave);
            // 
            // label48
            // 
            this.label48.AutoSize = true;
            this.label48.Location = new System.Drawing.Point(15, 22);
            this.label48.Name = "label48";
            this.label48.Size = new System.Drawing.Size(95, 13);
            this.label48.TabIndex = 15;
            this.label48.Text = "Defalt Gate Offset:";
            // 
            // groupBox9
            // 
            this.groupBox9.Controls.Add(this.label41);
            this.groupBox9.Controls.Add(this.tbXTDPenalty);
            this.groupBox9.Controls.Add(this.cbApplyXTD);
            this.groupBox9.Controls.Add(this.tbMaxGateScore);
            this.groupBox9.Controls.Add(this.label51);
            this.groupBox9.Controls.Add(this.tbMissOtherGate);
            this.groupBox9.Controls.Add(this.label50);
            this.groupBox9.Controls.Add(this.tbMissStartGate);
            this.groupBox9.Controls.Add(this.label49);
            this.groupBox9.Location = new System.Drawing.Point(16, 186);
            this.groupBox9.Name = "groupBox9";
            this.groupBox9.Size = new System.Drawing.Size(491, 99);
            this.groupBox9.TabIndex = 18;
            this.groupBox9.TabStop = false;
            this.groupBox9.Text = "Penalty Points";
            // 
            // label41
            // 
            this.label41.AutoSize = true;
            this.label41.Location = new System.Drawing.Point(243, 48);
            this.label41.Name = "label41";
            this.label41.Size = new System.Drawing.Size(162, 13);
            this.label41.TabIndex = 21;
            this.label41.Text = "XTD penalty/m from gate centre:";
            // 
            // tbXTDPenalty
            // 
            this.tbXTDPenalty.Location = new System.Drawing.Point(246, 64);
            this.tbXTDPenalty.Name = "tbXTDPenalty";
            this.tbXTDPenalty.Size = new System.Drawing.Size(63, 20);
            this.tbXTDPenalty.TabIndex = 20;
            this.tbXTDPenalty.Leave += new System.EventHandler(this.tbXTDPenalty_Leave);
            // 
            // cbApplyXTD
            // 
            this.cbApplyXTD.AutoSize = true;
            this.cbApplyXTD.Location = new System.Drawing.Point(223, 18);
            this.cbApplyXTD.Name = "cbApplyXTD";
            this.cbApplyXTD.Size = new System.Drawing.Size(225, 17);
            this.cbApplyXTD.TabIndex = 19;
            this.cbApplyXTD.Text = "Apply Cross Track Distance (XTD) penalty";
            this.cbApplyXTD.UseVisualStyleBackColor = true;
            this.cbApplyXTD.CheckedChanged += new System.EventHandler(this.cbApplyXTD_CheckedChanged);
            // 
            // tbMaxGateScore
            // 
            this.tbMaxGateScore.Location = new System.Drawing.Point(135, 71);
            this.tbMaxGateScore.Name = "tbMaxGateScore";
            this.tbMaxGateScore.Size = new System.Drawing.Size(57, 20);
            this.tbMaxGateScore.TabIndex = 18;
            this.tbMaxGateScore.Leave += new System.EventHandler(this.tbMaxGateScore_Leave);
            // 
            // label51
            // 
            this.label51.AutoSize = true;
            this.label51.Location = new System.Drawing.Point(15, 74);
            this.label51.Name = "label51";
            this.label51.Size = new System.Drawing.Size(87, 13);
            this.label51.TabIndex = 17;
            this.label51.Text = "Max Gate Score:";
            // 
            // tbMissOtherGate
            // 
            this.tbMissOtherGate.Location = new System.Drawing.Point(135, 45);
            this.tbMissOtherGate.Name = "tbMissOtherGate";
            this.tbMissOtherGate.Size = new System.Drawing.Size(57, 20);
            this.tbMissOtherGate.TabIndex = 18;
            this.tbMissOtherGate.Leave += new System.EventHandler(this.tbMissOtherGate_Leave);
            // 
            // label50
            // 
            this.label50.AutoSize = true;
            this.label50.Location = new System.Drawing.Point(15, 48);
            this.label50.Name = "label50";
            this.label50.Size = new System.Drawing.Size(86, 13);
            this.label50.TabIndex = 17;
            this.label50.Text = "Miss Other Gate:";
            // 
            // tbMissStartGate
            // 
            this.tbMissStartGate.Location = new System.Drawing.Point(135, 19);
            this.tbMissStartGate.Name = "tbMissStartGate";
            this.tbMissStartGate.Size = new System.Drawing.Size(57, 20);
            this.tbMissStartGate.TabIndex = 18;
            this.tbMissStartGate.Leave += new System.EventHandler(this.tbMissStartGate_Leave);
            // 
            // label49
            // 
            this.label49.AutoSize = true;
            this.label49.Location = new System.Drawing.Point(15, 22);
            this.label49.Name = "label49";
            this.label49.Size = new System.Drawing.Size(82, 13);
            this.label49.TabIndex = 17;
            this.label49.Text = "Miss Start Gate:";
            // 
            // cbRallyUseNm
            // 
            this.cbRallyUseNm.AutoSize = true;
            this.cbRallyUseNm.Location = new System.Drawing.Point(21, 50);
            this.cbRallyUseNm.Name = "cbRallyUseNm";
            this.cbRallyUseNm.Size = new System.Drawing.Size(231, 17);
            this.cbRallyUseNm.TabIndex = 11;
            this.cbRallyUseNm.Text = "Use Nautical Miles (NM) for Rally Distances";
            this.cbRallyUseNm.UseVisualStyleBackColor = true;
            this.cbRallyUseNm.CheckedChanged += new System.EventHandler(this.cbRallyUseNm_CheckedChanged);
            // 
            // cbShowRallyStartSeconds
            // 
            this.cbShowRallyStartSeconds.AutoSize = true;
            this.cbShowRallyStartSeconds.Location = new System.Drawing.Point(21, 27);
            this.cbShowRallyStartSeconds.Name = "cbShowRallyStartSeconds";
            this.cbShowRallyStartSeconds.Size = new System.Drawing.Size(395, 17);
            this.cbShowRallyStartSeconds.TabIndex = 11;
            this.cbShowRallyStartSeconds.Text = "Show seconds in Schedule start column. (Check for sub-minute start intervals.)";
            this.cbShowRallyStartSeconds.UseVisualStyleBackColor = true;
            this.cbShowRallyStartSeconds.CheckedChanged += new System.EventHandler(this.cbShowRallyStartSeconds_CheckedChanged);
            // 
            // SettingsDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.ClientSize = new System.Drawing.Size(539, 594);
            this.Controls.Add(this.tcSettings);
            this.Controls.Add(this.btOK);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(541, 597);
            this.Name = "SettingsDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Settings";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lmGridView)).EndInit();
            this.gbSelected.ResumeLayout(false);
            this.gbSelected.PerformLayout();
            this.tcSettings.ResumeLayout(false);
            this.GeneralTab.ResumeLayout(false);
            this.GeneralTab.PerformLayout();
            this.groupBox6.ResumeLayout(false);
            this.groupBox6.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.LandmarksTab.ResumeLayout(false);
            this.LandmarksTab.PerformLayout();
            this.CustomStatsTab.ResumeLayout(false);
            this.CustomStatsTab.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.udDecPlaces)).EndInit();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.udTimeIndex)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.udDateIndex)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.udTagIndex)).EndInit();
            this.ClubToolsTab.ResumeLayout(false);
            this.ClubToolsTab.PerformLayout();
            this.groupBox7.ResumeLayout(false);
            this.groupBox7.PerformLayout();
            this.NavRallyTab.ResumeLayout(false);
            this.NavRallyTab.PerformLayout();
            this.groupBox8.ResumeLayout(false);
            this.groupBox8.PerformLayout();
            this.groupBox11.ResumeLayout(false);
            this.groupBox11.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudRallyLegNmDecPlaces)).EndInit();
            this.groupBox10.ResumeLayout(false);
            this.groupBox10.PerformLayout();
            this.groupBox9.ResumeLayout(false);
            this.groupBox9.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ToolTip mTtLmImport = new System.Windows.Forms.ToolTip();
        private System.Windows.Forms.ToolTip mTtLmSearch = new System.Windows.Forms.ToolTip();
        private System.Windows.Forms.ToolTip mTtLmLay = new System.Windows.Forms.ToolTip();
        private Model.TrackDataList mTrackDataList;
        private Model.TrackLibrarian mTrackLibrarian;
        private Model.TrackeeSchedule mTrackeeSchedule;
        private System.Windows.Forms.UserControl mTrackPlotter;
        private Framework.SaveData mSaveData;
        private static string mOpenFilePath = null;
        private bool mInOperation = false;
        private readonly string[] mColors = { "Black", "DarkSlateGray" };
    }
}
