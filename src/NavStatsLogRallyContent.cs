/*
 * Lays out and fills the navigation report grid for log rallies. Expected speed, actual speed and
 * course distance follow the first column, then up to three custom statistic columns.
 * UpdateHeaders and PopulateRow address these columns by indices 1 to 3, so they depend on the
 * order set in CreateHeaders. CompareRows is empty, so rows are never highlighted against each
 * other.
 */
using System.Windows.Forms;
using System.Drawing;

using SelnoRa.Framework;
using SelnoRa.Model;

namespace SelnoRa.View
{
    class NavStatsLogRallyContent : NavStatsContent
    {
        private DataGridView mGrid;

        public NavStatsLogRallyContent(TrackDataList aTdList, DataGridView aGrid) : base(aTdList)
        {
            mGrid = aGrid;
            CreateHeaders();
        }

        private void CreateHeaders()
        {
            DataGridViewCell lTemplate = mGrid.Columns[0].CellTemplate;
            AddColumn(mGrid, lTemplate, "expSpeedCol", "Exp. " + Settings.DefaultSpeedUnitsName);
            AddColumn(mGrid, lTemplate, "actSpeedCol", "Actual " + Settings.DefaultSpeedUnitsName);
            // Course distance uses the rally length units, not the default ones the general report
            // uses.
            AddColumn(mGrid, lTemplate, "courseDistCol", "Course (" + Settings.RallyLengthUnitsName + ")");
            AddCustomHeaders(mGrid, lTemplate);
        }

        public override void UpdateHeaders()
        {
            mGrid.Columns[1].HeaderText = "Exp. " + Settings.DefaultSpeedUnitsName;
            mGrid.Columns[2].HeaderText = "Actual " + Settings.DefaultSpeedUnitsName;
            mGrid.Columns[3].HeaderText = "Distance (" + Settings.RallyLengthUnitsName + ")";
        }

        public override void PopulateRow(int aRow, TrackData aTrackData)
        {
            DataGridViewRow lRow = mGrid.Rows[aRow];
            DataGridViewColumn lCol0 = mGrid.Columns[0];

            // Cell styles are reset on every call so earlier styling does not persist; with no
            // current track the row stops there and keeps its old values.
            foreach (DataGridViewCell lCell in lRow.Cells)
            {
                lCell.Style.BackColor = Color.AliceBlue;
                lCell.Style.SelectionBackColor = Color.AliceBlue;
                lCell.Style.SelectionForeColor = Color.Black;
            }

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

            // Expected speed comes from the trackee's set speed in km/h and is shown to one
            // decimal; actual speed comes from the current record and is shown to two.
            double lExpSpeed = aTrackData.Trackee.SpeedKmh;
            lRow.Cells[1].Value = TtUtils.LocalizedSpeed(lExpSpeed).ToString("F1");
            double lActSpeed = lTrack.CurrentRecord.speed;
            lRow.Cells[2].Value = TtUtils.LocalizedSpeed(lActSpeed).ToString("F2");

            // One decimal is used when rally units are the default length units, otherwise three,
            // so 2.5 shows as "2.500".
            string lDistFormat = Settings.RallyUseDefaultLengthUnits ? "F1" : "F3";

            if (lCourseTotals != null)
            {
                lRow.Cells[3].Value = Settings.LengthRallyUnitsFromMeter(lCourseTotals.Distance).ToString(lDistFormat);
            }
            else
            {
                // A missing course total shows as "0" rather than leaving the cell as it was.
                lRow.Cells[3].Value = "0";
            }

            // Custom stats start at column 4, after course distance.
            PopulateCustomStatsRow(lRow, 4, lTrack.CurrentRecord);
        }

        public override void CompareRows()
        {
        }
    }
}
