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
    /// Result DTO of WebOrcService (ORC certificate lookup).
    /// </summary>
    public class TrackeeOrcData
    {
        /// <summary>
        /// Count.
        /// </summary>
        public int Count { get; set; }

        /// <summary>
        /// FirstRecord.
        /// </summary>
        public TrackeeOrcRecord FirstRecord { get; set; }
    }
}
