using System;
using System.Drawing;
using System.Windows.Forms;

namespace SelnoRa.View
{
    /// <summary>
    /// The Select tab's competitor grid. Each row's Tag holds the index of its track in the track
    /// list, so rows can be sorted (numbers sort by value, unplaced boats last) and still name
    /// their boat; the row of the selected boat is drawn highlighted.
    /// </summary>
    public partial class SelectGrid : DataGridView
    {
        /// <summary>
        /// Colour of the selected boat's row.
        /// </summary>
        private static readonly Color mSelectedRowColor = Color.LightSteelBlue;

        /// <summary>
        /// Creates the grid.
        /// </summary>
        public SelectGrid()
        {
        }

        /// <summary>
        /// Track index of the boat whose row holds the current cell, or -1. Setting it moves the
        /// current cell to the row of that boat (to none for -1), wherever sorting put it.
        /// </summary>
        public int SelectedRow
        {
            get
            {
                if (CurrentCell == null || CurrentCell.RowIndex < 0 || Rows[CurrentCell.RowIndex].Tag == null)
                {
                    return -1;
                }
                return (int)Rows[CurrentCell.RowIndex].Tag;
            }
            set
            {
                foreach (DataGridViewRow lRow in Rows)
                {
                    if (lRow.Tag != null && (int)lRow.Tag == value)
                    {
                        CurrentCell = lRow.Cells[CurrentCell == null || !Columns[CurrentCell.ColumnIndex].Visible ? 2 : CurrentCell.ColumnIndex];
                        return;
                    }
                }
                if (Rows.Count > 0 && value == -1)
                {
                    CurrentCell = null;
                }
            }
        }

        /// <summary>
        /// Colours every cell of the selected boat's row.
        /// </summary>
        protected override void OnCellFormatting(DataGridViewCellFormattingEventArgs e)
        {
            base.OnCellFormatting(e);
            if (e.RowIndex >= 0 && CurrentCell != null && e.RowIndex == CurrentCell.RowIndex)
            {
                e.CellStyle.BackColor = mSelectedRowColor;
            }
        }

        /// <summary>
        /// Redraws so that the highlight follows the current row.
        /// </summary>
        protected override void OnCurrentCellChanged(EventArgs e)
        {
            base.OnCurrentCellChanged(e);
            Invalidate();
        }

        /// <summary>
        /// Compares numbers (places, distances) by value rather than as text; in the place
        /// columns (4 and 5) a place of 0, meaning not placed, sorts after every place.
        /// </summary>
        protected override void OnSortCompare(DataGridViewSortCompareEventArgs e)
        {
            base.OnSortCompare(e);
            if (e.Handled)
            {
                return;
            }
            double lValue1;
            double lValue2;
            string lText1 = Convert.ToString(e.CellValue1);
            string lText2 = Convert.ToString(e.CellValue2);
            if (double.TryParse(lText1, out lValue1) && double.TryParse(lText2, out lValue2))
            {
                bool lPlace = e.Column.Index == 4 || e.Column.Index == 5;
                if (lPlace && (lValue1 == 0) != (lValue2 == 0))
                {
                    e.SortResult = lValue1 == 0 ? 1 : -1;
                }
                else
                {
                    e.SortResult = lValue1.CompareTo(lValue2);
                }
            }
            else
            {
                e.SortResult = string.Compare(lText1, lText2, StringComparison.CurrentCulture);
            }
            e.Handled = true;
        }
    }
}
