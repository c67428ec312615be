/*
 * Loads one race from the cloud behind a progress form: the constructor queues a single LoadRace
 * request, Start shows a loading message and advances the progress bar, and completion either
 * closes the form or reports an error.
 */
namespace SelnoRa.View.Cloud
{
    using System;
    using System.Windows.Forms;

    using SelnoRa.Framework;
    using SelnoRa.Model;

    public class ViewRaceController : CloudControllerBase, ICloudServiceController
    {
        string mRaceName;
        TrackDataList mTdList;

        public ViewRaceController(TrackDataList aTdList, int aRaceId, string aRaceName) : base(1, "Loading Race from Cloud")
        {
            mRaceName = aRaceName;
            mTdList = aTdList;
            Reqs.Add(Wcs.LoadRace(aTdList, aRaceId, aRaceName));
        }

       
        /// <summary>
        /// A string context carries the error text; any other context counts as success.
        /// </summary>
        protected override void ReportRequestComplete(WebCloudConnection aWcc, Object aContext)
        {
            if (aContext is string)
            {
                // Error
                Form.ShowError("View failed: " + (string)aContext);
            }
            else
            {
                Form.Close();
            }
        }

        public override void Start(CloudServiceForm aForm)
        {
            base.Start(aForm);

            Form.ShowMessage("Loading " + mRaceName + "...");
            Form.AdvanceProgressBar();
        }

        public void ReportResponse(bool aResponse)
        {
        }

    }
}
