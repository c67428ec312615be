namespace SelnoRa.View.Cloud
{
    partial class CloudServicePanelGetRaceTracks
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
            this.pnDialog = new System.Windows.Forms.Panel();
            this.llArchive = new System.Windows.Forms.LinkLabel();
            this.gbLoadCsv = new System.Windows.Forms.GroupBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.cmbTarget = new System.Windows.Forms.ComboBox();
            this.cmbSource = new System.Windows.Forms.ComboBox();
            this.btLoadCsv = new System.Windows.Forms.Button();
            this.cbReplaceExisting = new System.Windows.Forms.CheckBox();
            this.cbMapNames = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.btNext = new System.Windows.Forms.Button();
            this.pnDialog.SuspendLayout();
            this.gbLoadCsv.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnDialog
            // 
            this.pnDialog.BackColor = System.Drawing.Color.Transparent;
            this.pnDialog.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pnDialog.Controls.Add(this.llArchive);
            this.pnDialog.Controls.Add(this.gbLoadCsv);
            this.pnDialog.Controls.Add(this.cbReplaceExisting);
            this.pnDialog.Controls.Add(this.cbMapNames);
            this.pnDialog.Controls.Add(this.btLoadCsv);
            this.pnDialog.Controls.Add(this.label1);
            this.pnDialog.Controls.Add(this.label3);
            this.pnDialog.Controls.Add(this.btNext);
            this.pnDialog.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pnDialog.Location = new System.Drawing.Point(0, 0);
            this.pnDialog.Name = "pnDialog";
            this.pnDialog.Size = new System.Drawing.Size(520, 190);
            this.pnDialog.TabIndex = 0;
            // 
            // llArchive
            // 
            this.llArchive.AutoSize = true;
            this.llArchive.Location = new System.Drawing.Point(51, 92);
            this.llArchive.Name = "llArchive";
            this.llArchive.Size = new System.Drawing.Size(55, 13);
            this.llArchive.TabIndex = 12;
            this.llArchive.TabStop = true;
            this.llArchive.Text = "linkLabel1";
            this.llArchive.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.llArchive_LinkClicked);
            // 
            // gbLoadCsv
            // 
            this.gbLoadCsv.Controls.Add(this.label4);
            this.gbLoadCsv.Controls.Add(this.label2);
            this.gbLoadCsv.Controls.Add(this.cmbTarget);
            this.gbLoadCsv.Controls.Add(this.cmbSource);
            this.gbLoadCsv.Location = new System.Drawing.Point(151, 105);
            this.gbLoadCsv.Name = "gbLoadCsv";
            this.gbLoadCsv.Size = new System.Drawing.Size(259, 68);
            this.gbLoadCsv.TabIndex = 11;
            this.gbLoadCsv.TabStop = false;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(141, 43);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(76, 13);
            this.label4.TabIndex = 12;
            this.label4.Text = "Target Column";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(19, 43);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(79, 13);
            this.label2.TabIndex = 12;
            this.label2.Text = "Source Column";
            // 
            // cmbTarget
            // 
            this.cmbTarget.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTarget.FormattingEnabled = true;
            this.cmbTarget.Location = new System.Drawing.Point(132, 19);
            this.cmbTarget.Name = "cmbTarget";
            this.cmbTarget.Size = new System.Drawing.Size(120, 21);
            this.cmbTarget.TabIndex = 11;
            // 
            // cmbSource
            // 
            this.cmbSource.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSource.FormattingEnabled = true;
            this.cmbSource.Location = new System.Drawing.Point(6, 19);
            this.cmbSource.Name = "cmbSource";
            this.cmbSource.Size = new System.Drawing.Size(120, 21);
            this.cmbSource.TabIndex = 11;
            // 
            // btLoadCsv
            // 
            this.btLoadCsv.Location = new System.Drawing.Point(54, 122);
            this.btLoadCsv.Name = "btLoadCsv";
            this.btLoadCsv.Size = new System.Drawing.Size(75, 23);
            this.btLoadCsv.TabIndex = 10;
            this.btLoadCsv.Text = "2. Load CSV";
            this.btLoadCsv.UseVisualStyleBackColor = true;
            this.btLoadCsv.Click += new System.EventHandler(this.btLoadCsv_Click);
            // 
            // cbReplaceExisting
            // 
            this.cbReplaceExisting.AutoSize = true;
            this.cbReplaceExisting.Checked = true;
            this.cbReplaceExisting.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbReplaceExisting.Location = new System.Drawing.Point(30, 49);
            this.cbReplaceExisting.Name = "cbReplaceExisting";
            this.cbReplaceExisting.Size = new System.Drawing.Size(351, 17);
            this.cbReplaceExisting.TabIndex = 9;
            this.cbReplaceExisting.Text = "Replace all existing tracks (if unchecked, only new tracks are added)";
            this.cbReplaceExisting.UseVisualStyleBackColor = true;
            // 
            // cbMapNames
            // 
            this.cbMapNames.AutoSize = true;
            this.cbMapNames.Location = new System.Drawing.Point(30, 72);
            this.cbMapNames.Name = "cbMapNames";
            this.cbMapNames.Size = new System.Drawing.Size(329, 17);
            this.cbMapNames.TabIndex = 9;
            this.cbMapNames.Text = "Try to fix track names by mapping to names in the race schedule";
            this.cbMapNames.UseVisualStyleBackColor = true;
            this.cbMapNames.CheckedChanged += new System.EventHandler(this.cbMapNames_CheckedChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.label1.Location = new System.Drawing.Point(15, 28);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(224, 13);
            this.label1.TabIndex = 7;
            this.label1.Text = "Will fetch all matching tracks I have access to";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(14, 8);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(430, 20);
            this.label3.TabIndex = 5;
            this.label3.Text = "Get Tracks Matching This Race from the SelnoRa Cloud";
            // 
            // btNext
            // 
            this.btNext.Image = global::SelnoRa.View.Properties.Resources.next;
            this.btNext.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btNext.Location = new System.Drawing.Point(427, 147);
            this.btNext.Name = "btNext";
            this.btNext.Size = new System.Drawing.Size(75, 26);
            this.btNext.TabIndex = 0;
            this.btNext.Text = "Next";
            this.btNext.UseVisualStyleBackColor = true;
            this.btNext.Click += new System.EventHandler(this.btNext_Click);
            // 
            // CloudServicePanelGetRaceTracks
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.pnDialog);
            this.Name = "CloudServicePanelGetRaceTracks";
            this.Size = new System.Drawing.Size(520, 190);
            this.pnDialog.ResumeLayout(false);
            this.pnDialog.PerformLayout();
            this.gbLoadCsv.ResumeLayout(false);
            this.gbLoadCsv.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel pnDialog;
        private System.Windows.Forms.Button btNext;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.CheckBox cbMapNames;
        private System.Windows.Forms.CheckBox cbReplaceExisting;
        private System.Windows.Forms.GroupBox gbLoadCsv;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox cmbTarget;
        private System.Windows.Forms.ComboBox cmbSource;
        private System.Windows.Forms.Button btLoadCsv;
        private System.Windows.Forms.LinkLabel llArchive;
    }
}
