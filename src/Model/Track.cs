using System;
using System.Collections.Generic;
using SelnoRa.Framework;

namespace SelnoRa.Model
{
    /// <summary>
    /// A cursor over the fixes of one track: the shown range (first to last index), the current
    /// fix, and the legs and tacks the analysis finds. Indexes count from the start of the
    /// track's record list.
    /// </summary>
    public class Track
    {
        private List<LogRecord> mRecords;
        private int mCurrentIndex;
        private List<int> mTackBounds = new List<int>();

        /// <summary>
        /// Called after this track was moved by its own navigation (Navigate, GotoLeg, GotoTack,
        /// GotoTime) with the old index, leg and tack; the TrackDataList then moves the other boats.
        /// </summary>
        internal Action<int, int, int> mNavigated;

        /// <summary>
        /// Creates a cursor over all of aRecords, placed on the first fix.
        /// </summary>
        public Track(List<LogRecord> aRecords)
        {
            mRecords = aRecords;
            FirstIndex = 0;
            LastIndex = aRecords.Count - 1;
            Legs = new List<int>();
        }

        /// <summary>
        /// Moves the first fix back to aUtc when that is earlier, so the track overlaps an
        /// earlier start time.
        /// </summary>
        public void BackDateTrack(DateTime aUtc)
        {
            if (aUtc < this[FirstIndex].utc)
                this[FirstIndex].utc = aUtc;
        }

        /// <summary>
        /// Number of fixes in the track's record list.
        /// </summary>
        public int Count
        {
            get { return mRecords.Count; }
        }

        /// <summary>
        /// Index of the current fix, kept between FirstIndex and LastIndex.
        /// </summary>
        public int CurrentIndex
        {
            get { return mCurrentIndex; }
            set { mCurrentIndex = Math.Max(FirstIndex, Math.Min(LastIndex, value)); }
        }

        /// <summary>
        /// Time by which the replay is past the current fix.
        /// </summary>
        public TimeSpan CurrentInterval { get; set; }

        /// <summary>
        /// Latitude of the current fix.
        /// </summary>
        public double CurrentLat
        {
            get { return CurrentRecord.lat; }
        }

        /// <summary>
        /// Leg of the current fix: 0 before the start, 1 for the first leg, and Legs.Count after
        /// the finish. A leg's last fix is the one at its mark.
        /// </summary>
        public int CurrentLeg
        {
            get { return LegOf(mCurrentIndex); }
        }

        /// <summary>
        /// Longitude of the current fix.
        /// </summary>
        public double CurrentLon
        {
            get { return CurrentRecord.lon; }
        }

        /// <summary>
        /// The current fix.
        /// </summary>
        public LogRecord CurrentRecord
        {
            get { return mRecords[mCurrentIndex]; }
        }

        /// <summary>
        /// Number of the current tack within the current leg, from 1.
        /// </summary>
        public int CurrentTack
        {
            get
            {
                int lStart = LegStart;
                int lTack = 1;
                foreach (int lBound in mTackBounds)
                {
                    if (lBound > lStart && lBound < mCurrentIndex)
                    {
                        lTack++;
                    }
                }
                return lTack;
            }
        }

        /// <summary>
        /// Time of the current fix, in UTC.
        /// </summary>
        public DateTime CurrentUtc
        {
            get { return CurrentRecord.utc; }
        }

        /// <summary>
        /// Index of the first shown fix.
        /// </summary>
        public int FirstIndex { get; set; }

        /// <summary>
        /// The first shown fix.
        /// </summary>
        public LogRecord FirstRecord
        {
            get { return mRecords[FirstIndex]; }
        }

        /// <summary>
        /// The box holding the shown fixes.
        /// </summary>
        public TrackBounds GetTrackBounds()
        {
            TrackBounds bounds = new TrackBounds();
            for (int i = FirstIndex; i <= LastIndex; i++)
            {
                bounds.AddLatLon(mRecords[i].lat, mRecords[i].lon);
            }
            return bounds;
        }

        /// <summary>
        /// Moves to the first fix of leg aLeg (the first shown fix for leg 0).
        /// </summary>
        public void GotoLeg(int aLeg)
        {
            Navigate(aLeg <= 0 || Legs.Count == 0 ? FirstIndex : Legs[Math.Min(aLeg, Legs.Count) - 1] + 1);
        }

        /// <summary>
        /// Moves to the first fix of tack aTack (from 1) of the current leg.
        /// </summary>
        public void GotoTack(int aTack)
        {
            int lIndex = LegStart;
            int lTack = 1;
            int lLegEnd = LegEnd;
            foreach (int lBound in mTackBounds)
            {
                if (lTack == aTack || lBound >= lLegEnd)
                {
                    break;
                }
                if (lBound > lIndex)
                {
                    lIndex = lBound;
                    lTack++;
                }
            }
            Navigate(lIndex == FirstIndex && CurrentLeg == 0 ? lIndex : lIndex + 1);
        }

        /// <summary>
        /// Makes the last shown fix at or before aUtc current, with the time past it as
        /// CurrentInterval; a time before the track gives its first fix.
        /// </summary>
        public void GotoTime(DateTime aUtc)
        {
            int lOldIndex = mCurrentIndex;
            int lOldLeg = CurrentLeg;
            int lOldTack = CurrentTack;
            SetTime(aUtc);
            OnNavigated(lOldIndex, lOldLeg, lOldTack);
        }

