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
    /// Plain coordinate pair (lower-case lat/lon).
    /// </summary>
    public class LatLon
    {
        /// <summary>
        /// Creates the LatLon.
        /// </summary>
        public LatLon(double lat, double lon)
        {
        }

        /// <summary>
        /// lat.
        /// </summary>
        public double lat { get; set; }

        /// <summary>
        /// lon.
        /// </summary>
        public double lon { get; set; }
    }
}
