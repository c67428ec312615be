using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using SelnoRa.Framework;

namespace SelnoRa.Model
{
    /// <summary>
    /// Reads and writes NMEA 0183 logs. The fixes are the RMC sentences (of any talker) with
    /// status A: UTC time and date, position, speed in knots and course. A sentence whose
    /// checksum does not match is left out. A sentence named by the tag name of a custom stat
    /// holds that stat in the field TagIndex (fields after the name count from 0), with its own
    /// date and time when DateIndex and TimeIndex give them, else at the fix before it.
    /// </summary>
    public class ConvertNmea
    {
        private string mFileName;

        /// <summary>
        /// A converter for the file aFileName.
        /// </summary>
        public ConvertNmea(string aFileName)
        {
            mFileName = aFileName;
        }

        /// <summary>
        /// Writes the track as RMC sentences, each followed by the sentences of its custom stats.
        /// </summary>
        public void ConvertFromTrackData(TrackData aCurrent)
        {
            List<StatDictionary.StatDef> stats = StatDictionary.ListCustomStats(false);
            using (StreamWriter writer = new StreamWriter(mFileName))
            {
                foreach (LogRecord r in aCurrent.Records)
                {
                    string time = r.utc.ToString("HHmmss.fff", CultureInfo.InvariantCulture);
                    string date = r.utc.ToString("ddMMyy", CultureInfo.InvariantCulture);
                    writer.WriteLine(Sentence("GPRMC", time, "A", Degrees(Math.Abs(r.lat), 2), r.lat < 0 ? "S" : "N",
                        Degrees(Math.Abs(r.lon), 3), r.lon < 0 ? "W" : "E",
                        (r.speed / 1.852).ToString("F3", CultureInfo.InvariantCulture), r.Bearing.ToString("F2", CultureInfo.InvariantCulture),
                        date, "", "", "A"));
                    foreach (StatDictionary.StatDef stat in stats.Where(s => r.StatKeys.Contains(s.Key)))
                    {
                        string[] fields = new string[new[] { stat.TagIndex, stat.DateIndex, stat.TimeIndex }.Max() + 1];
                        fields[stat.TagIndex] = r.value(stat.Key).ToString("R", CultureInfo.InvariantCulture);
                        if (stat.DateIndex >= 0) fields[stat.DateIndex] = date;
                        if (stat.TimeIndex >= 0) fields[stat.TimeIndex] = time;
                        writer.WriteLine(Sentence(stat.TagName, fields));
                    }
                }
            }
        }

        /// <summary>
        /// Writes a sample file: a short track with a sentence for each defined custom stat
        /// after each fix.
        /// </summary>
        public void CreateSampleFile()
        {
            ConvertFromTrackData(ConverterFactory.SampleTrack());
        }

        /// <summary>
        /// Reads the file's track.
        /// </summary>
        internal TrackData ConvertToTrackData(TrackSplitMode aSplitMode)
        {
            List<LogRecord> records = new List<LogRecord>();
            List<Tuple<DateTime, int, string, double>> values = new List<Tuple<DateTime, int, string, double>>();
            List<StatDictionary.StatDef> stats = StatDictionary.ListCustomStats(false);
            DateTime lastDate = DateTime.MinValue;
            foreach (string line in File.ReadLines(mFileName))
            {
                string[] fields = Fields(line);
                if (fields == null)
                    continue;
                string name = fields[0];
                if (name.Length == 5 && name.EndsWith("RMC") && fields.Length > 9 && fields[2] == "A")
                {
                    DateTime utc;
                    double lat = Angle(fields[3], fields[4] == "S"), lon = Angle(fields[5], fields[6] == "W");
                    if (!ReadTime(fields[9], fields[1], out utc) || double.IsNaN(lat) || double.IsNaN(lon))
                        continue;
                    lastDate = utc.Date;
                    records.Add(new LogRecord(utc, lat, lon, TtMath.SpeedKmh(TtMath.ParseDouble(fields[7])), TtMath.ParseDouble(fields[8])));
                    continue;
                }
                foreach (StatDictionary.StatDef stat in stats.Where(s => s.TagName.TrimStart('$') == name && s.TagIndex + 1 < fields.Length))
                {
                    DateTime utc = DateTime.MinValue;
                    if (stat.TimeIndex >= 0 && stat.TimeIndex + 1 < fields.Length)
                    {
                        string date = stat.DateIndex >= 0 && stat.DateIndex + 1 < fields.Length ? fields[stat.DateIndex + 1] : lastDate.ToString("ddMMyy");
                        ReadTime(date, fields[stat.TimeIndex + 1], out utc);
                    }
                    values.Add(Tuple.Create(utc, records.Count - 1, stat.Key, TtMath.ParseDouble(fields[stat.TagIndex + 1])));
                }
            }
            foreach (Tuple<DateTime, int, string, double> value in values)
            {
                int index = value.Item1 == DateTime.MinValue ? value.Item2 : records.FindLastIndex(r => r.utc <= value.Item1);
                if (index >= 0)
                    records[index].SetValue(value.Item3, value.Item4);
            }
            return ConverterFactory.CreateTrackData(mFileName, records, aSplitMode);
        }

        /// <summary>
        /// The fields of a sentence (the name without '$' first), or null when the line holds
        /// no sentence or its checksum is wrong.
        /// </summary>
        private static string[] Fields(string aLine)
        {
            int start = aLine.IndexOf('$');
            if (start < 0)
                return null;
            string body = aLine.Substring(start + 1).Trim();
            int star = body.IndexOf('*');
            if (star >= 0)
            {
                int sum;
                if (!int.TryParse(body.Substring(star + 1), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out sum)
                    || sum != Checksum(body.Substring(0, star)))
                    return null;
                body = body.Substring(0, star);
            }
            return body.Split(',');
        }

        private static bool ReadTime(string aDate, string aTime, out DateTime aUtc)
        {
            string[] parts = aTime.Split('.');
            if (!DateTime.TryParseExact(aDate + parts[0], "ddMMyyHHmmss", CultureInfo.InvariantCulture,
                DateTimeStyles.AssumeUniversal | DateTimeStyles.AdjustToUniversal, out aUtc))
                return false;
            if (parts.Length > 1)
                aUtc = aUtc.AddSeconds(TtMath.ParseDouble("0." + parts[1]));
            return true;
        }

        /// <summary>
        /// An angle written as degrees and minutes (ddmm.mmmm or dddmm.mmmm), or NaN.
        /// </summary>
        private static double Angle(string aText, bool aNegative)
        {
            double value;
            if (!double.TryParse(aText, NumberStyles.Float, CultureInfo.InvariantCulture, out value))
                return double.NaN;
            double degrees = Math.Floor(value / 100) + (value % 100) / 60;
            return aNegative ? -degrees : degrees;
        }

        private static string Degrees(double aAngle, int aDigits)
        {
            double degrees = Math.Floor(aAngle);
            return degrees.ToString(new string('0', aDigits), CultureInfo.InvariantCulture)
                + ((aAngle - degrees) * 60).ToString("00.000000", CultureInfo.InvariantCulture);
        }

        private static string Sentence(string aName, params string[] aFields)
        {
            string body = aName.TrimStart('$') + "," + String.Join(",", aFields);
            return "$" + body + "*" + Checksum(body).ToString("X2");
        }

        private static int Checksum(string aBody)
        {
            return aBody.Aggregate(0, (sum, c) => sum ^ c);
        }
    }
}
