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
    /// LegsTabPage.
    /// </summary>
    public class LegsTabPage : TabPageBase
    {
        /// <summary>
        /// Creates the LegsTabPage.
        /// </summary>
        public LegsTabPage(TabControl tabControlBottom, TabPage page, TrackDataList trackDataList, DataGridView legsDataGrid, CheckBox cbCurrentLeg)
            : base(tabControlBottom, page)
        {
        }

        /// <summary>
        /// Populate.
        /// </summary>
        public void Populate()
        {
            throw new NotImplementedException();
        }
    }
}
