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
    /// Downloaded/loaded raw track metadata.
    /// </summary>
    public class RawTrack
    {
        /// <summary>
        /// Downloaded.
        /// </summary>
        public bool Downloaded { get; set; }

        /// <summary>
        /// Duration.
        /// </summary>
        public TimeSpan Duration { get; set; }

        /// <summary>
        /// FilePath.
        /// </summary>
        public string FilePath { get; set; }

        /// <summary>
        /// FirstTime.
        /// </summary>
        public DateTime FirstTime { get; set; }

        /// <summary>
        /// Name.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Trackee.
        /// </summary>
        public Trackee Trackee { get; set; }

        /// <summary>
        /// Uploaded.
        /// </summary>
        public bool Uploaded { get; set; }
    }
}
