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
    /// DataGridView subclass (base inferred).
    /// </summary>
    public partial class SelectGrid : DataGridView
    {
        /// <summary>
        /// Creates the SelectGrid.
        /// </summary>
        public SelectGrid()
        {
        }

        /// <summary>
        /// SelectedRow.
        /// </summary>
        public int SelectedRow { get; set; }
    }
}
