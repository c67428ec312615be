namespace SelnoRa.View
{
	partial class NewTrackee
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Button btOK;
		private SelnoRa.View.ColorListBox clbColor;
        private System.Windows.Forms.TextBox tbDetails;
		private System.Windows.Forms.TextBox tbName;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Button btCancel;
        private SelnoRa.View.CraftButton btCraftButton;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label lbStart;
        private System.Windows.Forms.Label lbStartTime;
        private System.Windows.Forms.Button btBackdate;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NewTrackee));
            this.label1 = new System.Windows.Forms.Label();
            this.btCancel = new System.Windows.Forms.Button();
            this.btOK = new System.Windows.Forms.Button();
            this.tbDetails = new System.Windows.Forms.TextBox();
            this.tbName = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.btCraftButton = new SelnoRa.View.CraftButton();
            this.clbColor = new SelnoRa.View.ColorListBox();
            this.lbStart = new System.Windows.Forms.Label();
            this.lbStartTime = new System.Windows.Forms.Label();
            this.btBackdate = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(57, 8);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(139, 17);
            this.label1.TabIndex = 0;
            this.label1.Text = "Identify your track";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btCancel
            // 
            this.btCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btCancel.Location = new System.Drawing.Point(147, 169);
            this.btCancel.Name = "btCancel";
            this.btCancel.Size = new System.Drawing.Size(64, 26);
            this.btCancel.TabIndex = 5;
            this.btCancel.Text = "Cancel";
            this.btCancel.UseVisualStyleBackColor = true;
            this.btCancel.Click += new System.EventHandler(this.btCancel_Click);
            // 
            // btOK
            // 
            this.btOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btOK.Location = new System.Drawing.Point(60, 169);
            this.btOK.Name = "btOK";
            this.btOK.Size = new System.Drawing.Size(64, 26);
            this.btOK.TabIndex = 4;
            this.btOK.Text = "Save";
            this.btOK.UseVisualStyleBackColor = true;
            this.btOK.Click += new System.EventHandler(this.btOK_Click);
            // 
            // tbDetails
            // 
            this.tbDetails.Location = new System.Drawing.Point(60, 55);
            this.tbDetails.Name = "tbDetails";
            this.tbDetails.Size = new System.Drawing.Size(151, 20);
            this.tbDetails.TabIndex = 1;
            // 
            // tbName
            // 
            this.tbName.Location = new System.Drawing.Point(60, 32);
            this.tbName.Name = "tbName";
            this.tbName.Size = new System.Drawing.Size(151, 20);
            this.tbName.TabIndex = 0;
            this.tbName.TextChanged += new System.EventHandler(this.tbName_TextChanged);
            this.tbName.Leave += new System.EventHandler(this.tbName_Leave);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.BackColor = System.Drawing.Color.Transparent;
            this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.Location = new System.Drawing.Point(10, 101);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(32, 13);
            this.label5.TabIndex = 2;
            this.label5.Text = "Craft:";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.BackColor = System.Drawing.Color.Transparent;
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new System.Drawing.Point(10, 77);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(34, 13);
            this.label4.TabIndex = 2;
            this.label4.Text = "Color:";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.BackColor = System.Drawing.Color.Transparent;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(10, 35);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(38, 13);
            this.label3.TabIndex = 1;
            this.label3.Text = "Name:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(10, 56);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(42, 13);
            this.label2.TabIndex = 0;
            this.label2.Text = "Details:";
            // 
            // btCraftButton
            // 
            this.btCraftButton.BackColor = System.Drawing.Color.LightBlue;
            this.btCraftButton.CraftType = ((SelnoRa.Model.Trackee.Craft)(((SelnoRa.Model.Trackee.Craft.CRAFT_BOAT_KEELBOAT | SelnoRa.Model.Trackee.Craft.CRAFT_BOAT_DINGHY) 
            | SelnoRa.Model.Trackee.Craft.CRAFT_NAV_MARK_BUOY_1)));
            this.btCraftButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btCraftButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btCraftButton.ForeColor = System.Drawing.Color.White;
            this.btCraftButton.Image = ((System.Drawing.Image)(resources.GetObject("btCraftButton.Image")));
            this.btCraftButton.LineColor = "White";
            this.btCraftButton.Location = new System.Drawing.Point(60, 101);
            this.btCraftButton.Name = "btCraftButton";
            this.btCraftButton.ShowText = false;
            this.btCraftButton.Size = new System.Drawing.Size(150, 24);
            this.btCraftButton.TabIndex = 3;
            this.btCraftButton.Text = "craftButton1";
            this.btCraftButton.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btCraftButton.UseVisualStyleBackColor = false;
            // 
            // clbColor
            // 
            this.clbColor.BackColor = System.Drawing.Color.LightBlue;
            this.clbColor.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.clbColor.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.clbColor.FormattingEnabled = true;
            this.clbColor.Items.AddRange(new object[] {
            "Maroon",
            "Red",
            "Firebrick",
            "LightCoral",
            "Tomato",
            "Coral",
            "OrangeRed",
            "Sienna",
            "Chocolate",
            "Peru",
            "Tan",
            "Orange",
            "DarkKhaki",
            "Olive",
            "GreenYellow",
            "Green",
            "LightGreen",
            "Lime",
            "Yellow",
            "Turquoise",
            "CornflowerBlue",
            "Blue",
            "SlateBlue",
            "Purple",
            "Violet",
            "Orchid",
            "DeepPink",
            "White",
            "Maroon",
            "Red",
            "Firebrick",
            "LightCoral",
            "Tomato",
            "Coral",
            "OrangeRed",
            "Sienna",
            "Chocolate",
            "Peru",
            "Tan",
            "Orange",
            "DarkKhaki",
            "Olive",
            "GreenYellow",
            "Green",
            "LightGreen",
            "Lime",
            "Yellow",
            "Turquoise",
            "CornflowerBlue",
            "Blue",
            "SlateBlue",
            "Purple",
            "Violet",
            "Orchid",
            "DeepPink",
            "White",
            "Maroon",
            "Red",
            "Firebrick",
            "LightCoral",
            "Tomato",
            "Coral",
            "OrangeRed",
            "Sienna",
            "Chocolate",
            "Peru",
            "Tan",
            "Orange",
            "DarkKhaki",
            "Olive",
            "GreenYellow",
            "Green",
            "LightGreen",
            "Lime",
            "Yellow",
            "Turquoise",
            "CornflowerBlue",
            "Blue",
            "SlateBlue",
            "Purple",
            "Violet",
            "Orchid",
            "DeepPink",
            "White",
            "Maroon",
            "Red",
            "Firebrick",
            "LightCoral",
            "Tomato",
            "Coral",
            "OrangeRed",
            "Sienna",
            "Chocolate",
            "Peru",
            "Tan",
            "Orange",
            "DarkKhaki",
            "Olive",
            "GreenYellow",
            "Green",
            "LightGreen",
            "Lime",
            "Yellow",
            "Turquoise",
            "CornflowerBlue",
            "Blue",
            "SlateBlue",
            "Purple",
            "Violet",
            "Orchid",
            "DeepPink",
            "White",
            "Maroon",
            "Red",
            "Firebrick",
            "LightCoral",
            "Tomato",
            "Coral",
            "OrangeRed",
            "Sienna",
            "Chocolate",
            "Peru",
            "Tan",
            "Orange",
            "DarkKhaki",
            "Olive",
            "GreenYellow",
            "Green",
            "LightGreen",
            "Lime",
            "Yellow",
            "Turquoise",
            "CornflowerBlue",
            "Blue",
            "SlateBlue",
            "Purple",
            "Violet",
            "Orchid",
            "DeepPink",
            "White",
            "Maroon",
            "Red",
            "Firebrick",
            "LightCoral",
            "Tomato",
            "Coral",
            "OrangeRed",
            "Sienna",
            "Chocolate",
            "Peru",
            "Tan",
            "Orange",
            "DarkKhaki",
            "Olive",
            "GreenYellow",
            "Green",
            "LightGreen",
            "Lime",
            "Yellow",
            "Turquoise",
            "CornflowerBlue",
            "Blue",
            "SlateBlue",
            "Purple",
            "Violet",
            "Orchid",
            "DeepPink",
            "White",
            "Maroon",
            "Red",
            "Firebrick",
            "LightCoral",
            "Tomato",
            "Coral",
            "OrangeRed",
            "Sienna",
            "Chocolate",
            "Peru",
            "Tan",
            "Orange",
            "DarkKhaki",
            "Olive",
            "GreenYellow",
            "Green",
            "LightGreen",
            "Lime",
            "Yellow",
            "Turquoise",
            "CornflowerBlue",
            "Blue",
            "SlateBlue",
            "Purple",
            "Violet",
            "Orchid",
            "DeepPink",
            "White",
            "Maroon",
            "Red",
            "Firebrick",
            "LightCoral",
            "Tomato",
            "Coral",
            "OrangeRed",
            "Sienna",
            "Chocolate",
            "Peru",
            "Tan",
            "Orange",
            "DarkKhaki",
            "Olive",
            "GreenYellow",
            "Green",
            "LightGreen",
            "Lime",
            "Yellow",
            "Turquoise",
            "CornflowerBlue",
            "Blue",
            "SlateBlue",
            "Purple",
            "Violet",
            "Orchid",
            "DeepPink",
            "White",
            "Maroon",
            "Red",
            "Firebrick",
            "LightCoral",
            "Tomato",
            "Coral",
            "OrangeRed",
            "Sienna",
            "Chocolate",
            "Peru",
            "Tan",
            "Orange",
            "DarkKhaki",
            "Olive",
            "GreenYellow",
            "Green",
            "LightGreen",
            "Lime",
            "Yellow",
            "Turquoise",
            "CornflowerBlue",
            "Blue",
            "SlateBlue",
            "Purple",
            "Violet",
            "Orchid",
            "DeepPink",
            "White",
            "Maroon",
            "Red",
            "Firebrick",
            "LightCoral",
            "Tomato",
            "Coral",
            "OrangeRed",
            "Sienna",
            "Chocolate",
            "Peru",
            "Tan",
            "Orange",
            "DarkKhaki",
            "Olive",
            "GreenYellow",
            "Green",
            "LightGreen",
            "Lime",
            "Yellow",
            "Turquoise",
            "CornflowerBlue",
            "Blue",
            "SlateBlue",
            "Purple",
            "Violet",
            "Orchid",
            "DeepPink",
            "White",
            "Maroon",
            "Red",
            "Firebrick",
            "LightCoral",
            "Tomato",
            "Coral",
            "OrangeRed",
            "Sienna",
            "Chocolate",
            "Peru",
            "Tan",
            "Orange",
            "DarkKhaki",
            "Olive",
            "GreenYellow",
            "Green",
            "LightGreen",
            "Lime",
            "Yellow",
            "Turquoise",
            "CornflowerBlue",
            "Blue",
            "SlateBlue",
            "Purple",
            "Violet",
            "Orchid",
            "DeepPink",
            "White",
            "Maroon",
            "Red",
            "Firebrick",
            "LightCoral",
            "Tomato",
            "Coral",
            "OrangeRed",
            "Sienna",
            "Chocolate",
            "Peru",
            "Tan",
            "Orange",
            "DarkKhaki",
            "Olive",
            "GreenYellow",
            "Green",
            "LightGreen",
            "Lime",
            "Yellow",
            "Turquoise",
            "CornflowerBlue",
            "Blue",
            "SlateBlue",
            "Purple",
            "Violet",
            "Orchid",
            "DeepPink",
            "White",
            "Maroon",
            "Red",
            "Firebrick",
            "LightCoral",
            "Tomato",
            "Coral",
            "OrangeRed",
            "Sienna",
            "Chocolate",
            "Peru",
            "Tan",
            "Orange",
            "DarkKhaki",
            "Olive",
            "GreenYellow",
            "Green",
            "LightGreen",
            "Lime",
            "Yellow",
            "Turquoise",
            "CornflowerBlue",
            "Blue",
            "SlateBlue",
            "Purple",
            "Violet",
            "Orchid",
            "DeepPink",
            "White",
            "Maroon",
            "Red",
            "Firebrick",
            "LightCoral",
            "Tomato",
            "Coral",
            "OrangeRed",
            "Sienna",
            "Chocolate",
            "Peru",
            "Tan",
            "Orange",
            "DarkKhaki",
            "Olive",
            "GreenYellow",
            "Green",
            "LightGreen",
            "Lime",
            "Yellow",
            "Turquoise",
            "CornflowerBlue",
            "Blue",
            "SlateBlue",
            "Purple",
            "Violet",
            "Orchid",
            "DeepPink",
            "White",
            "Maroon",
            "Red",
            "Firebrick",
            "LightCoral",
            "Tomato",
            "Coral",
            "OrangeRed",
            "Sienna",
            "Chocolate",
            "Peru",
            "Tan",
            "Orange",
            "DarkKhaki",
            "Olive",
            "GreenYellow",
            "Green",
            "LightGreen",
            "Lime",
            "Yellow",
            "Turquoise",
            "CornflowerBlue",
            "Blue",
            "SlateBlue",
            "Purple",
            "Violet",
            "Orchid",
            "DeepPink",
            "White",
            "Maroon",
            "Red",
            "Firebrick",
            "LightCoral",
            "Tomato",
            "Coral",
            "OrangeRed",
            "Sienna",
            "Chocolate",
            "Peru",
            "Tan",
            "Orange",
            "DarkKhaki",
            "Olive",
            "GreenYellow",
            "Green",
            "LightGreen",
            "Lime",
            "Yellow",
            "Turquoise",
            "CornflowerBlue",
            "Blue",
            "SlateBlue",
            "Purple",
            "Violet",
            "Orchid",
            "DeepPink",
            "White",
            "Maroon",
            "Red",
            "Firebrick",
            "LightCoral",
            "Tomato",
            "Coral",
            "OrangeRed",
            "Sienna",
            "Chocolate",
            "Peru",
            "Tan",
            "Orange",
            "DarkKhaki",
            "Olive",
            "GreenYellow",
            "Green",
            "LightGreen",
            "Lime",
            "Yellow",
            "Turquoise",
            "CornflowerBlue",
            "Blue",
            "SlateBlue",
            "Purple",
            "Violet",
            "Orchid",
            "DeepPink",
            "White",
            "Maroon",
            "Red",
            "Firebrick",
            "LightCoral",
            "Tomato",
            "Coral",
            "OrangeRed",
            "Sienna",
            "Chocolate",
            "Peru",
            "Tan",
            "Orange",
            "DarkKhaki",
            "Olive",
            "GreenYellow",
            "Green",
            "LightGreen",
            "Lime",
            "Yellow",
            "Turquoise",
            "CornflowerBlue",
            "Blue",
            "SlateBlue",
            "Purple",
            "Violet",
            "Orchid",
            "DeepPink",
            "White",
            "Maroon",
            "Red",
            "Firebrick",
            "LightCoral",
            "Tomato",
            "Coral",
            "OrangeRed",
            "Sienna",
            "Chocolate",
            "Peru",
            "Tan",
            "Orange",
            "DarkKhaki",
            "Olive",
            "GreenYellow",
            "Green",
            "LightGreen",
            "Lime",
            "Yellow",
            "Turquoise",
            "CornflowerBlue",
            "Blue",
            "SlateBlue",
            "Purple",
            "Violet",
            "Orchid",
            "DeepPink",
            "White",
            "Maroon",
            "Red",
            "Firebrick",
            "LightCoral",
            "Tomato",
            "Coral",
            "OrangeRed",
            "Sienna",
            "Chocolate",
            "Peru",
            "Tan",
            "Orange",
            "DarkKhaki",
            "Olive",
            "GreenYellow",
            "Green",
            "LightGreen",
            "Lime",
            "Yellow",
            "Turquoise",
            "CornflowerBlue",
            "Blue",
            "SlateBlue",
            "Purple",
            "Violet",
            "Orchid",
            "DeepPink",
            "White",
            "Maroon",
            "Red",
            "Firebrick",
            "LightCoral",
            "Tomato",
            "Coral",
            "OrangeRed",
            "Sienna",
            "Chocolate",
            "Peru",
            "Tan",
            "Orange",
            "DarkKhaki",
            "Olive",
            "GreenYellow",
            "Green",
            "LightGreen",
            "Lime",
            "Yellow",
            "Turquoise",
            "CornflowerBlue",
            "Blue",
            "SlateBlue",
            "Purple",
            "Violet",
            "Orchid",
            "DeepPink",
            "White",
            "Maroon",
            "Red",
            "Firebrick",
            "LightCoral",
            "Tomato",
            "Coral",
            "OrangeRed",
            "Sienna",
            "Chocolate",
            "Peru",
            "Tan",
            "Orange",
            "DarkKhaki",
            "Olive",
            "GreenYellow",
            "Green",
            "LightGreen",
            "Lime",
            "Yellow",
            "Turquoise",
            "CornflowerBlue",
            "Blue",
            "SlateBlue",
            "Purple",
            "Violet",
            "Orchid",
            "DeepPink",
            "White"});
            this.clbColor.Location = new System.Drawing.Point(60, 77);
            this.clbColor.Name = "clbColor";
            this.clbColor.Size = new System.Drawing.Size(151, 21);
            this.clbColor.TabIndex = 2;
            this.clbColor.SelectedIndexChanged += new System.EventHandler(this.clbColor_SelectedIndexChanged);
            // 
            // lbStart
            // 
            this.lbStart.AutoSize = true;
            this.lbStart.BackColor = System.Drawing.Color.Transparent;
            this.lbStart.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbStart.Location = new System.Drawing.Point(22, 134);
            this.lbStart.Name = "lbStart";
            this.lbStart.Size = new System.Drawing.Size(32, 13);
            this.lbStart.TabIndex = 2;
            this.lbStart.Text = "Start:";
            // 
            // lbStartTime
            // 
            this.lbStartTime.AutoSize = true;
            this.lbStartTime.Location = new System.Drawing.Point(57, 135);
            this.lbStartTime.Name = "lbStartTime";
            this.lbStartTime.Size = new System.Drawing.Size(51, 13);
            this.lbStartTime.TabIndex = 6;
            this.lbStartTime.Text = "hh:mm:ss";
            // 
            // btBackdate
            // 
            this.btBackdate.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btBackdate.Location = new System.Drawing.Point(135, 130);
            this.btBackdate.Name = "btBackdate";
            this.btBackdate.Size = new System.Drawing.Size(76, 24);
            this.btBackdate.TabIndex = 7;
            this.btBackdate.Text = "Backdate";
            this.btBackdate.UseVisualStyleBackColor = true;
            this.btBackdate.Click += new System.EventHandler(this.btBackdate_Click);
            // 
            // NewTrackee
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ClientSize = new System.Drawing.Size(235, 205);
            this.Controls.Add(this.btBackdate);
            this.Controls.Add(this.lbStartTime);
            this.Controls.Add(this.btCraftButton);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.lbStart);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.btOK);
            this.Controls.Add(this.btCancel);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.clbColor);
            this.Controls.Add(this.tbName);
            this.Controls.Add(this.tbDetails);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label2);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(241, 233);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(241, 233);
            this.Name = "NewTrackee";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Identify Track";
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion
	}
}
