using System;
using System.Collections.Generic;
using System.Globalization;
using System.Xml.Linq;
using SelnoRa.Framework;

namespace SelnoRa.Model
{
    /// <summary>
    /// Navigation-rally start list: one BoatData a boat (names, declared speed, length, start
    /// offset, judged penalties), the start interval that spaces the starts, the optional custom
    /// columns and the validation errors.
    /// </summary>
    public class RallySchedule
    {
        /// <summary>
        /// Start interval names offered to the user, and their lengths in seconds. "None" (0)
        /// gives every boat the event start; "Custom" (-1) keeps a start time a boat.
        /// </summary>
        private static readonly string[] mIntervalNames = { "None", "30 sec", "1 min", "2 min", "3 min", "5 min", "10 min", "Custom" };
        private static readonly int[] mIntervalSeconds = { 0, 30, 60, 120, 180, 300, 600, -1 };

        private List<BoatData> mBoats = new List<BoatData>();
        private int mIntervalIndex = 2;
        private bool mGpsNameIsBoatName;

        /// <summary>
        /// Creates a copy of the given schedule (boats and penalties copied), or an empty schedule
        /// with a 1 minute interval when it is null. The copy starts unchanged.
        /// </summary>
        public RallySchedule(RallySchedule aRallySchedule)
        {
            if (aRallySchedule != null)
            {
                mIntervalIndex = aRallySchedule.mIntervalIndex;
                mGpsNameIsBoatName = aRallySchedule.mGpsNameIsBoatName;
                foreach (BoatData lBoat in aRallySchedule.mBoats)
                {
                    mBoats.Add(new BoatData(lBoat));
                }
            }
        }

        /// <summary>
        /// Keeps custom start times where they are when the event start moves by aStartTime:
        /// each custom offset is reduced by the change. Fixed intervals follow the event start
        /// by themselves, so they are left alone.
        /// </summary>
        public void AdjustCustomStartOffsets(TimeSpan aStartTime)
        {
            if (StartIntervalSeconds < 0 && aStartTime != TimeSpan.Zero)
            {
                foreach (BoatData lBoat in mBoats)
                {
                    lBoat.StartOffset -= (int)aStartTime.TotalSeconds;
                }
                IsChanged = true;
            }
        }

        /// <summary>
        /// Number of boats. Growing adds blank boats at the end, shrinking drops the last ones.
        /// </summary>
        public int Count
        {
            get { return mBoats.Count; }
            set
            {
                if (value == mBoats.Count)
                    return;
                while (mBoats.Count < value)
                {
                    mBoats.Add(new BoatData());
                }
                if (mBoats.Count > value)
                {
                    mBoats.RemoveRange(value, mBoats.Count - value);
                }
                UpdateOffsets();
                IsChanged = true;
            }
        }

        /// <summary>
        /// Heading of the first custom column (Settings, Nav Rally tab).
        /// </summary>
        public string CustomCol1
        {
            get { return Settings.ScheduleCustomCol1; }
        }

        /// <summary>
        /// Heading of the second custom column (Settings, Nav Rally tab).
        /// </summary>
        public string CustomCol2
        {
            get { return Settings.ScheduleCustomCol2; }
        }

        /// <summary>
        /// Problems that stop tracks from being matched or scored: boat or GPS names used
        /// twice, and named boats without a speed. Empty when the schedule is sound.
        /// </summary>
        public string[] Errors
        {
            get
            {
                List<string> lErrors = new List<string>();
                HashSet<string> lBoatNames = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
                HashSet<string> lGpsNames = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
                for (int ii = 0; ii < mBoats.Count; ii++)
                {
                    BoatData lBoat = mBoats[ii];
                    if (string.IsNullOrEmpty(lBoat.BoatName))
                        continue;
                    if (!lBoatNames.Add(lBoat.BoatName))
                        lErrors.Add("Row " + (ii + 1) + ": boat name " + lBoat.BoatName + " is used twice.");
                    if (!mGpsNameIsBoatName && !string.IsNullOrEmpty(lBoat.GpsBoatName) && !lGpsNames.Add(lBoat.GpsBoatName))
                        lErrors.Add("Row " + (ii + 1) + ": GPS name " + lBoat.GpsBoatName + " is used twice.");
                    if (lBoat.SpeedKnots <= 0)
                        lErrors.Add("Row " + (ii + 1) + ": boat " + lBoat.BoatName + " has no speed.");
                }
                return lErrors.ToArray();
            }
        }

        /// <summary>
        /// The start interval names, in the order of StartIntervalIndex.
        /// </summary>
        public static object[] GetStartIntervalChoices()
        {
            return (object[])mIntervalNames.Clone();
        }

        /// <summary>
        /// True when the name saved in the GPS is the boat name itself.
        /// </summary>
        public bool GpsNameIsBoatName
        {
            get { return mGpsNameIsBoatName; }
            set
            {
                if (mGpsNameIsBoatName != value)
                {
                    mGpsNameIsBoatName = value;
                    IsChanged = true;
                }
            }
        }

