using System;
using System.Collections.Generic;
using SelnoRa.Framework;

namespace SelnoRa.Model
{
    /// <summary>
    /// One GPS fix: UTC time, position, speed over ground (km/h), course (degrees true), a
    /// point-of-interest number and the custom stat values merged into it, plus the figures the
    /// analysis computes for it.
    /// </summary>
    public class LogRecord
    {
        private Dictionary<string, double> mStats;

        /// <summary>
        /// Creates a fix at aUtc, with speed over ground in km/h and course in degrees true.
        /// </summary>
        public LogRecord(DateTime aUtc, double aLat, double aLon, double aSpeedKmh, double aBearing)
        {
            utc = aUtc;
            lat = aLat;
            lon = aLon;
            speed = aSpeedKmh;
            Bearing = aBearing;
        }

        /// <summary>
        /// Course over ground in degrees true.
        /// </summary>
        public double Bearing { get; set; }

        /// <summary>
        /// Degrees the course is off the bearing to the next mark (negative to the left), set by
        /// the analysis; 0 with no mark ahead.
        /// </summary>
        public double Deviation { get; set; }

        /// <summary>
        /// Meters left to sail along the course (to the next mark, then mark to mark to the
        /// finish), set by the analysis; 0 without an event or after the finish.
        /// </summary>
        public double DistanceToFinish { get; set; }

        /// <summary>
        /// The totals of the tack, leg or course from its beginning up to this fix, as the
        /// analysis left them, or null when this fix was not analysed.
        /// </summary>
        public LogTotals GetTotals(LogRecord.Total aCourseDistanceTotal)
        {
            return mTotals == null ? null : mTotals[(int)aCourseDistanceTotal];
        }

        /// <summary>
        /// The tack, leg and course totals at this fix, indexed by Total (set by the analysis).
        /// </summary>
        internal LogTotals[] mTotals;

        /// <summary>
        /// Point-of-interest number marked on the logger (1, 2, ...), or 0.
        /// </summary>
        public int Poi { get; set; }

        /// <summary>
        /// Speed made good towards the next mark in km/h, set by the analysis; 0 with no mark ahead.
        /// </summary>
        public double VmgKmh { get; set; }

        /// <summary>
        /// Latitude in decimal degrees, north positive.
        /// </summary>
        public double lat { get; set; }

        /// <summary>
        /// Longitude in decimal degrees, east positive.
        /// </summary>
        public double lon { get; set; }

        /// <summary>
        /// Speed over ground in km/h.
        /// </summary>
        public double speed { get; set; }

        /// <summary>
        /// Time of the fix, in UTC.
        /// </summary>
        public DateTime utc { get; set; }

        /// <summary>
        /// The custom stat aKey of this fix, or the stat's default value when none was merged.
        /// </summary>
        public double value(string aKey)
        {
            double val;
            if (mStats != null && mStats.TryGetValue(aKey, out val))
                return val;
            return StatDictionary.Defined(aKey) ? StatDictionary.GetDefs(aKey).DefaultValue : 0;
        }

        /// <summary>
        /// Sets the custom stat aKey of this fix.
        /// </summary>
        public void SetValue(string aKey, double aValue)
        {
            if (mStats == null)
                mStats = new Dictionary<string, double>();
            mStats[aKey] = aValue;
        }

        /// <summary>
        /// The keys of the custom stats merged into this fix.
        /// </summary>
        public IEnumerable<string> StatKeys
        {
            get { return mStats == null ? new string[0] : (IEnumerable<string>)mStats.Keys; }
        }

        /// <summary>
        /// Which totals GetTotals gives; the view files name the tack and the course totals two ways.
        /// </summary>
        public enum Total
        {
            /// <summary>The totals of the tack.</summary>
            TACK = 0,
            /// <summary>The totals of the tack.</summary>
            Tack = 0,
            /// <summary>The totals of the leg.</summary>
            LEG = 1,
            /// <summary>The totals of the course, from the start.</summary>
            COURSE = 2,
            /// <summary>The totals of the course, from the start.</summary>
            CourseDistanceTotal = 2,
        }
    }
}
