/*
 * Runs the steps for publishing a race to the cloud, using a series of panels shown in the
 * CloudServiceForm. Start logs in if needed, then opens either the regatta question (panel 1) or
 * the race details panel (panel 4). ReportResponse reacts to the current panel: it moves forward
 * or back, or queues web requests. ReportRequestComplete handles the replies to those requests:
 * the profile, the regatta list and the upload result. Regatta data, the chosen regatta id and the
 * upload parameters are kept in fields between these calls, and the parameters are also saved into
 * the track list's event data.
 */
using System;
using System.Collections.Generic;
using SelnoRa.Model;
using SelnoRa.Framework;

namespace SelnoRa.View.Cloud
{
    internal class PublishController : CloudControllerBase, ICloudServiceController
    {
        #region fields

        /// <summary>
        /// True when either of two bits is set in Register.AppCode; only then are the regatta
        /// panels offered.
        /// </summary>
        bool mCanPublishRegatta;
        TrackDataList mTrackDataList;
        string mRaceName;
        WebRegattaData mRegattaData;
        /// <summary>
        /// Regatta id sent with the upload; set to 0 when the user chooses not to publish into a
        /// regatta.
        /// </summary>
        int mRgid;
        PublishState mState;
        string mMessage;
        
        #endregion fields

        #region public static methods

        /// <summary>
        /// Returns the integer between the first '(' and the first ')' in the response, or 0 if
        /// there is no such value. For example, "Saved (123)" has '(' at 6 and ')' at 10, so
        /// Substring(7, 3) gives 123. A '(' at index 0 is rejected by the left &gt; 0 test. If the
        /// text cannot be parsed, TryParse leaves raceId at 0.
        /// </summary>
        public static int ParseRaceId(string aResponse)
        {
            int raceId = 0;

            if (aResponse != null)
            {
                int left = aResponse.IndexOf('(');
                int right = aResponse.IndexOf(')');

                if (left > 0 && right > left)
                {
                    Int32.TryParse(aResponse.Substring(left + 1, right - (left + 1)), out raceId);
                }
            }
            return raceId;
        }

        #endregion public static methods
		
		#region constructors

		public PublishController(TrackDataList aTrackDataList, string aRaceName, PublishState aState, string aMessage)
			: base(6, "Publish Race")
		{
			this.mTrackDataList = aTrackDataList;
			this.mRaceName = aRaceName;
            this.mState = aState;
            this.mMessage = aMessage;
            this.mCanPublishRegatta = (Register.AppCode & 32) != 0 || (Register.AppCode & 64) != 0;
		}
		
		#endregion constructors

		#region ICloudServiceController implementation

		public override void Start(CloudServiceForm aForm)
		{
			base.Start(aForm);
			// When a login has to happen first, this returns and the rest of Start waits until the
			// login is done.
			if (!this.LoginIfNeeded()) return;
            WebProfile profile;

            if (this.mCanPublishRegatta)
            {
                profile = WebServer.Profile;

                // An empty user name means the profile has not been loaded yet; the Profile branch
                // of ReportRequestComplete opens panel 1 once it arrives.
                if (profile.UserName == string.Empty)
                {
                    this.Form.ShowMessage("Getting user profile...", null);
                    this.Reqs.Add(Wcs.GetProfile());
                }
                else
                {
                    this.Form.NextPanel(new CloudServicePanelPublish1(this));
                }
            }
            else
            {
                // Users who cannot publish to a regatta skip straight to the race details panel,
                // with no way back to a regatta choice.
                this.Form.AdvanceProgressBar();
                CloudServicePanelPublish4 p = new CloudServicePanelPublish4(this, this.mRaceName, null);
                if (!this.mCanPublishRegatta)
                {
                    p.HideBackButton();
                }
                this.Form.NextPanel(p);
            }
		}

		protected override void ReportRequestComplete(WebCloudConnection aWcc, object aContext)
		{
			if (aWcc.ServiceType == WebServer.ServiceType.Profile) // from login to get user's profile
            {
                this.Form.NextPanel(new CloudServicePanelPublish1(this));
            }

			else if (aWcc.ServiceType == WebServer.ServiceType.GetRegattaData) // regatta data from XML containing List of objects
			{ 
                this.mRegattaData = aContext as WebRegattaData;

                // A missing reply, a null array and an empty array all count as no regattas, and
                // the user stays on an error message.
                if (this.mRegattaData == null || this.mRegattaData.regattas == null || this.mRegattaData.regattas.Length == 0) // when show data for regattas ... no regattas
                {
                    this.Form.ShowError("No regattas found", "Use the Publisher Tools in the Cloud Races Tab to create a regatta");
                }
                else
                {
                    this.Form.NextPanel(new CloudServicePanelPublish2(this, mRegattaData));
                }
            }
			
			else if (aWcc.ServiceType == WebServer.ServiceType.UploadRace)
			{
                string xml = aContext as string;

                string name = null;
                this.Form.LogResult(xml);

                // A race id is stored and saved only if it is positive and differs from the one
                // already in the upload parameters, so uploading the same race again does not
                // rewrite the event data.
                int raceId = ParseRaceId(xml);

                if (raceId > 0 && raceId != this.mTrackDataList.EventData.UploadParms.RaceId)
                {
                    this.mTrackDataList.EventData.UploadParms.RaceId = raceId;
                    TrackLibrarian.SaveEventData(this.mTrackDataList.EventData);
                    name = String.Format(" (Race ID {0}) {1}", raceId, this.mTrackDataList.EventData.UploadParms.StateName);
                }

                this.Form.ShowMessage("Upload Successful", name);
                this.Form.Done();
			}
		}

