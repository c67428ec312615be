using System.Windows.Forms;
using SelnoRa.Framework;
using SelnoRa.Model;

namespace SelnoRa.View
{
    /// <summary>
    /// The Legs tab: for each active boat, one row per leg sailed up to the replay time (the leg
    /// in progress counts to the current fix) with distance, time, handicap-adjusted time, port and
    /// starboard deviation, VMG and mean, lowest and highest speed. "Current Leg Only" keeps the
    /// rows of the current boat's leg.
    /// </summary>
    public class LegsTabPage : TabPageBase
    {
        private TrackDataList mTrackDataList;
        private DataGridView mGrid;
        private CheckBox mCbCurrentLeg;

        /// <summary>
        /// Takes the page, its grid and check box, and follows the track list.
        /// </summary>
        public LegsTabPage(TabControl aTabControlBottom, TabPage aPage, TrackDataList aTrackDataList, DataGridView aLegsDataGrid, CheckBox aCbCurrentLeg)
            : base(aTabControlBottom, aPage)
        {
            mTrackDataList = aTrackDataList;
            mGrid = aLegsDataGrid;
            mCbCurrentLeg = aCbCurrentLeg;
            mTrackDataList.TrackDataChangedEvent += new TrackDataList.TrackDataChanged(Populate);
            mTrackDataList.ActiveTrackDataChangedEvent += new TrackDataList.TrackDataChanged(Populate);
            mTrackDataList.CurrentTrackDataChangedEvent += new TrackDataList.TrackDataChanged(Populate);
            mTrackDataList.EventDataChangedEvent += new TrackDataList.TrackDataChanged(Populate);
            mTrackDataList.TrackNavigationEvent += new TrackData.TrackNavigation(HandleTrackNavigation);
            mCbCurrentLeg.CheckedChanged += delegate { Populate(); };
        }

        /// <summary>
        /// Refills the grid when the page is shown.
        /// </summary>
        public override void TabPageSelected()
        {
            Populate();
        }

        /// <summary>
        /// Fills the grid with the legs of the active boats.
        /// </summary>
        public void Populate()
        {
            if (!IsVisible)
            {
                return;
            }
            mGrid.Rows.Clear();
            mGrid.Columns[2].HeaderText = "Distance (" + Settings.DefaultLengthUnitsName + ")";
            mGrid.Columns[8].HeaderText = Settings.DefaultSpeedUnitsName + " (Avg)";
            mGrid.Columns[9].HeaderText = Settings.DefaultSpeedUnitsName + " (Min)";
            mGrid.Columns[10].HeaderText = Settings.DefaultSpeedUnitsName + " (Max)";
            Track lCurrent = mTrackDataList.CurrentTrack;
            if (mTrackDataList.EventData == null || lCurrent == null)
            {
                return;
            }
            int lOnlyLeg = mCbCurrentLeg.Checked ? lCurrent.CurrentLeg : -1;
            for (int i = 0; i < mTrackDataList.Count; i++)
            {
                TrackData lTrackData = mTrackDataList[i];
                Track lTrack = lTrackData.CurrentTrack;
                if (!lTrackData.IsActive || lTrack == null)
                {
                    continue;
                }
                // Legs 1 to the finish; a leg's totals are those at its last fix, or at the
                // current fix for the leg being sailed.
                for (int lLeg = 1; lLeg < lTrack.Legs.Count && lTrack.Legs[lLeg - 1] < lTrack.CurrentIndex; lLeg++)
                {
                    if (lOnlyLeg != -1 && lLeg != lOnlyLeg)
                    {
                        continue;
                    }
                    LogRecord lRecord = lTrack[System.Math.Min(lTrack.Legs[lLeg], lTrack.CurrentIndex)];
                    AddRow(lTrackData, lLeg, lRecord.GetTotals(LogRecord.Total.LEG), lTrackData == mTrackDataList.Current);
                }
            }
        }

        private void AddRow(TrackData aTrackData, int aLeg, LogTotals aTotals, bool aIsCurrent)
        {
            double lTcc = aTrackData.Trackee.GetTcc(mTrackDataList.EventData.HandicapCourseType);
            int lIndex = mGrid.Rows.Add(new object[] {
                aLeg.ToString("00"),
                aTrackData.Trackee.Name,
                TtUtils.LocalizedDistance(aTotals.Distance).ToString("F0"),
                DateUtils.ShortStringFromInterval(aTotals.Time, true),
                DateUtils.ShortStringFromInterval(System.TimeSpan.FromSeconds(aTotals.Time.TotalSeconds * lTcc), true),
                aTotals.PortDeviation.ToString("F0"),
                aTotals.StbdDeviation.ToString("F0"),
                TtUtils.LocalizedSpeed(aTotals.VmgKmh).ToString("F2"),
                TtUtils.LocalizedSpeed(aTotals.SpeedKmh).ToString("F2"),
                TtUtils.LocalizedSpeed(aTotals.MinSpeedKmh).ToString("F2"),
                TtUtils.LocalizedSpeed(aTotals.MaxSpeedKmh).ToString("F2") });
            DataGridViewRow lRow = mGrid.Rows[lIndex];
            new TrackGridTag(aTrackData, aLeg, 0).SetRowBackGroundColor(lRow);
            if (aIsCurrent)
            {
                lRow.DefaultCellStyle.Font = new System.Drawing.Font(mGrid.Font, System.Drawing.FontStyle.Bold);
            }
        }

        private void HandleTrackNavigation(TrackData aTrackData, int aOldIndex, int aOldLeg, int aOldTack, int aNewLeg, int aNewTack)
        {
            Populate();
        }
    }
}
