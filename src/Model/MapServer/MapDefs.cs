using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using SelnoRa.Framework;
using SelnoRa.Model;

namespace SelnoRa.Model.MapServer
{
    /// <summary>
    /// MapDefs.
    /// </summary>
    public class MapDefs
    {
        /// <summary>
        /// eTileSource.
        /// </summary>
        public enum eTileSource
        {
            /// <summary>GoogleTrafficMap</summary>
            GoogleTrafficMap,
            /// <summary>BingTrafficMap</summary>
            BingTrafficMap,
        }
    }
}
