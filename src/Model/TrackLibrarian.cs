using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using SelnoRa.Framework;
using SelnoRa.Model;

namespace SelnoRa.Model
{
    /// <summary>
    /// Event/track persistence and import: LoadEvent, LoadFile, ImportFile, SaveEvent(Data), SaveAllTracks, locking, auto-play list.
    /// In the library an event folder (TrackLibrary) holds the event data file and each track as a
    /// stored CSV track named after its trackee (ConvertCsv); a file "Locked" in it locks the event.
    /// The autoplay list is the file AutoPlay.txt at the library root, one event folder a line.
    /// </summary>
    public class TrackLibrarian
    {
        /// <summary>
        /// Name of the file that marks an event folder as locked.
        /// </summary>
        private const string LockFileName = "Locked";

        /// <summary>
        /// Name of the autoplay list file at the library root.
        /// </summary>
        private const string AutoPlayFileName = "AutoPlay.txt";

        /// <summary>
        /// Extension of the track files of an event.
        /// </summary>
        private const string TrackExtension = ".csv";

        /// <summary>
        /// Adds an event folder to the end of the autoplay list.
        /// </summary>
        public void AddEventToAutoPlayList(string aEventPath)
        {
            List<string> list = ReadAutoPlayList();
            if (!list.Contains(LibraryPath(aEventPath)))
            {
                list.Add(LibraryPath(aEventPath));
                WriteAutoPlayList(list);
            }
        }

        /// <summary>
        /// Raised with the year, month and event folder name when an event folder was made,
        /// renamed or saved, so that the library tree can show it.
        /// </summary>
        public event Action<string, string, string> EventUpdateEvent;

        /// <summary>
        /// Path of the folder of an event in the library.
        /// </summary>
        public static string GetEventPath(EventData aEventData)
        {
            return TrackLibrary.GetEventPath(aEventData.YearContext, aEventData.MonthContext, aEventData.FullNameContext);
        }

