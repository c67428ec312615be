/*
 * Collects the time window for a track request: either an age in hours or a local start time plus
 * an HH:MM span. Ask loads the choice into the controls, and the radio handler keeps the enabled
 * controls in step with the chosen mode. The Get and Back buttons read the span text back into
 * Span and report true or false to the controller.
 */
using System;
using System.Windows.Forms;
using SelnoRa.Framework;

namespace SelnoRa.View.Cloud
{
    public partial class CloudServicePanelGetTracks3: UserControl
    {
        #region Data
        private TimeSpan mSpan = TimeSpan.FromHours(6.0);
        private ICloudServiceController mController;
        #endregion

        #region Properties
        public bool UseHoursOld
        {
            get { return rbTimeHrs.Checked; }
            // Setting rbTimeHrs.Checked raises CheckedChanged, whose handler calls this setter
            // again with the same value; that inner call changes no state, so the recursion stops
            // there.
            set
            {
                rbTimeHrs.Checked = value;
                rbTimePeriod.Checked = !value;
                nudNumHours.Enabled = value;
                dtStart.Enabled = !value;
                tbSpan.Enabled = !value;
            }
        }
        public int NumHours
        {
            get { return (int)nudNumHours.Value; }
            // NumericUpDown throws ArgumentOutOfRangeException for values outside its 1 to 48
            // range.
            set { nudNumHours.Value = (decimal)value; }
        }
        public DateTime Utc
        {
            // The picker holds local time, so the getter converts to UTC and the setter converts
            // back.
            get { return dtStart.Value.ToUniversalTime(); }
            private set { dtStart.Value = value.ToLocalTime(); }
        }
        public TimeSpan Span
        {
            get { return mSpan; }
            private set
            {
                //round to integer minutes:
                mSpan = value - TimeSpan.FromSeconds(value.Seconds + value.Milliseconds / 1000.0);

                // Math.Floor of TotalHours lets spans over a day keep counting, so 26 h 15 m shows
                // "26:15", and 1:30:45.5 is first cut to 1:30 and shows "01:30".
                tbSpan.Text = String.Format("{0:00}:{1:00}", Math.Floor(mSpan.TotalHours), mSpan.Minutes);
            }
        }
        #endregion

        public CloudServicePanelGetTracks3(ICloudServiceController aController, bool aUseHoursOld, int aNumHours, DateTime aStart, TimeSpan aSpan)
        {
            InitializeComponent();
            mController = aController;
            Ask(aUseHoursOld, aNumHours, aStart, aSpan);
        }
        public void Ask(bool aUseHoursOld, int aNumHours, DateTime aUtc, TimeSpan aSpan)
        {
            UseHoursOld = aUseHoursOld;
            NumHours = aNumHours;
            Utc = aUtc;
            Span = aSpan;
        }

        private void btNext_Click(object sender, EventArgs e)
        {
            if (!UseHoursOld)
            {
                //Verify timespan OK
                TimeSpan span = DateUtils.RefIntervalFromTimeString(tbSpan.Text);
                // A zero result counts as invalid text; nothing is reported and Span keeps its
                // previous value.
                if (span.TotalMinutes == 0.0)
                {
                    mController.ShowDialogError("Invalid span.  Format is HH:MM");
                    return;
                }
                // The setter truncates to minutes and rewrites the text box in HH:MM form.
                Span = span;
            }
            mController.ReportResponse(true);   //Report to controller
        }

        private void btBack_Click(object sender, EventArgs e)
        {
            if (!UseHoursOld)
            {
                //Save working values
                TimeSpan span = DateUtils.RefIntervalFromTimeString(tbSpan.Text);
                // Unlike Get, an invalid span is dropped without an error, so the last good Span
                // survives.
                if (span.TotalMinutes != 0.0)
                {
                    Span = span;
                }
            }
            mController.ReportResponse(false);  //say NO
        }

        private void rbTimeHrs_CheckedChanged(object sender, EventArgs e)
        {
            UseHoursOld = rbTimeHrs.Checked;
        }
    }
}
