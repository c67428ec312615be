using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using SelnoRa.Framework;
using SelnoRa.Model;

namespace SelnoRa.Reports
{
    /// <summary>
    /// HTML report generation.
    /// </summary>
    public class ReportWriter
    {
        /// <summary>
        /// CreateHtmlReport.
        /// </summary>
        public string CreateHtmlReport()
        {
            throw new NotImplementedException();
        }
    }
}
