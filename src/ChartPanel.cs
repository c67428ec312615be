using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using SelnoRa.Framework;
using SelnoRa.Model;
using SelnoRa.Model.Chart;

namespace SelnoRa.View
{
    /// <summary>
    /// Custom chart control (draws via ChartPlotter).
    /// </summary>
    public partial class ChartPanel : UserControl
    {
        /// <summary>
        /// Creates the ChartPanel.
        /// </summary>
        public ChartPanel()
        {
        }

        /// <summary>
        /// Initialise.
        /// </summary>
        public void Initialise(TrackDataList trackDataList, ChartAxisPanel chartYAxisPanel)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// PlotChart1Type.
        /// </summary>
        public ChartType PlotChart1Type { get; set; }

        /// <summary>
        /// PlotChart2Type.
        /// </summary>
        public ChartType PlotChart2Type { get; set; }

        /// <summary>
        /// Populate.
        /// </summary>
        public void Populate()
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// SetColors.
        /// </summary>
        public void SetColors(Color backColor, Color foreColor)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// StretchMode.
        /// </summary>
        public bool StretchMode { get; set; }
    }
}
