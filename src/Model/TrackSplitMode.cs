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
    /// None vs NoSplit vs FullTrack overlap; suspicious.
    /// </summary>
    public enum TrackSplitMode
    {
        /// <summary>None</summary>
        None,
        /// <summary>SM_IgnoreBreaks</summary>
        SM_IgnoreBreaks,
        /// <summary>FullTrack</summary>
        FullTrack,
        /// <summary>SplitTracks</summary>
        SplitTracks,
        /// <summary>BakedIn</summary>
        BakedIn,
        /// <summary>LoadedFile</summary>
        LoadedFile,
        /// <summary>Grouped</summary>
        Grouped,
        /// <summary>NoSplit</summary>
        NoSplit,
        /// <summary>Natural</summary>
        Natural,
    }
}
