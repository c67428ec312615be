/*
 * Uploads raw tracks to the cloud and offers to attach each one to matching races the server
 * suggests. Start asks for the races that match, and ProcessNextStep then handles one step per
 * call: it asks about the next race, asks about visibility for unmatched tracks, or queues the
 * uploads. ReportResponse records each answer and calls ProcessNextStep again, so the steps
 * advance one panel answer at a time. mRaceIds is indexed in line with mRawTracks and collects the
 * race ids each track will be uploaded with.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SelnoRa.Model;
using SelnoRa.Model.MapServer;
using static SelnoRa.Model.WebCloudService;
using SelnoRa.Framework;
using System.Collections;

namespace SelnoRa.View.Cloud
{
    public class TrackUploadController : CloudControllerBase, ICloudServiceController
    {
        #region fields

        IList<RawTrack> mRawTracks;
        TrackDataList mTdList;
        MatchingRaces mMatchingRaces;
        int mMatchingRacesIndex;
        bool mPrivate;
        bool mAskedPrivate;
        /// <summary>
        /// One array of race ids per raw track, at the same index; an empty array means the track
        /// is not matched to any race.
        /// </summary>
        List<int[]> mRaceIds = new List<int[]>();

        #endregion fields

        #region public methods

        public TrackUploadController(IList<RawTrack> aRawTracks, TrackDataList aTdList)
            : base(3 + aRawTracks.Count, "Send Tracks to the SelnoRa Cloud")
        {
            mRawTracks = aRawTracks;
            mTdList = aTdList;

            foreach (RawTrack rt in mRawTracks)
            {
                mRaceIds.Add(new int[0]);
            }
        }

        #endregion public methods

        #region ICloudServiceController implementation

        public override void Start(CloudServiceForm aForm)
        {
            base.Start(aForm);
            if (!LoginIfNeeded()) return; // logging in ... further processing delayed until we login

            // Calls OnCancel on requests still outstanding before a new lookup is queued.
            if(this.Reqs.Count != 0)
            {
                this.OnCancel();
            }

            Form.ShowMessage("Looking for Matching Races...", null);
            this.Reqs.Add(Wcs.GetMatchingRaces(mRawTracks));
        }

        protected override void ReportRequestComplete(WebCloudConnection aWcc, object aContext)
        {
            if (aWcc.ServiceType == WebServer.ServiceType.RaceTrackList) // matching races
            {
                this.Form.AdvanceProgressBar();
                this.mMatchingRaces = aContext as MatchingRaces;
                // A null reply is logged, and ProcessNextStep still runs, so the flow goes
                // straight to the visibility question and the uploads.
                if (this.mMatchingRaces == null) this.Form.LogResult("No matching races found");
                ProcessNextStep();
            }
            else if (aWcc.ServiceType == WebServer.ServiceType.UploadTrack)
            {
                Form.LogResult(aWcc.Description + " - DONE");
                Form.AdvanceProgressBar();
                // The form closes once the list of pending requests is empty.
                if (this.Reqs.Count == 0) this.Form.Close();
            }
        }

        public void ReportResponse(bool aResponse)
        {
            this.Form.ClearPanel();

            if (this.mAskedPrivate)
            {
                // The first button (Public) answers true, so a false answer makes the tracks
                // friends-only.
                this.mPrivate = !aResponse;
                if (this.mPrivate)
                {
                    this.Form.LogResult("Tracks will be accessible to friends only");
                }
                else
                {
                    this.Form.LogResult("Tracks will have public access");
                }
            }

            else
            {
                // Otherwise the answer is about the race at mMatchingRacesIndex.
                MatchingRaces.RaceMeta race = mMatchingRaces.races[mMatchingRacesIndex];


                if (aResponse) // add to race
                {
                    foreach (string trackName in race.tracks)
                    {
                        // Race track names are matched to raw tracks by exact name, and every raw
                        // track with that name gets the race id. Duplicate ids are skipped.
                        for (int i = 0; i < mRawTracks.Count; ++i)
                        {
                            string name = mRawTracks[i].Name;
                            if (name == trackName)
                            {
                                this.Form.LogResult("Will add track " + trackName + " to race " + race.name);
                                int[] raceIds = mRaceIds[i];

                                if (raceIds == null)
                                {
                                    mRaceIds[i] = new int[] { race.raceid };
                                }

                                else if (!raceIds.Contains<int>(race.raceid)) // add new raceid for this track to the end of array
                                {
                                    int[] newRaceIds = new int[raceIds.Length + 1];
                                    Array.Copy(raceIds, newRaceIds, raceIds.Length);
                                    newRaceIds[raceIds.Length] = race.raceid;
                                    mRaceIds[i] = newRaceIds;
                                }
                            }
                        }
                    }
                }

                // The progress bar advances once, when the last matching race has been answered.
                if (++mMatchingRacesIndex == mMatchingRaces.races.Length) this.Form.AdvanceProgressBar();
            }

            ProcessNextStep();
        }

        #endregion ICloudServiceController implementation

        #region private methods

        /// <summary>
        /// Runs the next step, in this order: ask about the remaining matching races, then ask
        /// about visibility once if any track is unmatched, then queue every upload. It recurses
        /// past races that have no candidate tracks left after the bounds filter.
        /// </summary>
        void ProcessNextStep()
        {
            // see if there are races still to ask about
            if (mMatchingRaces != null && mMatchingRacesIndex < mMatchingRaces.races.Length)
            {
                MatchingRaces.RaceMeta race = mMatchingRaces.races[mMatchingRacesIndex];

                // remove all that don't match the boundaries
                int firstGood = race.tracks.Length - 1;
                // Walks backwards so that removing an entry does not shift indexes still to be
                // visited. For example, if B is rejected from [A, B, C] at index 1, A is copied,
                // then C goes to index 1 of a two-element array.
                for (; firstGood >= 0; --firstGood)
                {
                    string trkname = race.tracks[firstGood];
                    RawTrack raw = this.mRawTracks.FirstOrDefault(R => R.Name == trkname);
                    // A track is dropped if no raw track has its name, or if none of its sampled
                    // points lies inside the race's tile rectangle.
                    if (raw == null || !InBounds(raw, race.mintilex, race.maxtilex, race.mintiley, race.maxtiley))
                    {
                        if (race.tracks.Length == 1)
                            race.tracks = new string[0];
                        else
                        {
                            string[] t = new string[race.tracks.Length - 1];
                            Array.Copy(race.tracks, t, firstGood);
                            Array.Copy(race.tracks, firstGood + 1, t, firstGood, t.Length - firstGood);
                            race.tracks = t;
                        }
                    }
                }

                if (race.tracks.Length == 0)
                {
                    ++this.mMatchingRacesIndex;
                    this.ProcessNextStep();
                }
                else
                {
                    List<string> chunks = new List<string>();
                    int cnt = 0;
                    foreach (string trkname in race.tracks)
                    {
                        // Puts three names on each line of the description; five tracks give "A B
                        // C" and "D E".
                        if (cnt%3 == 0) // add as new chunk
                            chunks.Add(trkname);
                        else
                            chunks[chunks.Count-1] = chunks[chunks.Count-1] + " " + trkname;
                        ++cnt;
                    }

                    string prompt = "Add this track to the race?";
                    if (race.tracks.Length > 1) 
                        prompt = "Add these tracks to the race?";

                    string d = "Candidate tracks:" + "\n" + chunks.Aggregate((string a, string b) => a + "\n" + b);

                    // QuestionPanel creates and shows the panel the first time; later calls reuse
                    // the panel already on screen.
                    QuestionPanel.AskQuestion("Found matching race: " + race.name, d, prompt, "Add to Race", "Don't Add");
                    this.Form.ShowPanel();
                    return;
                }
            }

            else if(!mAskedPrivate && GetNonMatchedTracks().Count != 0) // there are tracks that were not matched to races, ask about visibility
            {
                // The wording depends on the case: one track in total, every track unmatched,
                // exactly one unmatched, or several unmatched.
                if (mRawTracks.Count == 1)
                {
                    this.QuestionPanel.AskQuestion("Specify access to your track",
                        "If Public, anyone can access your track,\notherwise only friends can find your track",
                        "Specify access:", "Public", "Friends Only");
                }
                else if (mRawTracks.Count == GetNonMatchedTracks().Count)
                {
                    this.QuestionPanel.AskQuestion("Specify access to your tracks",
                        "If Public, anyone can access your tracks,\notherwise only friends can find your tracks",
                        "Specify access:", "Public", "Friends Only");
                }
                else if (GetNonMatchedTracks().Count == 1)
                {
                    this.QuestionPanel.AskQuestion("Specify access for track not added to a race",
                        "Track " + GetNonMatchedTracks()[0].Name + " is not added to a race\nIf Public, anyone can access this track,\notherwise only friends can find this track",
                        "Specify access:", "Public", "Friends Only");

                }
                else
                {
                    this.QuestionPanel.AskQuestion("Specify access for tracks not added to a race",
                        "Some tracks were not added to a race\nIf Public, anyone can access these tracks,\notherwise only friends can find these tracks.",
                        "Specify access:", "Public", "Friends Only");
                }
                this.Form.ShowPanel();
                this.mAskedPrivate = true;
            }
            else // upload without a race
            {
                this.Form.ShowMessage("Uploading Tracks...", null);

                for (int i = 0; i < this.mRawTracks.Count; ++i)
                {
                    this.Form.LogResult("Uploading track: " + this.mRawTracks[i].Name);
                    // Every track is uploaded with the same visibility flag, even a track that was
                    // added to a race.
                    int reqid = Wcs.UploadTrack(this.mRawTracks[i], this.mPrivate, this.mRaceIds[i]);
                    // A request id of 0 shows an error and stops queuing the later tracks; the
                    // ones already queued stay in Reqs.
                    if (reqid == 0)
                    {
                        Form.ShowError("Unable to process raw track: " + this.mRawTracks[i].Name, null);
                        break;
                    }
                    Reqs.Add(reqid);
                }
                
                this.Form.AdvanceProgressBar();
            }
        }

        #endregion private methods



        #region private properties

		/// <summary>
		/// Returns the question panel on show, or creates one and moves the form to it if another
		/// panel is on show.
		/// </summary>
		CloudServicePanelQuestion QuestionPanel
		{
			get 
			{
				CloudServicePanelQuestion panel = this.Form.Panel as CloudServicePanelQuestion;

                if (panel == null) // first time
                {
                    panel = new CloudServicePanelQuestion(this);
                    this.Form.NextPanel(panel);
                }

				return panel; 
			}
		}

        #endregion private properties

        #region private helper methods

        /// <summary>
        /// Collects the raw tracks whose race-id array is empty, using the shared index.
        /// </summary>
        IList<RawTrack> GetNonMatchedTracks()
        {
            List<RawTrack> ret = new List<RawTrack>();
            for (int i = 0; i < mRaceIds.Count; i++)
            {
                if (mRaceIds[i].Length == 0) ret.Add(this.mRawTracks[i]);
            }
            return ret;
        }

        /// <summary>
        /// Converts the track's CSV file, then samples about eleven points across its index range
        /// and returns true at the first one whose tile indexes at WebServer.TileZoom fall inside
        /// the inclusive bounds. For example, indexes 0 to 105 give a step of 10 and samples 0, 10,
        /// ..., 100. A failed conversion or an empty track returns false.
        /// </summary>
        bool InBounds(RawTrack aRawTrack, int aMinTilex, int aMaxTilex, int aMinTiley, int aMaxTiley)
        {
            ConvertCsv conv = new ConvertCsv(aRawTrack.FilePath);

            TrackData td = conv.ConvertToTrackData(TrackSplitMode.Natural);

            if (td == null) return false;

            Track track = td.CurrentTrack;

            if (track == null || track.Count == 0) return false;

            int decimate = (track.LastIndex - track.FirstIndex) / 10;

            // Spans shorter than 10 points would give a step of 0, so the step is at least 1.
            if (decimate < 1) decimate = 1;

            for (int i = track.FirstIndex; i <= track.LastIndex; i += decimate)
            {
                TilePos p = TilePos.CreateFromLatLon(track[i].lat, track[i].lon, SelnoRa.Model.WebServer.TileZoom);
                int tilex = (int)p.XIndex;
                int tiley = (int)p.YIndex;

                if (tilex >= aMinTilex && tilex <= aMaxTilex && tiley >= aMinTiley && tiley <= aMaxTiley)
                {
                    return true;
                }
            }
            return false;
        }

        #endregion private helper methods
    }
}
