using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using SelnoRa.Model;

namespace SelnoRa.View.Cloud
{
    public partial class CloudServicePanelPublish2 : UserControl
    {
        private IContainer components = null;
        private Panel pnDialog;
        private Label label1;
        private Label label3;
        private Button btNext;
        private Label label2;
        private ComboBox cmbRegattas;
        private Button btBack;

        /// <summary>
        /// Disposes the designer's component container, then the control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout in fixed pixels; AutoScaleMode None keeps it unscaled.
        /// </summary>
        private void InitializeComponent()
        {
            this.pnDialog = new Panel();
            this.btBack = new Button();
            this.label2 = new Label();
            this.cmbRegattas = new ComboBox();
            this.label1 = new Label();
            this.label3 = new Label();
            this.btNext = new Button();
            this.pnDialog.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnDialog
            // 
            this.pnDialog.BackColor = Color.Transparent;
            this.pnDialog.BorderStyle = BorderStyle.Fixed3D;
            this.pnDialog.Controls.Add(this.btBack);
            this.pnDialog.Controls.Add(this.label2);
            this.pnDialog.Controls.Add(this.cmbRegattas);
            this.pnDialog.Controls.Add(this.label1);
            this.pnDialog.Controls.Add(this.label3);
            this.pnDialog.Controls.Add(this.btNext);
            this.pnDialog.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.pnDialog.Location = new Point(0, 0);
            this.pnDialog.Name = "pnDialog";
            this.pnDialog.Size = new Size(520, 190);
            this.pnDialog.TabIndex = 2;
            // 
            // btBack
            // 
            this.btBack.BackgroundImageLayout = ImageLayout.None;
            this.btBack.Image = global::SelnoRa.View.Properties.Resources.prev;
            this.btBack.ImageAlign = ContentAlignment.MiddleLeft;
            this.btBack.Location = new Point(17, 147);
            this.btBack.Name = "btBack";
            this.btBack.Size = new Size(75, 26);
            this.btBack.TabIndex = 9;
            this.btBack.Text = "Back";
            this.btBack.UseVisualStyleBackColor = true;
            this.btBack.Click += new EventHandler(this.btBack_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(17, 59);
            this.label2.Name = "label2";
            this.label2.Size = new Size(81, 13);
            this.label2.TabIndex = 8;
            this.label2.Text = "Select Regatta:";
            // 
            // cmbRegattas
            // 
            this.cmbRegattas.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbRegattas.FormattingEnabled = true;
            this.cmbRegattas.Location = new Point(126, 56);
            this.cmbRegattas.Name = "cmbRegattas";
            this.cmbRegattas.Size = new Size(289, 21);
            this.cmbRegattas.TabIndex = 7;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.ForeColor = SystemColors.ControlDarkDark;
            this.label1.Location = new Point(123, 94);
            this.label1.Name = "label1";
            this.label1.Size = new Size(240, 26);
            this.label1.TabIndex = 6;
            this.label1.Text = "Regattas are created using the Regatta Publisher\r\nin the Cloud Races Tab.";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new Point(14, 8);
            this.label3.Name = "label3";
            this.label3.Size = new Size(182, 20);
            this.label3.TabIndex = 5;
            this.label3.Text = "Publish Race to Regatta";
            // 
            // btNext
            // 
            this.btNext.Image = global::SelnoRa.View.Properties.Resources.next;
            this.btNext.ImageAlign = ContentAlignment.MiddleRight;
            this.btNext.Location = new Point(427, 147);
            this.btNext.Name = "btNext";
            this.btNext.Size = new Size(75, 26);
            this.btNext.TabIndex = 0;
            this.btNext.Text = "Next";
            this.btNext.UseVisualStyleBackColor = true;
            this.btNext.Click += new EventHandler(this.btNext_Click);
            // 
            // CloudServicePanelPublish2
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.Controls.Add(this.pnDialog);
            this.Name = "CloudServicePanelPublish2";
            this.Size = new Size(520, 190);
            this.pnDialog.ResumeLayout(false);
            this.pnDialog.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
