/*
 * Dialog that edits a copy of a track's name, details, line colour and craft, and lets the caller
 * shift the track's first time earlier. The constructor fills the controls from the copy. Name
 * edits gate the Save button and may pick a colour. Saving writes the controls back into the copy,
 * records OK and closes. Callers read the Trackee, FirstTime and Result properties afterwards.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;
using SelnoRa.Framework;
using SelnoRa.Model;

namespace SelnoRa.View
{
    public partial class NewTrackee : TTForm
    {
        private Trackee mTrackee;
        private DialogResult mResult;
        private DateTime mFirstTime;
    #region forms designer code	

        /// <summary>
        /// Chains to the full constructor with a blank trackee and the current time, then hides the
        /// cancel, start-time and backdate controls.
        /// </summary>
        public NewTrackee()
            : this(new Trackee("", "", "White"), DateTime.Now)
        {
            btCancel.Hide();
            lbStart.Hide();
            lbStartTime.Hide();
            btBackdate.Hide();
        }		

        private ToolTip mTtBackdate = new ToolTip();

        public NewTrackee(Trackee aTrackee, DateTime aFirstTime, bool aAllowSmoothing=false)
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            // Save stays disabled until a name edit passes the checks in tbName_TextChanged or
            // tbName_Leave.
            btOK.Enabled = false;
            // Builds a new Trackee from the string form of aTrackee, so Update in btOK_Click
            // changes this object rather than the caller's.
            mTrackee    = new Trackee(aTrackee.ToString());
            tbName.Text = mTrackee.Name;
            tbDetails.Text = mTrackee.Details;
            // A "White" line colour leaves the list unselected, which lets tbName_TextChanged
            // choose a random colour.
            if (mTrackee.LineColor != "White")
            {
                clbColor.SelectColor(mTrackee.LineColor);
            }

            btCraftButton.ShowText = true;
            btCraftButton.SetImage(mTrackee);

            
            lbStartTime.Text = aFirstTime.ToShortTimeString();
            mTtBackdate.SetToolTip(btBackdate, "Backdate the first point on the track by five minutes.  You may want to backdate a track to force it to overlap a race start time.");
            mFirstTime = aFirstTime;
        }

        public Trackee Trackee
        {
            get { return mTrackee; }
        }

        public DateTime FirstTime
        {
            get { return mFirstTime; }
        }

        public DialogResult Result
        {
            get { return mResult; }
        }

	#endregion
        /// <summary>
        /// Is the given trackee name valid?   If not, let the user know what's wrong?
        /// </summary>
        /// <param name="aName"></param>
        /// <returns></returns>
        public static bool HasInvalidCharsMessage(string aName)
        {
            // Returns true and shows an error box when the name is invalid, and returns false
            // silently otherwise.
            if (TrackLibrary.HasInvalidChars(aName))
            {

                MessageBox.Show("The name \"" + aName + "\" contains an illegal filename character.  You must avoid using any of the following characters :" + TrackLibrary.ListInvalidChars(), "Invalid Filename Characters", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return true;
            }
            return false;
        }   //  end HasInvalidChars

        /// <summary>
        /// Paint our background
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPaintBackground(PaintEventArgs e)
        {
            base.OnPaintBackground(e);
            int w = ClientRectangle.Width;
            int h = ClientRectangle.Height;
            // Below 100 pixels in either direction only the base background is painted.
            if (w < 100 || h < 100) return;
            int wd2 = w / 2;
            int hd2 = h / 2;
            Point topmid = new Point(wd2, 0);
            Point botmid = new Point(wd2, hd2);
            // For the 235x205 client area, wd2 is 117 and hd2 is 102, so the gradient runs from
            // LightBlue at y=0 to GhostWhite at y=102 and fills only the top half.
            LinearGradientBrush theBrush = new LinearGradientBrush(topmid, botmid, Color.LightBlue, Color.GhostWhite);
            using (theBrush)
            {
                e.Graphics.FillRectangle(theBrush, ClientRectangle.X, ClientRectangle.Y, w, hd2);

            }
        }   //  end OnPaintBackground

        private void tbName_Leave(object sender, EventArgs e)
        {
            string s = tbName.Text.Trim().ToLower();
            // Applies the same checks as tbName_TextChanged but shows no message box.
            btOK.Enabled =  !(s.Length == 0 || s == Trackee.UnknownTrackee || TrackLibrary.HasInvalidChars(s));
        }
		//	apply a color, unless the user has chosen one
		private void tbName_TextChanged(object sender, EventArgs e) 
		{
            string s = tbName.Text.Trim();
			// The || stops early, so the invalid-character message box appears only for a
			// non-empty name that is not the unknown name, and it appears again on each change
			// while the name stays invalid.
			btOK.Enabled = !(s.Length == 0 || s.ToLower() == Trackee.UnknownTrackee || HasInvalidCharsMessage(s));
			//
			//	Apply a random color if the user hasn't selected one.
			//
			if(clbColor.IsSelected==false) {
				// The seed is the hash of the untrimmed text, so the same name gives the same
				// colour within a run.
				clbColor.SelectRandomColor(tbName.Text.GetHashCode());
                btCraftButton.LineColor = clbColor.SelectedColorName;

			}
		}

        private void btOK_Click(object sender, EventArgs e)
        {	
            string s = clbColor.SelectedColorName;
            mTrackee.Update(tbName.Text, tbDetails.Text,s, btCraftButton.CraftType);
            // Result is only set to OK here, so it keeps its default value when the dialog closes
            // any other way.
            mResult = DialogResult.OK;
            this.Close();
        }

        private void btCancel_Click(object sender, EventArgs e)
        {
        }

        private void clbColor_SelectedIndexChanged(object sender, EventArgs e)
        {
            btCraftButton.LineColor = clbColor.SelectedColorName;
        }

        private void btBackdate_Click(object sender, EventArgs e)
        {
            // Each click moves the start five minutes earlier, so two clicks turn 10:00 into 9:50.
            mFirstTime -= TimeSpan.FromMinutes(5.0);
            lbStartTime.Text = mFirstTime.ToShortTimeString();
        }


    }
}
