using System;
using System.Windows.Forms;

using SelnoRa.Framework;
using SelnoRa.Model;

namespace SelnoRa.View
{
    /// <summary>
    /// The Navigation Report (formerly Stats) has columns that vary by event type and are sometimes
    /// conditional on custom options. This provides a way to modularize the column configuration
    /// and code relating to them.
    /// </summary>
    abstract class NavStatsContent
    {
        /// <summary>
        /// At most this many custom statistics get columns, whatever the list holds.
        /// </summary>
        private const int mMaxCustomHeaders = 3;

        private TrackDataList mTdList;

        protected NavStatsContent(TrackDataList aTdList)
        {
            mTdList = aTdList;
        }

        /// <summary>
        /// Refresh the unit names shown in the column headers.
        /// </summary>
        public abstract void UpdateHeaders();

        /// <summary>
        /// Fill a grid row with the statistics of this track.
        /// </summary>
        public abstract void PopulateRow(int aRow, TrackData aTrackData);

        /// <summary>
        /// Compare the two tracks being compared.
        /// </summary>
        public abstract void CompareRows();

        public void AddColumn(DataGridView aGrid, DataGridViewCell aTemplate,
                              string aName, string aText)
        {
            DataGridViewColumn lCol = new DataGridViewColumn(aTemplate);
            lCol.Name = aName;
            lCol.HeaderText = aText;
            lCol.SortMode = DataGridViewColumnSortMode.NotSortable;
            lCol.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            lCol.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            aGrid.Columns.Add(lCol);
        }

        protected void AddCustomHeaders(DataGridView aGrid, DataGridViewCell aTemplate)
        {
            int lCount = 0;

            // Columns follow the order of CustomStats, and PopulateCustomStatsRow has to walk the
            // same order so each value lands under its own header.
            foreach (StatDictionary.StatDef lStat in mTdList.CustomStats)
            {
                AddColumn(aGrid, aTemplate, "CustCol" + lStat.Key, lStat.LongName);
                if (++lCount >= mMaxCustomHeaders) break;
            }
        }

        /// <summary>
        /// aFirstCustomIndex must be the first column after the fixed ones. Writing stops at the
        /// row's last cell, so a row with fewer custom columns than stats never overruns.
        /// </summary>
        protected void PopulateCustomStatsRow(DataGridViewRow aRow, int aFirstCustomIndex, LogRecord aRcd)
        {
            int lInd = aFirstCustomIndex;
            int lCount = 0;

            foreach (StatDictionary.StatDef lStat in mTdList.CustomStats)
            {
                if (lInd >= aRow.Cells.Count) break;

                aRow.Cells[lInd++].Value = StatDictionary.FormatValue(lStat, aRcd.value(lStat.Key));
                if (++lCount >= mMaxCustomHeaders) break;
            }
        }

        public TrackDataList TdList
        {
            get { return mTdList; }
        }
    }
}
