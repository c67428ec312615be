using System;
using System.Collections.Generic;

namespace SelnoRa.Framework
{
    /// <summary>
    /// The application's settings: display units and colours, replay speeds, rally scoring, paths,
    /// the GPS port and the open months of the library tree, with the unit conversions that follow
    /// the chosen units. SavedSettings keeps them in SaveData.xml.
    /// </summary>
    public static class Settings
    {
        private static LengthUnits mDefaultLengthUnits = LengthUnits.Meters;
        private static SpeedUnits mDefaultSpeedUnits = SpeedUnits.Knots;
        private static double mRallyMinScoreSeconds = 1.0;
        private static Dictionary<string, List<string>> mOpenMonths = new Dictionary<string, List<string>>();

        /// <summary>
        /// Name of the plot's background colour.
        /// </summary>
        public static string BackGroundColor { get; set; } = "LightBlue";

        /// <summary>
        /// Name of the plot's text and line colour.
        /// </summary>
        public static string ForeGroundColor { get; set; } = "MidnightBlue";

        /// <summary>
        /// Serial port of the GPS logger last connected.
        /// </summary>
        public static string ComPort { get; set; } = string.Empty;

        /// <summary>
        /// Logging interval (seconds) of the GPS logger last connected.
        /// </summary>
        public static int TimeInterval { get; set; } = 1;

        /// <summary>
        /// Folder last used to open a track file.
        /// </summary>
        public static string FilePath { get; set; } = Environment.GetFolderPath(Environment.SpecialFolder.Personal);

        /// <summary>
        /// Length of a new rally gate in meters.
        /// </summary>
        public static double DefaultGateLengthMeter { get; set; } = 100;

        /// <summary>
        /// Distance of a new rally gate from the mark before it, in meters.
        /// </summary>
        public static double DefaultGateOffsetMeter { get; set; } = 200;

        /// <summary>
        /// How latitudes and longitudes are shown.
        /// </summary>
        public static Settings.LatLonFormat DefaultLatLonFormat { get; set; } = LatLonFormat.DecimalDegrees;

        /// <summary>
        /// Boat length used where a boat has none, in meters.
        /// </summary>
        public static double DefaultLengthMeter { get; set; } = 6.0;

        /// <summary>
        /// DefaultLengthMeter in the chosen length units.
        /// </summary>
        public static double DefaultLength
        {
            get { return TtUtils.LocalizedDistance(DefaultLengthMeter); }
            set { DefaultLengthMeter = mDefaultLengthUnits == LengthUnits.Feet ? TtMath.LengthMeter(value) : value; }
        }

        /// <summary>
        /// Units of lengths and distances shown; a change raises SettingsUnitsChangedEvent.
        /// </summary>
        public static Settings.LengthUnits DefaultLengthUnits
        {
            get { return mDefaultLengthUnits; }
            set
            {
                bool changed = value != mDefaultLengthUnits;
                mDefaultLengthUnits = value;
                if (changed && SettingsUnitsChangedEvent != null)
                {
                    SettingsUnitsChangedEvent();
                }
            }
        }

        /// <summary>
        /// Short name of the length units ("m" or "ft").
        /// </summary>
        public static string DefaultLengthUnitsName
        {
            get { return mDefaultLengthUnits == LengthUnits.Feet ? "ft" : "m"; }
        }

        /// <summary>
        /// Units of speeds shown; a change raises SettingsUnitsChangedEvent.
        /// </summary>
        public static Settings.SpeedUnits DefaultSpeedUnits
        {
            get { return mDefaultSpeedUnits; }
            set
            {
                bool changed = value != mDefaultSpeedUnits;
                mDefaultSpeedUnits = value;
                if (changed && SettingsUnitsChangedEvent != null)
                {
                    SettingsUnitsChangedEvent();
                }
            }
        }

        /// <summary>
        /// Name of the speed units.
        /// </summary>
        public static string DefaultSpeedUnitsName
        {
            get
            {
                switch (mDefaultSpeedUnits)
                {
                    case SpeedUnits.Kmph:
                        return "Km/h";
                    case SpeedUnits.Mph:
                        return "Mph";
                    default:
                        return "Knots";
                }
            }
        }

