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
    /// Type name invented; in-memory tile cache exposing NewTileEvent.
    /// </summary>
    public class PrimaryCache
    {
        /// <summary>
        /// Raised: NewTileEvent.
        /// </summary>
        public event EventHandler NewTileEvent;
    }
}
