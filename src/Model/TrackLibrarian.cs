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
    /// </summary>
    public class TrackLibrarian
    {
        /// <summary>
        /// Creates the TrackLibrarian.
        /// </summary>
        public TrackLibrarian()
        {
        }

        /// <summary>
        /// AddEventToAutoPlayList.
        /// </summary>
        public void AddEventToAutoPlayList(string src)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Raised: EventUpdateEvent.
        /// </summary>
        public event Action<string, string, string> EventUpdateEvent;

        /// <summary>
        /// GetEventPath.
        /// </summary>
        public static string GetEventPath(EventData eventData)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// GetNextAutoPlayEventName.
        /// </summary>
        public string GetNextAutoPlayEventName(TrackDataList trackDataList)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// GetTrackPaths.
        /// </summary>
        public static string[] GetTrackPaths(string yearFolder, string monthFolder, string eventFolder)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// ImportFile.
        /// </summary>
        public Tuple<bool, string> ImportFile(string fileName, TrackDataList trackDataList)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// IsEventLocked.
        /// </summary>
        public static bool IsEventLocked(string eventPath)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// LoadEvent.
        /// </summary>
        public void LoadEvent(TrackDataList trackDataList, string nextEvent)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// LoadFile.
        /// </summary>
        public GpsSourceType LoadFile(string gpsFile, TrackDataList trackDataList, TrackSplitMode splitMode)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// LockEvent.
        /// </summary>
        public static void LockEvent(string src)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// OverlayEvent.
        /// </summary>
        public void OverlayEvent(TrackDataList trackDataList, string src)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// RemoveEventFromAutoPlayList.
        /// </summary>
        public void RemoveEventFromAutoPlayList(string src)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// RenameTrack.
        /// </summary>
        public void RenameTrack(TrackDataList trackDataList, string arg1, string name)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// SaveAllTracks.
        /// </summary>
        public void SaveAllTracks(TrackDataList trackDataList)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// SaveEvent.
        /// </summary>
        public void SaveEvent(TrackDataList trackDataList)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// SaveEventData.
        /// </summary>
        public static void SaveEventData(EventData eventData)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// SaveEventData.
        /// </summary>
        public void SaveEventData(EventData eventData, bool arg1)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// UnlockEvent.
        /// </summary>
        public static bool UnlockEvent(string src)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// hasAutoPlayList.
        /// </summary>
        public bool hasAutoPlayList { get; set; }

        /// <summary>
        /// isEventInAutoPlayList.
        /// </summary>
        public bool isEventInAutoPlayList(string eventPath)
        {
            throw new NotImplementedException();
        }
    }
}
