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
    /// Slippy-map tile maths (CreateFromLatLon, tile size).
    /// </summary>
    public class TilePos
    {
        /// <summary>
        /// CreateFromLatLon.
        /// </summary>
        public static TilePos CreateFromLatLon(double aLat, double aLon, int aZoom)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// TileHeight.
        /// </summary>
        public static int TileHeight { get; set; }

        /// <summary>
        /// TileWidth.
        /// </summary>
        public static int TileWidth { get; set; }

        /// <summary>
        /// X.
        /// </summary>
        public int X { get; set; }

        /// <summary>
        /// XIndex.
        /// </summary>
        public int XIndex { get; set; }

        /// <summary>
        /// Y.
        /// </summary>
        public int Y { get; set; }

        /// <summary>
        /// YIndex.
        /// </summary>
        public int YIndex { get; set; }
    }
}
