/*
 * Shows a grid of per-tack statistics for the current leg of the current track data, plus a combo
 * box of active trackees, and keeps both in step with a TrackDataList. List change and edit events
 * rebuild everything through Populate, and navigation events only move the grid selection through
 * SelectCurrentTack. Selecting a grid row moves the track to that row's tack, rebuilding if the
 * leg differs. A shared mbInOperation flag stops re-entry, because the page's own edits to the
 * combo and grid raise selection events. Rebuilding and reselecting are skipped while IsVisible is
 * false, and TabPageSelected catches up when the tab is shown.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using SelnoRa.Framework;
using SelnoRa.Model;

namespace SelnoRa.View
{
    class TackTabPage : TabPageBase
    {
        TrackDataList   mTrackDataList;
        ComboBox        mCbTrackee;
        DataGridView    mTackGrid;

        /// <summary>
        /// Set while this page itself is changing the combo or grid, so the SelectedIndexChanged
        /// and SelectionChanged events those changes raise return at once instead of navigating or
        /// rebuilding again.
        /// </summary>
        bool mbInOperation;

        public TackTabPage(TabControl aTabControl, TabPage aTabPage, TrackDataList aTrackDataList, ComboBox aCbTrackee, DataGridView aDataGrid)
            : base(aTabControl, aTabPage)
        {
            mTrackDataList = aTrackDataList;

            // List, active-set, current-item and edit changes all rebuild the whole page, while
            // navigation within a track only reselects a row.
            mTrackDataList.TrackDataChangedEvent += new TrackDataList.TrackDataChanged(Populate);
            mTrackDataList.ActiveTrackDataChangedEvent += new TrackDataList.TrackDataChanged(Populate);
            mTrackDataList.CurrentTrackDataChangedEvent += new TrackDataList.TrackDataChanged(Populate);
            mTrackDataList.TrackDataEditedEvent += new TrackData.TrackDataEdited(HandleTrackDataEdited);
            mTrackDataList.TrackNavigationEvent += new TrackData.TrackNavigation(HandleTrackNavigation);

            mCbTrackee = aCbTrackee;
            mCbTrackee.SelectedIndexChanged += new EventHandler(HandleTrackeeSelectionChanged);

            mTackGrid = aDataGrid;
            mTackGrid.SortCompare += new DataGridViewSortCompareEventHandler(HandleSortCompare);
            mTackGrid.SelectionChanged += new EventHandler(HandleTackSelectionChanged);
        }

        public void Populate()
        {
            // Updates arriving while hidden are dropped; TabPageSelected repopulates once the tab
            // is shown.
            if (mbInOperation || !IsVisible)
                return;

            mbInOperation = true;

            int i;
            mCbTrackee.Items.Clear();
            mCbTrackee.Items.AddRange(mTrackDataList.ActiveTrackees() );
            // Setting SelectedIndex raises HandleTrackeeSelectionChanged, which returns early
            // because mbInOperation is already true.
            if( mCbTrackee.Items.Count > 0 )
                mCbTrackee.SelectedIndex = mTrackDataList.ActiveCurrentIndex;

            mTackGrid.Rows.Clear();
            if( mTrackDataList.CurrentTrack != null )
                mTackGrid.Columns[ 0 ].HeaderText = mTrackDataList.CurrentTrack.LegName;

            // Unit headers are rewritten on every rebuild, so a change to Settings shows up on the
            // next Populate.
            mTackGrid.Columns[ 1 ].HeaderText = "Dist (" + Settings.DefaultLengthUnitsName + ")";

            string sSpeedLegend = Settings.DefaultSpeedUnitsName;
            mTackGrid.Columns[ 7 ].HeaderText = sSpeedLegend;
            mTackGrid.Columns[ 8 ].HeaderText = "Min " + sSpeedLegend;
            mTackGrid.Columns[ 9 ].HeaderText = "Max " + sSpeedLegend;

            // Columns 0 to 9 are fixed and custom stats fill columns from 10 on, in CustomStats
            // order. An existing column is reused, and a missing one is added by cloning column
            // 9's cell template. For example, with 11 columns and 3 stats, column 10 is reused and
            // columns 11 and 12 are added.
            i = 10;
            DataGridViewColumn column;
            foreach (StatDictionary.StatDef statDef in mTrackDataList.CustomStats)
            {
                column = null;
                if (i == mTackGrid.Columns.Count)
                {
                    column = new DataGridViewColumn(mTackGrid.Columns[9].CellTemplate);
                    mTackGrid.Columns.Add(column);
                }
                else
                    column = mTackGrid.Columns[ i ];

                column.Name = statDef.Key + "TackCol";
                column.HeaderText = statDef.LongName;
                column.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                column.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;

                ++i;
            }

            int currentIndex = mTrackDataList.CurrentIndex;

            // Tack rows are listed only when the current item is active and the list is a yacht
            // event; otherwise the grid stays empty.
            bool b = (mTrackDataList.IsActive( currentIndex ) && mTrackDataList.IsYachtEvent );
            if (b)
            {
                TrackData   trackData = mTrackDataList.Current;
                Track       track = trackData.CurrentTrack;

                int         tack = 0;
                int         legEnd = track.LegEnd;
                int         currentTack = track.TackEnd;
                LogTotals   tackTotals;
                TrackGridTag   tag;
                
                // Each index after LegStart up to LegEnd gives a row if its tack totals are
                // complete, or if it is the last index, so an unfinished final tack still shows.
                // Tack numbers count the emitted rows. For example, with LegStart 4 and LegEnd 8,
                // complete totals at 5 and 7, null at 6 and incomplete at 8, the rows are tacks 1,
                // 2 and 3.
                for (int leg = track.LegStart + 1; leg <= legEnd; ++leg)
                {
                    tackTotals = track[leg].GetTotals(LogRecord.Total.Tack);

                    if (tackTotals != null)
                    {
                        if (tackTotals.IsComplete || (leg == legEnd))
                        {
                            // Every tag records track.CurrentLeg rather than the loop index, so
                            // the selection handlers can spot a stale grid by comparing legs.
                            tag = new TrackGridTag(trackData, track.CurrentLeg, ++tack);
                            
                            AddTableTackRow(tag, tackTotals, leg == currentTack);
                        }
                    }
                }
            }

            mbInOperation = false;
        }

        /// <summary>
        /// Rebuilding here picks up any changes that Populate skipped while the page was hidden.
        /// </summary>
        public override void TabPageSelected()
        {
            Populate();
        }
        protected override SelnoRa.Framework.Modules.Feature[] Feature()
        {
            return new SelnoRa.Framework.Modules.Feature[]
            {
                    SelnoRa.Framework.Modules.Feature.History
            };
        }
        
        void AddTableTackRow(TrackGridTag aTag, LogTotals aTackTotals, bool aIsCurrent)
        {
            //
            //  add table row
            //

            string[] stats = new string[10 + mTrackDataList.CustomStats.Count];

            // The array length of 10 plus the custom stat count matches the column layout Populate
            // builds.
            stats[0] = aTag.mTack.ToString("00");
            stats[1] = TtUtils.LocalizedDistance(aTackTotals.Distance).ToString("F0");
            stats[2] = DateUtils.ShortStringFromInterval(aTackTotals.Time, true);

            // Any value other than Port is shown as starboard, and the deviation for that side is
            // used.
            if (aTackTotals.SailingTack == LogTotals.Tack.Port)
            {
                stats[0] += " Port";
                stats[3] = aTackTotals.PortDeviation.ToString("F0");
            }
            else
            {
                stats[0] += " Stbd";
                stats[3] = aTackTotals.StbdDeviation.ToString("F0");
            }

            stats[4] = aTackTotals.Bearing.ToString("F0");

            WindData.WindEntry  wind = mTrackDataList.CurrentWind;
            // A wind bearing of -1 shows "?". Otherwise the speed is projected onto the wind using
            // the veer angle between the tack bearing and the wind bearing. The absolute value is
            // taken so that upwind and downwind give the same positive figure.
            if (wind.Bearing == -1)
                stats[5] = "?";
            else
            {
                double angle = TtMath.Veer(aTackTotals.Bearing, wind.Bearing);
                double boatspeed = Math.Abs(TtMath.Vmg(aTackTotals.SpeedKmh, angle));
                stats[5] = TtUtils.LocalizedSpeed(boatspeed).ToString("F2");
            }

            // Totals hold speeds in km/h, and each one is converted to the display unit here.
            stats[6] = TtUtils.LocalizedSpeed(aTackTotals.VmgKmh).ToString("F2");
            stats[7] = TtUtils.LocalizedSpeed(aTackTotals.SpeedKmh).ToString("F2");
            stats[8] = TtUtils.LocalizedSpeed(aTackTotals.MinSpeedKmh).ToString("F2");
            stats[9] = TtUtils.LocalizedSpeed(aTackTotals.MaxSpeedKmh).ToString("F2");

            int i = 10;
            foreach (StatDictionary.StatDef customStat in mTrackDataList.CustomStats)
            {
                stats[i++] = StatDictionary.FormatValue(customStat, aTackTotals.GetCustomTotal(customStat.Key));
            }

            int index = mTackGrid.Rows.Add(stats);
            DataGridViewRow row = mTackGrid.Rows[ index ];

            //
            //  adjust display
            //

            Color backGroundColor = (aTackTotals.SailingTack == LogTotals.Tack.Port)
                                    ? Color.LightCoral
                                    : Color.LightGreen;

            // Each row is coloured by tack side: coral for port and green for anything else.
            foreach (DataGridViewCell cell in row.Cells)
                cell.Style.BackColor = backGroundColor;

            // The tag lets the selection handlers map a row back to its track data, leg and tack.
            row.Tag = aTag;
            aTag.SetRowBackGroundColor(row);


            //
            //  set current if required
            //

            if (aIsCurrent)
                row.Selected = true;
        }


        //
        //  events -- no real mutex on these so we need to be careful not to start nested operations
        //

        void HandleTackSelectionChanged(object sender, EventArgs e)
        {
            if (mbInOperation || !IsVisible)
                return;

            mbInOperation = true;

            // Only the first selected row is acted on: the loop either breaks after GotoTack or
            // returns after a rebuild.
            foreach (DataGridViewRow row in mTackGrid.SelectedRows)
            {
                TrackGridTag tag = row.Tag as TrackGridTag;

                // The track comes from the tag's own data, so it is valid even before Current is
                // switched to that data.
                Track track = tag.mTrackData.CurrentTrack;

                if (tag.mTrackData != mTrackDataList.Current)
                    mTrackDataList.Current = tag.mTrackData;

                // On a leg change the grid no longer matches, so the flag is cleared first to let
                // the nested Populate run.
                if (tag.mLeg != track.CurrentLeg)
                {
                    track.GotoLeg(tag.mLeg);
                    track.GotoTack(tag.mTack);

                    mbInOperation = false;
                    Populate();

                    return;
                }

                track.GotoTack(tag.mTack);
                break;
            }

            mbInOperation = false;
        }

        void HandleTrackNavigation(TrackData aTrackData, int aOldIndex, int aOldLeg, int aOldTack, int aNewLeg, int aNewTack)
        {
            // The grid is reselected only when the navigation changed the track's current index.
            if (aOldIndex != aTrackData.CurrentTrack.CurrentIndex)
                SelectCurrentTack();
        }

        void HandleTrackeeSelectionChanged(object sender, EventArgs e)
        {
            if (mbInOperation)
                return;

            // An index of -1, for example after Items.Clear, is ignored so the active selection is
            // not reset.
            if (mCbTrackee.SelectedIndex >= 0)
            {
                mTrackDataList.ActiveCurrentIndex = mCbTrackee.SelectedIndex;
            }
        }
        void HandleTrackDataEdited(TrackData aTrackData)
        {
            Populate();
        }

        void SelectCurrentTack()
        {
            if (mbInOperation || !IsVisible)
                return;

            mbInOperation = true;

            TrackData   trackData = mTrackDataList.Current;
            int         leg = trackData.CurrentTrack.CurrentLeg;
            int         tack = trackData.CurrentTrack.CurrentTack;

            TrackGridTag tag;
            foreach (DataGridViewRow row in mTackGrid.Rows)
            {
                tag = row.Tag as TrackGridTag;

                // Rows for other track data are skipped. A row for the current data with a
                // different leg means the grid is stale, so it is rebuilt; otherwise the row whose
                // tack matches is selected.
                if (tag.mTrackData == trackData)
                {
                    if (tag.mLeg != leg)
                    {
                        mbInOperation = false;
                        Populate();

                        return;
                    }

                    if (tag.mTack == tack)
                    {
                        row.Selected = true;
                        break;
                    }
                }
            }

            mbInOperation = false;
        }
        private void HandleSortCompare(object sender, DataGridViewSortCompareEventArgs e)
        {
            int v1, v2;
            // When both cells parse as integers they compare as numbers, so distance "9" sorts
            // before "10". Other text, such as tack labels like "02 Port", compares as strings,
            // and the "00" padding keeps tacks 1 to 99 in order.
            if (int.TryParse(e.CellValue1.ToString(), out v1) && int.TryParse(e.CellValue2.ToString(), out v2))
                e.SortResult = v1.CompareTo(v2);
            else
                e.SortResult = String.Compare(e.CellValue1.ToString(), e.CellValue2.ToString());

            // Without Handled set, the grid would ignore SortResult and use its default
            // comparison.
            e.Handled = true;
        }
    }
}