        /// <summary>
        /// Inserts a blank boat at the index.
        /// </summary>
        public void Insert(int aIndex)
        {
            mBoats.Insert(aIndex, new BoatData());
            UpdateOffsets();
            IsChanged = true;
        }

        /// <summary>
        /// True once the schedule differs from the one it was copied from.
        /// </summary>
        public bool IsChanged { get; private set; }

        /// <summary>
        /// True when the first custom column is enabled in Settings.
        /// </summary>
        public bool IsCustomCol1
        {
            get { return Settings.ScheduleCustomCol1Enabled; }
        }

        /// <summary>
        /// True when the second custom column is enabled in Settings.
        /// </summary>
        public bool IsCustomCol2
        {
            get { return Settings.ScheduleCustomCol2Enabled; }
        }

        /// <summary>
        /// Removes the boat at the index.
        /// </summary>
        public void RemoveAt(int aIndex)
        {
            mBoats.RemoveAt(aIndex);
            UpdateOffsets();
            IsChanged = true;
        }

        /// <summary>
        /// Index of the start interval in GetStartIntervalChoices().
        /// </summary>
        public int StartIntervalIndex
        {
            get { return mIntervalIndex; }
        }

        /// <summary>
        /// Name of the start interval. Setting a fixed interval recomputes every start offset:
        /// boat n (from 0) starts (n+1) intervals after the event start.
        /// </summary>
        public string StartIntervalName
        {
            get { return mIntervalNames[mIntervalIndex]; }
            set
            {
                int lIndex = Array.IndexOf(mIntervalNames, value);
                if (lIndex >= 0 && lIndex != mIntervalIndex)
                {
                    mIntervalIndex = lIndex;
                    UpdateOffsets();
                    IsChanged = true;
                }
            }
        }

        /// <summary>
        /// Start interval in seconds: 0 for none, -1 for custom start times.
        /// </summary>
        public int StartIntervalSeconds
        {
            get { return mIntervalSeconds[mIntervalIndex]; }
        }

        /// <summary>
        /// The boat at the index.
        /// </summary>
        public RallySchedule.BoatData this[int aIndex]
        {
            get { return mBoats[aIndex]; }
            set
            {
                mBoats[aIndex] = value;
                IsChanged = true;
            }
        }

        /// <summary>
        /// The boat whose track carries this name: the GPS name, or the boat name (the loader maps
        /// GPS names to boat names). Null when no boat matches.
        /// </summary>
        public BoatData FindBoat(string aTrackeeName)
        {
            foreach (BoatData lBoat in mBoats)
            {
                if (!string.IsNullOrEmpty(aTrackeeName) &&
                    (string.Equals(lBoat.BoatName, aTrackeeName, StringComparison.OrdinalIgnoreCase) ||
                     string.Equals(lBoat.GpsBoatName, aTrackeeName, StringComparison.OrdinalIgnoreCase)))
                {
                    return lBoat;
                }
            }
            return null;
        }

        /// <summary>
        /// The schedule as a RallySchedule element of the event file.
        /// </summary>
        public XElement ToXml()
        {
            XElement lElement = new XElement("RallySchedule",
                new XAttribute("interval", StartIntervalName),
                new XAttribute("gpsNameIsBoatName", mGpsNameIsBoatName));
            foreach (BoatData lBoat in mBoats)
            {
                XElement lBoatElement = new XElement("Boat",
                    new XAttribute("name", lBoat.BoatName ?? ""),
                    new XAttribute("gpsName", lBoat.GpsBoatName ?? ""),
                    new XAttribute("skipper", lBoat.SkipperName ?? ""),
                    new XAttribute("speedKnots", lBoat.SpeedKnots.ToString("R", CultureInfo.InvariantCulture)),
                    new XAttribute("lengthMeter", lBoat.LengthMeter.ToString("R", CultureInfo.InvariantCulture)),
                    new XAttribute("startOffset", lBoat.StartOffset),
                    new XAttribute("custom1", lBoat.CustomVal1 ?? ""),
                    new XAttribute("custom2", lBoat.CustomVal2 ?? ""));
                foreach (BoatData.Penalty lPenalty in lBoat.Penalties)
                {
                    lBoatElement.Add(new XElement("Penalty", new XAttribute("points", lPenalty.Points), lPenalty.Reason ?? ""));
                }
                lElement.Add(lBoatElement);
            }
            return lElement;
        }

