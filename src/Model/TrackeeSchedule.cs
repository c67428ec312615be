using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using SelnoRa.Framework;

namespace SelnoRa.Model
{
    /// <summary>
    /// A competitor schedule: a CSV file in the library's Schedules folder with a row a competitor,
    /// matched by NAME against the trackee of each new track. Its columns are NAME, NICKNAME (the
    /// name of the competitor's tracker), DETAILS, COLOR, CRAFT, FEET or METERS, the handicap numbers
    /// TCC, TOD, PLT, PLD, TCCLOW, TCCMED and TCCHIGH for inshore courses and the same with an O in
    /// front for offshore courses; other columns are kept as they are. The primary schedule is the
    /// one the program applies to tracks.
    /// </summary>
    public class TrackeeSchedule
    {
        private static readonly string[] mColumns = { "NAME", "NICKNAME", "DETAILS", "COLOR", "CRAFT", "FEET", "METERS",
            "TCC", "TOD", "PLT", "PLD", "TCCLOW", "TCCMED", "TCCHIGH", "OTCC", "OTOD", "OPLT", "OPLD", "OTCCLOW", "OTCCMED", "OTCCHIGH" };

        private string mFileName;
        private List<string> mHeaders = new List<string>(mColumns);
        private List<List<string>> mRows = new List<List<string>>();

        /// <summary>
        /// Reads a schedule file of the Schedules folder; an empty name stands for the primary
        /// schedule. A schedule whose file does not exist yet starts empty.
        /// </summary>
        public TrackeeSchedule(string aSchedule)
        {
            mFileName = Path.Combine(SchedulePath, aSchedule.Length == 0 ? PrimarySchedule : aSchedule);
            Load();
        }

        /// <summary>
        /// The schedule files of the Schedules folder, the primary schedule first.
        /// </summary>
        public static List<string> ListSchedules()
        {
            List<string> names = new List<string>();
            if (Directory.Exists(SchedulePath))
            {
                foreach (string file in Directory.GetFiles(SchedulePath, "*.csv"))
                {
                    names.Add(Path.GetFileName(file));
                }
            }
            names.Sort((a, b) => a == PrimarySchedule ? -1 : b == PrimarySchedule ? 1 : string.Compare(a, b, StringComparison.OrdinalIgnoreCase));
            return names;
        }

        /// <summary>
        /// Reads the schedule file again.
        /// </summary>
        public void Load()
        {
            mHeaders = new List<string>(mColumns);
            mRows.Clear();
            if (File.Exists(mFileName))
            {
                CsvReaderHelper reader = new CsvReaderHelper(mFileName);
                if (reader.Headers.Count > 0)
                {
                    mHeaders = reader.Headers.ConvertAll(h => h.ToUpperInvariant());
                }
                mRows.AddRange(reader.Data);
            }
        }

        /// <summary>
        /// File name of the primary schedule.
        /// </summary>
        public static string PrimarySchedule
        {
            get { return "Primary.csv"; }
        }

        /// <summary>
        /// Writes the schedule file.
        /// </summary>
        public void Save()
        {
            Directory.CreateDirectory(SchedulePath);
            List<string> lines = new List<string>();
            lines.Add(string.Join(",", mHeaders.Select(ConvertCsv.Quote)));
            foreach (List<string> row in mRows)
            {
                lines.Add(string.Join(",", row.Select(ConvertCsv.Quote)));
            }
            File.WriteAllLines(mFileName, lines.ToArray());
        }

        /// <summary>
        /// File name of a schedule of a name.
        /// </summary>
        public static string ScheduleFileName(string aNewName)
        {
            return aNewName.Trim() + ".csv";
        }

        /// <summary>
        /// Name of a schedule, from its file name.
        /// </summary>
        public static string ScheduleName(string aFileName)
        {
            return Path.GetFileNameWithoutExtension(aFileName);
        }

