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
    /// ChartAxisPanel.
    /// </summary>
    public partial class ChartAxisPanel : UserControl
    {
        /// <summary>
        /// Creates the ChartAxisPanel.
        /// </summary>
        public ChartAxisPanel()
        {
        }
    }
}
