/*
 * Lays out and fills the navigation report grid for general races. Six columns follow the grid's
 * first column: leg distance and time, course distance and time, bearing and speed. Up to three
 * custom statistic columns come after them. The constructor adds the columns once. UpdateHeaders
 * later rewrites the unit names at fixed indices 1, 3 and 6, and PopulateRow writes cells by the
 * same indices, so the order in CreateHeaders must not change. CompareRows does nothing for this
 * event type.
 */
using System.Windows.Forms;
using System.Drawing;

using SelnoRa.Framework;
using SelnoRa.Model;

namespace SelnoRa.View
{
    class NavStatsGeneralRaceContent : NavStatsContent
    {
        private DataGridView mGrid;

        public NavStatsGeneralRaceContent(TrackDataList aTdList, DataGridView aGrid) : base(aTdList)
        {
            mGrid = aGrid;
            CreateHeaders();
        }

        private void CreateHeaders()
        {
            // New columns copy column 0's cell template, so the grid must already have its first
            // column when this runs.
            DataGridViewCell lTemplate = mGrid.Columns[0].CellTemplate;
            AddColumn(mGrid, lTemplate, "legDistCol", "Leg (" + Settings.DefaultLengthUnitsName + ")");
            AddColumn(mGrid, lTemplate, "legTimeCol", "Leg (m:s)");
            AddColumn(mGrid, lTemplate, "courseDistCol", "Course (" + Settings.DefaultLengthUnitsName + ")");
            AddColumn(mGrid, lTemplate, "courseTimeCol", "Course (m:s)");
            AddColumn(mGrid, lTemplate, "bearCol", "Bearing");
            AddColumn(mGrid, lTemplate, "speedCol", Settings.DefaultSpeedUnitsName);
            AddCustomHeaders(mGrid, lTemplate);
        }

        public override void UpdateHeaders()
        {
            mGrid.Columns[1].HeaderText = "Leg (" + Settings.DefaultLengthUnitsName + ")";
            mGrid.Columns[3].HeaderText = "Course (" + Settings.DefaultLengthUnitsName + ")";
            mGrid.Columns[6].HeaderText = Settings.DefaultSpeedUnitsName;
        }

        public override void PopulateRow(int aRow, TrackData aTrackData)
        {
            DataGridViewRow lRow = mGrid.Rows[aRow];
            DataGridViewColumn lCol0 = mGrid.Columns[0];

            // Every cell is reset to the plain colours on each call, so styling from an earlier
            // call does not persist.
            foreach (DataGridViewCell lCell in lRow.Cells)
            {
                lCell.Style.BackColor = Color.AliceBlue;
                lCell.Style.SelectionBackColor = Color.AliceBlue;
                lCell.Style.SelectionForeColor = Color.Black;
            }

            // Without a current track, the row keeps its reset colours and whatever values it
            // already had.
            if (aTrackData == null || aTrackData.CurrentTrack == null) return;

            Track lTrack = aTrackData.CurrentTrack;

            LogTotals lLegTotals = lTrack.CurrentRecord.GetTotals(LogRecord.Total.LEG);
            LogTotals lCourseTotals = lTrack.CurrentRecord.GetTotals(LogRecord.Total.COURSE);

            int lLeg = lTrack.CurrentLeg;
            string lCaption = "Leg " + lTrack.CurrentLeg;

            // give a little help to the operator -
            // typically in comparison mode he/she needs to know which track is which
            // unless there is only one track in comparison mode.

            if (TdList.IsCompare)
            {
                lCol0.HeaderText = "Compare Mode";
                // Example: moniker "Ab" on leg 2 shows "Ab Leg 2".
                lRow.Cells[0].Value = aTrackData.Trackee.Moniker + " " + lCaption;
            }
            else
            {
                lCol0.HeaderText = aTrackData.Trackee.Moniker;
                lRow.Cells[0].Value = lCaption;
            }

            Color lColor = System.Drawing.Color.LightSteelBlue;
            lRow.Cells[0].Style.BackColor = lColor;
            lRow.Cells[0].Style.SelectionBackColor = lColor;

            if (lLegTotals != null)
            {
                // Distances are converted to the user's length units with one decimal; these cells
                // are left unwritten when no totals exist.
                lRow.Cells[1].Value = TtUtils.LocalizedDistance(lLegTotals.Distance).ToString("F1");
                lRow.Cells[2].Value = lLegTotals.Time.ToString();
            }

            if (lCourseTotals != null)
            {
                lRow.Cells[3].Value = TtUtils.LocalizedDistance(lCourseTotals.Distance).ToString("F1");
                lRow.Cells[4].Value = lCourseTotals.Time.ToString();
            }

            // Bearing is rounded to a whole number, so 123.6 shows as "124".
            lRow.Cells[5].Value = lTrack.CurrentRecord.Bearing.ToString("F0");

            double lActSpeed = lTrack.CurrentRecord.speed;
            lRow.Cells[6].Value = TtUtils.LocalizedSpeed(lActSpeed).ToString("F2");
            // Custom stats start at column 7, right after speed, matching CreateHeaders.
            PopulateCustomStatsRow(lRow, 7, lTrack.CurrentRecord);
        }

        public override void CompareRows()
        {
        }
    }
}