        /// <summary>
        /// The Schedules folder of the library.
        /// </summary>
        public static string SchedulePath
        {
            get { return Path.Combine(TrackLibrary.LocalTrackRoot, "Schedules"); }
        }

        /// <summary>
        /// The competitors that have a tracker nickname, as a JSON array of objects keyed by the
        /// lower-case column names; empty when no row has a nickname.
        /// </summary>
        public string ToJsonString()
        {
            List<string> records = new List<string>();
            foreach (List<string> row in mRows)
            {
                if (Value(row, "NICKNAME").Length == 0)
                {
                    continue;
                }
                List<string> fields = new List<string>();
                for (int i = 0; i < mHeaders.Count; ++i)
                {
                    fields.Add(Json(mHeaders[i].ToLowerInvariant()) + ":" + Json(i < row.Count ? row[i] : string.Empty));
                }
                records.Add("{" + string.Join(",", fields) + "}");
            }
            return records.Count == 0 ? string.Empty : "[" + string.Join(",", records) + "]";
        }

        /// <summary>
        /// Applies the schedule to the tracks of an event folder: each track whose trackee the
        /// schedule names takes its row's colour, craft, length and handicaps and is written back.
        /// False when no track was named.
        /// </summary>
        public bool UpdateEventFromSchedule(string aEventPath)
        {
            bool updated = false;
            foreach (string file in Directory.GetFiles(aEventPath, "*.csv"))
            {
                ConvertCsv convert = new ConvertCsv(file);
                TrackData trackData = convert.ConvertToTrackData(TrackSplitMode.FullTrack);
                if (FindRow(trackData.Trackee.Name) != null)
                {
                    UpdateTrackee(trackData.Trackee);
                    convert.ConvertFromTrackData(trackData);
                    updated = true;
                }
            }
            return updated;
        }

        /// <summary>
        /// Takes the competitors of an event folder into the schedule: a row for each trackee, new
        /// or updated with its colour, craft, length and handicaps; the schedule is then written.
        /// False when the event has no track.
        /// </summary>
        public bool UpdateSchedule(string aEventPath)
        {
            string[] files = Directory.GetFiles(aEventPath, "*.csv");
            foreach (string file in files)
            {
                Trackee trackee = new ConvertCsv(file).ConvertToTrackData(TrackSplitMode.FullTrack).Trackee;
                List<string> row = FindRow(trackee.Name);
                if (row == null)
                {
                    row = new List<string>(mHeaders.Select(h => string.Empty));
                    mRows.Add(row);
                }
                SetValue(row, "NAME", trackee.Name);
                SetValue(row, "DETAILS", trackee.Details);
                SetValue(row, "COLOR", trackee.LineColor);
                SetValue(row, "CRAFT", trackee.CraftType.ToString());
                SetValue(row, "METERS", Number(trackee.LengthMeter));
                SetValue(row, "FEET", Number(trackee.LengthFeet));
                foreach (EventData.CourseType type in new EventData.CourseType[] { EventData.CourseType.Inshore, EventData.CourseType.Offshore })
                {
                    string prefix = type == EventData.CourseType.Offshore ? "O" : string.Empty;
                    SetValue(row, prefix + "TCC", Number(trackee.GetTcc(type)));
                    SetValue(row, prefix + "TOD", Number(trackee.GetTod(type)));
                    SetValue(row, prefix + "PLT", Number(trackee.GetPlt(type)));
                    SetValue(row, prefix + "PLD", Number(trackee.GetPld(type)));
                    SetValue(row, prefix + "TCCLOW", Number(trackee.GetTccLow(type)));
                    SetValue(row, prefix + "TCCMED", Number(trackee.GetTccMed(type)));
                    SetValue(row, prefix + "TCCHIGH", Number(trackee.GetTccHigh(type)));
                }
            }
            if (files.Length == 0)
            {
                return false;
            }
            Save();
            return true;
        }

