using System;
using System.Drawing;
using System.Windows.Forms;

namespace SelnoRa.View.Cloud
{
    partial class CloudServicePanelGetTracks1
    {
        #region fields

        System.ComponentModel.IContainer components = null;
        System.Windows.Forms.Panel pnDialog;
        System.Windows.Forms.Button btNext;
        System.Windows.Forms.Label label3;
        System.Windows.Forms.RadioButton rbOwnerMe;
        System.Windows.Forms.Label label1;
        System.Windows.Forms.RadioButton rbOwnerAny;

        #endregion fields

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        void InitializeComponent()
        {
            this.pnDialog = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.rbOwnerAny = new System.Windows.Forms.RadioButton();
            this.rbOwnerMe = new System.Windows.Forms.RadioButton();
            this.label3 = new System.Windows.Forms.Label();
            this.btNext = new System.Windows.Forms.Button();
            this.pnDialog.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnDialog
            // 
            this.pnDialog.BackColor = System.Drawing.Color.Transparent;
            this.pnDialog.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pnDialog.Controls.Add(this.label1);
            this.pnDialog.Controls.Add(this.rbOwnerAny);
            this.pnDialog.Controls.Add(this.rbOwnerMe);
            this.pnDialog.Controls.Add(this.label3);
            this.pnDialog.Controls.Add(this.btNext);
            this.pnDialog.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pnDialog.Location = new System.Drawing.Point(0, 0);
            this.pnDialog.Name = "pnDialog";
            this.pnDialog.Size = new System.Drawing.Size(520, 190);
            this.pnDialog.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.label1.Location = new System.Drawing.Point(51, 100);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(283, 26);
            this.label1.TabIndex = 7;
            this.label1.Text = "Includes my tracks, public tracks and any tracks belonging\r\nto people who have added me as a friend.";
            // 
            // rbOwnerAny
            // 
            this.rbOwnerAny.AutoSize = true;
            this.rbOwnerAny.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rbOwnerAny.Location = new System.Drawing.Point(32, 76);
            this.rbOwnerAny.Name = "rbOwnerAny";
            this.rbOwnerAny.Size = new System.Drawing.Size(200, 17);
            this.rbOwnerAny.TabIndex = 6;
            this.rbOwnerAny.Text = "Get all tracks I have access to";
            this.rbOwnerAny.UseVisualStyleBackColor = true;
            // 
            // rbOwnerMe
            // 
            this.rbOwnerMe.AutoSize = true;
            this.rbOwnerMe.Checked = true;
            this.rbOwnerMe.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rbOwnerMe.Location = new System.Drawing.Point(32, 48);
            this.rbOwnerMe.Name = "rbOwnerMe";
            this.rbOwnerMe.Size = new System.Drawing.Size(178, 17);
            this.rbOwnerMe.TabIndex = 6;
            this.rbOwnerMe.TabStop = true;
            this.rbOwnerMe.Text = "Get tracks belonging to me";
            this.rbOwnerMe.UseVisualStyleBackColor = true;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(14, 8);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(290, 20);
            this.label3.TabIndex = 5;
            this.label3.Text = "Get Tracks from the SelnoRa Cloud:";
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
            // CloudServicePanelGetTracks1
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.pnDialog);
            this.Name = "CloudServicePanelGetTracks1";
            this.Size = new System.Drawing.Size(520, 190);
            this.pnDialog.ResumeLayout(false);
            this.pnDialog.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
