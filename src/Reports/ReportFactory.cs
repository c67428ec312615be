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
    /// ReportFactory.
    /// </summary>
    public static class ReportFactory
    {
        /// <summary>
        /// CreateRallyReporter.
        /// </summary>
        public static ReportWriter CreateRallyReporter(EventData eventData, string arg1)
        {
            throw new NotImplementedException();
        }
    }
}
