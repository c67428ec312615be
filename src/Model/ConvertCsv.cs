using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using SelnoRa.Framework;

namespace SelnoRa.Model
{
    /// <summary>
    /// Reads and writes tracks as CSV in the QStarz logger layout: a header line naming the
    /// columns (INDEX, RCR, UTC DATE, UTC TIME, MS, VALID, LATITUDE, N/S, LONGITUDE, E/W, SPEED in
    /// km/h, HEADING), then a fix a line. A column headed with the key of a custom stat holds that
    /// stat. A track the program stores begins with a line "SelnoRa,&lt;trackee&gt;".
    /// Times are read from UTC DATE/UTC TIME, else from LOCAL DATE/LOCAL TIME (in this
    /// computer's time zone), else from DATE/TIME taken as UTC; MS adds milliseconds. A fix whose
    /// VALID says "No Fix" or whose position or time does not read is left out; an RCR value
    /// containing B (the logger's button) marks a point of interest.
    /// </summary>
    public class ConvertCsv
    {
        private const string TrackeeTag = "SelnoRa";
        private static readonly string[] mFixColumns = { "INDEX", "RCR", "UTC DATE", "UTC TIME", "MS", "VALID",
            "LATITUDE", "N/S", "LONGITUDE", "E/W", "SPEED", "HEADING", "LOCAL DATE", "LOCAL TIME", "DATE", "TIME", "" };
        private string mFileName;

        /// <summary>
        /// A converter for the file aFileName.
        /// </summary>
        public ConvertCsv(string aFileName)
        {
            mFileName = aFileName;
        }

        /// <summary>
        /// Writes the track with its trackee line, its fixes and its custom stats.
        /// </summary>
        public void ConvertFromTrackData(TrackData aTrackData)
        {
            using (StreamWriter writer = new StreamWriter(mFileName))
            {
                Write(aTrackData, true, writer);
            }
        }

        /// <summary>
        /// Reads the file's track; its trackee comes from the trackee line, or is unknown.
        /// </summary>
        public TrackData ConvertToTrackData(TrackSplitMode aFullTrack)
        {
            return Read(File.ReadAllLines(mFileName), aFullTrack);
        }

        /// <summary>
        /// Reads a track from the lines of a CSV file.
        /// </summary>
        internal TrackData Read(string[] aLines, TrackSplitMode aFullTrack)
        {
            int first = Array.FindIndex(aLines, l => l.Trim().Length != 0);
            Trackee trackee = null;
            if (first >= 0 && aLines[first].StartsWith(TrackeeTag + ","))
            {
                trackee = new Trackee(CsvReaderHelper.SplitLine(aLines[first])[1]);
                first = Array.FindIndex(aLines, first + 1, l => l.Trim().Length != 0);
            }
            List<string> headers = first < 0 ? new List<string>() : CsvReaderHelper.SplitLine(aLines[first].ToUpperInvariant());
            int lat = headers.IndexOf("LATITUDE"), lon = headers.IndexOf("LONGITUDE");
            int date = headers.IndexOf("UTC DATE"), time = headers.IndexOf("UTC TIME");
            DateTimeStyles zone = DateTimeStyles.AssumeUniversal;
            if (date < 0 && headers.Contains("LOCAL DATE"))
            {
                date = headers.IndexOf("LOCAL DATE");
                time = headers.IndexOf("LOCAL TIME");
                zone = DateTimeStyles.AssumeLocal;
            }
            else if (date < 0)
            {
                date = headers.IndexOf("DATE");
                time = headers.IndexOf("TIME");
            }
            if (lat < 0 || lon < 0 || date < 0 || time < 0)
                throw new InvalidDataException("\"" + mFileName + "\" is not a QStarz CSV file: its first line must name the columns DATE, TIME, LATITUDE and LONGITUDE.");
            int ns = headers.IndexOf("N/S"), ew = headers.IndexOf("E/W"), ms = headers.IndexOf("MS");
            int speed = headers.IndexOf("SPEED"), heading = headers.IndexOf("HEADING");
            int valid = headers.IndexOf("VALID"), rcr = headers.IndexOf("RCR");
            List<string> original = CsvReaderHelper.SplitLine(aLines[first]);
            List<int> stats = Enumerable.Range(0, original.Count).Where(i => StatDictionary.Defined(original[i])).ToList();

            List<LogRecord> records = new List<LogRecord>();
            int poi = 0;
            for (int n = first + 1; n < aLines.Length; n++)
            {
                List<string> fields = CsvReaderHelper.SplitLine(aLines[n]);
                while (fields.Count < headers.Count)
                    fields.Add(String.Empty);
                if (valid >= 0 && fields[valid].ToUpperInvariant() == "NO FIX")
                    continue;
                DateTime utc;
                double latitude, longitude;
                if (!DateTime.TryParse(fields[date] + " " + fields[time], CultureInfo.InvariantCulture, zone | DateTimeStyles.AdjustToUniversal, out utc)
                    || !double.TryParse(fields[lat], NumberStyles.Float, CultureInfo.InvariantCulture, out latitude)
                    || !double.TryParse(fields[lon], NumberStyles.Float, CultureInfo.InvariantCulture, out longitude))
                    continue;
                if (ns >= 0 && fields[ns].ToUpperInvariant() == "S") latitude = -latitude;
                if (ew >= 0 && fields[ew].ToUpperInvariant() == "W") longitude = -longitude;
                if (ms >= 0) utc = utc.AddMilliseconds(TtMath.ParseDouble(fields[ms]));
                LogRecord record = new LogRecord(utc, latitude, longitude,
                    speed >= 0 ? LeadingNumber(fields[speed]) : 0, heading >= 0 ? LeadingNumber(fields[heading]) : 0);
                if (rcr >= 0 && fields[rcr].ToUpperInvariant().Contains("B"))
                    record.Poi = ++poi;
                foreach (int i in stats)
                {
                    if (fields[i].Length != 0)
                        record.SetValue(original[i], LeadingNumber(fields[i]));
                }
                records.Add(record);
            }
            if (speed < 0)
                ConverterFactory.ComputeSpeedAndCourse(records);
            TrackData td = ConverterFactory.CreateTrackData(mFileName, records, aFullTrack);
            if (trackee != null)
                td.Trackee = trackee;
            return td;
        }

