namespace SelnoRa.View
{
    internal partial class ManageGPS
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ManageGPS));
            this.lbBytes = new System.Windows.Forms.Label();
            this.pbMemoryUsage = new System.Windows.Forms.ProgressBar();
            this.lbCount = new System.Windows.Forms.Label();
            this.lbUploadStatus = new System.Windows.Forms.Label();
            this.btUpload = new System.Windows.Forms.Button();
            this.rb1Sec = new System.Windows.Forms.RadioButton();
            this.rb4sec = new System.Windows.Forms.RadioButton();
            this.rb2sec = new System.Windows.Forms.RadioButton();
            this.label2 = new System.Windows.Forms.Label();
            this.btReset = new System.Windows.Forms.Button();
            this.rb20sec = new System.Windows.Forms.RadioButton();
            this.rbOverwriteOnFull = new System.Windows.Forms.RadioButton();
            this.rbStopOnFull = new System.Windows.Forms.RadioButton();
            this.lbFull = new System.Windows.Forms.Label();
            this.lbIdSaved = new System.Windows.Forms.Label();
            this.cmbLengthUnits = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.tbLength = new System.Windows.Forms.TextBox();
            this.btSaveId = new System.Windows.Forms.Button();
            this.tbDetails = new System.Windows.Forms.TextBox();
            this.tbName = new System.Windows.Forms.TextBox();
            this.lbDetails = new System.Windows.Forms.Label();
            this.lbName = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.cbResetOnUpload = new System.Windows.Forms.CheckBox();
            this.lbLong = new System.Windows.Forms.Label();
            this.pnGpsImage = new System.Windows.Forms.Panel();
            this.lbLat = new System.Windows.Forms.Label();
            this.lbConnectState = new System.Windows.Forms.Label();
            this.btCraft = new SelnoRa.View.CraftButton();
            this.label8 = new System.Windows.Forms.Label();
            this.lbMaxChars = new System.Windows.Forms.Label();
            this.lbCharCount = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lbBytes
            // 
            this.lbBytes.AutoSize = true;
            this.lbBytes.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbBytes.Location = new System.Drawing.Point(430, 252);
            this.lbBytes.Name = "lbBytes";
            this.lbBytes.Size = new System.Drawing.Size(46, 15);
            this.lbBytes.TabIndex = 12;
            this.lbBytes.Text = "0 bytes";
            // 
            // pbMemoryUsage
            // 
            this.pbMemoryUsage.Location = new System.Drawing.Point(433, 236);
            this.pbMemoryUsage.Name = "pbMemoryUsage";
            this.pbMemoryUsage.Size = new System.Drawing.Size(126, 13);
            this.pbMemoryUsage.Step = 1;
            this.pbMemoryUsage.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            this.pbMemoryUsage.TabIndex = 6;
            // 
            // lbCount
            // 
            this.lbCount.AutoSize = true;
            this.lbCount.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbCount.Location = new System.Drawing.Point(430, 208);
            this.lbCount.Name = "lbCount";
            this.lbCount.Size = new System.Drawing.Size(65, 15);
            this.lbCount.TabIndex = 5;
            this.lbCount.Text = "Log Empty";
            // 
            // lbUploadStatus
            // 
            this.lbUploadStatus.AutoSize = true;
            this.lbUploadStatus.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbUploadStatus.Location = new System.Drawing.Point(430, 280);
            this.lbUploadStatus.Name = "lbUploadStatus";
            this.lbUploadStatus.Size = new System.Drawing.Size(163, 15);
            this.lbUploadStatus.TabIndex = 4;
            this.lbUploadStatus.Text = "No data has been uploaded.";
            // 
            // btUpload
            // 
            this.btUpload.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btUpload.Image = global::SelnoRa.View.Properties.Resources.next;
            this.btUpload.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btUpload.Location = new System.Drawing.Point(622, 257);
            this.btUpload.Name = "btUpload";
            this.btUpload.Size = new System.Drawing.Size(116, 51);
            this.btUpload.TabIndex = 1;
            this.btUpload.Text = "Upload Tracks";
            this.btUpload.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btUpload.UseVisualStyleBackColor = true;
            this.btUpload.Click += new System.EventHandler(this.btUpload_Click);
            // 
            // rb1Sec
            // 
            this.rb1Sec.AutoSize = true;
            this.rb1Sec.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rb1Sec.Location = new System.Drawing.Point(66, 211);
            this.rb1Sec.Name = "rb1Sec";
            this.rb1Sec.Size = new System.Drawing.Size(56, 19);
            this.rb1Sec.TabIndex = 2;
            this.rb1Sec.TabStop = true;
            this.rb1Sec.Text = "1 Sec";
            this.rb1Sec.UseVisualStyleBackColor = true;
            this.rb1Sec.CheckedChanged += new System.EventHandler(this.rb1Sec_CheckedChanged);
            // 
            // rb4sec
            // 
            this.rb4sec.AutoSize = true;
            this.rb4sec.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rb4sec.Location = new System.Drawing.Point(186, 210);
            this.rb4sec.Name = "rb4sec";
            this.rb4sec.Size = new System.Drawing.Size(56, 19);
            this.rb4sec.TabIndex = 4;
            this.rb4sec.TabStop = true;
            this.rb4sec.Text = "4 Sec";
            this.rb4sec.UseVisualStyleBackColor = true;
            this.rb4sec.CheckedChanged += new System.EventHandler(this.rb4sec_CheckedChanged);
            // 
            // rb2sec
            // 
            this.rb2sec.AutoSize = true;
            this.rb2sec.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rb2sec.Location = new System.Drawing.Point(124, 210);
            this.rb2sec.Name = "rb2sec";
            this.rb2sec.Size = new System.Drawing.Size(56, 19);
            this.rb2sec.TabIndex = 3;
            this.rb2sec.TabStop = true;
            this.rb2sec.Text = "2 Sec";
            this.rb2sec.UseVisualStyleBackColor = true;
            this.rb2sec.CheckedChanged += new System.EventHandler(this.rb2sec_CheckedChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(11, 212);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(49, 15);
            this.label2.TabIndex = 9;
            this.label2.Text = "Interval:";
            // 
            // btReset
            // 
            this.btReset.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btReset.Image = global::SelnoRa.View.Properties.Resources.xt32Reset;
            this.btReset.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btReset.Location = new System.Drawing.Point(245, 257);
            this.btReset.Name = "btReset";
            this.btReset.Size = new System.Drawing.Size(116, 51);
            this.btReset.TabIndex = 5;
            this.btReset.Text = "Reset GPS";
            this.btReset.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btReset.UseVisualStyleBackColor = true;
            this.btReset.Click += new System.EventHandler(this.btReset_Click);
            // 
            // rb20sec
            // 
            this.rb20sec.AutoSize = true;
            this.rb20sec.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rb20sec.Location = new System.Drawing.Point(248, 210);
            this.rb20sec.Name = "rb20sec";
            this.rb20sec.Size = new System.Drawing.Size(63, 19);
            this.rb20sec.TabIndex = 14;
            this.rb20sec.TabStop = true;
            this.rb20sec.Text = "20 Sec";
            this.rb20sec.UseVisualStyleBackColor = true;
            this.rb20sec.CheckedChanged += new System.EventHandler(this.rb20sec_CheckedChanged);
            // 
            // rbOverwriteOnFull
            // 
            this.rbOverwriteOnFull.AutoSize = true;
            this.rbOverwriteOnFull.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rbOverwriteOnFull.Location = new System.Drawing.Point(124, 236);
            this.rbOverwriteOnFull.Name = "rbOverwriteOnFull";
            this.rbOverwriteOnFull.Size = new System.Drawing.Size(76, 19);
            this.rbOverwriteOnFull.TabIndex = 13;
            this.rbOverwriteOnFull.TabStop = true;
            this.rbOverwriteOnFull.Text = "Overwrite";
            this.rbOverwriteOnFull.UseVisualStyleBackColor = true;
            this.rbOverwriteOnFull.Click += new System.EventHandler(this.rbOverwriteOnFull_Click);
            // 
            // rbStopOnFull
            // 
            this.rbStopOnFull.AutoSize = true;
            this.rbStopOnFull.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rbStopOnFull.Location = new System.Drawing.Point(66, 236);
            this.rbStopOnFull.Name = "rbStopOnFull";
            this.rbStopOnFull.Size = new System.Drawing.Size(50, 19);
            this.rbStopOnFull.TabIndex = 12;
            this.rbStopOnFull.TabStop = true;
            this.rbStopOnFull.Text = "Stop";
            this.rbStopOnFull.UseVisualStyleBackColor = true;
            this.rbStopOnFull.Click += new System.EventHandler(this.rbStopOnFull_Click);
            // 
            // lbFull
            // 
            this.lbFull.AutoSize = true;
            this.lbFull.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbFull.Location = new System.Drawing.Point(15, 238);
            this.lbFull.Name = "lbFull";
            this.lbFull.Size = new System.Drawing.Size(45, 15);
            this.lbFull.TabIndex = 11;
            this.lbFull.Text = "On full:";
            // 
            // lbIdSaved
            // 
            this.lbIdSaved.AutoSize = true;
            this.lbIdSaved.Location = new System.Drawing.Point(198, 123);
            this.lbIdSaved.Name = "lbIdSaved";
            this.lbIdSaved.Size = new System.Drawing.Size(41, 15);
            this.lbIdSaved.TabIndex = 21;
            this.lbIdSaved.Text = "Saved";
            this.lbIdSaved.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // cmbLengthUnits
            // 
            this.cmbLengthUnits.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.cmbLengthUnits.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbLengthUnits.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cmbLengthUnits.FormattingEnabled = true;
            this.cmbLengthUnits.Items.AddRange(new object[] {
            "m",
            "ft"});
            this.cmbLengthUnits.Location = new System.Drawing.Point(288, 41);
            this.cmbLengthUnits.Name = "cmbLengthUnits";
            this.cmbLengthUnits.Size = new System.Drawing.Size(73, 23);
            this.cmbLengthUnits.TabIndex = 9;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new System.Drawing.Point(203, 78);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(36, 15);
            this.label4.TabIndex = 20;
            this.label4.Text = "Craft:";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(191, 45);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(48, 15);
            this.label3.TabIndex = 20;
            this.label3.Text = "Length:";
            // 
            // tbLength
            // 
            this.tbLength.Location = new System.Drawing.Point(245, 42);
            this.tbLength.Name = "tbLength";
            this.tbLength.Size = new System.Drawing.Size(37, 21);
            this.tbLength.TabIndex = 8;
            this.tbLength.TextChanged += new System.EventHandler(this.tbLength_TextChanged);
            // 
            // btSaveId
            // 
            this.btSaveId.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btSaveId.Location = new System.Drawing.Point(245, 119);
            this.btSaveId.Name = "btSaveId";
            this.btSaveId.Size = new System.Drawing.Size(116, 23);
            this.btSaveId.TabIndex = 12;
            this.btSaveId.Text = "Save ID to GPS";
            this.btSaveId.UseVisualStyleBackColor = true;
            this.btSaveId.Click += new System.EventHandler(this.btSaveId_Click);
            // 
            // tbDetails
            // 
            this.tbDetails.Location = new System.Drawing.Point(49, 75);
            this.tbDetails.Name = "tbDetails";
            this.tbDetails.Size = new System.Drawing.Size(126, 21);
            this.tbDetails.TabIndex = 7;
            this.tbDetails.TextChanged += new System.EventHandler(this.tbName_TextChanged);
            // 
            // tbName
            // 
            this.tbName.Location = new System.Drawing.Point(49, 42);
            this.tbName.MaxLength = 15;
            this.tbName.Name = "tbName";
            this.tbName.Size = new System.Drawing.Size(126, 21);
            this.tbName.TabIndex = 6;
            this.tbName.TextChanged += new System.EventHandler(this.tbName_TextChanged);
            // 
            // lbDetails
            // 
            this.lbDetails.AutoSize = true;
            this.lbDetails.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbDetails.Location = new System.Drawing.Point(-3, 78);
            this.lbDetails.Name = "lbDetails";
            this.lbDetails.Size = new System.Drawing.Size(49, 15);
            this.lbDetails.TabIndex = 15;
            this.lbDetails.Text = "Details:";
            // 
            // lbName
            // 
            this.lbName.AutoSize = true;
            this.lbName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbName.Location = new System.Drawing.Point(-1, 45);
            this.lbName.Name = "lbName";
            this.lbName.Size = new System.Drawing.Size(44, 15);
            this.lbName.TabIndex = 14;
            this.lbName.Text = "Name:";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(0, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(117, 22);
            this.label1.TabIndex = 7;
            this.label1.Text = "Identification";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.Location = new System.Drawing.Point(395, 173);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(100, 22);
            this.label5.TabIndex = 7;
            this.label5.Text = "Track Data";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label6.Location = new System.Drawing.Point(0, 173);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(60, 22);
            this.label6.TabIndex = 7;
            this.label6.Text = "Setup";
            // 
            // cbResetOnUpload
            // 
            this.cbResetOnUpload.AutoSize = true;
            this.cbResetOnUpload.Location = new System.Drawing.Point(622, 219);
            this.cbResetOnUpload.Name = "cbResetOnUpload";
            this.cbResetOnUpload.Size = new System.Drawing.Size(118, 34);
            this.cbResetOnUpload.TabIndex = 23;
            this.cbResetOnUpload.Text = "Reset when \r\nupload complete";
            this.cbResetOnUpload.UseVisualStyleBackColor = true;
            this.cbResetOnUpload.CheckedChanged += new System.EventHandler(this.cbResetOnUpload_CheckedChanged);
            // 
            // lbLong
            // 
            this.lbLong.AutoSize = true;
            this.lbLong.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbLong.Location = new System.Drawing.Point(528, 63);
            this.lbLong.Name = "lbLong";
            this.lbLong.Size = new System.Drawing.Size(54, 14);
            this.lbLong.TabIndex = 26;
            this.lbLong.Text = "Longitude";
            // 
            // pnGpsImage
            // 
            this.pnGpsImage.BackColor = System.Drawing.Color.Silver;
            this.pnGpsImage.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.pnGpsImage.Location = new System.Drawing.Point(433, 42);
            this.pnGpsImage.Name = "pnGpsImage";
            this.pnGpsImage.Size = new System.Drawing.Size(67, 55);
            this.pnGpsImage.TabIndex = 27;
            // 
            // lbLat
            // 
            this.lbLat.AutoSize = true;
            this.lbLat.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbLat.Location = new System.Drawing.Point(528, 49);
            this.lbLat.Name = "lbLat";
            this.lbLat.Size = new System.Drawing.Size(45, 14);
            this.lbLat.TabIndex = 25;
            this.lbLat.Text = "Latitude";
            // 
            // lbConnectState
            // 
            this.lbConnectState.AutoSize = true;
            this.lbConnectState.BackColor = System.Drawing.Color.Transparent;
            this.lbConnectState.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbConnectState.Location = new System.Drawing.Point(430, 100);
            this.lbConnectState.Name = "lbConnectState";
            this.lbConnectState.Size = new System.Drawing.Size(78, 14);
            this.lbConnectState.TabIndex = 24;
            this.lbConnectState.Text = "Not Connected";
            // 
            // btCraft
            // 
            this.btCraft.CraftType = default(SelnoRa.Model.Trackee.Craft);
            this.btCraft.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btCraft.Image = ((System.Drawing.Image)(resources.GetObject("btCraft.Image")));
            this.btCraft.LineColor = "White";
            this.btCraft.Location = new System.Drawing.Point(245, 74);
            this.btCraft.Name = "btCraft";
            this.btCraft.ShowText = false;
            this.btCraft.Size = new System.Drawing.Size(116, 23);
            this.btCraft.TabIndex = 22;
            this.btCraft.Text = "craftButton1";
            this.btCraft.UseVisualStyleBackColor = true;
            this.btCraft.Click += new System.EventHandler(this.btCraft_Click);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label8.Location = new System.Drawing.Point(-69, -57);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(91, 15);
            this.label8.TabIndex = 14;
            this.label8.Text = "Must be unique";
            // 
            // lbMaxChars
            // 
            this.lbMaxChars.AutoSize = true;
            this.lbMaxChars.ForeColor = System.Drawing.SystemColors.ControlDark;
            this.lbMaxChars.Location = new System.Drawing.Point(245, 145);
            this.lbMaxChars.Name = "lbMaxChars";
            this.lbMaxChars.Size = new System.Drawing.Size(102, 15);
            this.lbMaxChars.TabIndex = 21;
            this.lbMaxChars.Text = "Max xx characters";
            this.lbMaxChars.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lbCharCount
            // 
            this.lbCharCount.AutoSize = true;
            this.lbCharCount.ForeColor = System.Drawing.SystemColors.ControlDark;
            this.lbCharCount.Location = new System.Drawing.Point(46, 123);
            this.lbCharCount.Name = "lbCharCount";
            this.lbCharCount.Size = new System.Drawing.Size(75, 15);
            this.lbCharCount.TabIndex = 21;
            this.lbCharCount.Text = "0 characters";
            this.lbCharCount.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // ManageGPS
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btReset);
            this.Controls.Add(this.tbDetails);
            this.Controls.Add(this.btCraft);
            this.Controls.Add(this.rb2sec);
            this.Controls.Add(this.lbBytes);
            this.Controls.Add(this.tbName);
            this.Controls.Add(this.pbMemoryUsage);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.cbResetOnUpload);
            this.Controls.Add(this.btSaveId);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.rb4sec);
            this.Controls.Add(this.rbStopOnFull);
            this.Controls.Add(this.lbDetails);
            this.Controls.Add(this.lbCount);
            this.Controls.Add(this.lbLong);
            this.Controls.Add(this.rb1Sec);
            this.Controls.Add(this.tbLength);
            this.Controls.Add(this.lbUploadStatus);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.rbOverwriteOnFull);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.lbName);
            this.Controls.Add(this.lbCharCount);
            this.Controls.Add(this.lbMaxChars);
            this.Controls.Add(this.lbIdSaved);
            this.Controls.Add(this.pnGpsImage);
            this.Controls.Add(this.lbFull);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.btUpload);
            this.Controls.Add(this.lbLat);
            this.Controls.Add(this.lbConnectState);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.cmbLengthUnits);
            this.Controls.Add(this.rb20sec);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(0);
            this.MinimumSize = new System.Drawing.Size(750, 320);
            this.Name = "ManageGPS";
            this.Size = new System.Drawing.Size(750, 320);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Button btUpload;
        private System.Windows.Forms.ProgressBar pbMemoryUsage;
        private System.Windows.Forms.Label lbCount;
        private System.Windows.Forms.Button btReset;
        private System.Windows.Forms.RadioButton rb4sec;
        private System.Windows.Forms.RadioButton rb2sec;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label lbBytes;
        private System.Windows.Forms.Label lbUploadStatus;
        private System.Windows.Forms.RadioButton rb1Sec;
        private System.Windows.Forms.Label lbName;
        private System.Windows.Forms.Button btSaveId;
        private System.Windows.Forms.TextBox tbDetails;
        private System.Windows.Forms.TextBox tbName;
        private System.Windows.Forms.Label lbDetails;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox tbLength;
        private System.Windows.Forms.ComboBox cmbLengthUnits;
        private System.Windows.Forms.RadioButton rbOverwriteOnFull;
        private System.Windows.Forms.RadioButton rbStopOnFull;
        private System.Windows.Forms.Label lbFull;
        private System.Windows.Forms.Label lbIdSaved;
        private System.Windows.Forms.RadioButton rb20sec;
        private CraftButton btCraft;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.CheckBox cbResetOnUpload;
        private System.Windows.Forms.Label lbLong;
        private System.Windows.Forms.Panel pnGpsImage;
        private System.Windows.Forms.Label lbLat;
        private System.Windows.Forms.Label lbConnectState;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label lbMaxChars;
        private System.Windows.Forms.Label lbCharCount;
    }
}
