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
    /// Chart axis scaling (GetX).
    /// </summary>
    public class ChartXAxis
    {
        /// <summary>
        /// Creates the ChartXAxis.
        /// </summary>
        public ChartXAxis(string arg0, int width, int height, int arg3, int arg4, int maxMs, int arg6, int xOffset, int xWidth)
        {
        }

        /// <summary>
        /// DisplayWidth.
        /// </summary>
        public double DisplayWidth { get; set; }

        /// <summary>
        /// Divisor.
        /// </summary>
        public double Divisor { get; set; }

        /// <summary>
        /// Factor.
        /// </summary>
        public double Factor { get; set; }

        /// <summary>
        /// GetX.
        /// </summary>
        public int GetX(int totalMilliseconds)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// LabelOffset.
        /// </summary>
        public int LabelOffset { get; set; }

        /// <summary>
        /// Name.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Range.
        /// </summary>
        public double Range { get; set; }

        /// <summary>
        /// Start.
        /// </summary>
        public int Start { get; set; }

        /// <summary>
        /// Width.
        /// </summary>
        public int Width { get; set; }

        /// <summary>
        /// YPosition.
        /// </summary>
        public int YPosition { get; set; }
    }
}
