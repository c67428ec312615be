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
    /// Implements ILandMark (inferred).
    /// </summary>
    public class LandMarkPath : ILandMark
    {
        /// <summary>
        /// Color.
        /// </summary>
        public string Color { get; set; }

        /// <summary>
        /// ColorIx.
        /// </summary>
        public int ColorIx { get; set; }

        /// <summary>
        /// IsEmpty.
        /// </summary>
        public bool IsEmpty { get; set; }

        /// <summary>
        /// Lat.
        /// </summary>
        public double Lat { get; set; }

        /// <summary>
        /// Lon.
        /// </summary>
        public double Lon { get; set; }

        /// <summary>
        /// Name.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Points.
        /// </summary>
        public List<LatLon> Points { get; set; }

        /// <summary>
        /// ToArray.
        /// </summary>
        public object ToArray()
        {
            throw new NotImplementedException();
        }
    }
}
