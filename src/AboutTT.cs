using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using SelnoRa.Framework;
using SelnoRa.Model;

namespace SelnoRa.View
{
    /// <summary>
    /// The About dialog: product and version, the cloud client id of this installation and the
    /// licence state. Asked with aDisableClose, it cannot be closed until a client id is known.
    /// </summary>
    public partial class AboutTT : TTForm
    {
        WebClientId mClientId;
        bool mDisableClose;
        Label lbProduct;
        Label lbClientId;
        Label lbLicense;
        Button btClose;

        /// <summary>
        /// Creates the dialog; with aDisableClose, Close stays disabled while the client id is 0.
        /// </summary>
        public AboutTT(bool aDisableClose)
        {
            mClientId = WebClientId.Instance();
            mDisableClose = aDisableClose;

            Text = "About SelnoRa";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(380, 170);

            lbProduct = new Label { Location = new Point(16, 14), Size = new Size(350, 24),
                Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold),
                Text = "SelnoRa " + Assembly.GetExecutingAssembly().GetName().Version };
            lbClientId = new Label { Location = new Point(16, 50), Size = new Size(350, 20) };
            lbLicense = new Label { Location = new Point(16, 76), Size = new Size(350, 40), Text = "Licence: " + LicenseText(Register.AppCode) };
            btClose = new Button { Location = new Point(284, 130), Size = new Size(80, 26), Text = "Close", DialogResult = DialogResult.OK };
            Controls.AddRange(new Control[] { lbProduct, lbClientId, lbLicense, btClose });
            AcceptButton = btClose;

            ShowClientId();
            mClientId.NewClientIdEvent += HandleNewClientId;
            FormClosing += HandleFormClosing;
            FormClosed += delegate { mClientId.NewClientIdEvent -= HandleNewClientId; };
        }

        /// <summary>
        /// Names the licensed parts of a licence bit mask, or says there is no licence.
        /// </summary>
        internal static string LicenseText(int aAppCode)
        {
            List<string> parts = new List<string>();
            if ((aAppCode & 16) != 0) parts.Add("Publisher");
            if ((aAppCode & 32) != 0) parts.Add("Analyst and club tools");
            if ((aAppCode & 64) != 0) parts.Add("Navigation rally");
            if ((aAppCode & 256) != 0) parts.Add("Track loader");
            return parts.Count == 0 ? "none (free version)" : string.Join(", ", parts);
        }

        void ShowClientId()
        {
            bool known = mClientId.ClientId != 0;
            lbClientId.Text = known ? "Client id: " + mClientId.ClientId : "Client id: waiting for the SelnoRa Cloud...";
            btClose.Enabled = known || !mDisableClose;
        }

        void HandleNewClientId(object sender, EventArgs e)
        {
            ShowClientId();
        }

        void HandleFormClosing(object sender, FormClosingEventArgs e)
        {
            // The window's own close box is refused too while Close is disabled.
            if (e.CloseReason == CloseReason.UserClosing && !btClose.Enabled) e.Cancel = true;
        }
    }
}
