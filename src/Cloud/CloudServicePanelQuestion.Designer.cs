using System.Windows.Forms;
namespace SelnoRa.View.Cloud
{
    public partial class CloudServicePanelQuestion : UserControl
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel pnDialog;
        private System.Windows.Forms.Label lbDetail;
        private System.Windows.Forms.Button btNo;
        private System.Windows.Forms.Label lbTitle;
        private System.Windows.Forms.Button btYes;
        private System.Windows.Forms.Label lbQuestion;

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
            this.lbDetail = new System.Windows.Forms.Label();
            this.btNo = new System.Windows.Forms.Button();
            this.lbTitle = new System.Windows.Forms.Label();
            this.btYes = new System.Windows.Forms.Button();
            this.lbQuestion = new System.Windows.Forms.Label();
            this.pnDialog.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnDialog
            // 
            this.pnDialog.BackColor = System.Drawing.Color.Transparent;
            this.pnDialog.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pnDialog.Controls.Add(this.lbDetail);
            this.pnDialog.Controls.Add(this.btNo);
            this.pnDialog.Controls.Add(this.lbTitle);
            this.pnDialog.Controls.Add(this.btYes);
            this.pnDialog.Controls.Add(this.lbQuestion);
            this.pnDialog.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pnDialog.Location = new System.Drawing.Point(0, 0);
            this.pnDialog.Name = "pnDialog";
            this.pnDialog.Size = new System.Drawing.Size(520, 190);
            this.pnDialog.TabIndex = 3;
            // 
            // lbDetail
            // 
            this.lbDetail.AutoSize = true;
            this.lbDetail.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbDetail.Location = new System.Drawing.Point(23, 36);
            this.lbDetail.Name = "lbDetail";
            this.lbDetail.Size = new System.Drawing.Size(423, 15);
            this.lbDetail.TabIndex = 2;
            this.lbDetail.Text = "Tracks xxxxxxx yyyyyyy and zzzzzzzz match race Tasar Australian Titles Race 3. ";
            // 
            // btNo
            // 
            this.btNo.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btNo.Location = new System.Drawing.Point(389, 144);
            this.btNo.Name = "btNo";
            this.btNo.Size = new System.Drawing.Size(106, 23);
            this.btNo.TabIndex = 1;
            this.btNo.Text = "Skip this Race";
            this.btNo.UseVisualStyleBackColor = true;
            this.btNo.Click += new System.EventHandler(this.HandleNo);
            // 
            // lbTitle
            // 
            this.lbTitle.AutoSize = true;
            this.lbTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbTitle.Location = new System.Drawing.Point(22, 9);
            this.lbTitle.Name = "lbTitle";
            this.lbTitle.Size = new System.Drawing.Size(160, 18);
            this.lbTitle.TabIndex = 0;
            this.lbTitle.Text = "Matching Race Found";
            // 
            // btYes
            // 
            this.btYes.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btYes.Location = new System.Drawing.Point(248, 144);
            this.btYes.Name = "btYes";
            this.btYes.Size = new System.Drawing.Size(124, 23);
            this.btYes.TabIndex = 1;
            this.btYes.Text = "Add to Race";
            this.btYes.UseVisualStyleBackColor = true;
            this.btYes.Click += new System.EventHandler(this.HandleYes);
            // 
            // lbQuestion
            // 
            this.lbQuestion.AutoSize = true;
            this.lbQuestion.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbQuestion.Location = new System.Drawing.Point(19, 107);
            this.lbQuestion.Name = "lbQuestion";
            this.lbQuestion.Size = new System.Drawing.Size(154, 18);
            this.lbQuestion.TabIndex = 0;
            this.lbQuestion.Text = "Add Tracks to Race?";
            // 
            // CloudServicePanelQuestion
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.pnDialog);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "CloudServicePanelQuestion";
            this.Size = new System.Drawing.Size(520, 190);
            this.pnDialog.ResumeLayout(false);
            this.pnDialog.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
