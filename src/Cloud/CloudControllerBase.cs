/*
 * Base for cloud wizard controllers that send requests through the web cloud service and react
 * when they finish. The constructor subscribes to the service's completion event, so each
 * controller sees every finished connection. It keeps the ids it sent in Reqs to pick out its own.
 * Start must run before any reply arrives, because the handler and the dialog helpers use Form,
 * which stays null until then.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Windows.Forms;
using SelnoRa.Model;
using SelnoRa.Model.MapServer;

namespace SelnoRa.View.Cloud
{
    public abstract class CloudControllerBase
    {
        protected CloudServiceForm Form { get; private set; }
        protected WebCloudService Wcs { get; private set; }
        /// <summary>
        /// Ids of requests sent and not yet finished; the completion handler removes one as it
        /// arrives and OnCancel cancels and clears them all.
        /// </summary>
        protected List<int> Reqs { get; private set; }
        public int NumSteps { get; private set; }
        public string Title { get; private set; }

        public CloudControllerBase(int aNumSteps, string aTitle)
        {
            Form = null;
            NumSteps = aNumSteps;
            Title = aTitle;
            Wcs = WebCloudService.Instance();
            Wcs.RequestCompleteEvent += HandleRequestComplete;
            Reqs = new List<int>();
        }

        /// <summary>
        /// An id missing from Reqs belongs to another controller and is ignored; a match is removed
        /// first so it is handled once. Forbidden is only logged, any other non-OK status shows an
        /// error, and only OK reaches ReportRequestComplete.
        /// </summary>
        protected virtual void HandleRequestComplete(WebCloudConnection aWcc, object aContext)
        {
            if (Reqs.Contains(aWcc.Id))
            {
                Reqs.Remove(aWcc.Id);
                if (aWcc.StatusCode == HttpStatusCode.Forbidden)
                {
                    Form.LogResult(aWcc.Description + " failed: " + aWcc.StatusDescription);
                }
                else if (aWcc.StatusCode != HttpStatusCode.OK)
                {
                    Form.ShowError(aWcc.Description + " failed: " + aWcc.StatusDescription, null);
                }
                else
                {
                    ReportRequestComplete(aWcc, aContext);
                }
            }
        }

        protected abstract void ReportRequestComplete(WebCloudConnection aWcc, object aContext);

        /// <summary>
        /// Shows the login dialog modally only when not logged in, then returns whether a login now
        /// exists.
        /// </summary>
        protected bool LoginIfNeeded()
        {
            if (!WebServer.LoggedIn)
            {
                CloudWebForm f = new CloudWebForm(CloudWebForm.Mode.Login);
                f.ShowDialog();
                if (!WebServer.LoggedIn)
                {
                    return false;
                }
            }
            return true;
        }

        public virtual void OnCancel()
        {
            foreach (int id in Reqs)
            {
                Wcs.Cancel(id);
            }
            Reqs.Clear();
        }

        public void ShowDialogError(string aError)
        {
            Form.ShowDialogError(aError);
        }

        public void ClearDialogError()
        {
            Form.ClearDialogError();
        }

        public virtual void Start(CloudServiceForm aForm)
        {
            Form = aForm;
        }
    }
}
