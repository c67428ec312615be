/*
 * Runs a wizard that fetches tracks from the cloud service. Each constructor seeds a search
 * window, and the raw-track one also seeds a location. ReportResponse steps through three panels
 * according to which panel is shown and whether Next or Back was pressed, copying that panel's
 * values into the fields. The last Next sends one search request and records its id in Reqs. The
 * base handler then passes a successful reply to ReportRequestComplete, which reports how many
 * tracks matched.
 */
using System;
using System.Windows.Forms;
using SelnoRa.Model;
using SelnoRa.Model.MapServer;

namespace SelnoRa.View.Cloud
{
    class GetTracksController : CloudControllerBase, ICloudServiceController
    {
        private TrackDataList mTdList;
        private double mLat;
        private double mLon;
        private DateTime mStartUtc;
        private TimeSpan mSpan;
        private bool mOwnerTracks = true;
        private bool mUseHoursOld = true;
        private int mNumHours = 6;

        /// <summary>
        /// Reads the selected raw track file unsplit; the centre of its bounds becomes the search
        /// location and its first-to-last point times the window, e.g. points at 10:00 and 11:30
        /// give a 1 h 30 min span with the fixed window chosen.
        /// </summary>
        public GetTracksController(TrackDataList aTdList, RawTrack aSelectedRt)
            : base(4, "Get Tracks from the SelnoRa Cloud")
        {
            mTdList = aTdList;
            ConvertCsv c = new ConvertCsv(aSelectedRt.FilePath);
            TrackData td = c.ConvertToTrackData(TrackSplitMode.NoSplit);
            Track t = td.CurrentTrack;
            TrackBounds tb = t.GetTrackBounds();
            mLat = tb.CenterLat;
            mLon = tb.CenterLon;
            mStartUtc = t[t.FirstIndex].utc;
            DateTime endUtc = t[t.LastIndex].utc;
            mSpan = endUtc - mStartUtc;
            mUseHoursOld = false;
        }

        /// <summary>
        /// No location is derived here, so mLat and mLon stay 0 unless the location panel changes
        /// them.
        /// </summary>
        public GetTracksController(TrackDataList aTdList, DateTime aStartUtc, TimeSpan aSpan)
            : base(4, "Get Tracks from the SelnoRa Cloud")
        {
            mTdList = aTdList;
            mStartUtc = aStartUtc;
            mSpan = aSpan;
            mUseHoursOld = true;
        }
        
        /// <summary>
        /// base.Start comes first because every later panel step and reply goes through Form.
        /// </summary>
        public override void Start(CloudServiceForm aForm)
        {
            base.Start(aForm);
            LoginIfNeeded();
            Form.NextPanel(new CloudServicePanelGetTracks1(this, mOwnerTracks));
        }

        #region ICloudServiceController Members

        /// <summary>
        /// Each branch reads the shown panel's values before acting, so panels opened later are
        /// built from the latest choices.
        /// </summary>
        public void ReportResponse(bool aResponse)
        {
            if (Form.Panel is CloudServicePanelGetTracks1)
            {
                CloudServicePanelGetTracks1 p = Form.Panel as CloudServicePanelGetTracks1;
                mOwnerTracks = p.OwnerTracks;
                // Own tracks skip the location panel and go straight to the time panel.
                if (aResponse && mOwnerTracks)
                {
                    Form.NextPanel(new CloudServicePanelGetTracks3(this, mUseHoursOld, mNumHours, mStartUtc, mSpan));
                }
                else if (aResponse)
                {
                    Form.NextPanel(new CloudServicePanelGetTracks2(this, mTdList, mLat, mLon));
                }
                else
                {
                    Form.PrevPanel();
                }
            }
            else if (Form.Panel is CloudServicePanelGetTracks2)
            {
                CloudServicePanelGetTracks2 p = Form.Panel as CloudServicePanelGetTracks2;
                mLat = p.Lat;
                mLon = p.Lon;
                if (aResponse)
                {
                    Form.NextPanel(new CloudServicePanelGetTracks3(this, mUseHoursOld, mNumHours, mStartUtc, mSpan));
                }
                else
                {
                    Form.PrevPanel();
                }
            }
            else if (Form.Panel is CloudServicePanelGetTracks3)
            {
                CloudServicePanelGetTracks3 p = Form.Panel as CloudServicePanelGetTracks3;
                mUseHoursOld = p.UseHoursOld;
                mNumHours = p.NumHours;
                mStartUtc = p.Utc;
                mSpan = p.Span;
                if (aResponse)
                {
                    if (mOwnerTracks)
                    {
                        // Hours-old mode searches back from now: with mNumHours 6 the window
                        // starts six hours before the current UTC time and spans six hours.
                        if (mUseHoursOld)
                        {
                            Reqs.Add(Wcs.GetMyTracks(new TrackDataList(), DateTime.UtcNow - TimeSpan.FromHours(mNumHours), TimeSpan.FromHours(mNumHours)));
                        }
                        else
                        {
                            Reqs.Add(Wcs.GetMyTracks(new TrackDataList(), mStartUtc, mSpan));
                        }
                    }
                    else
                    {
                        // Other users' tracks are searched by map tile; the centre point becomes a
                        // tile position at the server's zoom, truncated to int.
                        TilePos tp = TilePos.CreateFromLatLon(mLat, mLon, WebServer.TileZoom);
                        if (mUseHoursOld)
                        {
                            Reqs.Add(Wcs.GetTracks(new TrackDataList(), DateTime.UtcNow - TimeSpan.FromHours(mNumHours), TimeSpan.FromHours(mNumHours), (int)tp.X, (int)tp.Y, (int)3));
                        }
                        else
                        {
                            Reqs.Add(Wcs.GetTracks(new TrackDataList(), mStartUtc, mSpan, (int)tp.X, (int)tp.Y, (int)3));
                        }
                    }
                    Form.AdvanceProgressBar();
                    Form.ShowMessage("Searching for Matching Tracks ...");
                }
                else
                {
                    Form.PrevPanel();
                }
            }
        }

        #endregion

        /// <summary>
        /// Reached only for an OK reply. The count comes from the TrackDataList carried as the
        /// connection's Context; null or empty reports no match, a count of 1 uses the singular,
        /// and Done runs either way.
        /// </summary>
        protected override void ReportRequestComplete(WebCloudConnection aWcc, object aContext)
        {
            TrackDataList tdList = aWcc.Context as TrackDataList;
            if (tdList != null && tdList.Count != 0)
            {
                Form.ShowMessage("Found " + tdList.Count + " matching track" + (tdList.Count == 1 ? "" : "s"));
            }
            else
            {
                Form.ShowMessage("No matching tracks were found");
            }
            Form.Done();
        }
    }
}
