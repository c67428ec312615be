using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using SelnoRa.Framework;

namespace SelnoRa.Model
{
    /// <summary>
    /// Static helpers for the on-disk race library. The library lives in the folder "Races" of the
    /// working folder, beside SaveData.xml, which the program also keeps there; a test points it at
    /// a temporary folder by making that folder the current directory. Below the root each race is
    /// a folder "year/month/event", e.g. "2024/Jun/Sat7 Heat 1", named from the local start time
    /// (EventPrefix) and the race name; it holds the race's event data file and one file per track.
    /// Competitor schedules, backups and the autoplay list sit beside the year folders.
    /// </summary>
    public static class TrackLibrary
    {
        /// <summary>
        /// Name of the event data file inside an event folder.
        /// </summary>
        internal const string EventDataFileName = "Event.xml";

        /// <summary>
        /// Characters that a race or track name may not hold, because it names a file.
        /// </summary>
        private static readonly char[] mInvalidChars = new char[] { '\\', '/', ':', '*', '?', '"', '<', '>', '|' };

        /// <summary>
        /// Folder for the error log and other backups, made on first use.
        /// </summary>
        public static string BackupDir
        {
            get { return Directory.CreateDirectory(Path.Combine(LocalTrackRoot, "Backup")).FullName; }
        }

        /// <summary>
        /// Makes the folder of a new event started at the local time aEventStart and returns its path.
        /// </summary>
        public static string CreateEventPath(DateTime aEventStart, string aEventName)
        {
            string path = GetEventPath(aEventStart.ToString("yyyy"), aEventStart.ToString("MMM"), EventPrefix(aEventStart) + " " + aEventName);
            Directory.CreateDirectory(path);
            return path;
        }

        /// <summary>
        /// Deletes an event folder with everything in it.
        /// </summary>
        public static void DeleteEvent(string aOldPath)
        {
            if (Directory.Exists(aOldPath))
            {
                Directory.Delete(aOldPath, true);
            }
        }

        /// <summary>
        /// Deletes the event folder of a year, month and event folder name.
        /// </summary>
        public static void DeleteEvent(string aYear, string aMonth, string aEventName)
        {
            DeleteEvent(GetEventPath(aYear, aMonth, aEventName));
        }

        /// <summary>
        /// Deletes one track file of an event.
        /// </summary>
        public static void DeleteTrack(string aTrackName)
        {
            File.Delete(aTrackName);
        }

        /// <summary>
        /// The event folder names of a month, in order of the day and then of the name, so that
        /// "Sat7 Heat 2" comes before "Sat7 Heat 10".
        /// </summary>
        public static string[] EventFolders(string aYearFolder, string aMonthFolder)
        {
            List<string> names = SubFolders(Path.Combine(LocalTrackRoot, aYearFolder, aMonthFolder));
            names.Sort(delegate (string a, string b)
            {
                int result = DayOf(a).CompareTo(DayOf(b));
                if (result == 0)
                {
                    result = a.Length.CompareTo(b.Length);
                }
                return result != 0 ? result : string.CompareOrdinal(a, b);
            });
            return names.ToArray();
        }

        /// <summary>
        /// The start of an event folder name: the local weekday and day of the month, e.g. "Sat7".
        /// </summary>
        public static string EventPrefix(DateTime aEventStart)
        {
            return aEventStart.ToString("ddd%d");
        }

        /// <summary>
        /// Path of the event data file of an event folder.
        /// </summary>
        public static string GetEventDataPath(string aEventPath)
        {
            return Path.Combine(aEventPath, EventDataFileName);
        }

        /// <summary>
        /// Path of the event data file of a year, month and event folder name.
        /// </summary>
        public static string GetEventDataPath(string aYear, string aMonth, string aEventName)
        {
            return GetEventDataPath(GetEventPath(aYear, aMonth, aEventName));
        }

        /// <summary>
        /// Path of the event folder of a year, month and event folder name.
        /// </summary>
        public static string GetEventPath(string aYearFolder, string aMonthFolder, string aEventFolder)
        {
            return Path.Combine(LocalTrackRoot, aYearFolder, aMonthFolder, aEventFolder);
        }

