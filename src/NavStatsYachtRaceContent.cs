/*
 * Lays out and fills the navigation report grid for yacht races and, in compare mode, highlights
 * the better of two rows. PopulateRow writes tack and leg totals, deviation, bearing, VMG to wind,
 * VMG to course and speed into fixed columns 1 to 9, and keeps the raw numbers in mRowData.
 * CompareRows reads mRowData, so PopulateRow must have run for rows 0 and 1 first. UpdateHeaders
 * relies on the column order made in CreateHeaders.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

using SelnoRa.Framework;
using SelnoRa.Model;

namespace SelnoRa.View
{
    class NavStatsYachtRaceContent : NavStatsContent
    {
        private DataGridView mGrid;
        /// <summary>
        /// Holds the raw values of rows 0 and 1 for CompareRows; aRow must be 0 or 1 to index this
        /// array.
        /// </summary>
        private RowData[] mRowData = new RowData[2];

        private struct RowData 
        {
            public double TackDist;
            public TimeSpan TackTime;
            public double LegDist;
            public TimeSpan LegTime;
            public double Deviation;
            public double Bearing;
            public double VmgWind;
            public double VmgCourse;
            public double Speed;
        };

        public NavStatsYachtRaceContent(TrackDataList aTdList, DataGridView aGrid) : base(aTdList)
        {
            mGrid = aGrid;
            CreateHeaders();
        }

        private void CreateHeaders()
        {
            DataGridViewCell lTemplate = mGrid.Columns[0].CellTemplate;
            AddColumn(mGrid, lTemplate, "tackDistCol", "Tack (" + Settings.DefaultLengthUnitsName + ")");
            AddColumn(mGrid, lTemplate, "tackTimeCol", "Tack(m:s)");
            AddColumn(mGrid, lTemplate, "legDistCol", "Leg (" + Settings.DefaultLengthUnitsName + ")");
            AddColumn(mGrid, lTemplate, "legTimeCol", "Leg (m:s)");
            AddColumn(mGrid, lTemplate, "devCol", "Deviation");
            AddColumn(mGrid, lTemplate, "bearCol", "Bearing");
            AddColumn(mGrid, lTemplate, "vmgWindCol", "VMG Wind");
            AddColumn(mGrid, lTemplate, "vmgCourseCol", "VMG Course");
            AddColumn(mGrid, lTemplate, "speedCol", Settings.DefaultSpeedUnitsName);
            AddCustomHeaders(mGrid, lTemplate);
        }

        public override void UpdateHeaders()
        {
            mGrid.Columns[1].HeaderText = "Tack (" + Settings.DefaultLengthUnitsName + ")";
            mGrid.Columns[3].HeaderText = "Leg (" + Settings.DefaultLengthUnitsName + ")";
            mGrid.Columns[9].HeaderText = Settings.DefaultSpeedUnitsName;
        }

        public override void PopulateRow(int aRow, TrackData aTrackData)
        {
            DataGridViewRow lRow = mGrid.Rows[aRow];
            DataGridViewColumn lCol0 = mGrid.Columns[0];

            foreach (DataGridViewCell lCell in lRow.Cells)
            {
                lCell.Style.BackColor = Color.AliceBlue;
                lCell.Style.SelectionBackColor = Color.AliceBlue;
                lCell.Style.SelectionForeColor = Color.Black;
            }

            Track lTrack = aTrackData.CurrentTrack;

            LogTotals lTackTotals = lTrack.CurrentRecord.GetTotals(LogRecord.Total.TACK);
            LogTotals lLegTotals = lTrack.CurrentRecord.GetTotals(LogRecord.Total.LEG);

            int lLeg = lTrack.CurrentLeg;
            string lCaption;

            // On leg 0 only the tack shows, as in "Tack 3"; otherwise the leg name comes first, as
            // in "<leg name>, Tack 3".
            if (lLeg == 0)
            {
                lCaption = "Tack " + lTrack.CurrentTack;
            }
            else
            {
                lCaption = lTrack.LegName + ", Tack " + lTrack.CurrentTack;
            }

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

            // Port tack colours the first cell coral; starboard or missing tack totals colour it
            // green.
            Color lColor = (lTackTotals != null && lTackTotals.SailingTack == LogTotals.Tack.Port) ? Color.LightCoral : Color.LightGreen;
            lRow.Cells[0].Style.BackColor = lColor;
            lRow.Cells[0].Style.SelectionBackColor = lColor;

            // -1 marks missing totals in mRowData; the matching time is then left as it was, and
            // the cells for it are not written.
            if (lTackTotals == null)
            {
                mRowData[aRow].TackDist = -1;
            }
            else
            {
                mRowData[aRow].TackDist = lTackTotals.Distance;
                mRowData[aRow].TackTime = lTackTotals.Time;
            }

            if (lLegTotals == null)
            {
                mRowData[aRow].LegDist = -1;
            }
            else
            {
                mRowData[aRow].LegDist = lLegTotals.Distance;
                mRowData[aRow].LegTime = lLegTotals.Time;
            }

            mRowData[aRow].Deviation = lTrack.CurrentRecord.Deviation;
            mRowData[aRow].Bearing = lTrack.CurrentRecord.Bearing;
            mRowData[aRow].Speed = lTrack.CurrentRecord.speed;
            // VmgWind stays 0 when no wind bearing is known, and the grid shows "?" for it.
            mRowData[aRow].VmgWind = 0;

            int lWindBearing = TdList.CurrentWind.Bearing;

            if (lWindBearing != -1)
            {
                // The veer between the record's bearing and the wind bearing feeds Vmg; only the
                // absolute value is kept, so the cell and CompareRows see magnitude only.
                double lVeerAngle = TtMath.Veer(lTrack.CurrentRecord.Bearing, lWindBearing);
                mRowData[aRow].VmgWind = Math.Abs(TtMath.Vmg(mRowData[aRow].Speed, lVeerAngle));
            }

            mRowData[aRow].VmgCourse = lTrack.CurrentRecord.VmgKmh;

            if (lTackTotals != null)
            {
                lRow.Cells[1].Value = TtUtils.LocalizedDistance(mRowData[aRow].TackDist).ToString("F1");
                lRow.Cells[2].Value = mRowData[aRow].TackTime.ToString();
            }

            if (lLegTotals != null)
            {
                lRow.Cells[3].Value = TtUtils.LocalizedDistance(mRowData[aRow].LegDist).ToString("F1");
                lRow.Cells[4].Value = mRowData[aRow].LegTime.ToString();
            }

            lRow.Cells[5].Value = mRowData[aRow].Deviation.ToString("F0");
            lRow.Cells[6].Value = mRowData[aRow].Bearing.ToString("F0");
            // Speeds are converted to the user's speed units with two decimals.
            lRow.Cells[7].Value = lWindBearing == -1 ? "?" : TtUtils.LocalizedSpeed(mRowData[aRow].VmgWind).ToString("F2");
            lRow.Cells[8].Value = TtUtils.LocalizedSpeed(mRowData[aRow].VmgCourse).ToString("F2");
            lRow.Cells[9].Value = TtUtils.LocalizedSpeed(mRowData[aRow].Speed).ToString("F2");

            PopulateCustomStatsRow(lRow, 10, lTrack.CurrentRecord);
        }

        public override void CompareRows()
        {
            // The deviation arguments are swapped so the row with the smaller absolute deviation
            // is highlighted, and the bearing column is highlighted by that same comparison. For
            // the VMG and speed columns the larger value is highlighted. Example: deviations -4
            // and 7 become 4 and 7, so row 0 is marked.
            double lAbsDev0 = Math.Abs(mRowData[0].Deviation);
            double lAbsDev1 = Math.Abs(mRowData[1].Deviation);
            CompareAndHighlight(5, lAbsDev1, lAbsDev0);
            CompareAndHighlight(6, lAbsDev1, lAbsDev0);
            CompareAndHighlight(7, mRowData[0].VmgWind, mRowData[1].VmgWind);
            CompareAndHighlight(8, mRowData[0].VmgCourse, mRowData[1].VmgCourse);
            CompareAndHighlight(9, mRowData[0].Speed, mRowData[1].Speed);
        }

        /// <summary>
        /// A negative comparison marks row 1, a positive one marks row 0, and equal values leave
        /// both cells unmarked; PopulateRow's colour reset clears the marks on the next refresh.
        /// </summary>
        private void CompareAndHighlight<T>(int aCol, T aV0, T aV1) where T : IComparable<T>
        {
            int lCompare = aV0.CompareTo(aV1);

            if (lCompare < 0)
            {
                DataGridViewCell lCell = mGrid.Rows[1].Cells[aCol];
                lCell.Style.BackColor = Color.LightYellow;
                lCell.Style.SelectionBackColor = Color.LightYellow;
            }
            else if (lCompare > 0)
            {
                DataGridViewCell lCell = mGrid.Rows[0].Cells[aCol];
                lCell.Style.BackColor = Color.LightYellow;
                lCell.Style.SelectionBackColor = Color.LightYellow;
            }
        }
    }
}
