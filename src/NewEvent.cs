/*
 * Dialog that gathers a name, a start time and optionally a landmark position for a new race. The
 * first constructor either takes the date from a recorded track and suggests a name from that
 * day's existing event folders, or, with no track, lets the user pick the date and a landmark. The
 * second sets up a race that copies another race's course, with a user-picked date and no
 * landmark. Create is enabled only when the name is non-empty and a date has been set. On Create
 * the name is checked through TrackLibrary, and the dialog stays open when the check returns an
 * empty name.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using SelnoRa.Framework;
using SelnoRa.Model;

namespace SelnoRa.View
{
    public partial class NewEvent : TTForm
    {
        /// <summary>
        /// Only decides whether EventStart drops seconds.
        /// </summary>
        EventData.EventType mEventType;
        TrackData mTrackData;
        /// <summary>
        /// Null until a landmark is picked; Lat and Lon then report 0.
        /// </summary>
        LatLon mLatLon;
        /// <summary>
        /// Create needs this. It is true at once when a track supplies the date; otherwise the
        /// picker value must change first.
        /// </summary>
        bool mbDateSet;

        public NewEvent(TrackData aTrackData, LandMarks aLandMarks, string aHeadingText, EventData.EventType aEventType)
        {
            InitializeComponent();
            lbNewEvent.Text = aHeadingText;
            mTrackData = aTrackData;
            mEventType = aEventType;

            dtEventDate.CustomFormat = (aEventType == EventData.EventType.NAV_RALLY) ? "HH:mm, dddd dd MMM yyyy" : "dd MMM yyyy HH:mm:ss";
            if (mTrackData != null)
            {
                // The track's start time is fixed, so the picker is locked and the date counts as
                // set.
                dtEventDate.Value = mTrackData.CurrentTrack.StartTimeUtc;
                dtEventDate.Enabled = false;
                mbDateSet = true;
                lbLandmark.Visible = false;
                cmbLandmark.Enabled = false;
                cmbLandmark.Visible = false;

                DateTime eventLocal = mTrackData.CurrentTrack.StartTimeUtc.ToLocalTime();
                String[] eventFolders = TrackLibrary.EventFolders(eventLocal.ToString("yyyy"), eventLocal.ToString("MMM"));
                // Day prefix such as "Sat5" for Saturday the 5th; "%d" gives the day without a
                // leading zero. Where several folders match, the last one wins.
                String eventLocalString = eventLocal.ToString("ddd%d");
                String eventPath = String.Empty;
                foreach (String userPath in eventFolders)
                {
                    if (eventLocalString == userPath.Substring(0, eventLocalString.Length))
                    {
                        eventPath = userPath;
                    }
                }
                if (!String.IsNullOrEmpty(eventPath))
                {
                    String nextEventName = EventData.NextEventName(eventPath);
                    // Removes the day prefix and the one character after it, so a result of "Sat5
                    // Race 3" leaves "Race 3".
                    nextEventName = nextEventName.Substring(eventLocalString.Length + 1);
                    tbEventName.Text = nextEventName;
                    // Enabled directly because the name-changed handler is only attached further
                    // down, so setting Text here does not run it.
                    btCreateEvent.Enabled = true;
                }
            }
            else
            {
                dtEventDate.ValueChanged += new EventHandler(this.HandleEventDateChanged);
                List<ILandMark> landmarkList = aLandMarks.SortedLandmarks;
                cmbLandmark.Items.AddRange(landmarkList.ToArray());
            }

            // Setting Lines below raises this event, which re-checks whether Create is enabled.
            tbNewEvent.TextChanged += new EventHandler(this.HandleEventNameTextChanged);
            if (aEventType == EventData.EventType.NAV_RALLY)
            {
                lbNameExample.Text = "E.g: SYC Cup";
                tbNewEvent.Lines = new string[] {
                    "To create a new Navigation Rally race, specify:",
                    " 1. A unique name for your rally event.",
                    " 2. The date and time at which it will be held.",
                    " 3. A nearby landmark to locate the event.",
                    "Then click Create Race." };
            }

            tbEventName.TextChanged += new EventHandler(this.HandleEventNameTextChanged);

            btCreateEvent.Click += new EventHandler(this.HandleCreateEvent);
            btCancelEvent.Click += new EventHandler(this.HandleCancelEvent);
        }

        public NewEvent(string aHeadingText, string aSourceEventName, EventData aSourceEvent)
        {
            InitializeComponent();
            lbNewEvent.Text = aHeadingText;
            mTrackData = null;
            lbLandmark.Visible = false;
            cmbLandmark.Enabled = false;
            cmbLandmark.Visible = false;

            dtEventDate.CustomFormat = (aSourceEvent.Type == EventData.EventType.NAV_RALLY) ? "HH:mm, dddd dd MMM yyyy" : "dd MMM yyyy HH:mm:ss";
            tbNewEvent.Lines = new string[] {
                    "Create a new race by copying the course from race",
                    aSourceEventName };

            tbNewEvent.TextChanged += new EventHandler(this.HandleEventNameTextChanged);
            tbEventName.TextChanged += new EventHandler(this.HandleEventNameTextChanged);
            dtEventDate.ValueChanged += new EventHandler(this.HandleEventDateChanged);

            btCreateEvent.Click += new EventHandler(this.HandleCreateEvent);
            btCancelEvent.Click += new EventHandler(this.HandleCancelEvent);
        }

        public String EventName { get { return tbEventName.Text; } }
        public DateTime EventStart
        {
            get
            {
                DateTime   dateTime = dtEventDate.Value;
                // Nav rally times are whole minutes, so 14:30:45.5 becomes 14:30:00.
                if (mEventType == EventData.EventType.NAV_RALLY && dateTime.Ticks % TimeSpan.TicksPerMinute != 0)
                {
                    dateTime = dateTime - new TimeSpan(dateTime.Ticks % TimeSpan.TicksPerMinute);
                }
                return dateTime;
            }
        }
        public double Lat { get { return (mLatLon == null) ? 0 : mLatLon.lat; } }
        public double Lon { get { return (mLatLon == null) ? 0 : mLatLon.lon; } }

        private void HandleEventNameTextChanged(object sender, EventArgs e)
        {
            btCreateEvent.Enabled = (tbEventName.TextLength != 0 && mbDateSet);
        }

        private void HandleEventDateChanged(object sender, EventArgs e)
        {
            mbDateSet = true;
            // The date is now set, so a non-empty name alone enables Create.
            btCreateEvent.Enabled = (tbEventName.TextLength != 0);
        }

        private void HandleCreateEvent(object sender, EventArgs e)
        {
            // The validator returns the accepted name, or an empty string for an invalid or
            // duplicate one, and the result is written back into the box.
            tbEventName.Text = TrackLibrary.ValidateCandidateEventName(EventStart, tbEventName.Text);
            if (tbEventName.Text.Length == 0)
            {
                MessageBox.Show("Please try another race name.", 
                    "Invalid or Duplicate Race", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                // The button's DialogResult of OK would otherwise close the form; None keeps it
                // open for another try.
                this.DialogResult = DialogResult.None;
            }
            else
            {
                this.Close();
            }
        }

        private void HandleCancelEvent(object sender, EventArgs e)
        {
            // Leaves EventName empty after a cancel.
            tbEventName.Text = String.Empty;
        }

        private void cmbLandmark_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cmbLandmark.SelectedIndex != -1)
            {
                // The items are the ILandMark objects from SortedLandmarks, so the selection's
                // coordinates can be copied.
                ILandMark ilm = cmbLandmark.SelectedItem as ILandMark;
                mLatLon = new LatLon(ilm.Lat, ilm.Lon);
            }
        }
    }
}