        /// <summary>
        /// True when a name holds a character that a file name may not hold.
        /// </summary>
        public static bool HasInvalidChars(string aName)
        {
            return aName.IndexOfAny(mInvalidChars) >= 0;
        }

        /// <summary>
        /// The characters a name may not hold, for a message.
        /// </summary>
        public static string ListInvalidChars()
        {
            return " " + string.Join(" ", Array.ConvertAll(mInvalidChars, c => c.ToString()));
        }

        /// <summary>
        /// A new file path in the Track Loader's store for a track of trackee aName whose first fix
        /// is at local time aFirstTime, e.g. "Loaded Tracks/2024-03-09 120000 Spray.csv"; a track
        /// of the same name and start already there gets " (2)", " (3)" ... added.
        /// </summary>
        public static string LoadedTrackPath(DateTime aFirstTime, string aName)
        {
            string stem = Path.Combine(RawTracks.Folder, aFirstTime.ToString("yyyy-MM-dd HHmmss", CultureInfo.InvariantCulture) + " " + aName);
            string path = stem + ".csv";
            for (int i = 2; File.Exists(path); i++)
            {
                path = stem + " (" + i + ").csv";
            }
            return path;
        }

        /// <summary>
        /// Root folder of the library, ending with a folder separator.
        /// </summary>
        public static string LocalTrackRoot
        {
            get { return Path.Combine(Directory.GetCurrentDirectory(), "Races") + Path.DirectorySeparatorChar; }
        }

        /// <summary>
        /// The year folders of the library, oldest first.
        /// </summary>
        public static string[] RootFolders()
        {
            List<string> years = SubFolders(LocalTrackRoot).FindAll(name => name.Length == 4 && int.TryParse(name, out int year));
            years.Sort(string.CompareOrdinal);
            return years.ToArray();
        }

        /// <summary>
        /// The month folders of a year, in calendar order.
        /// </summary>
        public static string[] SecondaryFolders(string aYearFolder)
        {
            List<string> months = SubFolders(Path.Combine(LocalTrackRoot, aYearFolder));
            months.Sort((a, b) => MonthOf(a).CompareTo(MonthOf(b)));
            return months.ToArray();
        }

        /// <summary>
        /// Checks a race name for a race starting at the local time aEventStart: the name is returned
        /// trimmed, or empty when it is empty, holds an invalid character or is already taken by a
        /// race of that day.
        /// </summary>
        public static string ValidateCandidateEventName(DateTime aEventStart, string aEventName)
        {
            string name = aEventName.Trim();
            if (name.Length == 0 || HasInvalidChars(name) ||
                Directory.Exists(GetEventPath(aEventStart.ToString("yyyy"), aEventStart.ToString("MMM"), EventPrefix(aEventStart) + " " + name)))
            {
                return string.Empty;
            }
            return name;
        }

        /// <summary>
        /// Names of the sub-folders of a folder; none when it does not exist.
        /// </summary>
        private static List<string> SubFolders(string aPath)
        {
            List<string> names = new List<string>();
            if (Directory.Exists(aPath))
            {
                foreach (string folder in Directory.GetDirectories(aPath))
                {
                    names.Add(Path.GetFileName(folder));
                }
            }
            return names;
        }

        /// <summary>
        /// Day of the month in an event folder name such as "Sat7 Heat 1"; 0 when there is none.
        /// </summary>
        private static int DayOf(string aEventFolder)
        {
            string prefix = aEventFolder.Split(' ')[0];
            int start = prefix.Length;
            while (start > 0 && char.IsDigit(prefix[start - 1]))
            {
                start--;
            }
            int day;
            return int.TryParse(prefix.Substring(start), out day) ? day : 0;
        }

        /// <summary>
        /// Month number of a month folder name such as "Jun"; 13 for other names, which go last.
        /// </summary>
        private static int MonthOf(string aMonthFolder)
        {
            DateTime date;
            return DateTime.TryParseExact(aMonthFolder, "MMM", CultureInfo.CurrentCulture, DateTimeStyles.None, out date) ? date.Month : 13;
        }
    }
}
