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
        public TrackData(TrackData.GpsSource aSource, string aGpsFile, List<LogRecord> aRecords, TrackSplitMode aSplitMode)
        {
            Source = aSource;
            GpsFile = aGpsFile;
            Records = new List<LogRecord>(aRecords.Count);
            foreach (LogRecord record in aRecords)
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
        /// Keeps only the fixes from the UTC time aStart for the length aSpan.
        /// </summary>
        public void Resize(DateTime aStart, TimeSpan aSpan)
        {
            Records.RemoveAll(r => r.utc < aStart || r.utc > aStart + aSpan);
            Reindex();
        }

        /// <summary>
        /// Smooths the track: fixes less than a second after the fix kept before them are dropped,
        /// and each other fix moves to the weighted mean of itself (a half) and its neighbours (a
        /// quarter each); speed and course are then worked out again from the positions.
        /// </summary>
        public void Smooth()
        {
            List<LogRecord> kept = new List<LogRecord>();
            foreach (LogRecord record in Records)
            {
                if (kept.Count == 0 || (record.utc - kept[kept.Count - 1].utc).TotalSeconds >= 1)
                    kept.Add(record);
            }
            double[] lats = kept.Select(r => r.lat).ToArray();
            double[] lons = kept.Select(r => r.lon).ToArray();
            for (int i = 1; i < kept.Count - 1; i++)
            {
                kept[i].lat = (lats[i - 1] + 2 * lats[i] + lats[i + 1]) / 4;
                kept[i].lon = (lons[i - 1] + 2 * lons[i] + lons[i + 1]) / 4;
            }
            ConverterFactory.ComputeSpeedAndCourse(kept);
            Records.Clear();
            Records.AddRange(kept);
            Reindex();
        }

        /// <summary>
        /// Whether the fixes came from a file or straight from a logger.
        /// </summary>
        public TrackData.GpsSource Source { get; set; }

        /// <summary>
        /// Removes the point-of-interest marks of the fixes.
        /// </summary>
        public void StripPOI()
        {
            foreach (LogRecord record in Records)
                record.Poi = 0;
        }

        /// <summary>
        /// Thins the track: every second fix is removed, the first and last kept.
        /// </summary>
        public void Thin()
        {
            LogRecord last = Records.Count > 0 ? Records[Records.Count - 1] : null;
            List<LogRecord> kept = Records.Where((r, i) => i % 2 == 0 || r == last).ToList();
            Records.Clear();
            Records.AddRange(kept);
            Reindex();
        }

        /// <summary>
        /// Fits the track to its fixes after some were removed; its legs are found again by the
        /// next analysis.
        /// </summary>
        private void Reindex()
        {
            if (CurrentTrack == null)
                return;
            CurrentTrack.Legs.Clear();
            CurrentTrack.FirstIndex = 0;
            CurrentTrack.LastIndex = Records.Count - 1;
            CurrentTrack.CurrentIndex = CurrentTrack.CurrentIndex;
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
        /// Tells that a track's fixes were edited.
        /// </summary>
        public delegate void TrackDataEdited(SelnoRa.Model.TrackData aTrackData);

        /// <summary>
        /// Tells that a track's replay moved: the track, then the old index, leg and tack and the
        /// new leg and tack.
        /// </summary>
        public delegate void TrackNavigation(SelnoRa.Model.TrackData aTrackData, int aOldIndex, int aOldLeg, int aOldTack, int aNewLeg, int aNewTack);
    }
}
