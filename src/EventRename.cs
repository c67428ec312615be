using System;
using System.Drawing;
using System.Windows.Forms;
using SelnoRa.Framework;
using SelnoRa.Model;

namespace SelnoRa.View
{
    /// <summary>
    /// Asks for a name: a new name for a race of the library (which the dialog renames itself on
    /// OK), or a name for a competitor schedule. An empty name, or a race name that is not valid or
    /// already taken, is refused with a message and the dialog stays open.
    /// </summary>
    public class EventRename : TTForm
    {
        private TrackLibrarian mTrackLibrarian;
        private string mYear;
        private string mMonth;
        private string mEventFolder;
        private string mPrefix = string.Empty;
        private TableLayoutPanel tlpMain;
        private Label lbPrompt;
        private TextBox tbName;
        private FlowLayoutPanel flpButtons;
        private Button btOK;
        private Button btCancel;

        /// <summary>
        /// Asks for a new name of a schedule, showing its present name.
        /// </summary>
        public EventRename(string aName)
            : this(aName, "New name of the schedule")
        {
        }

        /// <summary>
        /// Asks for a name, starting from a name and with a prompt.
        /// </summary>
        public EventRename(string aName, string aPrompt)
        {
            InitializeComponent();
            Text = "Name";
            lbPrompt.Text = aPrompt;
            tbName.Text = aName;
        }

        /// <summary>
        /// Asks for a new name of a race of the library, given by its year, month and event folder;
        /// OK renames the folder, keeping its start day prefix.
        /// </summary>
        public EventRename(TrackLibrarian aTrackLibrarian, string aYear, string aMonth, string aEventName)
        {
            InitializeComponent();
            mTrackLibrarian = aTrackLibrarian;
            mYear = aYear;
            mMonth = aMonth;
            mEventFolder = aEventName;
            int at = aEventName.IndexOf(' ');
            if (at >= 0)
            {
                mPrefix = aEventName.Substring(0, at);
            }
            Text = "Rename Race";
            lbPrompt.Text = "New name of race \"" + aEventName + "\":";
            tbName.Text = at >= 0 ? aEventName.Substring(at + 1) : aEventName;
        }

        /// <summary>
        /// The name entered, trimmed; for a race, without its start day prefix.
        /// </summary>
        public string NewName
        {
            get { return tbName.Text.Trim(); }
        }

        /// <summary>
        /// Checks the name and, for a race, renames its folder, then closes with OK; a refused name
        /// keeps the dialog open.
        /// </summary>
        private void HandleOK(object sender, EventArgs e)
        {
            bool valid = NewName.Length > 0 && !TrackLibrary.HasInvalidChars(NewName);
            if (valid && mTrackLibrarian != null)
            {
                string folder = mPrefix.Length == 0 ? NewName : mPrefix + " " + NewName;
                valid = folder == mEventFolder || mTrackLibrarian.RenameEvent(mYear, mMonth, mEventFolder, folder);
            }
            if (valid)
            {
                DialogResult = DialogResult.OK;
                return;
            }
            string what = mTrackLibrarian == null ? "" : " race";
            MessageBox.Show(this, "Please try another" + what + " name.", "Invalid or Duplicate" + (mTrackLibrarian == null ? " Name" : " Race"),
                MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        private void InitializeComponent()
        {
            tlpMain = new TableLayoutPanel();
            lbPrompt = new Label();
            tbName = new TextBox();
            flpButtons = new FlowLayoutPanel();
            btOK = new Button();
            btCancel = new Button();
            tlpMain.SuspendLayout();
            flpButtons.SuspendLayout();
            SuspendLayout();

            // tlpMain
            tlpMain.ColumnCount = 1;
            tlpMain.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tlpMain.Controls.Add(lbPrompt, 0, 0);
            tlpMain.Controls.Add(tbName, 0, 1);
            tlpMain.Controls.Add(flpButtons, 0, 2);
            tlpMain.Dock = DockStyle.Fill;
            tlpMain.Padding = new Padding(6);
            tlpMain.RowCount = 3;
            tlpMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 24F));
            tlpMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 28F));
            tlpMain.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));

            // lbPrompt
            lbPrompt.AutoSize = true;
            lbPrompt.Anchor = AnchorStyles.Left;
            lbPrompt.Name = "lbPrompt";

            // tbName
            tbName.Dock = DockStyle.Fill;
            tbName.Name = "tbName";
            tbName.TabIndex = 0;

            // flpButtons
            flpButtons.Controls.Add(btCancel);
            flpButtons.Controls.Add(btOK);
            flpButtons.Dock = DockStyle.Fill;
            flpButtons.FlowDirection = FlowDirection.RightToLeft;

            // btOK
            btOK.Name = "btOK";
            btOK.Size = new Size(75, 23);
            btOK.TabIndex = 1;
            btOK.Text = "OK";
            btOK.Click += new EventHandler(HandleOK);

            // btCancel
            btCancel.DialogResult = DialogResult.Cancel;
            btCancel.Name = "btCancel";
            btCancel.Size = new Size(75, 23);
            btCancel.TabIndex = 2;
            btCancel.Text = "Cancel";

            // EventRename
            AcceptButton = btOK;
            CancelButton = btCancel;
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.GhostWhite;
            ClientSize = new Size(360, 100);
            Controls.Add(tlpMain);
            Font = new Font("Microsoft Sans Serif", 8.25F);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "EventRename";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            tlpMain.ResumeLayout(false);
            tlpMain.PerformLayout();
            flpButtons.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
