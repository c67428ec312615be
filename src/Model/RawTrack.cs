using System;
using System.IO;

namespace SelnoRa.Model
{
    /// <summary>
    /// One track of the Track Loader's store, as loaded from a logger, a file or the cloud: the CSV
    /// file that holds its fixes, with its trackee, start and length kept beside it.
    /// </summary>
    public class RawTrack
    {
        /// <summary>
        /// True when the track came from the cloud.
        /// </summary>
        public bool Downloaded { get; set; }

        /// <summary>
        /// Time from the first fix to the last.
        /// </summary>
        public TimeSpan Duration { get; set; }

        /// <summary>
        /// The CSV file holding the fixes.
        /// </summary>
        public string FilePath { get; set; }

        /// <summary>
        /// Local time of the first fix.
        /// </summary>
        public DateTime FirstTime { get; set; }

        /// <summary>
        /// The track's name in the store: its file name without extension, e.g.
        /// "2024-03-09 120000 Spray".
        /// </summary>
        public string Name
        {
            get { return Path.GetFileNameWithoutExtension(FilePath); }
        }

        /// <summary>
        /// The boat or person whose track it is.
        /// </summary>
        public Trackee Trackee { get; set; }

        /// <summary>
        /// True once the track has been sent to the cloud.
        /// </summary>
        public bool Uploaded { get; set; }
    }
}