        /// <summary>
        /// Gives a trackee the details, colour, craft, length and handicaps of its row, when the
        /// schedule names it; empty cells leave the trackee's values.
        /// </summary>
        public void UpdateTrackee(Trackee aTrackee)
        {
            List<string> row = FindRow(aTrackee.Name);
            if (row == null)
            {
                return;
            }
            if (Value(row, "DETAILS").Length > 0)
            {
                aTrackee.Details = Value(row, "DETAILS");
            }
            if (Value(row, "COLOR").Length > 0)
            {
                aTrackee.LineColor = Value(row, "COLOR");
            }
            Trackee.Craft craft;
            if (Enum.TryParse(Value(row, "CRAFT"), true, out craft))
            {
                aTrackee.CraftType = craft;
            }
            double number;
            if (TryNumber(row, "METERS", out number) && number > 0)
            {
                aTrackee.LengthMeter = number;
            }
            else if (TryNumber(row, "FEET", out number) && number > 0)
            {
                aTrackee.LengthFeet = number;
            }
            foreach (EventData.CourseType type in new EventData.CourseType[] { EventData.CourseType.Inshore, EventData.CourseType.Offshore })
            {
                string prefix = type == EventData.CourseType.Offshore ? "O" : string.Empty;
                if (TryNumber(row, prefix + "TCC", out number)) aTrackee.SetTcc(type, number);
                if (TryNumber(row, prefix + "TOD", out number)) aTrackee.SetTod(type, number);
                if (TryNumber(row, prefix + "PLT", out number)) aTrackee.SetPlt(type, number);
                if (TryNumber(row, prefix + "PLD", out number)) aTrackee.SetPld(type, number);
                if (TryNumber(row, prefix + "TCCLOW", out number)) aTrackee.SetTccLow(type, number);
                if (TryNumber(row, prefix + "TCCMED", out number)) aTrackee.SetTccMed(type, number);
                if (TryNumber(row, prefix + "TCCHIGH", out number)) aTrackee.SetTccHigh(type, number);
            }
        }

        /// <summary>
        /// The row of a competitor's name, matched without regard to case; null when there is none.
        /// </summary>
        private List<string> FindRow(string aName)
        {
            return mRows.Find(r => string.Equals(Value(r, "NAME"), aName, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// The cell of a column in a row; empty when the schedule has no such column.
        /// </summary>
        private string Value(List<string> aRow, string aColumn)
        {
            int index = mHeaders.IndexOf(aColumn);
            return index >= 0 && index < aRow.Count ? aRow[index] : string.Empty;
        }

        /// <summary>
        /// Reads a number cell; false when it is empty or no number.
        /// </summary>
        private bool TryNumber(List<string> aRow, string aColumn, out double aNumber)
        {
            return double.TryParse(Value(aRow, aColumn), NumberStyles.Float, CultureInfo.InvariantCulture, out aNumber);
        }

        /// <summary>
        /// Sets the cell of a column in a row, adding the column when the schedule lacks it.
        /// </summary>
        private void SetValue(List<string> aRow, string aColumn, string aValue)
        {
            int index = mHeaders.IndexOf(aColumn);
            if (index < 0)
            {
                mHeaders.Add(aColumn);
                index = mHeaders.Count - 1;
            }
            while (aRow.Count < mHeaders.Count)
            {
                aRow.Add(string.Empty);
            }
            aRow[index] = aValue ?? string.Empty;
        }

        /// <summary>
        /// A number as the schedule writes it.
        /// </summary>
        private static string Number(double aNumber)
        {
            return aNumber.ToString("R", CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// A JSON string.
        /// </summary>
        private static string Json(string aText)
        {
            StringBuilder json = new StringBuilder("\"");
            foreach (char c in aText)
            {
                if (c == '"' || c == '\\')
                {
                    json.Append('\\').Append(c);
                }
                else if (c < ' ')
                {
                    json.Append("\\u").Append(((int)c).ToString("x4"));
                }
                else
                {
                    json.Append(c);
                }
            }
            return json.Append('"').ToString();
        }
    }
}
