using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using SelnoRa.Framework;
using SelnoRa.Model;

namespace SelnoRa.Model.Chart
{
    /// <summary>
    /// SelectionData(TrackDataList, ChartType) builds the combo entries.
    /// </summary>
    public class ChartSelection
    {
        /// <summary>
        /// ChartType.
        /// </summary>
        public ChartType ChartType { get; set; }

        /// <summary>
        /// SelectionData.
        /// </summary>
        public static object[] SelectionData(TrackDataList trackDataList, ChartType speed)
        {
            throw new NotImplementedException();
        }
    }
}