        /// <summary>
        /// The event folder to play after the loaded event: the next one of the autoplay list that
        /// still exists, going round to the first; empty when none exists.
        /// </summary>
        public string GetNextAutoPlayEventName(TrackDataList aTrackDataList)
        {
            List<string> list = ReadAutoPlayList();
            int index = aTrackDataList.EventData == null ? -1 : list.IndexOf(LibraryPath(GetEventPath(aTrackDataList.EventData)));
            for (int i = 1; i <= list.Count; ++i)
            {
                string next = Path.Combine(TrackLibrary.LocalTrackRoot, list[(index + i) % list.Count]);
                if (Directory.Exists(next))
                {
                    return next;
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// The track files of an event folder, in name order.
        /// </summary>
        public static string[] GetTrackPaths(string aYearFolder, string aMonthFolder, string aEventFolder)
        {
            string eventPath = TrackLibrary.GetEventPath(aYearFolder, aMonthFolder, aEventFolder);
            if (!Directory.Exists(eventPath))
            {
                return new string[0];
            }
            string[] paths = Directory.GetFiles(eventPath, "*" + TrackExtension);
            Array.Sort(paths, StringComparer.Ordinal);
            return paths;
        }

        /// <summary>
        /// Merges the custom stats of a CSV, GPX or NMEA file into the loaded tracks: each value
        /// goes to the fix at or before its time, of the track of the same trackee or else of the
        /// current track. CSV columns and GPX extension elements that are not defined stats are
        /// defined first (learnt). Gives whether any value was merged, and a message saying what.
        /// </summary>
        public Tuple<bool, string> ImportFile(string aFileName, TrackDataList aTrackDataList)
        {
            if (aTrackDataList.Count == 0)
                return Tuple.Create(false, "No track is loaded. Load the race or track the stats belong to, then import them.");
            GpsSourceType type = ConverterFactory.GetGpsSourceType(aFileName);
            List<TrackData> sources;
            try
            {
                if (type == GpsSourceType.QStarzCsv || type == GpsSourceType.SelnoRaRts)
                    new ConvertCsv(aFileName).LearnStats();
                else if (type == GpsSourceType.Gpx)
                    new ConvertGpx(aFileName).LearnStats();
                else if (type != GpsSourceType.Nmea)
                    return Tuple.Create(false, "Custom stats are imported from CSV, GPX or NMEA files, not from \"" + aFileName + "\".");
                sources = ReadTracks(aFileName, type, null, TrackSplitMode.None);
            }
            catch (Exception e) when (e is IOException || e is InvalidDataException || e is System.Xml.XmlException)
            {
                return Tuple.Create(false, e.Message);
            }

            int merged = 0;
            List<string> keys = new List<string>();
            List<string> targets = new List<string>();
            foreach (TrackData source in sources)
            {
                TrackData target = aTrackDataList.Current;
                for (int i = 0; i < aTrackDataList.Count; i++)
                {
                    if (source.Trackee.Name != Trackee.UnknownTrackee && aTrackDataList[i].Trackee.Moniker == source.Trackee.Moniker)
                        target = aTrackDataList[i];
                }
                int count = MergeStats(source, target, keys);
                if (count != 0 && !targets.Contains(target.Trackee.Moniker))
                    targets.Add(target.Trackee.Moniker);
                merged += count;
            }
            if (merged == 0)
                return Tuple.Create(false, "\"" + aFileName + "\" holds no custom stat values at the times of the loaded track. "
                    + "Check that the stats are defined (tag name and NMEA indexes) and that the file covers the track's time.");
            aTrackDataList.AnalyseFull();
            return Tuple.Create(true, merged + " values of " + String.Join(", ", keys) + " merged into " + String.Join(", ", targets) + ".");
        }

        /// <summary>
        /// Sets the stat values of the source's fixes on the target's fix at or before each
        /// time (within the target's time); returns how many were set.
        /// </summary>
        private static int MergeStats(TrackData aSource, TrackData aTarget, List<string> aKeys)
        {
            int count = 0, at = 0;
            List<LogRecord> targets = aTarget.Records;
            foreach (LogRecord record in aSource.Records)
            {
                if (record.utc < targets[0].utc || record.utc > targets[targets.Count - 1].utc)
                    continue;
                while (at + 1 < targets.Count && targets[at + 1].utc <= record.utc)
                    at++;
                foreach (string key in record.StatKeys)
                {
                    targets[at].SetValue(key, record.value(key));
                    aTarget.StatKeys.Add(key);
                    if (!aKeys.Contains(key))
                        aKeys.Add(key);
                    count++;
                }
            }
            return count;
        }

        /// <summary>
        /// Reads the tracks of a GPS file of the given kind. A race file's event goes into
        /// aTrackDataList and its tracks are added to it; the tracks of other files are returned.
        /// </summary>
        private static List<TrackData> ReadTracks(string aGpsFile, GpsSourceType aType, TrackDataList aTrackDataList, TrackSplitMode aSplitMode)
        {
            List<TrackData> tracks = new List<TrackData>();
            switch (aType)
            {
                case GpsSourceType.QStarzCsv:
                case GpsSourceType.SelnoRaRts:
                    tracks.Add(new ConvertCsv(aGpsFile).ConvertToTrackData(aSplitMode));
                    break;
                case GpsSourceType.Gpx:
                    tracks.AddRange(new ConvertGpx(aGpsFile).ConvertToTrackDataList(aSplitMode));
                    break;
                case GpsSourceType.Nmea:
                    tracks.Add(new ConvertNmea(aGpsFile).ConvertToTrackData(aSplitMode));
                    break;
                case GpsSourceType.Vcc:
                    tracks.AddRange(new ConvertVcc(aGpsFile).ConvertToTrackDataList(aSplitMode));
                    break;
                case GpsSourceType.Sbp:
                    tracks.Add(new ConvertSbp(aGpsFile).ConvertToTrackData(aSplitMode));
                    break;
                case GpsSourceType.SelnoRaTTX:
                case GpsSourceType.SelnoRaTTZ:
                    new ConvertTtx(aGpsFile).ImportTtx(aTrackDataList, aSplitMode);
                    break;
                default:
                    throw new InvalidDataException("\"" + aGpsFile + "\" is not a kind of GPS file SelnoRa reads. "
                        + "Choose a .csv, .gpx, .log, .nmea, .nme, .nma, .ttx, .ttz, .vcc or .sbp file.");
            }
            return tracks;
        }

        /// <summary>
        /// True when an event folder is locked against changes.
        /// </summary>
        public static bool IsEventLocked(string aEventPath)
        {
            return File.Exists(Path.Combine(aEventPath, LockFileName));
        }

        /// <summary>
        /// Loads an event folder into the list: its event data and every track, then analyses it.
        /// </summary>
        public void LoadEvent(TrackDataList aTrackDataList, string aNextEvent)
        {
            aTrackDataList.StopNotifications();
            string eventFolder = Path.GetFileName(aNextEvent);
            string monthFolder = Path.GetFileName(Path.GetDirectoryName(aNextEvent));
            string yearFolder = Path.GetFileName(Path.GetDirectoryName(Path.GetDirectoryName(aNextEvent)));
            string eventFile = TrackLibrary.GetEventDataPath(aNextEvent);
            if (File.Exists(eventFile))
            {
                EventData eventData = new EventData(eventFile);
                eventData.SetContext(yearFolder, monthFolder, eventFolder);
                aTrackDataList.EventData = eventData;
            }
            foreach (string track in GetTrackPaths(yearFolder, monthFolder, eventFolder))
            {
                LoadFile(track, aTrackDataList, TrackSplitMode.SM_IgnoreBreaks);
            }
            if (aTrackDataList.Count > 0)
            {
                aTrackDataList.AnalyseFull();
                aTrackDataList.SelectFirst();
            }
            aTrackDataList.PlayerSettings.LoadEventPath(aNextEvent);
            aTrackDataList.ResumeNotifications();
        }

        /// <summary>
        /// Adds the tracks of a GPS file to aTrackDataList (for a race file, also its event), cut
        /// as aSplitMode says, and gives the kind of the file. A file that is missing ends in a
        /// FileNotFoundException; one that is not valid in an InvalidDataException or, for XML
        /// files, an XmlException, whose message names the file and the fault.
        /// </summary>
        public GpsSourceType LoadFile(string aGpsFile, TrackDataList aTrackDataList, TrackSplitMode aSplitMode)
        {
            if (!File.Exists(aGpsFile))
                throw new FileNotFoundException("The GPS file \"" + aGpsFile + "\" does not exist.", aGpsFile);
            GpsSourceType type = ConverterFactory.GetGpsSourceType(aGpsFile);
            foreach (TrackData td in ReadTracks(aGpsFile, type, aTrackDataList, aSplitMode))
            {
                aTrackDataList.Add(td);
            }
            return type;
        }

        /// <summary>
        /// Locks an event folder against changes.
        /// </summary>
        public static void LockEvent(string aEventPath)
        {
            File.WriteAllText(Path.Combine(aEventPath, LockFileName), string.Empty);
        }

        /// <summary>
        /// Adds the tracks of another event to the loaded race, moved in time so that both races
        /// start together; each overlaid trackee's name is followed by its race in brackets.
        /// </summary>
        public void OverlayEvent(TrackDataList aTrackDataList, string aEventPath)
        {
            EventData source = new EventData(TrackLibrary.GetEventDataPath(aEventPath));
            TimeSpan shift = aTrackDataList.EventData.StartTime - source.StartTime;
            aTrackDataList.StopNotifications();
            string[] tracks = Directory.GetFiles(aEventPath, "*" + TrackExtension);
            Array.Sort(tracks, StringComparer.Ordinal);
            foreach (string track in tracks)
            {
                int count = aTrackDataList.Count;
                LoadFile(track, aTrackDataList, TrackSplitMode.SM_IgnoreBreaks);
                for (int i = count; i < aTrackDataList.Count; ++i)
                {
                    TrackData trackData = aTrackDataList[i];
                    trackData.Trackee.Name = trackData.Trackee.Name + " [" + Path.GetFileName(aEventPath) + "]";
                    foreach (LogRecord record in trackData.Records)
                    {
                        record.utc += shift;
                    }
                }
            }
            aTrackDataList.AnalyseFull();
            aTrackDataList.ResumeNotifications();
        }

        /// <summary>
        /// Takes an event folder off the autoplay list.
        /// </summary>
        public void RemoveEventFromAutoPlayList(string aEventPath)
        {
            List<string> list = ReadAutoPlayList();
            if (list.Remove(LibraryPath(aEventPath)))
            {
                WriteAutoPlayList(list);
            }
        }

        /// <summary>
        /// Renames the file of a track of the loaded event after its trackee was renamed.
        /// </summary>
        public void RenameTrack(TrackDataList aTrackDataList, string aOldName, string aName)
        {
            string eventPath = GetEventPath(aTrackDataList.EventData);
            string oldFile = Path.Combine(eventPath, aOldName + TrackExtension);
            string newFile = Path.Combine(eventPath, aName + TrackExtension);
            if (File.Exists(oldFile) && !File.Exists(newFile))
            {
                File.Move(oldFile, newFile);
            }
        }

        /// <summary>
        /// Writes every track of the loaded event into its folder, each named after its trackee
        /// (a name used twice gets a number); tracks not loaded from an event are left where they are.
        /// </summary>
        public void SaveAllTracks(TrackDataList aTrackDataList)
        {
            if (aTrackDataList.EventData != null)
            {
                WriteTracks(aTrackDataList);
            }
        }

        /// <summary>
        /// Saves the loaded event: its event data and its tracks; track files of tracks no longer
        /// in the race are removed. The library tree is told.
        /// </summary>
        public void SaveEvent(TrackDataList aTrackDataList)
        {
            EventData eventData = aTrackDataList.EventData;
            SaveEventData(eventData);
            List<string> kept = WriteTracks(aTrackDataList);
            foreach (string track in Directory.GetFiles(GetEventPath(eventData), "*" + TrackExtension))
            {
                if (!kept.Contains(Path.GetFileName(track)))
                {
                    File.Delete(track);
                }
            }
            RaiseEventUpdate(eventData);
        }

        /// <summary>
        /// Writes an event's data file into its folder, making the folder when it is new.
        /// </summary>
        public static void SaveEventData(EventData aEventData)
        {
            string eventPath = GetEventPath(aEventData);
            Directory.CreateDirectory(eventPath);
            aEventData.Save(TrackLibrary.GetEventDataPath(eventPath));
        }

        /// <summary>
        /// Writes an event's data file; with aNotify the library tree is told.
        /// </summary>
        public void SaveEventData(EventData aEventData, bool aNotify)
        {
            SaveEventData(aEventData);
            if (aNotify)
            {
                RaiseEventUpdate(aEventData);
            }
        }

        /// <summary>
        /// Unlocks an event folder; false when it was not locked.
        /// </summary>
        public static bool UnlockEvent(string aEventPath)
        {
            string lockFile = Path.Combine(aEventPath, LockFileName);
            if (!File.Exists(lockFile))
            {
                return false;
            }
            File.Delete(lockFile);
            return true;
        }

        /// <summary>
        /// True when the autoplay list holds an event.
        /// </summary>
        public bool hasAutoPlayList
        {
            get { return ReadAutoPlayList().Count > 0; }
        }

        /// <summary>
        /// True when an event folder is on the autoplay list.
        /// </summary>
        public bool isEventInAutoPlayList(string aEventPath)
        {
            return ReadAutoPlayList().Contains(LibraryPath(aEventPath));
        }

        /// <summary>
        /// Renames an event folder within its month; the event data keeps its name. The library
        /// tree is told. False when the name is taken or not valid.
        /// </summary>
        internal bool RenameEvent(string aYear, string aMonth, string aEventFolder, string aNewFolder)
        {
            string oldPath = TrackLibrary.GetEventPath(aYear, aMonth, aEventFolder);
            string newPath = TrackLibrary.GetEventPath(aYear, aMonth, aNewFolder);
            if (TrackLibrary.HasInvalidChars(aNewFolder) || Directory.Exists(newPath))
            {
                return false;
            }
            bool listed = isEventInAutoPlayList(oldPath);
            // A new event (a rally before its first save) has no folder yet.
            if (Directory.Exists(oldPath))
            {
                Directory.Move(oldPath, newPath);
            }
            if (listed)
            {
                RemoveEventFromAutoPlayList(oldPath);
                AddEventToAutoPlayList(newPath);
            }
            if (EventUpdateEvent != null)
            {
                EventUpdateEvent(aYear, aMonth, aNewFolder);
            }
            return true;
        }

        /// <summary>
        /// Writes the tracks into the event's folder and returns their file names.
        /// </summary>
        private static List<string> WriteTracks(TrackDataList aTrackDataList)
        {
            string eventPath = GetEventPath(aTrackDataList.EventData);
            Directory.CreateDirectory(eventPath);
            List<string> names = new List<string>();
            for (int i = 0; i < aTrackDataList.Count; ++i)
            {
                TrackData trackData = aTrackDataList[i];
                string name = trackData.Trackee.Name + TrackExtension;
                for (int n = 2; names.Contains(name); ++n)
                {
                    name = trackData.Trackee.Name + " " + n + TrackExtension;
                }
                names.Add(name);
                new ConvertCsv(Path.Combine(eventPath, name)).ConvertFromTrackData(trackData);
            }
            return names;
        }

        /// <summary>
        /// Tells the library tree about an event's folder.
        /// </summary>
        private void RaiseEventUpdate(EventData aEventData)
        {
            if (EventUpdateEvent != null)
            {
                EventUpdateEvent(aEventData.YearContext, aEventData.MonthContext, aEventData.FullNameContext);
            }
        }

        /// <summary>
        /// An event folder's path below the library root, as the autoplay list holds it.
        /// </summary>
        private static string LibraryPath(string aEventPath)
        {
            string root = TrackLibrary.LocalTrackRoot;
            string path = Path.GetFullPath(aEventPath);
            return (path.StartsWith(root) ? path.Substring(root.Length) : path).Replace('\\', '/');
        }

        /// <summary>
        /// The autoplay list, from its file.
        /// </summary>
        private static List<string> ReadAutoPlayList()
        {
            string file = Path.Combine(TrackLibrary.LocalTrackRoot, AutoPlayFileName);
            List<string> list = new List<string>();
            if (File.Exists(file))
            {
                foreach (string line in File.ReadAllLines(file))
                {
                    if (line.Length > 0)
                    {
                        list.Add(line);
                    }
                }
            }
            return list;
        }

        /// <summary>
        /// Writes the autoplay list to its file.
        /// </summary>
        private static void WriteAutoPlayList(List<string> aList)
        {
            Directory.CreateDirectory(TrackLibrary.LocalTrackRoot);
            File.WriteAllLines(Path.Combine(TrackLibrary.LocalTrackRoot, AutoPlayFileName), aList.ToArray());
        }
    }
}
