using System;
using System.Net;

namespace SelnoRa.Model
{
    /// <summary>
    /// Asks the cloud service about the tracking devices scheduled for a published race.
    /// </summary>
    public class WebDeviceService
    {
        static WebDeviceService sInstance;

        /// <summary>
        /// The one device service of the process.
        /// </summary>
        public static WebDeviceService Instance()
        {
            if (sInstance == null) sInstance = new WebDeviceService();
            return sInstance;
        }

        /// <summary>
        /// Counts the trackers scheduled for a race; completes as CountSubscribers with the count
        /// (an int) as context, or null when the service could not answer.
        /// </summary>
        public void CountTrackersScheduled(int aRaceId)
        {
            WebCloudConnection wcc = new WebCloudConnection(0, WebServer.ServiceType.CountSubscribers, "Count trackers", null);
            WebCloudService.RunInBackground(delegate { wcc.Run("service/schedule/count/" + aRaceId, null); },
                delegate
                {
                    int count;
                    if (wcc.StatusCode == HttpStatusCode.OK && int.TryParse(wcc.ResponseText, out count)) wcc.Context = count;
                    if (RequestCompleteEvent != null) RequestCompleteEvent(wcc, wcc.Context);
                });
        }

        /// <summary>
        /// Raised on the window's thread when a count has completed.
        /// </summary>
        public event Action<WebCloudConnection, object> RequestCompleteEvent;
    }
}
