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
    /// Tile downloader; only its nested ConvertBytes delegate is referenced.
    /// </summary>
    public class WebMapServer<T>
    {
        /// <summary>
        /// T (byte[]) - signature inferred from TrackPlotter.MakeBitmap.
        /// </summary>
        public delegate T ConvertBytes(byte[] aBytes);
    }
}
