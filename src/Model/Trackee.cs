using System;
using System.Collections.Generic;
using System.Globalization;
using SelnoRa.Framework;

namespace SelnoRa.Model
{
    /// <summary>
    /// The boat or person a track belongs to: name, details, line colour, craft, length, expected
    /// speed and handicap values per course type. ToString gives a one-line form that the string
    /// constructor reads back.
    /// </summary>
    public class Trackee
    {
        private const char Separator = '|';
        private const int HandicapCount = 7; // Tcc, Tod, Plt, Pld, TccLow, TccMed, TccHigh
        private static readonly double[] mHandicapDefaults = { 1.0, 0.0, 1.0, 0.0, 1.0, 1.0, 1.0 };
        private Dictionary<int, double[]> mHandicaps = new Dictionary<int, double[]>();

        /// <summary>
        /// Reads a trackee back from the form ToString gives; a plain name gives a white trackee
        /// of that name.
        /// </summary>
        public Trackee(string aText)
            : this("", "", "White")
        {
            string[] parts = aText.Split(Separator);
            Name = parts[0];
            if (parts.Length < 9)
                return;
            Details = parts[1];
            LineColor = parts[2];
            CraftType = (Craft)int.Parse(parts[3], CultureInfo.InvariantCulture);
            LengthMeter = double.Parse(parts[4], CultureInfo.InvariantCulture);
            SpeedKmh = double.Parse(parts[5], CultureInfo.InvariantCulture);
            OrcReference = parts[6];
            StartOffsetSeconds = double.Parse(parts[7], CultureInfo.InvariantCulture);
            foreach (string entry in parts[8].Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string[] values = entry.Split(' ');
                double[] handicaps = new double[HandicapCount];
                for (int i = 0; i < HandicapCount; i++)
                    handicaps[i] = double.Parse(values[i + 1], CultureInfo.InvariantCulture);
                mHandicaps[int.Parse(values[0], CultureInfo.InvariantCulture)] = handicaps;
            }
        }

        /// <summary>
        /// Creates a trackee with a name, details and a line colour name.
        /// </summary>
        public Trackee(string aName, string aDetails, string aLineColor)
        {
            Name = aName;
            Details = aDetails;
            LineColor = aLineColor;
            OrcReference = String.Empty;
        }

        /// <summary>
        /// The one-line form: name, details, colour, craft, length, speed, ORC reference, start
        /// offset and handicaps, separated by '|' (written as '/' inside the texts).
        /// </summary>
        public override string ToString()
        {
            List<string> handicaps = new List<string>();
            foreach (KeyValuePair<int, double[]> pair in mHandicaps)
            {
                string entry = pair.Key.ToString(CultureInfo.InvariantCulture);
                foreach (double val in pair.Value)
                    entry += " " + val.ToString("R", CultureInfo.InvariantCulture);
                handicaps.Add(entry);
            }
            return String.Join(Separator.ToString(), new string[] { Name.Replace(Separator, '/'), Details.Replace(Separator, '/'), LineColor,
                ((int)CraftType).ToString(CultureInfo.InvariantCulture),
                LengthMeter.ToString("R", CultureInfo.InvariantCulture),
                SpeedKmh.ToString("R", CultureInfo.InvariantCulture), OrcReference.Replace(Separator, '/'),
                StartOffsetSeconds.ToString("R", CultureInfo.InvariantCulture), String.Join(";", handicaps) });
        }

        /// <summary>
        /// Takes the reference and handicap values of an ORC certificate.
        /// </summary>
        public void ApplyOrcRecord(TrackeeOrcRecord aOrcRecord)
        {
            // The certificate's values hold for every course type.
            OrcReference = aOrcRecord.RefNo;
            foreach (EventData.CourseType ct in Enum.GetValues(typeof(EventData.CourseType)))
            {
                SetTcc(ct, aOrcRecord.Tcc);
                SetTod(ct, aOrcRecord.Tod);
                SetPlt(ct, aOrcRecord.Plt);
                SetPld(ct, aOrcRecord.Pld);
                SetTccLow(ct, aOrcRecord.TccLow);
                SetTccMed(ct, aOrcRecord.TccMed);
                SetTccHigh(ct, aOrcRecord.TccHigh);
            }
        }

