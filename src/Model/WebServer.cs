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
    /// Static cloud-session state: CloudUrl, LoggedIn, Profile, TileZoom; ServiceType enum tags requests.
    /// </summary>
    public static class WebServer
    {
        /// <summary>
        /// CloudUrl.
        /// </summary>
        public static string CloudUrl { get; set; }

        /// <summary>
        /// LoggedIn.
        /// </summary>
        public static bool LoggedIn { get; set; }

        /// <summary>
        /// Profile.
        /// </summary>
        public static WebProfile Profile { get; set; }

        /// <summary>
        /// TileZoom.
        /// </summary>
        public static int TileZoom { get; set; }

        /// <summary>
        /// ServiceType.
        /// </summary>
        public enum ServiceType
        {
            /// <summary>UploadTrackeeSchedule</summary>
            UploadTrackeeSchedule,
            /// <summary>Send</summary>
            Send,
            /// <summary>Get</summary>
            Get,
            /// <summary>Get2</summary>
            Get2,
            /// <summary>Login</summary>
            Login,
            /// <summary>OrcByRefNumber</summary>
            OrcByRefNumber,
            /// <summary>CountSubscribers</summary>
            CountSubscribers,
            /// <summary>Profile</summary>
            Profile,
            /// <summary>GetRegattaData</summary>
            GetRegattaData,
            /// <summary>UploadRace</summary>
            UploadRace,
            /// <summary>RaceTrackList</summary>
            RaceTrackList,
            /// <summary>UploadTrack</summary>
            UploadTrack,
        }
    }
}
