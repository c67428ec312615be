using System;
using System.Windows.Forms;

using static SelnoRa.Model.WebRegattaData;

namespace SelnoRa.View.Cloud
{
    /// <summary>
    /// Publish race dialog: race name, sequence number, comments and options.
    /// </summary>
    public partial class CloudServicePanelPublish4 : UserControl
    {
        private ICloudServiceController mController;

        private ToolTip mSeqTip = new ToolTip();
        private ToolTip mLockTip = new ToolTip();
        private ToolTip mPrivateTip = new ToolTip();
        private ToolTip mReplaceTip = new ToolTip();

        public string RaceName { get; private set; }
        public int SeqNumber { get; private set; }
        public string Comment { get; private set; }
        public bool Locked { get; private set; }
        public bool Private { get; private set; }
        public bool Replace { get; private set; }

        /// <summary>
        /// With no regatta the race is a free upload to the home page. With a regatta it is a new
        /// race there, and the Friends Only and Replace options are not offered.
        /// </summary>
        public CloudServicePanelPublish4(ICloudServiceController aController, string aRaceName, 
                                         RegattaInfo aRegatta = null)
        {
            InitializeComponent();

            mController = aController;

            mSeqTip.SetToolTip(nudSeq, "Race number in the regatta");
            mLockTip.SetToolTip(cbLocked, "Check to not allow additional tracks to be uploaded to this race");
            mPrivateTip.SetToolTip(cbRestricted, "Check to make this race visible only to friends I have nominated.");
            mReplaceTip.SetToolTip(cbReplace, "Check to replace all tracks when re-publishing to an existing race.");

            tbName.Text = aRaceName;
            if (aRegatta == null)
            {   // Free upload - hide regatta stuff
                lbTitle.Text = "Publish Race to my home page";
                lbSeq.Hide();
                nudSeq.Hide();
                // Next reads the number from nudSeq, which stays hidden at its default of 1, so
                // the result is 1 either way.
                SeqNumber = 1;
            }
            else
            {   // New race in regatta - hide Replace stuff
                lbTitle.Text = "Add New Race";
                // These are unchecked before hiding so that Next reports Private and Replace as
                // false for a regatta race.
                cbRestricted.Checked = false;
                cbRestricted.Hide();
                cbReplace.Checked = false;
                cbReplace.Hide();
                // The suggested number is one past the highest existing number. For example, races
                // 1, 2 and 5 give 6, and an empty regatta gives 1.
                int seq = 1;
                foreach(RaceMeta r in aRegatta.races)
                {
                    if (r.seq >= seq)
                    {
                        seq = r.seq + 1;
                    }
                }
                // nudSeq only accepts 1 to 1000, and a value outside that range throws
                // ArgumentOutOfRangeException.
                nudSeq.Value = seq;
            }
        }

        /// <summary>
        /// Don't allow go back when replacing existing race on Regatta
        /// </summary>
        public void HideBackButton()
        {
            btBack.Hide();
        }

        /// <summary>
        /// Ask for new entry of question after going back.
        /// </summary>
        public void Ask(string aRaceName, int aSeq)
        {
            tbName.Text     = aRaceName;
            // aSeq must also lie within nudSeq's range of 1 to 1000.
            nudSeq.Value    = aSeq;
            tbComments.Text = string.Empty;
        }

        /// <summary>
        /// Name did change - check for empty name
        /// </summary>
        private void tbName_TextChanged(object sender, EventArgs e)
        {
            // Only a null or empty name is rejected, so a name of spaces passes.
            if (string.IsNullOrEmpty(tbName.Text))
            {
                mController.ShowDialogError("Race Name cannot be empty");
            }
            else
            {
                mController.ClearDialogError();
            }
        }

        /// <summary>
        /// User clicked next.  Pull out the entered values and report back.
        /// </summary>
        private void btNext_Click(object sender, EventArgs e)
        {
            RaceName = tbName.Text;
            if (string.IsNullOrEmpty(RaceName))
            {
                mController.ShowDialogError("Race Name cannot be empty");
                return;
            }
            SeqNumber = (int)nudSeq.Value;

            Comment = tbComments.Text;
            Locked = cbLocked.Checked;
            Private = cbRestricted.Checked;
            Replace = cbReplace.Checked;

            // True means Next and false means Back, and the controller tells the two apart only by
            // this flag.
            mController.ReportResponse(true);
        }

        /// <summary>
        /// User wants to go back and make some changes.
        /// </summary>
        private void btBack_Click(object sender, EventArgs e)
        {
            mController.ReportResponse(false);
        }

    }
}