        /// <summary>
        /// Reads a schedule written by ToXml.
        /// </summary>
        public static RallySchedule FromXml(XElement aElement)
        {
            RallySchedule lSchedule = new RallySchedule(null);
            lSchedule.mIntervalIndex = Math.Max(0, Array.IndexOf(mIntervalNames, (string)aElement.Attribute("interval")));
            lSchedule.mGpsNameIsBoatName = (bool)aElement.Attribute("gpsNameIsBoatName");
            foreach (XElement lBoatElement in aElement.Elements("Boat"))
            {
                BoatData lBoat = new BoatData();
                lBoat.BoatName = (string)lBoatElement.Attribute("name");
                lBoat.GpsBoatName = (string)lBoatElement.Attribute("gpsName");
                lBoat.SkipperName = (string)lBoatElement.Attribute("skipper");
                lBoat.SpeedKnots = double.Parse((string)lBoatElement.Attribute("speedKnots"), CultureInfo.InvariantCulture);
                lBoat.LengthMeter = double.Parse((string)lBoatElement.Attribute("lengthMeter"), CultureInfo.InvariantCulture);
                lBoat.StartOffset = (int)lBoatElement.Attribute("startOffset");
                lBoat.CustomVal1 = (string)lBoatElement.Attribute("custom1");
                lBoat.CustomVal2 = (string)lBoatElement.Attribute("custom2");
                foreach (XElement lPenalty in lBoatElement.Elements("Penalty"))
                {
                    lBoat.Penalties.Add(new BoatData.Penalty((int)lPenalty.Attribute("points"), lPenalty.Value));
                }
                lSchedule.mBoats.Add(lBoat);
            }
            return lSchedule;
        }

        // Fixed intervals give boat n (from 0) the offset (n+1) intervals; "None" gives every boat
        // the event start. Custom offsets are the user's and are kept.
        private void UpdateOffsets()
        {
            int lSeconds = StartIntervalSeconds;
            if (lSeconds < 0)
                return;
            for (int ii = 0; ii < mBoats.Count; ii++)
            {
                mBoats[ii].StartOffset = (ii + 1) * lSeconds;
            }
        }

        /// <summary>
        /// One boat of the schedule. SpeedKnots and LengthMeter are fields because the schedule
        /// dialog parses straight into them.
        /// </summary>
        public class BoatData
        {
            /// <summary>
            /// Creates a blank boat.
            /// </summary>
            public BoatData()
            {
            }

            /// <summary>
            /// Creates a copy of a boat, penalties included.
            /// </summary>
            public BoatData(BoatData aBoat)
            {
                BoatName = aBoat.BoatName;
                GpsBoatName = aBoat.GpsBoatName;
                SkipperName = aBoat.SkipperName;
                SpeedKnots = aBoat.SpeedKnots;
                LengthMeter = aBoat.LengthMeter;
                StartOffset = aBoat.StartOffset;
                CustomVal1 = aBoat.CustomVal1;
                CustomVal2 = aBoat.CustomVal2;
                foreach (Penalty lPenalty in aBoat.Penalties)
                {
                    Penalties.Add(new Penalty(lPenalty.Points, lPenalty.Reason));
                }
            }

            /// <summary>
            /// Name of the boat, as shown in the results.
            /// </summary>
            public string BoatName { get; set; }

            /// <summary>
            /// Value of the first custom column.
            /// </summary>
            public string CustomVal1 { get; set; }

            /// <summary>
            /// Value of the second custom column.
            /// </summary>
            public string CustomVal2 { get; set; }

            /// <summary>
            /// Name saved in the boat's GPS, mapped to BoatName when its track is loaded.
            /// </summary>
            public string GpsBoatName { get; set; }

            /// <summary>
            /// Sum of the points of the judge-imposed penalties.
            /// </summary>
            public int JudgedPenalty
            {
                get
                {
                    int lSum = 0;
                    foreach (Penalty lPenalty in Penalties)
                    {
                        lSum += lPenalty.Points;
                    }
                    return lSum;
                }
            }

            /// <summary>
            /// Length of the boat in meters.
            /// </summary>
            public double LengthMeter;

            /// <summary>
            /// The judge-imposed penalties.
            /// </summary>
            public List<Penalty> Penalties = new List<Penalty>();

            /// <summary>
            /// Name of the skipper.
            /// </summary>
            public string SkipperName { get; set; }

            /// <summary>
            /// Declared speed in knots, from which the expected times are computed.
            /// </summary>
            public double SpeedKnots;

            /// <summary>
            /// Start of the boat in seconds after the event start.
            /// </summary>
            public int StartOffset { get; set; }

            /// <summary>
            /// A judge-imposed penalty: points and the reason given.
            /// </summary>
            public class Penalty
            {
                /// <summary>
                /// Creates a penalty.
                /// </summary>
                public Penalty(int aPoints, string aReason)
                {
                    Points = aPoints;
                    Reason = aReason;
                }

                /// <summary>
                /// Penalty points added to the boat's score.
                /// </summary>
                public int Points { get; set; }

                /// <summary>
                /// Why the penalty was given.
                /// </summary>
                public string Reason { get; set; }
            }
        }
    }
}
