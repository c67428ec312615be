using System;
using System.Drawing;
using System.Windows.Forms;
using SelnoRa.Device;

namespace SelnoRa.View
{
    /// <summary>
    /// Reads the log of the connected GPS logger, showing its progress; closes itself with
    /// Complete set once every record has been read.
    /// </summary>
    public partial class UploadForm : TTForm
    {
        private GPSDriver mDriver;
        private Label lbTitle;
        private ProgressBar pbUpload;
        private Label lbStatus;
        private Button btCancel;

        /// <summary>
        /// Prepares the upload from the logger of aDriver; Ready tells whether it has records.
        /// </summary>
        public UploadForm(GPSDriver aDriver)
        {
            InitializeComponent();
            mDriver = aDriver;
            DeviceManager dm = mDriver.DeviceManager;
            Ready = dm != null && dm.ValidDevice && dm.LogCount > 0;
            if (Ready)
            {
                lbTitle.Text = "Uploading " + dm.LogCount + " records from " + dm.DeviceType;
                mDriver.LogPercentLoadedEvent += HandleLogPercentLoaded;
            }
        }

        /// <summary>
        /// True once the whole log has been read.
        /// </summary>
        public bool Complete { get; private set; }

        /// <summary>
        /// True when a logger with records is connected, so the upload can start.
        /// </summary>
        public bool Ready { get; private set; }

        /// <summary>
        /// Starts reading the log when the form shows.
        /// </summary>
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            mDriver.DeviceManager.ReadLog();
        }

        /// <summary>
        /// Stops listening to the logger.
        /// </summary>
        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            mDriver.LogPercentLoadedEvent -= HandleLogPercentLoaded;
            base.OnFormClosed(e);
        }

        private void HandleLogPercentLoaded(int aPercent)
        {
            if (aPercent < 0)
            {
                lbStatus.Text = "Upload failed. Check the GPS is connected and switched on, then try again.";
                lbStatus.ForeColor = Color.DarkRed;
                btCancel.Text = "Close";
                return;
            }
            pbUpload.Value = Math.Min(aPercent, 100);
            lbStatus.Text = aPercent + "% uploaded";
            if (aPercent >= 100)
            {
                Complete = true;
                DialogResult = DialogResult.OK;
                Close();
            }
        }

        private void InitializeComponent()
        {
            lbTitle = new Label();
            pbUpload = new ProgressBar();
            lbStatus = new Label();
            btCancel = new Button();
            SuspendLayout();

            lbTitle.AutoSize = true;
            lbTitle.Font = new Font("Microsoft Sans Serif", 10F);
            lbTitle.Location = new Point(12, 12);
            lbTitle.Text = "No records to upload";

            pbUpload.Location = new Point(12, 42);
            pbUpload.Size = new Size(376, 22);
            pbUpload.Maximum = 100;

            lbStatus.Location = new Point(12, 72);
            lbStatus.Size = new Size(376, 32);
            lbStatus.Text = "Please wait ...";

            btCancel.DialogResult = DialogResult.Cancel;
            btCancel.Location = new Point(313, 110);
            btCancel.Size = new Size(75, 25);
            btCancel.Text = "Cancel";

            AcceptButton = btCancel;
            CancelButton = btCancel;
            ClientSize = new Size(400, 145);
            Controls.Add(lbTitle);
            Controls.Add(pbUpload);
            Controls.Add(lbStatus);
            Controls.Add(btCancel);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Load Tracks from GPS";
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
