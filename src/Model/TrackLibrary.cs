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
    /// Static helpers for the on-disk library layout (year/month/event folders, paths, invalid chars, delete).
    /// </summary>
    public static class TrackLibrary
    {
        /// <summary>
        /// BackupDir.
        /// </summary>
        public static string BackupDir { get; set; }

        /// <summary>
        /// CreateEventPath.
        /// </summary>
        public static string CreateEventPath(DateTime eventStart, string eventName)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// DeleteEvent.
        /// </summary>
        public static void DeleteEvent(string oldPath)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// DeleteEvent.
        /// </summary>
        public static void DeleteEvent(string year, string month, string eventName)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// DeleteTrack.
        /// </summary>
        public static void DeleteTrack(string trackName)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// EventFolders.
        /// </summary>
        public static string[] EventFolders(string yearFolder, string monthFolder)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// EventPrefix.
        /// </summary>
        public static string EventPrefix(DateTime aEventStart)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// GetEventDataPath.
        /// </summary>
        public static string GetEventDataPath(string eventPath)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// GetEventDataPath.
        /// </summary>
        public static string GetEventDataPath(string year, string month, string eventName)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// GetEventPath.
        /// </summary>
        public static string GetEventPath(string yearFolder, string monthFolder, string eventFolder)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// HasInvalidChars.
        /// </summary>
        public static bool HasInvalidChars(string name)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// ListInvalidChars.
        /// </summary>
        public static string ListInvalidChars()
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// LoadedTrackPath.
        /// </summary>
        public static string LoadedTrackPath(DateTime firstTime, string name)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// LocalTrackRoot.
        /// </summary>
        public static string LocalTrackRoot { get; set; }

        /// <summary>
        /// RootFolders.
        /// </summary>
        public static string[] RootFolders()
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// SecondaryFolders.
        /// </summary>
        public static string[] SecondaryFolders(string yearFolder)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// ValidateCandidateEventName.
        /// </summary>
        public static string ValidateCandidateEventName(DateTime eventStart, string arg1)
        {
            throw new NotImplementedException();
        }
    }
}