        /// <summary>
        /// Raised when the length or speed units change.
        /// </summary>
        public static event Action SettingsUnitsChangedEvent;

        /// <summary>
        /// Replay speed of the Auto camera (times real time).
        /// </summary>
        public static int NormalReplaySpeed { get; set; } = 8;

        /// <summary>
        /// Slow replay speed of the Auto camera, at the start, finish and marks.
        /// </summary>
        public static int SlowReplaySpeed { get; set; } = 2;

        /// <summary>
        /// Most records per track written to a TTX export.
        /// </summary>
        public static int MaxExportRecords { get; } = 20000;

        /// <summary>
        /// Time between requests for new data of a live race.
        /// </summary>
        public static TimeSpan UpdateInterval { get; } = TimeSpan.FromSeconds(30);

        /// <summary>
        /// How far a live replay may trail the newest data.
        /// </summary>
        public static TimeSpan UpdateWindow { get; } = TimeSpan.FromMinutes(2);

        /// <summary>
        /// Handicap mode of new events.
        /// </summary>
        public static Settings.Handicap HandicapMode { get; set; } = Handicap.ELAPSED;

        /// <summary>
        /// Name of a handicap mode, as the Club Tools tab lists it.
        /// </summary>
        public static string GetHandicapModeName(Settings.Handicap aMode)
        {
            switch (aMode)
            {
                case Handicap.Classic:
                    return "Time on Time (TCC)";
                case Handicap.YardstickOds:
                    return "Time on Distance (BSF)";
                case Handicap.Rup:
                    return "Performance Line";
                case Handicap.FixedWindOds:
                    return "Triple Number";
                default:
                    return "None";
            }
        }

        #region Rally

        /// <summary>
        /// Penalty points for missing the start gate.
        /// </summary>
        public static int StartMissPenalty { get; set; } = 200;

        /// <summary>
        /// Penalty points for missing any other gate.
        /// </summary>
        public static int GateMissPenalty { get; set; } = 200;

        /// <summary>
        /// Most penalty points scored at one gate.
        /// </summary>
        public static int GateMaxPenalty { get; set; } = 100;

        /// <summary>
        /// Gate times within this many seconds score no penalty; never negative.
        /// </summary>
        public static double RallyMinScoreSeconds
        {
            get { return mRallyMinScoreSeconds; }
            set { mRallyMinScoreSeconds = Math.Max(0, value); }
        }

        /// <summary>
        /// Whether cross track distance is penalised.
        /// </summary>
        public static bool RallyApplyXTDPenalty { get; set; }

        /// <summary>
        /// Penalty points per meter of cross track distance.
        /// </summary>
        public static double RallyXTDPenaltyPerMeter { get; set; } = 0.1;

        /// <summary>
        /// Decimal places of rally distances in nautical miles (3 to 6).
        /// </summary>
        public static int RallyLegNmDecPlaces { get; set; } = 3;

        /// <summary>
        /// Whether rally bearings are shown magnetic.
        /// </summary>
        public static bool RallyShowMagneticBearings { get; set; }

        /// <summary>
        /// Whether rally start times show seconds.
        /// </summary>
        public static bool RallyShowStartSeconds { get; set; }

        /// <summary>
        /// Whether rally distances use the length units rather than nautical miles.
        /// </summary>
        public static bool RallyUseDefaultLengthUnits { get; set; }

        /// <summary>
        /// Name of the units of rally distances.
        /// </summary>
        public static string RallyLengthUnitsName
        {
            get { return RallyUseDefaultLengthUnits ? DefaultLengthUnitsName : "NM"; }
        }

        /// <summary>
        /// A distance in meters in the units of rally distances.
        /// </summary>
        public static double LengthRallyUnitsFromMeter(double aMeter)
        {
            if (!RallyUseDefaultLengthUnits)
            {
                return TtMath.LengthNMFromMeter(aMeter);
            }
            return TtUtils.LocalizedDistance(aMeter);
        }

