using System;
using System.Collections.Generic;
using SelnoRa.Framework;

namespace SelnoRa.Model
{
    /// <summary>
    /// Figures of a stretch of a track (a tack, a leg or the course) from its beginning up to one
    /// fix: distance, time, course made good, speeds, VMG and deviations, and the tack and point of
    /// sail at that fix.
    /// </summary>
    public class LogTotals
    {
        private List<LogRecord> mRecords;
        private int mOrigin;
        private int mIndex;
        private double mVmgSum;
        private double mPortSeconds;
        private double mPortSum;
        private double mStbdSeconds;
        private double mStbdSum;

        /// <summary>
        /// Creates the totals of a stretch that begins after fix aOrigin of aRecords, as at that
        /// fix (nothing sailed yet).
        /// </summary>
        internal LogTotals(List<LogRecord> aRecords, int aOrigin, LogTotals.Tack aTack, LogTotals.Aspect aAspect)
        {
            mRecords = aRecords;
            mOrigin = aOrigin;
            mIndex = aOrigin;
            SailingTack = aTack;
            SailingAspect = aAspect;
            MinSpeedKmh = aRecords[aOrigin].speed;
            MaxSpeedKmh = aRecords[aOrigin].speed;
            Bearing = aRecords[aOrigin].Bearing;
            SpeedKmh = aRecords[aOrigin].speed;
        }

        /// <summary>
        /// The totals of the same stretch extended to the next fix, on tack aTack at point of sail
        /// aAspect.
        /// </summary>
        internal LogTotals Extend(LogTotals.Tack aTack, LogTotals.Aspect aAspect)
        {
            LogTotals lNext = (LogTotals)MemberwiseClone();
            LogRecord lFrom = mRecords[mIndex];
            LogRecord lTo = mRecords[mIndex + 1];
            LogRecord lOrigin = mRecords[mOrigin];
            double lSeconds = (lTo.utc - lFrom.utc).TotalSeconds;
            lNext.mIndex = mIndex + 1;
            lNext.SailingTack = aTack;
            lNext.SailingAspect = aAspect;
            lNext.IsComplete = false;
            lNext.Distance = Distance + TtMath.ComputeDistance(lFrom.lat, lFrom.lon, lTo.lat, lTo.lon);
            lNext.Time = lTo.utc - lOrigin.utc;
            lNext.Bearing = TtMath.ComputeAngle(lOrigin.lat, lOrigin.lon, lTo.lat, lTo.lon);
            lNext.MinSpeedKmh = mIndex == mOrigin ? lTo.speed : Math.Min(MinSpeedKmh, lTo.speed);
            lNext.MaxSpeedKmh = mIndex == mOrigin ? lTo.speed : Math.Max(MaxSpeedKmh, lTo.speed);
            lNext.mVmgSum = mVmgSum + lTo.VmgKmh * lSeconds;
            if (aTack == Tack.Port)
            {
                lNext.mPortSeconds = mPortSeconds + lSeconds;
                lNext.mPortSum = mPortSum + Math.Abs(lTo.Deviation) * lSeconds;
            }
            else
            {
                lNext.mStbdSeconds = mStbdSeconds + lSeconds;
                lNext.mStbdSum = mStbdSum + Math.Abs(lTo.Deviation) * lSeconds;
            }
            double lTotalSeconds = lNext.Time.TotalSeconds;
            lNext.SpeedKmh = lTotalSeconds > 0 ? lNext.Distance / lTotalSeconds * 3.6 : lTo.speed;
            lNext.VmgKmh = lTotalSeconds > 0 ? lNext.mVmgSum / lTotalSeconds : lTo.VmgKmh;
            return lNext;
        }

        /// <summary>
        /// Course made good in degrees true: the bearing from the beginning to this fix.
        /// </summary>
        public double Bearing { get; private set; }

        /// <summary>
        /// Meters sailed, fix to fix.
        /// </summary>
        public double Distance { get; private set; }

        /// <summary>
        /// The mean of custom stat aKey over the fixes of the stretch.
        /// </summary>
        public double GetCustomTotal(string aKey)
        {
            if (mIndex == mOrigin)
            {
                return mRecords[mIndex].value(aKey);
            }
            double lSum = 0;
            for (int i = mOrigin + 1; i <= mIndex; i++)
            {
                lSum += mRecords[i].value(aKey);
            }
            return lSum / (mIndex - mOrigin);
        }

        /// <summary>
        /// True when the stretch ends at this fix and another begins after it.
        /// </summary>
        public bool IsComplete { get; internal set; }

        /// <summary>
        /// Highest fix speed in km/h.
        /// </summary>
        public double MaxSpeedKmh { get; private set; }

        /// <summary>
        /// Lowest fix speed in km/h.
        /// </summary>
        public double MinSpeedKmh { get; private set; }

        /// <summary>
        /// Mean size, in degrees, of the deviation from the bearing to the mark while on port tack.
        /// </summary>
        public double PortDeviation
        {
            get { return mPortSeconds > 0 ? mPortSum / mPortSeconds : 0; }
        }

        /// <summary>
        /// Point of sail at this fix.
        /// </summary>
        public LogTotals.Aspect SailingAspect { get; private set; }

        /// <summary>
        /// Tack at this fix.
        /// </summary>
        public LogTotals.Tack SailingTack { get; private set; }

        /// <summary>
        /// Mean speed in km/h: distance over time.
        /// </summary>
        public double SpeedKmh { get; private set; }

        /// <summary>
        /// Mean size, in degrees, of the deviation from the bearing to the mark while on starboard
        /// tack.
        /// </summary>
        public double StbdDeviation
        {
            get { return mStbdSeconds > 0 ? mStbdSum / mStbdSeconds : 0; }
        }

        /// <summary>
        /// Time from the beginning to this fix.
        /// </summary>
        public TimeSpan Time { get; private set; }

        /// <summary>
        /// Mean speed made good towards the marks, in km/h.
        /// </summary>
        public double VmgKmh { get; private set; }

        /// <summary>
        /// Point of sail: the angle between the course and the wind.
        /// </summary>
        public enum Aspect
        {
            /// <summary>Close hauled (wind less than 60 degrees off the bow).</summary>
            Close = 0,
            /// <summary>Upwind: the same as Close.</summary>
            Upwind = 0,
            /// <summary>Reaching (60 to 120 degrees).</summary>
            Reach = 1,
            /// <summary>Broad reach or run (more than 120 degrees).</summary>
            Broad = 2,
            /// <summary>Downwind: the same as Broad.</summary>
            Downwind = 2,
            /// <summary>No sail drawn: stopped, or the wind is unknown.</summary>
            Off = 3,
        }

        /// <summary>
        /// The side the wind comes over.
        /// </summary>
        public enum Tack
        {
            /// <summary>Wind over the port side.</summary>
            Port,
            /// <summary>Wind over the starboard side.</summary>
            Starboard,
        }
    }
}
