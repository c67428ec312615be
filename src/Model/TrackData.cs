using System;
using System.Collections.Generic;
using System.Linq;

namespace SelnoRa.Model
{
    /// <summary>
    /// One trackee's track: its fixes in time order, where they came from, and a Track cursor
    /// over them; track processing: Smooth, Thin, Resize, StripPOI.
    /// </summary>
    public class TrackData
    {
        /// <summary>
        /// Creates a track of an unknown trackee from fixes in time order; a fix not later than
        /// the one before it is dropped. The file readers have already split the file's tracks as
        /// the split mode asks. With no fix left, CurrentTrack is null.
        /// </summary>
        public TrackData(TrackData.GpsSource source, string gpsFile, List<LogRecord> records, TrackSplitMode fullTrack)
        {
            Source = source;
            GpsFile = gpsFile;
            Records = new List<LogRecord>(records.Count);
            foreach (LogRecord record in records)
            {
                if (Records.Count == 0 || record.utc > Records[Records.Count - 1].utc)
                    Records.Add(record);
            }
            StatKeys = new HashSet<string>(Records.SelectMany(r => r.StatKeys));
            Trackee = new Trackee(Trackee.UnknownTrackee, "", "White");
            IsActive = true;
            if (Records.Count > 0)
                CurrentTrack = new Track(Records);
        }

        /// <summary>
        /// The cursor over the fixes, or null when there are none.
        /// </summary>
        public Track CurrentTrack { get; set; }

        /// <summary>
        /// The file or device the fixes came from.
        /// </summary>
        public string GpsFile { get; set; }

        /// <summary>
        /// True when the track is selected for replay.
        /// </summary>
        public bool IsActive { get; set; }

        /// <summary>
        /// The fixes in time order.
        /// </summary>
        public List<LogRecord> Records { get; set; }

        /// <summary>
        /// The keys of the custom stats the fixes hold.
        /// </summary>
        public HashSet<string> StatKeys { get; private set; }

        /// <summary>
        /// Resize.
        /// </summary>
        public void Resize(DateTime start, TimeSpan arg1)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Smooth.
        /// </summary>
        public void Smooth()
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Whether the fixes came from a file or straight from a logger.
        /// </summary>
        public TrackData.GpsSource Source { get; set; }

        /// <summary>
        /// StripPOI.
        /// </summary>
        public void StripPOI()
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Thin.
        /// </summary>
        public void Thin()
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// The boat or person the track belongs to.
        /// </summary>
        public Trackee Trackee { get; set; }

        /// <summary>
        /// Where the fixes came from.
        /// </summary>
        public enum GpsSource
        {
            /// <summary>Downloaded from a logger.</summary>
            Hardware,
            /// <summary>Read from a file.</summary>
            File,
        }

        /// <summary>
        /// TrackDataEdited.
        /// </summary>
        public delegate void TrackDataEdited(SelnoRa.Model.TrackData arg0);

        /// <summary>
        /// TrackNavigation.
        /// </summary>
        public delegate void TrackNavigation(SelnoRa.Model.TrackData arg0, int arg1, int arg2, int arg3, int arg4, int arg5);
    }
}
