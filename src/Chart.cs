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
    /// Chart data container used by ChartPlotter; placed in SelnoRa.View because SelnoRa.Model.Chart is a namespace.
    /// </summary>
    public class Chart
    {
        /// <summary>
        /// Divisor.
        /// </summary>
        public int Divisor { get; set; }

        /// <summary>
        /// LongName.
        /// </summary>
        public string LongName { get; set; }

        /// <summary>
        /// MaxTime.
        /// </summary>
        public DateTime MaxTime { get; set; }

        /// <summary>
        /// MaxValue.
        /// </summary>
        public int MaxValue { get; set; }

        /// <summary>
        /// MinTime.
        /// </summary>
        public DateTime MinTime { get; set; }

        /// <summary>
        /// MinValue.
        /// </summary>
        public int MinValue { get; set; }

        /// <summary>
        /// PlotDataList.
        /// </summary>
        public List<Chart.PlotData> PlotDataList { get; set; }

        /// <summary>
        /// ReferenceLines.
        /// </summary>
        public int[] ReferenceLines { get; set; }

        /// <summary>
        /// ShortName.
        /// </summary>
        public string ShortName { get; set; }

        /// <summary>
        /// Values.
        /// </summary>
        public List<int[]> Values { get; set; }

        /// <summary>
        /// XAxis.
        /// </summary>
        public ChartXAxis XAxis { get; set; }

        /// <summary>
        /// YAxis.
        /// </summary>
        public ChartYAxis YAxis { get; set; }

        /// <summary>
        /// Public m-prefixed fields.
        /// </summary>
        public class PlotData
        {
            /// <summary>
            /// mIsCurrent.
            /// </summary>
            public bool mIsCurrent;

            /// <summary>
            /// mLineColor.
            /// </summary>
            public string mLineColor;

            /// <summary>
            /// mRecords.
            /// </summary>
            public List<LogRecord> mRecords;
        }
    }
}
