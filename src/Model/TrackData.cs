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
    /// One competitor's track (records, trackee, source); track processing: Smooth, Thin, Resize, StripPOI.
    /// </summary>
    public class TrackData
    {
        /// <summary>
        /// Creates the TrackData.
        /// </summary>
        public TrackData(TrackData.GpsSource source, string gpsFile, List<LogRecord> records, TrackSplitMode fullTrack)
        {
        }

        /// <summary>
        /// CurrentTrack.
        /// </summary>
        public Track CurrentTrack { get; set; }

        /// <summary>
        /// GpsFile.
        /// </summary>
        public string GpsFile { get; set; }

        /// <summary>
        /// IsActive.
        /// </summary>
        public bool IsActive { get; set; }

        /// <summary>
        /// Records.
        /// </summary>
        public List<LogRecord> Records { get; set; }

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
        /// Source.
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
        /// Trackee.
        /// </summary>
        public Trackee Trackee { get; set; }

        /// <summary>
        /// GpsSource.
        /// </summary>
        public enum GpsSource
        {
            /// <summary>Hardware</summary>
            Hardware,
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