        /// <summary>
        /// Moves to aUtc as GotoTime does, without telling anyone.
        /// </summary>
        internal void SetTime(DateTime aUtc)
        {
            int index = IndexAtTime(aUtc);
            CurrentIndex = index;
            CurrentInterval = aUtc > CurrentUtc && index < LastIndex ? aUtc - CurrentUtc : TimeSpan.Zero;
        }

        /// <summary>
        /// True between the start and the finish.
        /// </summary>
        public bool InCourse
        {
            get
            {
                int lLeg = CurrentLeg;
                return lLeg > 0 && lLeg < Legs.Count;
            }
        }

        /// <summary>
        /// The position at aUtc, found on the straight line between the fixes around it; the first
        /// or last shown fix outside the track's time.
        /// </summary>
        public LatLon InterpolatedLocationAtTime(DateTime aUtc)
        {
            int index = IndexAtTime(aUtc);
            LogRecord from = mRecords[index];
            if (index >= LastIndex || aUtc <= from.utc)
                return new LatLon(from.lat, from.lon);
            LogRecord to = mRecords[index + 1];
            double part = (aUtc - from.utc).TotalSeconds / (to.utc - from.utc).TotalSeconds;
            return new LatLon(from.lat + (to.lat - from.lat) * part, from.lon + (to.lon - from.lon) * part);
        }

        /// <summary>
        /// Index of the last shown fix.
        /// </summary>
        public int LastIndex { get; set; }

        /// <summary>
        /// Index of the last leg boundary (the finish once finished), or LastIndex without legs.
        /// </summary>
        public int LastLeg
        {
            get { return Legs.Count == 0 ? LastIndex : Legs[Legs.Count - 1]; }
        }

        /// <summary>
        /// The last shown fix.
        /// </summary>
        public LogRecord LastRecord
        {
            get { return mRecords[LastIndex]; }
        }

        /// <summary>
        /// Index of the last fix of the current leg (the fix at its mark).
        /// </summary>
        public int LegEnd
        {
            get
            {
                int lLeg = CurrentLeg;
                return lLeg < Legs.Count ? Legs[lLeg] : LastIndex;
            }
        }

        /// <summary>
        /// Name of the current leg: "Start" before the start, "Leg N", "Finish" after the finish.
        /// </summary>
        public string LegName
        {
            get
            {
                int lLeg = CurrentLeg;
                if (lLeg == 0)
                {
                    return "Start";
                }
                return lLeg < Legs.Count ? "Leg " + lLeg : "Finish";
            }
        }

        /// <summary>
        /// Index of the fix the current leg begins after (the previous mark; the first shown fix
        /// for leg 0).
        /// </summary>
        public int LegStart
        {
            get
            {
                int lLeg = CurrentLeg;
                return lLeg == 0 ? FirstIndex : Legs[lLeg - 1];
            }
        }

        /// <summary>
        /// Fix indexes of the start, of each mark rounded and of the finish, in order (set by the
        /// analysis).
        /// </summary>
        public List<int> Legs { get; set; }

        /// <summary>
        /// Fix indexes after which a new tack begins: tack changes and leg boundaries, in order
        /// (set by the analysis).
        /// </summary>
        internal List<int> TackBounds
        {
            get { return mTackBounds; }
        }

        /// <summary>
        /// Makes the fix at aIndex current (kept inside the shown range).
        /// </summary>
        public void Navigate(int aIndex)
        {
            int lOldIndex = mCurrentIndex;
            int lOldLeg = CurrentLeg;
            int lOldTack = CurrentTack;
            CurrentIndex = aIndex;
            CurrentInterval = TimeSpan.Zero;
            OnNavigated(lOldIndex, lOldLeg, lOldTack);
        }

        /// <summary>
        /// Leg of fix aIndex (see CurrentLeg).
        /// </summary>
        internal int LegOf(int aIndex)
        {
            int lLeg = 0;
            while (lLeg < Legs.Count && Legs[lLeg] < aIndex)
            {
                lLeg++;
            }
            return lLeg;
        }

        private void OnNavigated(int aOldIndex, int aOldLeg, int aOldTack)
        {
            if (mNavigated != null)
            {
                mNavigated(aOldIndex, aOldLeg, aOldTack);
            }
        }

        /// <summary>
        /// Time of the first shown fix, in UTC.
        /// </summary>
        public DateTime StartTimeUtc
        {
            get { return FirstRecord.utc; }
        }

        /// <summary>
        /// Index of the last fix of the current tack.
        /// </summary>
        public int TackEnd
        {
            get
            {
                foreach (int lBound in mTackBounds)
                {
                    if (lBound >= mCurrentIndex)
                    {
                        return lBound;
                    }
                }
                return LastIndex;
            }
        }

        /// <summary>
        /// The fix at index aIndex of the track's record list.
        /// </summary>
        public LogRecord this[int aIndex]
        {
            get { return mRecords[aIndex]; }
            set { mRecords[aIndex] = value; }
        }

        /// <summary>
        /// Index of the last shown fix at or before aUtc, or FirstIndex.
        /// </summary>
        internal int IndexAtTime(DateTime aUtc)
        {
            int lo = FirstIndex, hi = LastIndex;
            while (lo < hi)
            {
                int mid = (lo + hi + 1) / 2;
                if (mRecords[mid].utc <= aUtc)
                    lo = mid;
                else
                    hi = mid - 1;
            }
            return lo;
        }
    }
}
