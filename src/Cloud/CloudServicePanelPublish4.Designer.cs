using System.Windows.Forms;
namespace SelnoRa.View.Cloud
{
    public partial class CloudServicePanelPublish4 : UserControl
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel pnDialog;
        private System.Windows.Forms.Label lbTitle;
        private System.Windows.Forms.Button btNext;
        private System.Windows.Forms.TextBox tbComments;
        private System.Windows.Forms.NumericUpDown nudSeq;
        private System.Windows.Forms.TextBox tbName;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lbSeq;
        private System.Windows.Forms.Label lbName;
        private System.Windows.Forms.CheckBox cbRestricted;
        private System.Windows.Forms.CheckBox cbLocked;
        private System.Windows.Forms.Button btBack;
        private System.Windows.Forms.CheckBox cbReplace;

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
            this.pnDialog = new System.Windows.Forms.Panel();
            this.cbReplace = new System.Windows.Forms.CheckBox();
            this.cbRestricted = new System.Windows.Forms.CheckBox();
            this.cbLocked = new System.Windows.Forms.CheckBox();
            this.tbComments = new System.Windows.Forms.TextBox();
            this.nudSeq = new System.Windows.Forms.NumericUpDown();
            this.tbName = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.lbSeq = new System.Windows.Forms.Label();
            this.lbName = new System.Windows.Forms.Label();
            this.lbTitle = new System.Windows.Forms.Label();
            this.btBack = new System.Windows.Forms.Button();
            this.btNext = new System.Windows.Forms.Button();
            this.pnDialog.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudSeq)).BeginInit();
            this.SuspendLayout();
            // 
            // pnDialog
            // 
            this.pnDialog.BackColor = System.Drawing.Color.Transparent;
            this.pnDialog.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pnDialog.Controls.Add(this.cbReplace);
            this.pnDialog.Controls.Add(this.cbRestricted);
            this.pnDialog.Controls.Add(this.cbLocked);
            this.pnDialog.Controls.Add(this.tbComments);
            this.pnDialog.Controls.Add(this.nudSeq);
            this.pnDialog.Controls.Add(this.tbName);
            this.pnDialog.Controls.Add(this.label1);
            this.pnDialog.Controls.Add(this.lbSeq);
            this.pnDialog.Controls.Add(this.lbName);
            this.pnDialog.Controls.Add(this.lbTitle);
            this.pnDialog.Controls.Add(this.btBack);
            this.pnDialog.Controls.Add(this.btNext);
            this.pnDialog.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pnDialog.Location = new System.Drawing.Point(0, 0);
            this.pnDialog.Name = "pnDialog";
            this.pnDialog.Size = new System.Drawing.Size(520, 190);
            this.pnDialog.TabIndex = 3;
            // 
            // cbReplace
            // 
            this.cbReplace.AutoSize = true;
            this.cbReplace.Location = new System.Drawing.Point(276, 120);
            this.cbReplace.Name = "cbReplace";
            this.cbReplace.Size = new System.Drawing.Size(111, 17);
            this.cbReplace.TabIndex = 12;
            this.cbReplace.Text = "Replace all tracks";
            this.cbReplace.UseVisualStyleBackColor = true;
            // 
            // cbRestricted
            // 
            this.cbRestricted.AutoSize = true;
            this.cbRestricted.Location = new System.Drawing.Point(174, 120);
            this.cbRestricted.Name = "cbRestricted";
            this.cbRestricted.Size = new System.Drawing.Size(84, 17);
            this.cbRestricted.TabIndex = 12;
            this.cbRestricted.Text = "Friends Only";
            this.cbRestricted.UseVisualStyleBackColor = true;
            // 
            // cbLocked
            // 
            this.cbLocked.AutoSize = true;
            this.cbLocked.Location = new System.Drawing.Point(96, 120);
            this.cbLocked.Name = "cbLocked";
            this.cbLocked.Size = new System.Drawing.Size(62, 17);
            this.cbLocked.TabIndex = 11;
            this.cbLocked.Text = "Locked";
            this.cbLocked.UseVisualStyleBackColor = true;
            // 
            // tbComments
            // 
            this.tbComments.Location = new System.Drawing.Point(96, 72);
            this.tbComments.MaxLength = 500;
            this.tbComments.Multiline = true;
            this.tbComments.Name = "tbComments";
            this.tbComments.Size = new System.Drawing.Size(354, 42);
            this.tbComments.TabIndex = 10;
            // 
            // nudSeq
            // 
            this.nudSeq.Location = new System.Drawing.Point(400, 39);
            this.nudSeq.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.nudSeq.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudSeq.Name = "nudSeq";
            this.nudSeq.Size = new System.Drawing.Size(50, 20);
            this.nudSeq.TabIndex = 9;
            this.nudSeq.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // tbName
            // 
            this.tbName.Location = new System.Drawing.Point(96, 39);
            this.tbName.MaxLength = 40;
            this.tbName.Name = "tbName";
            this.tbName.Size = new System.Drawing.Size(207, 20);
            this.tbName.TabIndex = 8;
            this.tbName.TextChanged += new System.EventHandler(this.tbName_TextChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(14, 72);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(59, 13);
            this.label1.TabIndex = 7;
            this.label1.Text = "Comments:";
            // 
            // lbSeq
            // 
            this.lbSeq.AutoSize = true;
            this.lbSeq.Location = new System.Drawing.Point(309, 42);
            this.lbSeq.Name = "lbSeq";
            this.lbSeq.Size = new System.Drawing.Size(76, 13);
            this.lbSeq.TabIndex = 7;
            this.lbSeq.Text = "Sequence No.";
            // 
            // lbName
            // 
            this.lbName.AutoSize = true;
            this.lbName.Location = new System.Drawing.Point(14, 42);
            this.lbName.Name = "lbName";
            this.lbName.Size = new System.Drawing.Size(67, 13);
            this.lbName.TabIndex = 6;
            this.lbName.Text = "Race Name:";
            // 
            // lbTitle
            // 
            this.lbTitle.AutoSize = true;
            this.lbTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbTitle.Location = new System.Drawing.Point(14, 8);
            this.lbTitle.Name = "lbTitle";
            this.lbTitle.Size = new System.Drawing.Size(115, 20);
            this.lbTitle.TabIndex = 5;
            this.lbTitle.Text = "Add New Race";
            // 
            // btBack
            // 
            this.btBack.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btBack.Image = global::SelnoRa.View.Properties.Resources.prev;
            this.btBack.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btBack.Location = new System.Drawing.Point(17, 147);
            this.btBack.Name = "btBack";
            this.btBack.Size = new System.Drawing.Size(75, 26);
            this.btBack.TabIndex = 0;
            this.btBack.Text = "Back";
            this.btBack.UseVisualStyleBackColor = true;
            this.btBack.Click += new System.EventHandler(this.btBack_Click);
            // 
            // btNext
            // 
            this.btNext.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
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
            // CloudServicePanelPublish4
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.pnDialog);
            this.Name = "CloudServicePanelPublish4";
            this.Size = new System.Drawing.Size(520, 190);
            this.pnDialog.ResumeLayout(false);
            this.pnDialog.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudSeq)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
