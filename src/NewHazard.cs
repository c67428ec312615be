using System;
using System.Drawing;
using System.Windows.Forms;
using SelnoRa.Framework;
using SelnoRa.Model;

namespace SelnoRa.View
{
    /// <summary>
    /// Names a new hazard, or offers the actions on an existing one. The caller gives the title,
    /// the name, whether the name is fixed, and the text and result of each of the two buttons; an
    /// empty name is refused with a message.
    /// </summary>
    public class NewHazard : TTForm
    {
        private TableLayoutPanel tlpMain;
        private Label lbName;
        private TextBox tbName;
        private FlowLayoutPanel flpButtons;
        private Button btFirst;
        private Button btSecond;
        private DialogResult mSecondResult;

        /// <summary>
        /// Creates the dialog: title, hazard name, true when the name may not be changed, then the
        /// text and result of the first button and of the second (default) button.
        /// </summary>
        public NewHazard(string aTitle, string aHazardName, bool aNameReadOnly, string aFirstText, DialogResult aFirstResult, string aSecondText, DialogResult aSecondResult)
        {
            InitializeComponent();
            Text = aTitle;
            tbName.Text = aHazardName;
            tbName.ReadOnly = aNameReadOnly;
            btFirst.Text = aFirstText;
            btFirst.DialogResult = aFirstResult;
            btSecond.Text = aSecondText;
            mSecondResult = aSecondResult;
        }

        /// <summary>
        /// The hazard's name, trimmed.
        /// </summary>
        public string HazardName
        {
            get { return tbName.Text.Trim(); }
        }

        /// <summary>
        /// Closes with the second button's result; an empty name is refused and the dialog stays open.
        /// </summary>
        private void HandleSecondClick(object sender, EventArgs e)
        {
            if (HazardName.Length == 0)
            {
                MessageBox.Show(this, "Please give the hazard a name.", "Hazard Name", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            DialogResult = mSecondResult;
        }

        private void InitializeComponent()
        {
            tlpMain = new TableLayoutPanel();
            lbName = new Label();
            tbName = new TextBox();
            flpButtons = new FlowLayoutPanel();
            btFirst = new Button();
            btSecond = new Button();
            tlpMain.SuspendLayout();
            flpButtons.SuspendLayout();
            SuspendLayout();

            // tlpMain
            tlpMain.ColumnCount = 2;
            tlpMain.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 50F));
            tlpMain.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tlpMain.Controls.Add(lbName, 0, 0);
            tlpMain.Controls.Add(tbName, 1, 0);
            tlpMain.Controls.Add(flpButtons, 0, 1);
            tlpMain.SetColumnSpan(flpButtons, 2);
            tlpMain.Dock = DockStyle.Fill;
            tlpMain.Padding = new Padding(6);
            tlpMain.RowCount = 2;
            tlpMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            tlpMain.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));

            // lbName
            lbName.Anchor = AnchorStyles.Left;
            lbName.AutoSize = true;
            lbName.Text = "Name:";

            // tbName
            tbName.Dock = DockStyle.Fill;
            tbName.Name = "tbName";
            tbName.TabIndex = 0;

            // flpButtons
            flpButtons.Controls.Add(btSecond);
            flpButtons.Controls.Add(btFirst);
            flpButtons.Dock = DockStyle.Fill;
            flpButtons.FlowDirection = FlowDirection.RightToLeft;

            // btSecond
            btSecond.Name = "btSecond";
            btSecond.Size = new Size(75, 23);
            btSecond.TabIndex = 1;
            btSecond.Click += new EventHandler(HandleSecondClick);

            // btFirst
            btFirst.Name = "btFirst";
            btFirst.Size = new Size(75, 23);
            btFirst.TabIndex = 2;

            // NewHazard
            AcceptButton = btSecond;
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.GhostWhite;
            ClientSize = new Size(280, 80);
            Controls.Add(tlpMain);
            Font = new Font("Microsoft Sans Serif", 8.25F);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "NewHazard";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            tlpMain.ResumeLayout(false);
            tlpMain.PerformLayout();
            flpButtons.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
