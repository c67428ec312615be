using System;
using System.Configuration;
using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("SelnoRa.Tests")]

namespace SelnoRa.Model
{
    /// <summary>
    /// Static state of the cloud session: the service address, whether the user is signed in, the
    /// signed-in user's profile and the tile zoom the service uses for areas. ServiceType tags each
    /// request so that the listeners of the shared completion event can tell them apart.
    /// </summary>
    public static class WebServer
    {
        /// <summary>
        /// Base address of the cloud service, ending with a slash. It is read from the
        /// "WebServer.CloudUrl" setting of App.config.
        /// </summary>
        public static string CloudUrl { get; set; } = ConfigurationManager.AppSettings["WebServer.CloudUrl"];

        /// <summary>
        /// True while a session cookie from a sign-in is held.
        /// </summary>
        public static bool LoggedIn { get; set; }

        /// <summary>
        /// Profile of the signed-in user; an empty user name means it has not been fetched.
        /// </summary>
        public static WebProfile Profile { get; set; } = new WebProfile();

        /// <summary>
        /// Zoom level of the slippy-map tiles in which the service gives and takes areas.
        /// </summary>
        public static int TileZoom { get; set; } = 14;

        /// <summary>
        /// Kind of a cloud request, given back in its completion.
        /// </summary>
        public enum ServiceType
        {
            /// <summary>UploadTrackeeSchedule</summary>
            UploadTrackeeSchedule,
            /// <summary>A raw track sent to the service.</summary>
            Send,
            /// <summary>My tracks in a time window.</summary>
            Get,
            /// <summary>Tracks in a time window and area.</summary>
            Get2,
            /// <summary>Sign-in, completed when the profile and photo are in.</summary>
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
            /// <summary>A race by id.</summary>
            LoadRace,
            /// <summary>The tracks of a device.</summary>
            DeviceTracks,
            /// <summary>Sign-out.</summary>
            Logout,
            /// <summary>The races that take a competitor schedule.</summary>
            ScheduledRaces,
            /// <summary>New fixes of a live race.</summary>
            LiveUpdate,
            /// <summary>The same request as Send: the wizard and the track list wait for it under either name.</summary>
            UploadTrack = Send,
        }
    }
}
