namespace SelnoRa.View.Cloud {
    partial class CloudServiceForm {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CloudServiceForm));
            this.btCancel = new System.Windows.Forms.Button();
            this.pbProgress = new System.Windows.Forms.ProgressBar();
            this.lbMessage = new System.Windows.Forms.Label();
            this.pnDialog = new System.Windows.Forms.Panel();
            this.lbDialogError = new System.Windows.Forms.Label();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.lbLine1 = new System.Windows.Forms.Label();
            this.lbLine2 = new System.Windows.Forms.Label();
            this.lbLine3 = new System.Windows.Forms.Label();
            this.lbLine4 = new System.Windows.Forms.Label();
            this.lbLine5 = new System.Windows.Forms.Label();
            this.lbExplain = new System.Windows.Forms.Label();
            this.flowLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btCancel
            // 
            this.btCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btCancel.Location = new System.Drawing.Point(214, 324);
            this.btCancel.Name = "btCancel";
            this.btCancel.Size = new System.Drawing.Size(87, 28);
            this.btCancel.TabIndex = 0;
            this.btCancel.Text = "Cancel";
            this.btCancel.UseVisualStyleBackColor = true;
            this.btCancel.Click += new System.EventHandler(this.btCancel_Click);
            // 
            // pbProgress
            // 
            this.pbProgress.Enabled = false;
            this.pbProgress.Location = new System.Drawing.Point(1, 295);
            this.pbProgress.Name = "pbProgress";
            this.pbProgress.Size = new System.Drawing.Size(520, 23);
            this.pbProgress.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            this.pbProgress.TabIndex = 1;
            // 
            // lbMessage
            // 
            this.lbMessage.AutoSize = true;
            this.lbMessage.BackColor = System.Drawing.Color.Transparent;
            this.lbMessage.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbMessage.Location = new System.Drawing.Point(11, 81);
            this.lbMessage.Name = "lbMessage";
            this.lbMessage.Size = new System.Drawing.Size(117, 22);
            this.lbMessage.TabIndex = 4;
            this.lbMessage.Text = "Current Step";
            // 
            // pnDialog
            // 
            this.pnDialog.BackColor = System.Drawing.Color.Transparent;
            this.pnDialog.Location = new System.Drawing.Point(1, 0);
            this.pnDialog.Margin = new System.Windows.Forms.Padding(0);
            this.pnDialog.Name = "pnDialog";
            this.pnDialog.Size = new System.Drawing.Size(520, 190);
            this.pnDialog.TabIndex = 2;
            // 
            // lbDialogError
            // 
            this.lbDialogError.AutoSize = true;
            this.lbDialogError.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbDialogError.ForeColor = System.Drawing.Color.OrangeRed;
            this.lbDialogError.Location = new System.Drawing.Point(329, 0);
            this.lbDialogError.Name = "lbDialogError";
            this.lbDialogError.Size = new System.Drawing.Size(43, 18);
            this.lbDialogError.TabIndex = 6;
            this.lbDialogError.Text = "Error";
            this.lbDialogError.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Controls.Add(this.lbDialogError);
            this.flowLayoutPanel1.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
            this.flowLayoutPanel1.Location = new System.Drawing.Point(140, 193);
            this.flowLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Padding = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.flowLayoutPanel1.Size = new System.Drawing.Size(378, 23);
            this.flowLayoutPanel1.TabIndex = 7;
            // 
            // lbLine1
            // 
            this.lbLine1.AutoSize = true;
            this.lbLine1.Location = new System.Drawing.Point(12, 217);
            this.lbLine1.Name = "lbLine1";
            this.lbLine1.Size = new System.Drawing.Size(41, 15);
            this.lbLine1.TabIndex = 8;
            this.lbLine1.Text = "Line 1";
            // 
            // lbLine2
            // 
            this.lbLine2.AutoSize = true;
            this.lbLine2.Location = new System.Drawing.Point(12, 232);
            this.lbLine2.Name = "lbLine2";
            this.lbLine2.Size = new System.Drawing.Size(41, 15);
            this.lbLine2.TabIndex = 8;
            this.lbLine2.Text = "Line 2";
            // 
            // lbLine3
            // 
            this.lbLine3.AutoSize = true;
            this.lbLine3.Location = new System.Drawing.Point(12, 247);
            this.lbLine3.Name = "lbLine3";
            this.lbLine3.Size = new System.Drawing.Size(41, 15);
            this.lbLine3.TabIndex = 8;
            this.lbLine3.Text = "Line 3";
            // 
            // lbLine4
            // 
            this.lbLine4.AutoSize = true;
            this.lbLine4.Location = new System.Drawing.Point(12, 262);
            this.lbLine4.Name = "lbLine4";
            this.lbLine4.Size = new System.Drawing.Size(41, 15);
            this.lbLine4.TabIndex = 8;
            this.lbLine4.Text = "Line 4";
            // 
            // lbLine5
            // 
            this.lbLine5.AutoSize = true;
            this.lbLine5.Location = new System.Drawing.Point(12, 277);
            this.lbLine5.Name = "lbLine5";
            this.lbLine5.Size = new System.Drawing.Size(41, 15);
            this.lbLine5.TabIndex = 8;
            this.lbLine5.Text = "Line 5";
            // 
            // lbExplain
            // 
            this.lbExplain.AutoSize = true;
            this.lbExplain.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbExplain.Location = new System.Drawing.Point(13, 114);
            this.lbExplain.Name = "lbExplain";
            this.lbExplain.Size = new System.Drawing.Size(80, 16);
            this.lbExplain.TabIndex = 8;
            this.lbExplain.Text = "explanation";
            // 
            // CloudServiceForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.GhostWhite;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.ClientSize = new System.Drawing.Size(523, 361);
            this.ControlBox = false;
            this.Controls.Add(this.lbLine5);
            this.Controls.Add(this.lbLine4);
            this.Controls.Add(this.lbLine3);
            this.Controls.Add(this.lbLine2);
            this.Controls.Add(this.lbExplain);
            this.Controls.Add(this.lbLine1);
            this.Controls.Add(this.flowLayoutPanel1);
            this.Controls.Add(this.lbMessage);
            this.Controls.Add(this.pnDialog);
            this.Controls.Add(this.pbProgress);
            this.Controls.Add(this.btCancel);
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CloudServiceForm";
            this.Padding = new System.Windows.Forms.Padding(3);
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Send Tracks to the Cloud";
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button btCancel;
        private System.Windows.Forms.ProgressBar pbProgress;
        private System.Windows.Forms.Label lbMessage;
        private System.Windows.Forms.Panel pnDialog;
        private System.Windows.Forms.Label lbDialogError;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private System.Windows.Forms.Label lbLine1;
        private System.Windows.Forms.Label lbLine2;
        private System.Windows.Forms.Label lbLine3;
        private System.Windows.Forms.Label lbLine4;
        private System.Windows.Forms.Label lbLine5;
        private System.Windows.Forms.Label lbExplain;
    }
}
