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
    /// Singleton client: tracker-device subscriptions (CountTrackersScheduled).
    /// </summary>
    public class WebDeviceService
    {
        /// <summary>
        /// CountTrackersScheduled.
        /// </summary>
        public void CountTrackersScheduled(int raceId)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Instance.
        /// </summary>
        public static WebDeviceService Instance()
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Raised: RequestCompleteEvent.
        /// </summary>
        public event Action<WebCloudConnection, object> RequestCompleteEvent;
    }
}