        /// <summary>
        /// Writes a sample file: a short track with a column for each defined custom stat.
        /// </summary>
        public void CreateSampleFile()
        {
            using (StreamWriter writer = new StreamWriter(mFileName))
            {
                Write(ConverterFactory.SampleTrack(), false, writer);
            }
        }

        /// <summary>
        /// Defines a custom stat for each column the file has beyond those of a fix, named
        /// after its header, unless one is defined already.
        /// </summary>
        internal void LearnStats()
        {
            string headers = File.ReadLines(mFileName).FirstOrDefault(l => l.Trim().Length != 0 && !l.StartsWith(TrackeeTag + ","));
            foreach (string header in CsvReaderHelper.SplitLine(headers ?? ""))
            {
                if (!mFixColumns.Contains(header.ToUpperInvariant()) && !StatDictionary.Defined(header))
                    StatDictionary.DefineCustomStat(header, header, header, 0, -1, -1, "", "F1", 0);
            }
        }

        /// <summary>
        /// True when aFileName begins with the trackee line of a stored raw track.
        /// </summary>
        internal static bool IsRawTrack(string aFileName)
        {
            if (!File.Exists(aFileName))
                return false;
            using (StreamReader reader = new StreamReader(aFileName))
            {
                string line = reader.ReadLine();
                return line != null && line.StartsWith(TrackeeTag + ",");
            }
        }

        /// <summary>
        /// Writes the track as CSV lines, with its trackee line when aWithTrackee.
        /// </summary>
        internal static void Write(TrackData aTrackData, bool aWithTrackee, TextWriter aWriter)
        {
            List<string> keys = StatDictionary.ListCustomStats(false).Select(d => d.Key)
                .Where(k => aTrackData.StatKeys.Contains(k)).ToList();
            if (aWithTrackee)
                aWriter.WriteLine(TrackeeTag + "," + Quote(aTrackData.Trackee.ToString()));
            aWriter.WriteLine(String.Join(",", mFixColumns.Take(12).Concat(keys.Select(Quote))));
            int index = 0;
            foreach (LogRecord r in aTrackData.Records)
            {
                List<string> fields = new List<string> { (++index).ToString(), r.Poi != 0 ? "TB" : "T",
                    r.utc.ToString("yyyy/MM/dd", CultureInfo.InvariantCulture), r.utc.ToString("HH:mm:ss", CultureInfo.InvariantCulture),
                    r.utc.Millisecond.ToString(), "SPS",
                    Math.Abs(r.lat).ToString("F7", CultureInfo.InvariantCulture), r.lat < 0 ? "S" : "N",
                    Math.Abs(r.lon).ToString("F7", CultureInfo.InvariantCulture), r.lon < 0 ? "W" : "E",
                    r.speed.ToString("F3", CultureInfo.InvariantCulture), r.Bearing.ToString("F2", CultureInfo.InvariantCulture) };
                fields.AddRange(keys.Select(k => r.StatKeys.Contains(k) ? r.value(k).ToString("R", CultureInfo.InvariantCulture) : ""));
                aWriter.WriteLine(String.Join(",", fields));
            }
        }

        /// <summary>
        /// A CSV field, quoted when it holds a comma or a quote.
        /// </summary>
        internal static string Quote(string aField)
        {
            return aField.Contains(",") || aField.Contains("\"") ? "\"" + aField.Replace("\"", "\"\"") + "\"" : aField;
        }

        private static double LeadingNumber(string aText)
        {
            string number = new string(aText.Trim().TakeWhile(c => Char.IsDigit(c) || c == '.' || c == '-' || c == '+' || c == 'E' || c == 'e').ToArray());
            return TtMath.ParseDouble(number);
        }
    }
}
