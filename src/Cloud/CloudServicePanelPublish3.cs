/*
 * Wizard panel, with its layout built in code, that asks whether a race goes into the given
 * regatta as a new race or as an update of one existing race, optionally replacing all tracks.
 * Next copies the choices into the public properties and then calls ReportResponse(true), so the
 * controller reads them at once; Back sends false and copies nothing.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using SelnoRa.Model;

namespace SelnoRa.View.Cloud
{
    public class CloudServicePanelPublish3 : UserControl
    {
        public bool NewRace { get; private set; }
        public WebRegattaData.RegattaInfo RegattaInfo { get; private set; }
        public WebRegattaData.RaceMeta SelectedRace { get; private set; }
        public bool Replace { get; private set; }

        private ICloudServiceController mController;

        private IContainer components = null;
        private Panel pnDialog;
        private RadioButton rbExisting;
        private RadioButton rbNew;
        private Label lbTitle;
        private Button btNext;
        private ComboBox cmbSelectRace;
        private Button btBack;
        private Label lbRaceName;
        private CheckBox cbReplace;

        public CloudServicePanelPublish3(ICloudServiceController aController, WebRegattaData.RegattaInfo aRegattaInfo, string aRaceName, int aSelectedRace)
        {
            InitializeComponent();
            mController = aController;
            RegattaInfo = aRegattaInfo;
            lbTitle.Text = aRegattaInfo.rgmeta.name;
            lbRaceName.Text = aRaceName;
            cmbSelectRace.Items.Clear();
            // With no races the list stays empty and SelectedRace later ends up null; otherwise
            // aSelectedRace must be a valid index into races.
            if (aRegattaInfo.races.Length > 0)
            {
                cmbSelectRace.Items.AddRange(aRegattaInfo.races);
                cmbSelectRace.SelectedIndex = aSelectedRace;
            }
            // rbNew is checked in InitializeComponent before its handler is attached, so no
            // CheckedChanged fires here and the dependent controls must be disabled directly.
            rbNew.Checked = true;
            cmbSelectRace.Enabled = false;
            cbReplace.Enabled = false;
        }

        /// <summary>
        /// A switch fires both radio handlers, which share one update, so every switch also unticks
        /// Replace.
        /// </summary>
        private void rbNew_CheckedChanged(object sender, EventArgs e)
        {
            rbExisting_CheckedChanged(sender, e);
        }

        private void rbExisting_CheckedChanged(object sender, EventArgs e)
        {
            cmbSelectRace.Enabled = rbExisting.Checked;
            cbReplace.Enabled = rbExisting.Checked;
            cbReplace.Checked = false;
        }

        private void btNext_Click(object sender, EventArgs e)
        {
            // SelectedRace is read even when a new race is chosen; Replace can only be true when
            // an existing race is updated.
            NewRace = rbNew.Checked;
            SelectedRace = cmbSelectRace.SelectedItem as WebRegattaData.RaceMeta;
            Replace = !NewRace && cbReplace.Checked;
            mController.ReportResponse(true);
        }

        private void btBack_Click(object sender, EventArgs e)
        {
            mController.ReportResponse(false);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.pnDialog = new Panel();
            this.lbRaceName = new Label();
            this.cmbSelectRace = new ComboBox();
            this.btBack = new Button();
            this.rbExisting = new RadioButton();
            this.rbNew = new RadioButton();
            this.lbTitle = new Label();
            this.btNext = new Button();
            this.cbReplace = new CheckBox();
            this.pnDialog.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnDialog
            // 
            this.pnDialog.BackColor = Color.Transparent;
            this.pnDialog.BorderStyle = BorderStyle.Fixed3D;
            this.pnDialog.Controls.Add(this.cbReplace);
            this.pnDialog.Controls.Add(this.lbRaceName);
            this.pnDialog.Controls.Add(this.cmbSelectRace);
            this.pnDialog.Controls.Add(this.btBack);
            this.pnDialog.Controls.Add(this.rbExisting);
            this.pnDialog.Controls.Add(this.rbNew);
            this.pnDialog.Controls.Add(this.lbTitle);
            this.pnDialog.Controls.Add(this.btNext);
            this.pnDialog.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.pnDialog.Location = new Point(0, 0);
            this.pnDialog.Name = "pnDialog";
            this.pnDialog.Size = new Size(520, 190);
            this.pnDialog.TabIndex = 2;
            // 
            // lbRaceName
            // 
            this.lbRaceName.AutoSize = true;
            this.lbRaceName.Location = new Point(206, 42);
            this.lbRaceName.Name = "lbRaceName";
            this.lbRaceName.Size = new Size(57, 13);
            this.lbRaceName.TabIndex = 11;
            this.lbRaceName.Text = "race name";
            // 
            // cmbSelectRace
            // 
            this.cmbSelectRace.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbSelectRace.FormattingEnabled = true;
            this.cmbSelectRace.Location = new Point(209, 80);
            this.cmbSelectRace.Name = "cmbSelectRace";
            this.cmbSelectRace.Size = new Size(249, 21);
            this.cmbSelectRace.TabIndex = 0;
            // 
            // btBack
            // 
            this.btBack.BackgroundImageLayout = ImageLayout.None;
            this.btBack.Image = global::SelnoRa.View.Properties.Resources.prev;
            this.btBack.ImageAlign = ContentAlignment.MiddleLeft;
            this.btBack.Location = new Point(17, 147);
            this.btBack.Name = "btBack";
            this.btBack.Size = new Size(75, 26);
            this.btBack.TabIndex = 10;
            this.btBack.Text = "Back";
            this.btBack.UseVisualStyleBackColor = true;
            this.btBack.Click += new EventHandler(this.btBack_Click);
            // 
            // rbExisting
            // 
            this.rbExisting.AutoSize = true;
            this.rbExisting.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.rbExisting.Location = new Point(33, 81);
            this.rbExisting.Name = "rbExisting";
            this.rbExisting.Size = new Size(146, 17);
            this.rbExisting.TabIndex = 8;
            this.rbExisting.Text = "Update existing race:";
            this.rbExisting.UseVisualStyleBackColor = true;
            this.rbExisting.CheckedChanged += new EventHandler(this.rbExisting_CheckedChanged);
            // 
            // rbNew
            // 
            this.rbNew.AutoSize = true;
            this.rbNew.Checked = true;
            this.rbNew.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.rbNew.Location = new Point(33, 40);
            this.rbNew.Name = "rbNew";
            this.rbNew.Size = new Size(103, 17);
            this.rbNew.TabIndex = 8;
            this.rbNew.TabStop = true;
            this.rbNew.Text = "Add new race";
            this.rbNew.UseVisualStyleBackColor = true;
            this.rbNew.CheckedChanged += new EventHandler(this.rbNew_CheckedChanged);
            // 
            // lbTitle
            // 
            this.lbTitle.AutoSize = true;
            this.lbTitle.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.lbTitle.Location = new Point(14, 8);
            this.lbTitle.Name = "lbTitle";
            this.lbTitle.Size = new Size(122, 20);
            this.lbTitle.TabIndex = 5;
            this.lbTitle.Text = "Add or Update?";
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
            // cbReplace
            // 
            this.cbReplace.AutoSize = true;
            this.cbReplace.Location = new Point(209, 108);
            this.cbReplace.Name = "cbReplace";
            this.cbReplace.Size = new Size(111, 17);
            this.cbReplace.TabIndex = 12;
            this.cbReplace.Text = "Replace all tracks";
            this.cbReplace.UseVisualStyleBackColor = true;
            // 
            // CloudServicePanelPublish3
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.Controls.Add(this.pnDialog);
            this.Name = "CloudServicePanelPublish3";
            this.Size = new Size(520, 190);
            this.pnDialog.ResumeLayout(false);
            this.pnDialog.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