        /// <summary>
        /// Names of the colours offered for track lines.
        /// </summary>
        public static string[] Colors { get; } = { "Red", "Blue", "Yellow", "Lime", "Orange", "Magenta", "Cyan",
            "White", "HotPink", "Gold", "DeepSkyBlue", "Violet", "SpringGreen", "Coral", "Khaki", "Chocolate" };

        /// <summary>
        /// The kind of craft, which gives the boat shape drawn.
        /// </summary>
        public Trackee.Craft CraftType { get; set; }

        /// <summary>
        /// Free text such as a sail number or class.
        /// </summary>
        public string Details { get; set; }

        /// <summary>
        /// Performance line distance handicap for the course type.
        /// </summary>
        public double GetPld(EventData.CourseType aCourseType)
        {
            return GetHandicap(aCourseType, 3);
        }

        /// <summary>
        /// Performance line time handicap for the course type.
        /// </summary>
        public double GetPlt(EventData.CourseType aCourseType)
        {
            return GetHandicap(aCourseType, 2);
        }

        /// <summary>
        /// Time correction coefficient for the course type.
        /// </summary>
        public double GetTcc(EventData.CourseType aCourseType)
        {
            return GetHandicap(aCourseType, 0);
        }

        /// <summary>
        /// Time correction coefficient in strong wind for the course type.
        /// </summary>
        public double GetTccHigh(EventData.CourseType aCourseType)
        {
            return GetHandicap(aCourseType, 6);
        }

        /// <summary>
        /// Time correction coefficient in light wind for the course type.
        /// </summary>
        public double GetTccLow(EventData.CourseType aCourseType)
        {
            return GetHandicap(aCourseType, 4);
        }

        /// <summary>
        /// Time correction coefficient in medium wind for the course type.
        /// </summary>
        public double GetTccMed(EventData.CourseType aCourseType)
        {
            return GetHandicap(aCourseType, 5);
        }

        /// <summary>
        /// Time on distance handicap (seconds per mile) for the course type.
        /// </summary>
        public double GetTod(EventData.CourseType aCourseType)
        {
            return GetHandicap(aCourseType, 1);
        }

        /// <summary>
        /// True for a racing craft, false for marks and spectators.
        /// </summary>
        public bool IsCompetitor
        {
            get { return CraftType != Craft.Marker && CraftType != Craft.OrMarker && CraftType != Craft.Spectator; }
        }

        /// <summary>
        /// True when an expected speed is set.
        /// </summary>
        public bool IsSpeedSet
        {
            get { return SpeedKmh > 0; }
        }

        /// <summary>
        /// Length in feet.
        /// </summary>
        public double LengthFeet
        {
            get { return TtMath.LengthFeet(LengthMeter); }
            set { LengthMeter = TtMath.LengthMeter(value); }
        }

        /// <summary>
        /// Length in metres.
        /// </summary>
        public double LengthMeter { get; set; }

        /// <summary>
        /// Name of the colour the track is drawn in.
        /// </summary>
        public string LineColor { get; set; }

        /// <summary>
        /// The name shown for the trackee, or UnknownTrackee when it has none.
        /// </summary>
        public string Moniker
        {
            get { return String.IsNullOrEmpty(Name) ? UnknownTrackee : Name; }
        }

        /// <summary>
        /// Name of the boat or person.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Reference of the boat's ORC certificate.
        /// </summary>
        public string OrcReference { get; set; }

        /// <summary>
        /// Sets the line colour.
        /// </summary>
        public void SetLineColor(string aColor)
        {
            LineColor = aColor;
        }

        /// <summary>
        /// Sets the performance line distance handicap for the course type.
        /// </summary>
        public void SetPld(EventData.CourseType aHandicapCourseType, double aValue)
        {
            SetHandicap(aHandicapCourseType, 3, aValue);
        }

        /// <summary>
        /// Sets the performance line time handicap for the course type.
        /// </summary>
        public void SetPlt(EventData.CourseType aHandicapCourseType, double aValue)
        {
            SetHandicap(aHandicapCourseType, 2, aValue);
        }

        /// <summary>
        /// Sets the time correction coefficient for the course type.
        /// </summary>
        public void SetTcc(EventData.CourseType aHandicapCourseType, double aValue)
        {
            SetHandicap(aHandicapCourseType, 0, aValue);
        }

