namespace SelnoRa.View
{
    partial class LoadedTracks
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.btSelectAllTracks = new System.Windows.Forms.Button();
            this.cbShowLocked = new System.Windows.Forms.CheckBox();
            this.trackGrid = new System.Windows.Forms.DataGridView();
            this.CloudCol = new System.Windows.Forms.DataGridViewImageColumn();
            this.colStartTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colDuration = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colDetails = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.flowLayoutPanel2 = new System.Windows.Forms.FlowLayoutPanel();
            this.btEditTrack = new System.Windows.Forms.Button();
            this.btTools = new System.Windows.Forms.Button();
            this.btSendCloud = new System.Windows.Forms.Button();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.label1 = new System.Windows.Forms.Label();
            this.cbFilterByDate = new System.Windows.Forms.CheckBox();
            this.dtDateFilter = new System.Windows.Forms.DateTimePicker();
            this.lbSearch = new System.Windows.Forms.Label();
            this.tbSearch = new System.Windows.Forms.TextBox();
            this.btClearSearch = new System.Windows.Forms.Button();
            this.flowLayoutPanel3 = new System.Windows.Forms.FlowLayoutPanel();
            this.lbTitle = new System.Windows.Forms.Label();
            this.cbJustLoaded = new System.Windows.Forms.CheckBox();
            this.flowLayoutPanel4 = new System.Windows.Forms.FlowLayoutPanel();
            this.btNewEvent = new System.Windows.Forms.Button();
            this.flowLayoutPanel5 = new System.Windows.Forms.FlowLayoutPanel();
            this.label2 = new System.Windows.Forms.Label();
            this.listBoxEvent = new SelnoRa.View.EventListBox();
            this.flowLayoutPanel6 = new System.Windows.Forms.FlowLayoutPanel();
            this.cbAutoSaveOnLoad = new System.Windows.Forms.CheckBox();
            this.btSaveTracks = new System.Windows.Forms.Button();
            this.lbSaveResult = new System.Windows.Forms.Label();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackGrid)).BeginInit();
            this.flowLayoutPanel2.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            this.flowLayoutPanel3.SuspendLayout();
            this.flowLayoutPanel4.SuspendLayout();
            this.flowLayoutPanel5.SuspendLayout();
            this.flowLayoutPanel6.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 4;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 12F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 40F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 75F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 48F));
            this.tableLayoutPanel1.Controls.Add(this.btSelectAllTracks, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.cbShowLocked, 3, 1);
            this.tableLayoutPanel1.Controls.Add(this.trackGrid, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.flowLayoutPanel2, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.flowLayoutPanel1, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.flowLayoutPanel3, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.flowLayoutPanel4, 3, 3);
            this.tableLayoutPanel1.Controls.Add(this.flowLayoutPanel5, 3, 0);
            this.tableLayoutPanel1.Controls.Add(this.listBoxEvent, 3, 2);
            this.tableLayoutPanel1.Controls.Add(this.flowLayoutPanel6, 2, 2);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 4;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(750, 320);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // btSelectAllTracks
            // 
            this.btSelectAllTracks.Dock = System.Windows.Forms.DockStyle.Left;
            this.btSelectAllTracks.Location = new System.Drawing.Point(3, 294);
            this.btSelectAllTracks.Margin = new System.Windows.Forms.Padding(3, 4, 3, 3);
            this.btSelectAllTracks.Name = "btSelectAllTracks";
            this.btSelectAllTracks.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.btSelectAllTracks.Size = new System.Drawing.Size(74, 23);
            this.btSelectAllTracks.TabIndex = 10;
            this.btSelectAllTracks.Text = "Select All";
            this.btSelectAllTracks.UseVisualStyleBackColor = true;
            this.btSelectAllTracks.Click += new System.EventHandler(this.btSelectAllTracks_Click);
            // 
            // cbShowLocked
            // 
            this.cbShowLocked.AutoSize = true;
            this.cbShowLocked.Location = new System.Drawing.Point(432, 35);
            this.cbShowLocked.Margin = new System.Windows.Forms.Padding(6, 5, 3, 3);
            this.cbShowLocked.Name = "cbShowLocked";
            this.cbShowLocked.Size = new System.Drawing.Size(120, 17);
            this.cbShowLocked.TabIndex = 8;
            this.cbShowLocked.Text = "Show locked races ";
            this.cbShowLocked.UseVisualStyleBackColor = true;
            this.cbShowLocked.CheckedChanged += new System.EventHandler(this.cbShowLocked_CheckedChanged);
            // 
            // trackGrid
            // 
            this.trackGrid.AllowDrop = true;
            this.trackGrid.AllowUserToAddRows = false;
            this.trackGrid.AllowUserToDeleteRows = false;
            this.trackGrid.AllowUserToOrderColumns = true;
            this.trackGrid.AllowUserToResizeRows = false;
            this.trackGrid.BackgroundColor = System.Drawing.Color.GhostWhite;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.trackGrid.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.trackGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.trackGrid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.CloudCol,
            this.colStartTime,
            this.colDuration,
            this.colName,
            this.colDetails});
            this.tableLayoutPanel1.SetColumnSpan(this.trackGrid, 2);
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.trackGrid.DefaultCellStyle = dataGridViewCellStyle2;
            this.trackGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.trackGrid.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.trackGrid.GridColor = System.Drawing.Color.AliceBlue;
            this.trackGrid.Location = new System.Drawing.Point(3, 63);
            this.trackGrid.Name = "trackGrid";
            this.trackGrid.ReadOnly = true;
            this.trackGrid.RowHeadersVisible = false;
            this.trackGrid.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.trackGrid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.trackGrid.Size = new System.Drawing.Size(345, 224);
            this.trackGrid.TabIndex = 1;
            this.trackGrid.CellContentDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.trackGrid_CellContentDoubleClick);
            this.trackGrid.SelectionChanged += new System.EventHandler(this.trackGrid_SelectionChanged);
            this.trackGrid.DragDrop += new System.Windows.Forms.DragEventHandler(this.trackGrid_DragDrop);
            this.trackGrid.DragEnter += new System.Windows.Forms.DragEventHandler(this.trackGrid_DragEnter);
            // 
            // CloudCol
            // 
            this.CloudCol.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.CloudCol.HeaderText = "";
            this.CloudCol.MinimumWidth = 20;
            this.CloudCol.Name = "CloudCol";
            this.CloudCol.ReadOnly = true;
            this.CloudCol.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.CloudCol.Width = 20;
            // 
            // colStartTime
            // 
            this.colStartTime.HeaderText = "Start Time";
            this.colStartTime.Name = "colStartTime";
            this.colStartTime.ReadOnly = true;
            this.colStartTime.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.colStartTime.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colStartTime.Width = 130;
            // 
            // colDuration
            // 
            this.colDuration.HeaderText = "Duration";
            this.colDuration.Name = "colDuration";
            this.colDuration.ReadOnly = true;
            this.colDuration.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.colDuration.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colDuration.Width = 60;
            // 
            // colName
            // 
            this.colName.HeaderText = "Name";
            this.colName.Name = "colName";
            this.colName.ReadOnly = true;
            this.colName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // colDetails
            // 
            this.colDetails.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.colDetails.HeaderText = "Details";
            this.colDetails.Name = "colDetails";
            this.colDetails.ReadOnly = true;
            this.colDetails.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // flowLayoutPanel2
            // 
            this.flowLayoutPanel2.Controls.Add(this.btEditTrack);
            this.flowLayoutPanel2.Controls.Add(this.btTools);
            this.flowLayoutPanel2.Controls.Add(this.btSendCloud);
            this.flowLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanel2.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
            this.flowLayoutPanel2.Location = new System.Drawing.Point(84, 293);
            this.flowLayoutPanel2.Name = "flowLayoutPanel2";
            this.flowLayoutPanel2.Size = new System.Drawing.Size(264, 24);
            this.flowLayoutPanel2.TabIndex = 2;
            // 
            // btEditTrack
            // 
            this.btEditTrack.Location = new System.Drawing.Point(204, 1);
            this.btEditTrack.Margin = new System.Windows.Forms.Padding(3, 1, 0, 0);
            this.btEditTrack.Name = "btEditTrack";
            this.btEditTrack.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.btEditTrack.Size = new System.Drawing.Size(60, 24);
            this.btEditTrack.TabIndex = 0;
            this.btEditTrack.Text = "Edit";
            this.btEditTrack.UseVisualStyleBackColor = true;
            this.btEditTrack.Click += new System.EventHandler(this.btEdit_Click);
            // 
            // btTools
            // 
            this.btTools.Image = global::SelnoRa.View.Properties.Resources.configure;
            this.btTools.Location = new System.Drawing.Point(138, 1);
            this.btTools.Margin = new System.Windows.Forms.Padding(3, 1, 3, 0);
            this.btTools.Name = "btTools";
            this.btTools.Size = new System.Drawing.Size(60, 24);
            this.btTools.TabIndex = 2;
            this.btTools.UseVisualStyleBackColor = true;
            this.btTools.Click += new System.EventHandler(this.btTools_Click);
            this.btTools.MouseEnter += new System.EventHandler(this.btTools_MouseEnter);
            this.btTools.MouseLeave += new System.EventHandler(this.btTools_MouseLeave);
            // 
            // btSendCloud
            // 
            this.btSendCloud.Image = global::SelnoRa.View.Properties.Resources.publish;
            this.btSendCloud.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btSendCloud.Location = new System.Drawing.Point(72, 1);
            this.btSendCloud.Margin = new System.Windows.Forms.Padding(3, 1, 3, 0);
            this.btSendCloud.Name = "btSendCloud";
            this.btSendCloud.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.btSendCloud.Size = new System.Drawing.Size(60, 24);
            this.btSendCloud.TabIndex = 1;
            this.btSendCloud.Text = "Send";
            this.btSendCloud.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btSendCloud.UseVisualStyleBackColor = true;
            this.btSendCloud.Click += new System.EventHandler(this.btUpload_Click);
            // 
            // flowLayoutPanel1
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.flowLayoutPanel1, 2);
            this.flowLayoutPanel1.Controls.Add(this.label1);
            this.flowLayoutPanel1.Controls.Add(this.cbFilterByDate);
            this.flowLayoutPanel1.Controls.Add(this.dtDateFilter);
            this.flowLayoutPanel1.Controls.Add(this.lbSearch);
            this.flowLayoutPanel1.Controls.Add(this.tbSearch);
            this.flowLayoutPanel1.Controls.Add(this.btClearSearch);
            this.flowLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanel1.Location = new System.Drawing.Point(0, 33);
            this.flowLayoutPanel1.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(348, 24);
            this.flowLayoutPanel1.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Dock = System.Windows.Forms.DockStyle.Left;
            this.label1.Location = new System.Drawing.Point(3, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(0, 26);
            this.label1.TabIndex = 0;
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cbFilterByDate
            // 
            this.cbFilterByDate.AutoSize = true;
            this.cbFilterByDate.Dock = System.Windows.Forms.DockStyle.Left;
            this.cbFilterByDate.Location = new System.Drawing.Point(6, 5);
            this.cbFilterByDate.Margin = new System.Windows.Forms.Padding(0, 5, 0, 3);
            this.cbFilterByDate.Name = "cbFilterByDate";
            this.cbFilterByDate.Size = new System.Drawing.Size(52, 18);
            this.cbFilterByDate.TabIndex = 7;
            this.cbFilterByDate.Text = "Date:";
            this.cbFilterByDate.UseVisualStyleBackColor = true;
            this.cbFilterByDate.CheckedChanged += new System.EventHandler(this.cbFilterByDate_CheckedChanged);
            // 
            // dtDateFilter
            // 
            this.dtDateFilter.Dock = System.Windows.Forms.DockStyle.Left;
            this.dtDateFilter.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtDateFilter.Location = new System.Drawing.Point(58, 3);
            this.dtDateFilter.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
            this.dtDateFilter.MaxDate = new System.DateTime(2099, 12, 31, 0, 0, 0, 0);
            this.dtDateFilter.MinDate = new System.DateTime(2001, 1, 1, 0, 0, 0, 0);
            this.dtDateFilter.Name = "dtDateFilter";
            this.dtDateFilter.Size = new System.Drawing.Size(110, 20);
            this.dtDateFilter.TabIndex = 6;
            this.dtDateFilter.ValueChanged += new System.EventHandler(this.dtDateFilter_ValueChanged);
            // 
            // lbSearch
            // 
            this.lbSearch.AutoSize = true;
            this.lbSearch.Dock = System.Windows.Forms.DockStyle.Left;
            this.lbSearch.Location = new System.Drawing.Point(177, 0);
            this.lbSearch.Margin = new System.Windows.Forms.Padding(6, 0, 0, 0);
            this.lbSearch.Name = "lbSearch";
            this.lbSearch.Size = new System.Drawing.Size(44, 26);
            this.lbSearch.TabIndex = 2;
            this.lbSearch.Text = "Search:";
            this.lbSearch.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tbSearch
            // 
            this.tbSearch.Location = new System.Drawing.Point(221, 3);
            this.tbSearch.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.tbSearch.Name = "tbSearch";
            this.tbSearch.Size = new System.Drawing.Size(104, 20);
            this.tbSearch.TabIndex = 3;
            this.tbSearch.TextChanged += new System.EventHandler(this.tbSearch_TextChanged);
            // 
            // btClearSearch
            // 
            this.btClearSearch.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btClearSearch.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btClearSearch.ForeColor = System.Drawing.Color.Gray;
            this.btClearSearch.Image = global::SelnoRa.View.Properties.Resources.Delete;
            this.btClearSearch.Location = new System.Drawing.Point(325, 3);
            this.btClearSearch.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.btClearSearch.Name = "btClearSearch";
            this.btClearSearch.Size = new System.Drawing.Size(16, 19);
            this.btClearSearch.TabIndex = 5;
            this.btClearSearch.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btClearSearch.UseVisualStyleBackColor = true;
            this.btClearSearch.Click += new System.EventHandler(this.btClearSearch_Click);
            // 
            // flowLayoutPanel3
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.flowLayoutPanel3, 2);
            this.flowLayoutPanel3.Controls.Add(this.lbTitle);
            this.flowLayoutPanel3.Controls.Add(this.cbJustLoaded);
            this.flowLayoutPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanel3.Location = new System.Drawing.Point(3, 3);
            this.flowLayoutPanel3.Name = "flowLayoutPanel3";
            this.flowLayoutPanel3.Size = new System.Drawing.Size(345, 24);
            this.flowLayoutPanel3.TabIndex = 3;
            // 
            // lbTitle
            // 
            this.lbTitle.AutoSize = true;
            this.lbTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbTitle.Location = new System.Drawing.Point(0, 0);
            this.lbTitle.Margin = new System.Windows.Forms.Padding(0);
            this.lbTitle.Name = "lbTitle";
            this.lbTitle.Size = new System.Drawing.Size(135, 24);
            this.lbTitle.TabIndex = 4;
            this.lbTitle.Text = "Loaded Tracks";
            this.lbTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cbJustLoaded
            // 
            this.cbJustLoaded.AutoSize = true;
            this.cbJustLoaded.Location = new System.Drawing.Point(149, 5);
            this.cbJustLoaded.Margin = new System.Windows.Forms.Padding(14, 5, 3, 3);
            this.cbJustLoaded.Name = "cbJustLoaded";
            this.cbJustLoaded.Size = new System.Drawing.Size(107, 17);
            this.cbJustLoaded.TabIndex = 8;
            this.cbJustLoaded.Text = "Show just loaded";
            this.cbJustLoaded.UseVisualStyleBackColor = true;
            this.cbJustLoaded.CheckedChanged += new System.EventHandler(this.cbJustLoaded_CheckedChanged);
            // 
            // flowLayoutPanel4
            // 
            this.flowLayoutPanel4.Controls.Add(this.btNewEvent);
            this.flowLayoutPanel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanel4.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
            this.flowLayoutPanel4.Location = new System.Drawing.Point(429, 293);
            this.flowLayoutPanel4.Name = "flowLayoutPanel4";
            this.flowLayoutPanel4.Size = new System.Drawing.Size(318, 24);
            this.flowLayoutPanel4.TabIndex = 7;
            // 
            // btNewEvent
            // 
            this.btNewEvent.Image = global::SelnoRa.View.Properties.Resources.ZoomIn;
            this.btNewEvent.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btNewEvent.Location = new System.Drawing.Point(209, 1);
            this.btNewEvent.Margin = new System.Windows.Forms.Padding(3, 1, 0, 0);
            this.btNewEvent.Name = "btNewEvent";
            this.btNewEvent.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.btNewEvent.Size = new System.Drawing.Size(109, 24);
            this.btNewEvent.TabIndex = 2;
            this.btNewEvent.Text = "Create Races";
            this.btNewEvent.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btNewEvent.UseVisualStyleBackColor = true;
            this.btNewEvent.Click += new System.EventHandler(this.btNewEvent_Click);
            // 
            // flowLayoutPanel5
            // 
            this.flowLayoutPanel5.Controls.Add(this.label2);
            this.flowLayoutPanel5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanel5.Location = new System.Drawing.Point(429, 3);
            this.flowLayoutPanel5.Name = "flowLayoutPanel5";
            this.flowLayoutPanel5.Size = new System.Drawing.Size(318, 24);
            this.flowLayoutPanel5.TabIndex = 0;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(0, 0);
            this.label2.Margin = new System.Windows.Forms.Padding(0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(145, 24);
            this.label2.TabIndex = 5;
            this.label2.Text = "Matching Races";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // listBoxEvent
            // 
            this.listBoxEvent.BackColor = System.Drawing.Color.GhostWhite;
            this.listBoxEvent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listBoxEvent.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.listBoxEvent.FormattingEnabled = true;
            this.listBoxEvent.ItemHeight = 23;
            this.listBoxEvent.Location = new System.Drawing.Point(429, 63);
            this.listBoxEvent.Name = "listBoxEvent";
            this.listBoxEvent.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.listBoxEvent.Size = new System.Drawing.Size(318, 224);
            this.listBoxEvent.TabIndex = 8;
            // 
            // flowLayoutPanel6
            // 
            this.flowLayoutPanel6.Controls.Add(this.cbAutoSaveOnLoad);
            this.flowLayoutPanel6.Controls.Add(this.btSaveTracks);
            this.flowLayoutPanel6.Controls.Add(this.lbSaveResult);
            this.flowLayoutPanel6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanel6.FlowDirection = System.Windows.Forms.FlowDirection.BottomUp;
            this.flowLayoutPanel6.Location = new System.Drawing.Point(351, 60);
            this.flowLayoutPanel6.Margin = new System.Windows.Forms.Padding(0);
            this.flowLayoutPanel6.Name = "flowLayoutPanel6";
            this.flowLayoutPanel6.Size = new System.Drawing.Size(75, 230);
            this.flowLayoutPanel6.TabIndex = 9;
            // 
            // cbAutoSaveOnLoad
            // 
            this.cbAutoSaveOnLoad.AutoSize = true;
            this.cbAutoSaveOnLoad.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            this.cbAutoSaveOnLoad.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.cbAutoSaveOnLoad.Location = new System.Drawing.Point(0, 156);
            this.cbAutoSaveOnLoad.Margin = new System.Windows.Forms.Padding(0, 6, 0, 30);
            this.cbAutoSaveOnLoad.Name = "cbAutoSaveOnLoad";
            this.cbAutoSaveOnLoad.Size = new System.Drawing.Size(72, 44);
            this.cbAutoSaveOnLoad.TabIndex = 2;
            this.cbAutoSaveOnLoad.Text = "Auto Save\r\non load";
            this.cbAutoSaveOnLoad.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.cbAutoSaveOnLoad.UseVisualStyleBackColor = true;
            this.cbAutoSaveOnLoad.CheckedChanged += new System.EventHandler(this.cbAutoSaveOnLoad_CheckedChanged);
            // 
            // btSaveTracks
            // 
            this.btSaveTracks.Image = global::SelnoRa.View.Properties.Resources.next;
            this.btSaveTracks.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btSaveTracks.Location = new System.Drawing.Point(3, 92);
            this.btSaveTracks.Margin = new System.Windows.Forms.Padding(3, 3, 0, 0);
            this.btSaveTracks.Name = "btSaveTracks";
            this.btSaveTracks.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.btSaveTracks.Size = new System.Drawing.Size(69, 58);
            this.btSaveTracks.TabIndex = 0;
            this.btSaveTracks.Text = "Save";
            this.btSaveTracks.UseVisualStyleBackColor = true;
            this.btSaveTracks.Click += new System.EventHandler(this.btSaveTo_Click);
            // 
            // lbSaveResult
            // 
            this.lbSaveResult.AutoSize = true;
            this.lbSaveResult.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.lbSaveResult.Location = new System.Drawing.Point(3, 57);
            this.lbSaveResult.Margin = new System.Windows.Forms.Padding(3, 6, 3, 6);
            this.lbSaveResult.Name = "lbSaveResult";
            this.lbSaveResult.Size = new System.Drawing.Size(66, 26);
            this.lbSaveResult.TabIndex = 1;
            this.lbSaveResult.Text = "4 tracks saved";
            this.lbSaveResult.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // LoadedTracks
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(0);
            this.MinimumSize = new System.Drawing.Size(750, 320);
            this.Name = "LoadedTracks";
            this.Size = new System.Drawing.Size(750, 320);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackGrid)).EndInit();
            this.flowLayoutPanel2.ResumeLayout(false);
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            this.flowLayoutPanel3.ResumeLayout(false);
            this.flowLayoutPanel3.PerformLayout();
            this.flowLayoutPanel4.ResumeLayout(false);
            this.flowLayoutPanel5.ResumeLayout(false);
            this.flowLayoutPanel5.PerformLayout();
            this.flowLayoutPanel6.ResumeLayout(false);
            this.flowLayoutPanel6.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lbSearch;
        private System.Windows.Forms.TextBox tbSearch;
        private System.Windows.Forms.DataGridView trackGrid;
        private System.Windows.Forms.Label lbTitle;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel2;
        private System.Windows.Forms.Button btSaveTracks;
        private System.Windows.Forms.Button btEditTrack;
        private System.Windows.Forms.Button btClearSearch;
        private System.Windows.Forms.DateTimePicker dtDateFilter;
        private System.Windows.Forms.CheckBox cbFilterByDate;
        private System.Windows.Forms.CheckBox cbJustLoaded;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel4;
        private System.Windows.Forms.Button btNewEvent;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel5;
        private System.Windows.Forms.CheckBox cbShowLocked;
        private SelnoRa.View.EventListBox listBoxEvent;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel6;
        private System.Windows.Forms.Label lbSaveResult;
        private System.Windows.Forms.CheckBox cbAutoSaveOnLoad;
        private System.Windows.Forms.Button btSelectAllTracks;
        private System.Windows.Forms.Button btSendCloud;
        private System.Windows.Forms.Button btTools;
        private System.Windows.Forms.DataGridViewImageColumn CloudCol;
        private System.Windows.Forms.DataGridViewTextBoxColumn colStartTime;
        private System.Windows.Forms.DataGridViewTextBoxColumn colDuration;
        private System.Windows.Forms.DataGridViewTextBoxColumn colName;
        private System.Windows.Forms.DataGridViewTextBoxColumn colDetails;

    }

}
