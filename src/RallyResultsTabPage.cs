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
    /// RallyResultsTabPage.
    /// </summary>
    public class RallyResultsTabPage : TabPageBase
    {
        /// <summary>
        /// Creates the RallyResultsTabPage.
        /// </summary>
        public RallyResultsTabPage(TabControl tabControlBottom, TabPage page, TrackDataList trackDataList, TrackLibrarian trackLibrarian, DataGridView rallyResultsDataGrid, LinkLabel lnkRptCourse, LinkLabel lnkRptResults)
            : base(tabControlBottom, page)
        {
        }
    }
}