		/// <summary>
		/// Works out the step from the type of the panel on show. A false response means Back on
		/// panels 2 to 4.
		/// </summary>
		public void ReportResponse(bool aResponse)
		{
			if(this.Form.Panel is CloudServicePanelPublish1)
			{
				CloudServicePanelPublish1 p1 = this.Form.Panel as CloudServicePanelPublish1;

				if(p1.PublishRegatta)
				{
					// Regatta data is fetched once and cached, so going back to panel 1 and
					// forward again reuses it.
					if(mRegattaData == null)
					{
						this.Form.ShowMessage("Getting Regatta Information...", null);
						this.Form.AdvanceProgressBar();
						this.Reqs.Add(Wcs.GetRegattaData(0));
					}
					else
					{    
						this.Form.NextPanel(new CloudServicePanelPublish2(this, this.mRegattaData));
					}
				}
				else
				{
					this.mRgid = 0;
					this.Form.NextPanel(new CloudServicePanelPublish4(this, mRaceName, null));
				}
			}
			else if(this.Form.Panel is CloudServicePanelPublish2)
			{
				CloudServicePanelPublish2 p2 = this.Form.Panel as CloudServicePanelPublish2;

				if(aResponse)
				{
                    WebRegattaData.RegattaInfo ri = p2.SelectedRegatta;

					this.mRgid = ri.rgmeta.rgid;

					if(ri.races == null || ri.races.Length == 0)
					{
                        this.Form.NextPanel(new CloudServicePanelPublish4(this, this.mRaceName, ri));
					}
					else
					{
						// Pre-selects the first race whose name is a suffix of mRaceName, or the
						// other way round, and falls back to index 0. For example, mRaceName
						// "Spring Series Race 3" matches a regatta race named "Race 3".
						int si = 0;

						for(int i = 0; i < ri.races.Length; ++i)
						{
                            if (this.mRaceName.EndsWith(ri.races[i].name) || ri.races[i].name.EndsWith(this.mRaceName))
							{
								si = i;
								break;
							}
						}

                        this.Form.NextPanel(new CloudServicePanelPublish3(this, ri, this.mRaceName, si));
					}
				}
				else
				{
					this.Form.PrevPanel();
				}
			}
			else if(this.Form.Panel is CloudServicePanelPublish3)
			{
                CloudServicePanelPublish3 p3 = this.Form.Panel as CloudServicePanelPublish3;

				if(!aResponse)
				{
					this.Form.PrevPanel();
				}
				else if(p3.NewRace)
				{
                    this.Form.NextPanel(new CloudServicePanelPublish4(this, this.mRaceName, p3.RegattaInfo));
				}
				else
				{
					this.Form.ShowMessage("Replacing Race " + p3.SelectedRace.name + "...", null);
					// Replaces an existing race: its raceid and seq are reused, the comment is
					// empty, and locked and private are false.
					UploadRaceParms parms = new UploadRaceParms(WebClientId.Instance().ClientId, p3.SelectedRace.name, 
																"", false, false, p3.SelectedRace.raceid, this.mRgid, 
                                                                p3.SelectedRace.seq, p3.Replace, this.mState, this.mMessage);
					this.Reqs.Add(Wcs.UploadRace(this.mTrackDataList, parms));
                    // The parameters are saved into the event data as soon as the request is
                    // queued, before the upload result is known.
                    this.mTrackDataList.EventData.UploadParms = parms;
                    TrackLibrarian.SaveEventData(this.mTrackDataList.EventData);
                    LogRaceTime();
				}
			}
			else if(this.Form.Panel is CloudServicePanelPublish4)
			{
				CloudServicePanelPublish4 p4 = this.Form.Panel as CloudServicePanelPublish4;

                if (!aResponse)
                {
                    Form.PrevPanel();
                    return;
                }


                // have responses from panels 3 & 4 - upload request
				Form.ShowMessage("Uploading Race " + p4.RaceName + "...", null);
                // A race id of 0 means a new race; mRgid is 0 here unless a regatta was chosen on
                // panel 2.
                UploadRaceParms parms = new UploadRaceParms(WebClientId.Instance().ClientId, p4.RaceName, p4.Comment, p4.Locked, p4.Private, 0, 
                                                    this.mRgid, p4.SeqNumber, p4.Replace, this.mState, this.mMessage);
				Reqs.Add(Wcs.UploadRace(this.mTrackDataList, parms));
                mTrackDataList.EventData.UploadParms = parms;
                TrackLibrarian.SaveEventData(this.mTrackDataList.EventData);
                LogRaceTime();
            }
            
		}

        void LogRaceTime()
        {
            // Without event data there is no start time to log.
            if (mTrackDataList.EventData == null) return;
            DateTime t = mTrackDataList.EventData.StartLocalTime;
            Form.LogResult("Race start: " + t.ToShortTimeString() + " on " + t.ToShortDateString());
        }

        #endregion ICloudServiceController implementation
    }
}
