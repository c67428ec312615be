using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using SelnoRa.Framework;
using SelnoRa.Model;

namespace SelnoRa.Model
{
    /// <summary>
    /// Pending crash/error reports: list and send.
    /// </summary>
    public static class WebReportError
    {
        /// <summary>
        /// ListReports.
        /// </summary>
        public static string[] ListReports()
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// SendReports.
        /// </summary>
        public static void SendReports()
        {
            throw new NotImplementedException();
        }
    }
}
