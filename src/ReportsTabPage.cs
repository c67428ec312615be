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
    /// ReportsTabPage.
    /// </summary>
    public class ReportsTabPage : TabPageBase
    {
        /// <summary>
        /// Creates the ReportsTabPage.
        /// </summary>
        public ReportsTabPage(TabControl tabControlBottom, TabPage page, TrackDataList trackDataList, ListBox listBoxReports, ComboBox cmbReportType, Button btCreateReport)
            : base(tabControlBottom, page)
        {
        }
    }
}
