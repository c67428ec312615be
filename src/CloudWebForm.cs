using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using SelnoRa.Model;

namespace SelnoRa.View
{
    /// <summary>
    /// A web page of the cloud service in a dialog: the sign-in page (Login), or the account's
    /// publish settings (PublishCredits). When the sign-in page reaches its "done" page, the
    /// session cookie it set is handed to the cloud service and the dialog closes.
    /// </summary>
    public partial class CloudWebForm : TTForm
    {
        [DllImport("wininet.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        static extern bool InternetSetCookie(string aUrlName, string aCookieName, string aCookieData);

        WebBrowser mBrowser;

        /// <summary>
        /// Creates the dialog on the page of the mode.
        /// </summary>
        public CloudWebForm(CloudWebForm.Mode aMode)
        {
            Text = aMode == Mode.Login ? "Sign in to the SelnoRa Cloud" : "Publish Settings";
            ClientSize = new Size(520, 420);
            StartPosition = FormStartPosition.CenterParent;
            ShowInTaskbar = false;
            mBrowser = new WebBrowser { Dock = DockStyle.Fill, ScriptErrorsSuppressed = true, IsWebBrowserContextMenuEnabled = false };
            Controls.Add(mBrowser);
            mBrowser.Navigated += HandleNavigated;
            if (aMode == Mode.Login)
            {
                mBrowser.Navigate(WebServer.CloudUrl + "login");
            }
            else
            {
                SetSessionCookie();
                mBrowser.Navigate(WebServer.CloudUrl + "profile/publish");
            }
        }

        void HandleNavigated(object sender, WebBrowserNavigatedEventArgs e)
        {
            // The sign-in page sends the browser to ".../login/done" once it has set the cookie.
            if (e.Url.AbsolutePath.EndsWith("/login/done") && mBrowser.Document != null)
            {
                WebCloudService.Instance().Login(mBrowser.Document.Cookie);
                DialogResult = DialogResult.OK;
                Close();
            }
        }

        /// <summary>
        /// Copies the session cookie of the signed-in user into the browser controls' cookie
        /// store, so that the pages they load see the sign-in. The store is Windows' (wininet);
        /// where it is missing, as under Mono, the browser controls have no store to set.
        /// </summary>
        public static void SetSessionCookie()
        {
            Uri uri = new Uri(WebServer.CloudUrl);
            try
            {
                foreach (System.Net.Cookie c in WebCloudConnection.Cookies.GetCookies(uri))
                {
                    InternetSetCookie(uri.GetLeftPart(UriPartial.Authority) + "/", c.Name, c.Value);
                }
            }
            catch (DllNotFoundException)
            {
            }
        }

        /// <summary>
        /// Page shown by the dialog.
        /// </summary>
        public enum Mode
        {
            /// <summary>The sign-in page.</summary>
            Login,
            /// <summary>The account's publish settings and credits.</summary>
            PublishCredits,
        }
    }
}
