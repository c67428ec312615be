/*
 * Fetches the tracks recorded for a race from the cloud service and adds them to the loaded event,
 * optionally renaming them through a name map read from a CSV file. Start logs in and shows the
 * options panel. ReportResponse then reads the panel's choices, builds the name map, works out the
 * map area and time window from the loaded tracks, and queues a GetTracks request. When that
 * request finishes, ReportRequestComplete either replaces the event's tracks or merges in only new
 * names, then saves through the librarian. mNameMap and mReplaceExisting carry the panel's choices
 * from ReportResponse to ReportRequestComplete.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using SelnoRa.Framework;
using SelnoRa.Model;
using SelnoRa.Model.MapServer;
using SelnoRa.View;

namespace SelnoRa.View.Cloud
{
    class GetRaceTracksController : CloudControllerBase, ICloudServiceController
    {
        private TrackDataList mTdList;
        private TrackLibrarian mTrackLibrarian;
        /// <summary>
        /// Set from the panel in ReportResponse; it chooses between the replace and merge branches
        /// of ReportRequestComplete.
        /// </summary>
        private bool mReplaceExisting;

        /// <summary>
        /// Maps trimmed fetched track names to the names they get locally; when empty, no renaming
        /// happens and every fetched track is a candidate.
        /// </summary>
        private Dictionary<string, string> mNameMap = new Dictionary<string,string>();

        /// <summary>
        /// aRaceName only goes into the title passed to the base class; it is not stored.
        /// </summary>
        public GetRaceTracksController(TrackDataList aTdList, TrackLibrarian aTrackLibrarian, string aRaceName) : base(1, "Get Tracks for " + aRaceName)
        {
            mTdList = aTdList;
            mTrackLibrarian = aTrackLibrarian;
        }

        override public void Start(CloudServiceForm aForm)
        {
            base.Start(aForm);

            // When login does not succeed, the dialog is closed and no panel is shown, so nothing
            // further runs.
            if (!LoginIfNeeded())
            {
                Form.Close();
                return;
            }

            // The panel gets race id 0 when the event has no event data or no upload parameters.
            int lRaceId = 0;

            if (mTdList.EventData != null && mTdList.EventData.UploadParms != null)
            {
                lRaceId = mTdList.EventData.UploadParms.RaceId;
            }

            CloudServicePanelGetRaceTracks lPanel = new CloudServicePanelGetRaceTracks(this, lRaceId);
            Form.NextPanel(lPanel);
        }

        public void ReportResponse(bool aResponse)
        {
            CloudServicePanelGetRaceTracks lPanel = Form.Panel as CloudServicePanelGetRaceTracks;
            mReplaceExisting = lPanel.ReplaceExisting;

            // The map is rebuilt on every response, so names from an earlier run do not carry
            // over.
            mNameMap.Clear();

            // Mapping is used only when it was chosen and the two columns differ. Rows too short
            // to hold both columns, and rows with a blank cell, are skipped. A repeated source
            // name keeps the last row's target. Example: source column 0, target column 2 and row
            // ["A ", "x", " B"] map "A" to "B".
            if (lPanel.MapNames && lPanel.SourceColumn != lPanel.TargetColumn)
            {
                foreach (List<string> lLine in lPanel.CsvReader.Data)
                {
                    if (lLine.Count > Math.Max(lPanel.SourceColumn, lPanel.TargetColumn))
                    {
                        string lSource = lLine[lPanel.SourceColumn].Trim();
                        string lTarget = lLine[lPanel.TargetColumn].Trim();

                        if (!String.IsNullOrEmpty(lSource) && !String.IsNullOrEmpty(lTarget))
                        {
                            mNameMap[lSource] = lTarget;
                        }
                    }
                }
            }

            Form.ShowMessage("Looking For Matching Tracks...");

            EventData lEventData = mTdList.EventData;

            TrackBounds lTrackBounds = new TrackBounds();
            lTrackBounds.Initialize();
            lTrackBounds.AddTdList(mTdList);

            // The bounds of all loaded tracks become tile positions at the server's tile zoom. The
            // centre is the truncated mean of the corner tiles, and the zoom level is one more
            // than the larger tile-index span: XIndex 10 to 13 and YIndex 5 to 6 give 1 + max(1,
            // 3) = 4.
            TilePos lMinTile = TilePos.CreateFromLatLon(lTrackBounds.MinLat, lTrackBounds.MinLon, WebServer.TileZoom);
            TilePos lMaxTile = TilePos.CreateFromLatLon(lTrackBounds.MaxLat, lTrackBounds.MaxLon, WebServer.TileZoom);

            int lXlatLon = (int)((lMinTile.X + lMaxTile.X) / 2.0);             // average longitude
            int lYlatLat = (int)((lMinTile.Y + lMaxTile.Y) / 2.0);             // average latitude
            int lZoomLevel = 1 + (int) Math.Max(Math.Abs(lMaxTile.YIndex - lMinTile.YIndex)
                                              , Math.Abs(lMaxTile.XIndex - lMinTile.XIndex));

            // This empty list is handed to GetTracks; ReportRequestComplete reads the fetched
            // tracks from the connection's Context.
            TrackDataList lTdList = new TrackDataList();

            if (lEventData != null)
            {
                // The window opens earlier than the start by the prior trim, and its length adds
                // both trims: start 10:00, span 2 h and trims of 15 and 30 minutes give 09:45 for
                // 2 h 45 min, ending 12:30.
                TimeSpan lStart = TimeSpan.FromMinutes(lEventData.TrimMinutesPriorStart);
                TimeSpan lFinish = TimeSpan.FromMinutes(lEventData.TrimMinutesAfterFinish);

                Reqs.Add(Wcs.GetTracks(lTdList, lEventData.StartTime - lStart, lEventData.Span + lStart + lFinish, lXlatLon, lYlatLat, lZoomLevel));
            }
            else
            {
                // With no event data the window runs from the earliest first fix to the latest last
                // fix of the loaded tracks. If no track has data, min stays at now and max at the
                // 2001 seed, so the span is negative.
                DateTime lMinTime = DateTime.UtcNow;
                DateTime lMaxTime = new DateTime(2001, 1, 1);

                // Tracks without a current track are ignored; every other track contributes the
                // times of its first and last fix.
                for (int i = 0; i < mTdList.Count; i++)
                {
                    Track lTrack = mTdList[i].CurrentTrack;

                    if (lTrack != null)
                    {
                        DateTime lTime = lTrack[lTrack.FirstIndex].utc;
                        if (lTime < lMinTime) lMinTime = lTime;
                        lTime = lTrack[lTrack.LastIndex].utc;
                        if (lTime > lMaxTime) lMaxTime = lTime;
                    }
                }

                Reqs.Add(Wcs.GetTracks(lTdList, lMinTime, lMaxTime - lMinTime, lXlatLon, lYlatLat, lZoomLevel));
            }
        }

        protected override void ReportRequestComplete(WebCloudConnection aWcc, object aContext)
        {
            TrackDataList lTdList = aWcc.Context as TrackDataList;

            // Counts only tracks actually added, for the result message.
            int lTrackCount = 0;

            // Replacing with a name map that matches none of the tracks would leave an empty race.
            if (lTdList.Count == 0 || (mReplaceExisting && mNameMap.Count > 0 && !AnyMappedName(lTdList)))
            {
                Form.ShowMessage("No matching tracks were found");
            }
            else if (mReplaceExisting)
            {
                EventData lEventData = mTdList.EventData;

                // The race id falls back to 0 when the event has no upload parameters.
                int lRaceId = lEventData.UploadParms != null ? lEventData.UploadParms.RaceId : 0;

                // also clears mTdList.EventData
                mTdList.Clear(lRaceId, "");

                // Puts back the event data saved before Clear, so the rebuilt list keeps it.
                mTdList.EventData = lEventData;

                for (int i = 0; i < lTdList.Count; i++)
                {
                    TrackData lTrackData = lTdList[i];

                    // With a name map, only fetched tracks whose name is a key are kept, renamed
                    // to the mapped target; without one, every fetched track is added. The log
                    // shows the fetched name and then the new moniker.
                    if (mNameMap.Count > 0)
                    {
                        string lName = lTrackData.Trackee.Name;

                        if (mNameMap.ContainsKey(lName))
                        {
                            lTrackData.Trackee.Name = mNameMap[lName];
                            mTdList.Add(lTrackData);
                            Form.LogResult("Added track: " + lName + " -> " + lTrackData.Trackee.Moniker);
                            lTrackCount++;
                        }
                    }
                    else
                    {
                        mTdList.Add(lTrackData);
                        Form.LogResult("Added track: " + lTrackData.Trackee.Moniker);
                        lTrackCount++;
                    }
                }

                // Adds the plural s for any count but one, including zero.
                string lMsg = lTrackCount == 1 ? "" : "s";
                Form.ShowMessage("Added " + lTrackCount + " matching track" + lMsg);

                // The stored event is deleted from the library before SaveEvent writes the rebuilt
                // list.
                string lOldPath = TrackLibrarian.GetEventPath(lEventData);
                TrackLibrary.DeleteEvent(lOldPath);
                mTrackLibrarian.SaveEvent(mTdList);
            }
            else
            {
                // Names already in the event are captured before any track is added; fetched
                // tracks are checked only against this snapshot.
                List<string> lNames = new List<string>();

                for (int i = 0; i < mTdList.Count; i++)
                {
                    lNames.Add(mTdList[i].Trackee.Name);
                }

                for (int i = 0; i < lTdList.Count; i++)
                {
                    TrackData lTrackData = lTdList[i];
                    Trackee lTrackee = lTrackData.Trackee;

                    // With a map, fetched tracks whose name is not a key are skipped, and a mapped
                    // track is added only if its new name is not already in the event. Without a
                    // map, a fetched track is added only if its own name is not already present.
                    if (mNameMap.Count > 0)
                    {
                        string lName = lTrackee.Name;

                        if (mNameMap.ContainsKey(lName))
                        {
                            string lNewName = mNameMap[lName];

                            if (!lNames.Contains(lNewName))
                            {
                                lTrackData.Trackee.Name = lNewName;
                                mTdList.Add(lTrackData);
                                Form.LogResult("Added new track: " + lName + " -> " + lTrackData.Trackee.Moniker);
                                lTrackCount++;
                            }
                        }
                    }
                    else if (!lNames.Contains(lTrackee.Name))
                    {
                        mTdList.Add(lTrackData);
                        Form.LogResult("Added new track: " + lTrackee.Moniker);
                        lTrackCount++;
                    }
                }

                // The whole list is analysed again even when nothing was added.
                mTdList.AnalyseFull();

                // Tracks are saved only when at least one was added.
                if (lTrackCount == 0)
                {
                    Form.ShowMessage("No new matching tracks were found");
                }
                else
                {
                    string lMsg = lTrackCount == 1 ? "" : "s";
                    Form.ShowMessage("Added " + lTrackCount + " new matching track" + lMsg);
                    mTrackLibrarian.SaveAllTracks(mTdList);
                }
            }

            // Every branch, including the no-match message, ends by marking the dialog done.
            Form.Done();
        }

        /// <summary>
        /// Returns true at the first fetched track whose name is a map key, and false for an empty
        /// list or when none match.
        /// </summary>
        private bool AnyMappedName(TrackDataList aTdList)
        {
            for (int i = 0; i < aTdList.Count; i++)
            {
                if (mNameMap.ContainsKey(aTdList[i].Trackee.Name)) return true;
            }
            return false;
        }
    }
}
