using System;
using System.Net;
using System.Xml.Linq;

namespace SelnoRa.Model
{
    /// <summary>
    /// Looks up ORC handicap certificates on the cloud service by reference number.
    /// </summary>
    public class WebOrcService
    {
        /// <summary>
        /// Looks up a certificate; completes as OrcByRefNumber with a TrackeeOrcData, or with the
        /// reason as a string when the service could not answer.
        /// </summary>
        public void GetDataByRefNumber(string aReference)
        {
            WebCloudConnection wcc = new WebCloudConnection(0, WebServer.ServiceType.OrcByRefNumber, "ORC lookup " + aReference, null);
            WebCloudService.RunInBackground(delegate { wcc.Run("service/orc?ref=" + Uri.EscapeDataString(aReference), null); },
                delegate
                {
                    if (wcc.StatusCode == HttpStatusCode.OK)
                        wcc.Context = new TrackeeOrcData(XElement.Parse(wcc.ResponseText));
                    else
                        wcc.Context = wcc.StatusDescription;
                    if (RequestCompleteEvent != null) RequestCompleteEvent(wcc, wcc.Context);
                });
        }

        /// <summary>
        /// Raised on the window's thread when a lookup has completed.
        /// </summary>
        public event Action<WebCloudConnection, object> RequestCompleteEvent;
    }
}
