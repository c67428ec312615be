using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using SelnoRa.Framework;
using SelnoRa.Model;

namespace SelnoRa.View
{
    /// <summary>
    /// Embedded-browser login/credit form (WebBrowser control; SetSessionCookie suggests InternetSetCookie P/Invoke).
    /// </summary>
    public partial class CloudWebForm : TTForm
    {
        /// <summary>
        /// Creates the CloudWebForm.
        /// </summary>
        public CloudWebForm(CloudWebForm.Mode login)
        {
        }

        /// <summary>
        /// SetSessionCookie.
        /// </summary>
        public static void SetSessionCookie()
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Mode.
        /// </summary>
        public enum Mode
        {
            /// <summary>Login</summary>
            Login,
            /// <summary>PublishCredits</summary>
            PublishCredits,
        }
    }
}
