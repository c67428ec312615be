namespace SelnoRa.View
{
    partial class ManageGPSReset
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
            this.lbResetStatus = new System.Windows.Forms.Label();
            this.lbWait = new System.Windows.Forms.Label();
            this.btResetNext = new System.Windows.Forms.Button();
            this.lbResetSettings = new System.Windows.Forms.Label();
            this.lbResetText = new System.Windows.Forms.Label();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.pbReset = new System.Windows.Forms.ProgressBar();
            this.btGoLoadedTracks = new System.Windows.Forms.Button();
            this.tableLayoutPanel1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // lbResetStatus
            // 
            this.lbResetStatus.AutoSize = true;
            this.lbResetStatus.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbResetStatus.Location = new System.Drawing.Point(3, 0);
            this.lbResetStatus.Name = "lbResetStatus";
            this.lbResetStatus.Size = new System.Drawing.Size(280, 15);
            this.lbResetStatus.TabIndex = 0;
            this.lbResetStatus.Text = "Reset Complete.  You may switch off and unplug.";
            // 
            // lbWait
            // 
            this.lbWait.AutoSize = true;
            this.lbWait.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbWait.ForeColor = System.Drawing.Color.Red;
            this.lbWait.Location = new System.Drawing.Point(22, 170);
            this.lbWait.Name = "lbWait";
            this.lbWait.Size = new System.Drawing.Size(244, 15);
            this.lbWait.TabIndex = 3;
            this.lbWait.Text = "Please Wait.  Do NOT switch off or unplug!";
            // 
            // btResetNext
            // 
            this.btResetNext.Image = global::SelnoRa.View.Properties.Resources.xt32Reset;
            this.btResetNext.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btResetNext.Location = new System.Drawing.Point(67, 108);
            this.btResetNext.Name = "btResetNext";
            this.btResetNext.Size = new System.Drawing.Size(155, 47);
            this.btResetNext.TabIndex = 2;
            this.btResetNext.Text = "Reset next GPS";
            this.btResetNext.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btResetNext.UseVisualStyleBackColor = true;
            this.btResetNext.Click += new System.EventHandler(this.btResetNext_Click);
            // 
            // lbResetSettings
            // 
            this.lbResetSettings.AutoSize = true;
            this.lbResetSettings.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbResetSettings.ForeColor = System.Drawing.Color.DimGray;
            this.lbResetSettings.Location = new System.Drawing.Point(64, 90);
            this.lbResetSettings.Name = "lbResetSettings";
            this.lbResetSettings.Size = new System.Drawing.Size(177, 15);
            this.lbResetSettings.TabIndex = 1;
            this.lbResetSettings.Text = "Interval=x sec, Overwrite on full.";
            // 
            // lbResetText
            // 
            this.lbResetText.AutoSize = true;
            this.lbResetText.ForeColor = System.Drawing.Color.DimGray;
            this.lbResetText.Location = new System.Drawing.Point(22, 75);
            this.lbResetText.Name = "lbResetText";
            this.lbResetText.Size = new System.Drawing.Size(252, 15);
            this.lbResetText.TabIndex = 0;
            this.lbResetText.Text = "Reset another GPS using the same settings:";
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 3;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 300F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.Controls.Add(this.panel1, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.btGoLoadedTracks, 1, 2);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 3;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 200F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(750, 320);
            this.tableLayoutPanel1.TabIndex = 2;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.pbReset);
            this.panel1.Controls.Add(this.btResetNext);
            this.panel1.Controls.Add(this.lbWait);
            this.panel1.Controls.Add(this.lbResetStatus);
            this.panel1.Controls.Add(this.lbResetText);
            this.panel1.Controls.Add(this.lbResetSettings);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(225, 60);
            this.panel1.Margin = new System.Windows.Forms.Padding(0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(300, 200);
            this.panel1.TabIndex = 0;
            // 
            // pbReset
            // 
            this.pbReset.Location = new System.Drawing.Point(6, 28);
            this.pbReset.Maximum = 25;
            this.pbReset.Name = "pbReset";
            this.pbReset.Size = new System.Drawing.Size(291, 23);
            this.pbReset.TabIndex = 4;
            // 
            // btGoLoadedTracks
            // 
            this.btGoLoadedTracks.Dock = System.Windows.Forms.DockStyle.Top;
            this.btGoLoadedTracks.Location = new System.Drawing.Point(228, 263);
            this.btGoLoadedTracks.Name = "btGoLoadedTracks";
            this.btGoLoadedTracks.Size = new System.Drawing.Size(294, 23);
            this.btGoLoadedTracks.TabIndex = 1;
            this.btGoLoadedTracks.Text = "Go to Loaded Tracks";
            this.btGoLoadedTracks.UseVisualStyleBackColor = true;
            this.btGoLoadedTracks.Click += new System.EventHandler(this.btGoLoadedTracks_Click);
            // 
            // ManageGPSReset
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "ManageGPSReset";
            this.Size = new System.Drawing.Size(750, 320);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label lbResetStatus;
        private System.Windows.Forms.Label lbWait;
        private System.Windows.Forms.Button btResetNext;
        private System.Windows.Forms.Label lbResetSettings;
        private System.Windows.Forms.Label lbResetText;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.ProgressBar pbReset;
        private System.Windows.Forms.Button btGoLoadedTracks;




    }
}