        /// <summary>
        /// A distance in the units of rally distances in meters.
        /// </summary>
        public static double LengthMeterFromRallyUnits(double aDistance)
        {
            if (!RallyUseDefaultLengthUnits)
            {
                return TtMath.LengthMeterFromNM(aDistance);
            }
            return mDefaultLengthUnits == LengthUnits.Feet ? TtMath.LengthMeter(aDistance) : aDistance;
        }

        /// <summary>
        /// North-south factor of the local model of the WGS-84 ellipsoid (1 = sphere).
        /// </summary>
        public static double WGS84FactorLat { get; set; } = 1.0;

        /// <summary>
        /// East-west factor of the local model of the WGS-84 ellipsoid (1 = sphere).
        /// </summary>
        public static double WGS84FactorLon { get; set; } = 1.0;

        /// <summary>
        /// Heading of the first custom column of the rally schedule.
        /// </summary>
        public static string ScheduleCustomCol1 { get; set; } = string.Empty;

        /// <summary>
        /// Whether the rally schedule shows the first custom column.
        /// </summary>
        public static bool ScheduleCustomCol1Enabled { get; set; }

        /// <summary>
        /// Heading of the second custom column of the rally schedule.
        /// </summary>
        public static string ScheduleCustomCol2 { get; set; } = string.Empty;

        /// <summary>
        /// Whether the rally schedule shows the second custom column.
        /// </summary>
        public static bool ScheduleCustomCol2Enabled { get; set; }

        #endregion

        #region Library tree

        /// <summary>
        /// Forgets which months of the library tree are open.
        /// </summary>
        public static void ResetBrowseTree()
        {
            mOpenMonths.Clear();
        }

        /// <summary>
        /// Records the open months of a year of the library tree.
        /// </summary>
        public static void SetOpenMonths(string aYear, List<string> aMonths)
        {
            mOpenMonths[aYear] = new List<string>(aMonths);
        }

        /// <summary>
        /// Whether a month of the library tree was left open.
        /// </summary>
        public static bool IsMonthOpen(string aYear, string aMonth)
        {
            List<string> months;
            return mOpenMonths.TryGetValue(aYear, out months) && months.Contains(aMonth);
        }

        /// <summary>
        /// The open months of the library tree, by year (kept by SavedSettings).
        /// </summary>
        internal static Dictionary<string, List<string>> OpenMonths
        {
            get { return mOpenMonths; }
        }

        #endregion

        /// <summary>
        /// Handicap modes, in the order of the Club Tools tab's list (ELAPSED is "None").
        /// </summary>
        public enum Handicap
        {
            /// <summary>No handicap: elapsed time.</summary>
            ELAPSED,
            /// <summary>Time on time.</summary>
            Classic,
            /// <summary>Time on distance.</summary>
            YardstickOds,
            /// <summary>Performance line.</summary>
            Rup,
            /// <summary>Triple number.</summary>
            FixedWindOds,
        }

        /// <summary>
        /// How latitudes and longitudes are shown.
        /// </summary>
        public enum LatLonFormat
        {
            /// <summary>Signed decimal degrees.</summary>
            DecimalDegrees,
            /// <summary>Degrees and decimal minutes with the hemisphere.</summary>
            DegreesMinutes,
        }

        /// <summary>
        /// Length units. The callers spell each unit three ways; the spellings of one unit are one
        /// value.
        /// </summary>
        public enum LengthUnits
        {
            /// <summary>Meters.</summary>
            Meters = 0,
            /// <summary>Meters.</summary>
            Meter = 0,
            /// <summary>Meters.</summary>
            LenthUnitsMeters = 0,
            /// <summary>Feet.</summary>
            Feet = 1,
            /// <summary>Feet.</summary>
            Ft = 1,
            /// <summary>Feet.</summary>
            LenthUnitsFeet = 1,
        }

        /// <summary>
        /// Speed units.
        /// </summary>
        public enum SpeedUnits
        {
            /// <summary>Knots.</summary>
            Knots,
            /// <summary>Kilometers per hour.</summary>
            Kmph,
            /// <summary>Miles per hour.</summary>
            Mph,
        }
    }
}
