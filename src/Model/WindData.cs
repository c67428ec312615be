using System;
using System.Collections.Generic;

namespace SelnoRa.Model
{
    /// <summary>
    /// The wind of an event: the race's wind speed and a list of wind readings, each kept as its
    /// time after the event's start.
    /// </summary>
    public class WindData
    {
        private EventData mEventData;
        private List<WindEntry> mEntries = new List<WindEntry>();

        /// <summary>
        /// Creates the empty wind of aEventData, whose start time the readings are measured from.
        /// </summary>
        public WindData(EventData aEventData)
        {
            mEventData = aEventData;
            SpeedKmh = -1;
        }

        /// <summary>
        /// Removes the reading at aIndex (in the order of ListWindEntries).
        /// </summary>
        public void ClearWindEntry(int aIndex)
        {
            mEntries.RemoveAt(aIndex);
        }

        /// <summary>
        /// A new reading with no bearing and no speed (both -1).
        /// </summary>
        public static WindData.WindEntry EmptyWindEntry
        {
            get { return new WindEntry(TimeSpan.Zero, -1, -1); }
        }

        /// <summary>
        /// The readings in time order.
        /// </summary>
        public IList<WindData.WindEntry> ListWindEntries()
        {
            return mEntries.AsReadOnly();
        }

        /// <summary>
        /// Sets the wind at aUtc (bearing in degrees the wind comes from, speed in km/h or -1); a
        /// reading at the same time is replaced.
        /// </summary>
        public void SetWind(DateTime aUtc, int aBearing, int aKmh)
        {
            TimeSpan offset = aUtc.ToLocalTime() - mEventData.StartLocalTime;
            int index = mEntries.FindIndex(e => e.TimeOffset >= offset);
            if (index < 0)
                mEntries.Add(new WindEntry(offset, aBearing, aKmh));
            else if (mEntries[index].TimeOffset == offset)
                mEntries[index] = new WindEntry(offset, aBearing, aKmh);
            else
                mEntries.Insert(index, new WindEntry(offset, aBearing, aKmh));
        }

        /// <summary>
        /// The race's wind speed in km/h, or -1 when not set.
        /// </summary>
        public double SpeedKmh { get; set; }

        /// <summary>
        /// One wind reading.
        /// </summary>
        public class WindEntry
        {
            /// <summary>
            /// Creates a reading aTimeOffset after the event's start.
            /// </summary>
            public WindEntry(TimeSpan aTimeOffset, int aBearing, int aSpeedKmh)
            {
                TimeOffset = aTimeOffset;
                Bearing = aBearing;
                SpeedKmh = aSpeedKmh;
            }

            /// <summary>
            /// Degrees the wind comes from, or -1 when unknown.
            /// </summary>
            public int Bearing { get; set; }

            /// <summary>
            /// A copy of the reading.
            /// </summary>
            public WindData.WindEntry Clone()
            {
                return new WindEntry(TimeOffset, Bearing, SpeedKmh);
            }

            /// <summary>
            /// Speed in km/h, or -1 when unknown.
            /// </summary>
            public int SpeedKmh { get; set; }

            /// <summary>
            /// Time of the reading after the event's start.
            /// </summary>
            public TimeSpan TimeOffset { get; private set; }

            /// <summary>
            /// The bearing, as the wind box shows it.
            /// </summary>
            public override string ToString()
            {
                return Bearing.ToString();
            }
        }
    }
}
