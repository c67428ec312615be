/*
 * Owner-drawn list box that shows on each row a license status in green or red, followed by a
 * feature name. Populate fills parallel arrays that OnDrawItem reads by row index.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace SelnoRa.View
{
    class FeatureListBox: ListBox
    {
        #region Data
        /// <summary>
        /// Fixed pixel offset of the second column.
        /// </summary>
        float mCol1Width = 74.0f;
        /// <summary>
        /// Single-entry placeholders keep the arrays non-null before Populate runs.
        /// </summary>
        string[] mCol1 = new string[] { " " };
        string[] mCol2 = new string[] { " " };
        Brush[] mBrush1 = new Brush[] { Brushes.Red };
        #endregion

        public FeatureListBox()
        {
            this.DrawMode = DrawMode.OwnerDrawFixed;
            this.Items.Clear();
        }
        public void Populate(bool[] aCol1, string[] aCol2)
        {
            Items.Clear();
            Items.AddRange(aCol2);
            mCol1 = new string[ aCol2.Length ];
            mBrush1 = new Brush[ aCol2.Length ];
            mCol2 = aCol2;
            for ( int ii = 0; ii < mCol2.Length; ii++ )
            {
                // When the flag array is shorter than the names, the extra rows are marked
                // unlicensed.
                if ( aCol1.Length > ii && aCol1[ii] )
                {
                    mCol1[ ii ] = "Licensed";
                    mBrush1[ ii ] = Brushes.DarkGreen;
                }
                else
                {
                    mCol1[ ii ] = "No License";
                    mBrush1[ ii ] = Brushes.Red;
                }
            }
        }
        protected override void OnSelectedIndexChanged( EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            // Repaints all rows so the previously selected row loses its silver highlight.
            this.Invalidate();
        }


        protected override void OnDrawItem( DrawItemEventArgs e )
        {
            base.OnDrawItem(e);
            // Index is -1 when there is no item to draw.
            if ( e.Index < 0 ) return;
            string t1 = mCol1[ e.Index ];
            string t2 = mCol2[ e.Index ];
            Rectangle r1 = e.Bounds;
            if ( e.Index == SelectedIndex )
            {
                e.Graphics.FillRectangle(Brushes.Silver, r1);
            }
            e.Graphics.DrawString(t1, this.Font, mBrush1[e.Index], r1.X, r1.Y);
            e.Graphics.DrawString(t2, this.Font, Brushes.Black, r1.X + mCol1Width, r1.Y);
        }
    }
}
