/*
 * Holds a track's data with a leg and tack number, and colours a grid row by that leg.
 */
using System.Windows.Forms;
using System.Drawing;

using SelnoRa.Framework;
using SelnoRa.Model;

namespace SelnoRa.View
{
    class TrackGridTag
    {
        public TrackData mTrackData;
        public int mLeg;
        public int mTack;

        public TrackGridTag(TrackData aTrackData, int aLeg, int aTack)
        {
            mTrackData = aTrackData;
            mLeg = aLeg;
            mTack = aTack;
        }

        public void SetRowBackGroundColor(DataGridViewRow aRow)
        {
            Color lColor = Color.White;

            // Colours cycle every nine legs, and remainders 0 and 7 stay white: leg 10 is light
            // blue like leg 1, while legs 7 and 9 are white.
            switch (mLeg % 9)
            {
                case 1: lColor = Color.LightBlue; break;
                case 2: lColor = Color.LightSalmon; break;
                case 3: lColor = Color.LightGreen; break;
                case 4: lColor = Color.Plum; break;
                case 5: lColor = Color.Silver; break;
                case 6: lColor = Color.LightCoral; break;
                case 8: lColor = Color.DarkKhaki; break;
            }

            aRow.DefaultCellStyle.BackColor = lColor;
        }
    }
}
