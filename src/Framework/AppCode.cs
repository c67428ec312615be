using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using SelnoRa.Framework;
using SelnoRa.Model;

namespace SelnoRa.Framework
{
    /// <summary>
    /// int constants used with Register.AppCode & AppCode.X (TrackTools.cs) - must be int, not an enum.
    /// </summary>
    public static class AppCode
    {
        /// <summary>
        /// RaceAnalysis.
        /// </summary>
        public static int RaceAnalysis { get; set; }

        /// <summary>
        /// RaceView.
        /// </summary>
        public static int RaceView { get; set; }

        /// <summary>
        /// ReplayView.
        /// </summary>
        public static int ReplayView { get; set; }

        /// <summary>
        /// TrackImport.
        /// </summary>
        public static int TrackImport { get; set; }
    }
}
