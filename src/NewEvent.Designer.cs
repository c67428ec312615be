namespace SelnoRa.View
{
    partial class NewEvent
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NewEvent));
            this.lbNewEvent = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.tbEventName = new System.Windows.Forms.TextBox();
            this.lbNameExample = new System.Windows.Forms.Label();
            this.tbNewEvent = new System.Windows.Forms.TextBox();
            this.btCreateEvent = new System.Windows.Forms.Button();
            this.btCancelEvent = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.dtEventDate = new System.Windows.Forms.DateTimePicker();
            this.lbLandmark = new System.Windows.Forms.Label();
            this.cmbLandmark = new System.Windows.Forms.ComboBox();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // lbNewEvent
            // 
            this.lbNewEvent.AutoSize = true;
            this.lbNewEvent.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbNewEvent.Location = new System.Drawing.Point(10, 17);
            this.lbNewEvent.Name = "lbNewEvent";
            this.lbNewEvent.Size = new System.Drawing.Size(339, 13);
            this.lbNewEvent.TabIndex = 0;
            this.lbNewEvent.Text = "No race found for this track.  A new race must be created.";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.label1.Location = new System.Drawing.Point(23, 64);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(67, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "Race Name:";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tbEventName
            // 
            this.tbEventName.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbEventName.Location = new System.Drawing.Point(159, 59);
            this.tbEventName.Name = "tbEventName";
            this.tbEventName.Size = new System.Drawing.Size(194, 22);
            this.tbEventName.TabIndex = 2;
            // 
            // lbNameExample
            // 
            this.lbNameExample.AutoSize = true;
            this.lbNameExample.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.75F);
            this.lbNameExample.ForeColor = System.Drawing.Color.Gray;
            this.lbNameExample.Location = new System.Drawing.Point(157, 82);
            this.lbNameExample.Name = "lbNameExample";
            this.lbNameExample.Size = new System.Drawing.Size(109, 13);
            this.lbNameExample.TabIndex = 3;
            this.lbNameExample.Text = "E.g \"Regatta Heat 1\"";
            // 
            // tbNewEvent
            // 
            this.tbNewEvent.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbNewEvent.Location = new System.Drawing.Point(10, 180);
            this.tbNewEvent.Multiline = true;
            this.tbNewEvent.Name = "tbNewEvent";
            this.tbNewEvent.ReadOnly = true;
            this.tbNewEvent.Size = new System.Drawing.Size(349, 98);
            this.tbNewEvent.TabIndex = 4;
            this.tbNewEvent.Text = "\r\n";
            // 
            // btCreateEvent
            // 
            this.btCreateEvent.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btCreateEvent.Enabled = false;
            this.btCreateEvent.Location = new System.Drawing.Point(255, 295);
            this.btCreateEvent.Name = "btCreateEvent";
            this.btCreateEvent.Size = new System.Drawing.Size(106, 26);
            this.btCreateEvent.TabIndex = 5;
            this.btCreateEvent.Text = "Create Race";
            this.btCreateEvent.UseVisualStyleBackColor = true;
            // 
            // btCancelEvent
            // 
            this.btCancelEvent.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btCancelEvent.Location = new System.Drawing.Point(10, 295);
            this.btCancelEvent.Name = "btCancelEvent";
            this.btCancelEvent.Size = new System.Drawing.Size(106, 26);
            this.btCancelEvent.TabIndex = 6;
            this.btCancelEvent.Text = "Cancel";
            this.btCancelEvent.UseVisualStyleBackColor = true;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(23, 112);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(109, 13);
            this.label3.TabIndex = 7;
            this.label3.Text = "Race Date and Time:";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.panel1.Controls.Add(this.lbNewEvent);
            this.panel1.Location = new System.Drawing.Point(0, -2);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(372, 48);
            this.panel1.TabIndex = 10;
            // 
            // dtEventDate
            // 
            this.dtEventDate.CustomFormat = "dd MMM yyyy HH:mm:ss";
            this.dtEventDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtEventDate.Location = new System.Drawing.Point(159, 106);
            this.dtEventDate.MaxDate = new System.DateTime(2099, 12, 31, 0, 0, 0, 0);
            this.dtEventDate.MinDate = new System.DateTime(2000, 1, 1, 0, 0, 0, 0);
            this.dtEventDate.Name = "dtEventDate";
            this.dtEventDate.Size = new System.Drawing.Size(194, 20);
            this.dtEventDate.TabIndex = 11;
            // 
            // lbLandmark
            // 
            this.lbLandmark.AutoSize = true;
            this.lbLandmark.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbLandmark.Location = new System.Drawing.Point(23, 148);
            this.lbLandmark.Name = "lbLandmark";
            this.lbLandmark.Size = new System.Drawing.Size(94, 13);
            this.lbLandmark.TabIndex = 12;
            this.lbLandmark.Text = "Nearby Landmark:";
            this.lbLandmark.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cmbLandmark
            // 
            this.cmbLandmark.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbLandmark.FormattingEnabled = true;
            this.cmbLandmark.Location = new System.Drawing.Point(159, 145);
            this.cmbLandmark.Name = "cmbLandmark";
            this.cmbLandmark.Size = new System.Drawing.Size(194, 21);
            this.cmbLandmark.TabIndex = 13;
            this.cmbLandmark.SelectedIndexChanged += new System.EventHandler(this.cmbLandmark_SelectedIndexChanged);
            // 
            // NewEvent
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.CancelButton = this.btCancelEvent;
            this.ClientSize = new System.Drawing.Size(372, 339);
            this.Controls.Add(this.cmbLandmark);
            this.Controls.Add(this.lbLandmark);
            this.Controls.Add(this.dtEventDate);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.btCancelEvent);
            this.Controls.Add(this.btCreateEvent);
            this.Controls.Add(this.tbNewEvent);
            this.Controls.Add(this.lbNameExample);
            this.Controls.Add(this.tbEventName);
            this.Controls.Add(this.label1);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(378, 368);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(378, 368);
            this.Name = "NewEvent";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "New Race";
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lbNewEvent;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox tbEventName;
        private System.Windows.Forms.Label lbNameExample;
        private System.Windows.Forms.TextBox tbNewEvent;
        private System.Windows.Forms.Button btCreateEvent;
        private System.Windows.Forms.Button btCancelEvent;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.DateTimePicker dtEventDate;
        private System.Windows.Forms.Label lbLandmark;
        private System.Windows.Forms.ComboBox cmbLandmark;
    }
}
