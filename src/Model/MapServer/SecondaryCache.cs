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
    /// On-disk tile cache.
    /// </summary>
    public class SecondaryCache
    {
        /// <summary>
        /// Creates the SecondaryCache.
        /// </summary>
        public SecondaryCache(MapDefs.eTileSource googleTrafficMap)
        {
        }
    }
}
