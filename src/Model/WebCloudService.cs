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
    /// Singleton async client of the program's cloud service (HTTP): login/profile, upload/download tracks and races, regatta data, trackee schedules; completion via RequestCompleteEvent.
    /// </summary>
    public class WebCloudService
    {
        /// <summary>
        /// Cancel.
        /// </summary>
        public void Cancel(int id)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// GetDeviceTracks.
        /// </summary>
        public void GetDeviceTracks(TrackDataList trackDataList, string deviceId)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// GetMatchingRaces.
        /// </summary>
        public int GetMatchingRaces(IList<RawTrack> rawTracks)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// GetMyTracks.
        /// </summary>
        public int GetMyTracks(TrackDataList trackDataList, DateTime arg1, TimeSpan arg2)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// GetProfile.
        /// </summary>
        public int GetProfile()
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// GetRegattaData.
        /// </summary>
        public int GetRegattaData(int arg0)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// GetTracks.
        /// </summary>
        public int GetTracks(TrackDataList tdList, DateTime start, TimeSpan finish, int xlatLon, int ylatLat, int zoomLevel)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Instance.
        /// </summary>
        public static WebCloudService Instance()
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// LoadRace.
        /// </summary>
        public int LoadRace(TrackDataList tdList, int raceId, string raceName)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Logout.
        /// </summary>
        public void Logout()
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Raised: RequestCompleteEvent.
        /// </summary>
        public event WebCloudService.RequestComplete RequestCompleteEvent;

        /// <summary>
        /// UploadRace.
        /// </summary>
        public int UploadRace(TrackDataList raceOnlyList, UploadRaceParms parms)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// UploadTrack.
        /// </summary>
        public int UploadTrack(RawTrack arg0, bool arg1, int[] arg2)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// UploadTrackeeSchedule.
        /// </summary>
        public int UploadTrackeeSchedule(int aRaceId, WebCloudService.UploadTrackeeScheduleAction aAction, string aJson)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// RequestComplete.
        /// </summary>
        public delegate void RequestComplete(SelnoRa.Model.WebCloudConnection aWcc, object aContext);

        /// <summary>
        /// UploadTrackeeScheduleAction.
        /// </summary>
        public enum UploadTrackeeScheduleAction
        {
            /// <summary>Update</summary>
            Update,
        }
    }
}
