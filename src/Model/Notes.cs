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
    /// Note collection; ToString(out int[,] ranges) builds the text with per-author ranges.
    /// </summary>
    public class Notes
    {
        /// <summary>
        /// GetMine.
        /// </summary>
        public Note GetMine { get; set; }

        /// <summary>
        /// ToString.
        /// </summary>
        public string ToString(out int[,] ranges)
        {
            throw new NotImplementedException();
        }
    }
}