        /// <summary>
        /// Sets the strong-wind time correction coefficient for the course type.
        /// </summary>
        public void SetTccHigh(EventData.CourseType aHandicapCourseType, double aValue)
        {
            SetHandicap(aHandicapCourseType, 6, aValue);
        }

        /// <summary>
        /// Sets the light-wind time correction coefficient for the course type.
        /// </summary>
        public void SetTccLow(EventData.CourseType aHandicapCourseType, double aValue)
        {
            SetHandicap(aHandicapCourseType, 4, aValue);
        }

        /// <summary>
        /// Sets the medium-wind time correction coefficient for the course type.
        /// </summary>
        public void SetTccMed(EventData.CourseType aHandicapCourseType, double aValue)
        {
            SetHandicap(aHandicapCourseType, 5, aValue);
        }

        /// <summary>
        /// Sets the time on distance handicap for the course type.
        /// </summary>
        public void SetTod(EventData.CourseType aHandicapCourseType, double aValue)
        {
            SetHandicap(aHandicapCourseType, 1, aValue);
        }

        /// <summary>
        /// Expected speed in km/h, or 0 when not set.
        /// </summary>
        public double SpeedKmh { get; set; }

        /// <summary>
        /// Seconds after the race start at which this trackee starts.
        /// </summary>
        public double StartOffsetSeconds { get; set; }

        /// <summary>
        /// The name of a trackee nobody has named yet (lower case).
        /// </summary>
        public static string UnknownTrackee
        {
            get { return "unknown"; }
        }

        /// <summary>
        /// Sets name, details, line colour and craft.
        /// </summary>
        public void Update(string aName, string aDetails, string aLineColor, Trackee.Craft aCraftType)
        {
            Name = aName;
            Details = aDetails;
            LineColor = aLineColor;
            CraftType = aCraftType;
        }

        private double GetHandicap(EventData.CourseType aType, int aIndex)
        {
            double[] handicaps;
            return mHandicaps.TryGetValue((int)aType, out handicaps) ? handicaps[aIndex] : mHandicapDefaults[aIndex];
        }

        private void SetHandicap(EventData.CourseType aType, int aIndex, double aValue)
        {
            double[] handicaps;
            if (!mHandicaps.TryGetValue((int)aType, out handicaps))
            {
                handicaps = (double[])mHandicapDefaults.Clone();
                mHandicaps[(int)aType] = handicaps;
            }
            handicaps[aIndex] = aValue;
        }

        /// <summary>
        /// Kind of craft, which gives the outline drawn. The sailing crafts come first, up to Cat
        /// (BoatModel.IsYacht). Marker and OrMarker both name the track of a mark boat. The older
        /// names that designer files combine (CRAFT_...) and SailingYachtOnly name the crafts they
        /// mean, so that a combination of them is no craft of its own and shows as the default.
        /// </summary>
        public enum Craft
        {
            /// <summary>A small monohull (dinghy); the default.</summary>
            SmallMono = 0,
            /// <summary>A large monohull (keelboat).</summary>
            LargeMono = 1,
            /// <summary>A yawl.</summary>
            Yawl = 2,
            /// <summary>A sailboard.</summary>
            Board = 3,
            /// <summary>A catamaran.</summary>
            Cat = 4,
            /// <summary>A motor boat.</summary>
            MotorBoat = 5,
            /// <summary>A vehicle.</summary>
            Vehicle = 6,
            /// <summary>A bike.</summary>
            Bike = 7,
            /// <summary>A mark boat, whose track shows a mark.</summary>
            Marker = 8,
            /// <summary>A mark boat, as the plot names it.</summary>
            OrMarker = Marker,
            /// <summary>A spectator boat.</summary>
            Spectator = 16,
            /// <summary>A keelboat, as designer files name it.</summary>
            CRAFT_BOAT_KEELBOAT = LargeMono,
            /// <summary>A dinghy, as designer files name it.</summary>
            CRAFT_BOAT_DINGHY = SmallMono,
            /// <summary>A mark buoy, as designer files name it.</summary>
            CRAFT_NAV_MARK_BUOY_1 = Marker,
            /// <summary>A sailing yacht, as the Race Editor's designer names its default.</summary>
            SailingYachtOnly = SmallMono,
        }
    }
}
