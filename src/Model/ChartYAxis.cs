using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using SelnoRa.Framework;
using SelnoRa.Model;

namespace SelnoRa.Model
{
    /// <summary>
    /// Chart axis scaling (GetY).
    /// </summary>
    public class ChartYAxis
    {
        /// <summary>
        /// Creates the ChartYAxis.
        /// </summary>
        public ChartYAxis(string longname, int width, int height, int minValue, int maxValue, int divisor)
        {
        }

        /// <summary>
        /// Divisor.
        /// </summary>
        public int Divisor { get; set; }

        /// <summary>
        /// GetY.
        /// </summary>
        public int GetY(int arg0)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Height.
        /// </summary>
        public int Height { get; set; }

        /// <summary>
        /// LabelOffset.
        /// </summary>
        public int LabelOffset { get; set; }

        /// <summary>
        /// Max.
        /// </summary>
        public int Max { get; set; }

        /// <summary>
        /// Min.
        /// </summary>
        public int Min { get; set; }

        /// <summary>
        /// Name.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// XOffset.
        /// </summary>
        public static float XOffset { get; set; }

        /// <summary>
        /// YOffset.
        /// </summary>
        public int YOffset { get; set; }
    }
}
