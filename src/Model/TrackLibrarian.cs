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
        /// Creates the TrackLibrarian.
        /// </summary>
        public TrackLibrarian()
        {
        }

        /// <summary>
        /// Adds an event folder to the end of the autoplay list.
        /// </summary>
        public void AddEventToAutoPlayList(string src)
        {
            List<string> list = ReadAutoPlayList();
            if (!list.Contains(LibraryPath(src)))
            {
                list.Add(LibraryPath(src));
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
        public static string GetEventPath(EventData eventData)
        {
            return TrackLibrary.GetEventPath(eventData.YearContext, eventData.MonthContext, eventData.FullNameContext);
        }

        /// <summary>
        /// The event folder to play after the loaded event: the next one of the autoplay list that
        /// still exists, going round to the first; empty when none exists.
        /// </summary>
        public string GetNextAutoPlayEventName(TrackDataList trackDataList)
        {
            List<string> list = ReadAutoPlayList();
            int index = trackDataList.EventData == null ? -1 : list.IndexOf(LibraryPath(GetEventPath(trackDataList.EventData)));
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
        public static string[] GetTrackPaths(string yearFolder, string monthFolder, string eventFolder)
        {
            string eventPath = TrackLibrary.GetEventPath(yearFolder, monthFolder, eventFolder);
            if (!Directory.Exists(eventPath))
            {
                return new string[0];
            }
            string[] paths = Directory.GetFiles(eventPath, "*" + TrackExtension);
            Array.Sort(paths, StringComparer.Ordinal);
            return paths;
        }

        /// <summary>
        /// ImportFile.
        /// </summary>
        public Tuple<bool, string> ImportFile(string fileName, TrackDataList trackDataList)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// True when an event folder is locked against changes.
        /// </summary>
        public static bool IsEventLocked(string eventPath)
        {
            return File.Exists(Path.Combine(eventPath, LockFileName));
        }

        /// <summary>
        /// Loads an event folder into the list: its event data and every track, then analyses it.
        /// </summary>
        public void LoadEvent(TrackDataList trackDataList, string nextEvent)
        {
            trackDataList.StopNotifications();
            string eventFolder = Path.GetFileName(nextEvent);
            string monthFolder = Path.GetFileName(Path.GetDirectoryName(nextEvent));
            string yearFolder = Path.GetFileName(Path.GetDirectoryName(Path.GetDirectoryName(nextEvent)));
            string eventFile = TrackLibrary.GetEventDataPath(nextEvent);
            if (File.Exists(eventFile))
            {
                EventData eventData = new EventData(eventFile);
                eventData.SetContext(yearFolder, monthFolder, eventFolder);
                trackDataList.EventData = eventData;
            }
            foreach (string track in GetTrackPaths(yearFolder, monthFolder, eventFolder))
            {
                LoadFile(track, trackDataList, TrackSplitMode.SM_IgnoreBreaks);
            }
            if (trackDataList.Count > 0)
            {
                trackDataList.AnalyseFull();
                trackDataList.SelectFirst();
            }
            trackDataList.PlayerSettings.LoadEventPath(nextEvent);
            trackDataList.ResumeNotifications();
        }

        /// <summary>
        /// LoadFile.
        /// </summary>
        public GpsSourceType LoadFile(string gpsFile, TrackDataList trackDataList, TrackSplitMode splitMode)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Locks an event folder against changes.
        /// </summary>
        public static void LockEvent(string src)
        {
            File.WriteAllText(Path.Combine(src, LockFileName), string.Empty);
        }

        /// <summary>
        /// Adds the tracks of another event to the loaded race, moved in time so that both races
        /// start together; each overlaid trackee's name is followed by its race in brackets.
        /// </summary>
        public void OverlayEvent(TrackDataList trackDataList, string src)
        {
            EventData source = new EventData(TrackLibrary.GetEventDataPath(src));
            TimeSpan shift = trackDataList.EventData.StartTime - source.StartTime;
            trackDataList.StopNotifications();
            foreach (string track in Directory.GetFiles(src, "*" + TrackExtension))
            {
                int count = trackDataList.Count;
                LoadFile(track, trackDataList, TrackSplitMode.SM_IgnoreBreaks);
                for (int i = count; i < trackDataList.Count; ++i)
                {
                    TrackData trackData = trackDataList[i];
                    trackData.Trackee.Name = trackData.Trackee.Name + " [" + Path.GetFileName(src) + "]";
                    trackData.CurrentTrack.BackDateTrack(trackData.CurrentTrack.FirstRecord.utc + shift);
                }
            }
            trackDataList.AnalyseFull();
            trackDataList.ResumeNotifications();
        }

        /// <summary>
        /// Takes an event folder off the autoplay list.
        /// </summary>
        public void RemoveEventFromAutoPlayList(string src)
        {
            List<string> list = ReadAutoPlayList();
            if (list.Remove(LibraryPath(src)))
            {
                WriteAutoPlayList(list);
            }
        }

        /// <summary>
        /// Renames the file of a track of the loaded event after its trackee was renamed.
        /// </summary>
        public void RenameTrack(TrackDataList trackDataList, string arg1, string name)
        {
            string eventPath = GetEventPath(trackDataList.EventData);
            string oldFile = Path.Combine(eventPath, arg1 + TrackExtension);
            string newFile = Path.Combine(eventPath, name + TrackExtension);
            if (File.Exists(oldFile) && !File.Exists(newFile))
            {
                File.Move(oldFile, newFile);
            }
        }

        /// <summary>
        /// Writes every track of the loaded event into its folder, each named after its trackee;
        /// tracks not loaded from an event are left where they are.
        /// </summary>
        public void SaveAllTracks(TrackDataList trackDataList)
        {
            if (trackDataList.EventData == null)
            {
                return;
            }
            string eventPath = GetEventPath(trackDataList.EventData);
            Directory.CreateDirectory(eventPath);
            for (int i = 0; i < trackDataList.Count; ++i)
            {
                TrackData trackData = trackDataList[i];
                new ConvertCsv(Path.Combine(eventPath, trackData.Trackee.Name + TrackExtension)).ConvertFromTrackData(trackData);
            }
        }

        /// <summary>
        /// Saves the loaded event: its event data and its tracks; track files of tracks no longer
        /// in the race are removed. The library tree is told.
        /// </summary>
        public void SaveEvent(TrackDataList trackDataList)
        {
            EventData eventData = trackDataList.EventData;
            SaveEventData(eventData);
            SaveAllTracks(trackDataList);
            List<string> kept = new List<string>();
            for (int i = 0; i < trackDataList.Count; ++i)
            {
                kept.Add(trackDataList[i].Trackee.Name + TrackExtension);
            }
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
        public static void SaveEventData(EventData eventData)
        {
            string eventPath = GetEventPath(eventData);
            Directory.CreateDirectory(eventPath);
            eventData.Save(TrackLibrary.GetEventDataPath(eventPath));
        }

        /// <summary>
        /// Writes an event's data file; with aNotify the library tree is told.
        /// </summary>
        public void SaveEventData(EventData eventData, bool aNotify)
        {
            SaveEventData(eventData);
            if (aNotify)
            {
                RaiseEventUpdate(eventData);
            }
        }

        /// <summary>
        /// Unlocks an event folder; false when it was not locked.
        /// </summary>
        public static bool UnlockEvent(string src)
        {
            string lockFile = Path.Combine(src, LockFileName);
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
        public bool isEventInAutoPlayList(string eventPath)
        {
            return ReadAutoPlayList().Contains(LibraryPath(eventPath));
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
            Directory.Move(oldPath, newPath);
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
