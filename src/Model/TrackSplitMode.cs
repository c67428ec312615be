namespace SelnoRa.Model
{
    /// <summary>
    /// How a file's tracks are cut into loaded tracks. A GPX track may hold several segments:
    /// BakedIn and SplitTracks load each segment as a track of its own, every other mode joins
    /// the segments of a track into one. LoadedFile, SplitTracks and Grouped also tell the raw
    /// track store how to file what it is given.
    /// </summary>
    public enum TrackSplitMode
    {
        /// <summary>Each of the file's tracks whole.</summary>
        None,
        /// <summary>The same as None.</summary>
        NoSplit = None,
        /// <summary>Each of the file's tracks whole, for tracks of the library.</summary>
        SM_IgnoreBreaks,
        /// <summary>Each of the file's tracks whole, for a raw track.</summary>
        FullTrack,
        /// <summary>Each segment of the file as a track of its own.</summary>
        SplitTracks,
        /// <summary>Each segment of the file as a track of its own, as the file holds them.</summary>
        BakedIn,
        /// <summary>A track just loaded from a file.</summary>
        LoadedFile,
        /// <summary>A logger's download, holding all its sessions.</summary>
        Grouped,
        /// <summary>Each of the file's tracks whole, as stored.</summary>
        Natural,
    }
}
