using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using SelnoRa.Model;

namespace SelnoRa.View
{
    /// <summary>
    /// Dialog to pick one of the user's races on the cloud service and what to do with it (one of
    /// the given actions). OK is enabled once a race is picked.
    /// </summary>
    public partial class RaceListForm : TTForm
    {
        Label lbPrompt;
        ListBox lbRaces;
        List<RadioButton> mActions = new List<RadioButton>();
        Button btOk;
        Button btCancel;
        int mReqId;

        /// <summary>
        /// Creates the dialog with a prompt, a title and the actions to choose from (the first is
        /// preselected).
        /// </summary>
        public RaceListForm(string aPrompt, string aTitle, string[] aActions)
        {
            Text = aTitle;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            lbPrompt = new Label { AutoSize = true, Location = new Point(12, 10), Text = aPrompt };
            lbRaces = new ListBox { Location = new Point(12, 32), Size = new Size(400, 160) };
            lbRaces.SelectedIndexChanged += delegate { btOk.Enabled = lbRaces.SelectedIndex >= 0; };
            Controls.Add(lbPrompt);
            Controls.Add(lbRaces);
            int y = 200;
            foreach (string action in aActions)
            {
                RadioButton rb = new RadioButton { AutoSize = true, Location = new Point(12, y), Text = action, Checked = mActions.Count == 0 };
                mActions.Add(rb);
                Controls.Add(rb);
                y += 24;
            }
            btOk = new Button { Location = new Point(256, y + 8), Size = new Size(75, 26), Text = "OK", DialogResult = DialogResult.OK, Enabled = false };
            btCancel = new Button { Location = new Point(337, y + 8), Size = new Size(75, 26), Text = "Cancel", DialogResult = DialogResult.Cancel };
            Controls.Add(btOk);
            Controls.Add(btCancel);
            AcceptButton = btOk;
            CancelButton = btCancel;
            ClientSize = new Size(424, y + 46);
            WebCloudService.Instance().RequestCompleteEvent += HandleWcsComplete;
            FormClosed += delegate { WebCloudService.Instance().RequestCompleteEvent -= HandleWcsComplete; };
        }

        /// <summary>
        /// Asks the cloud service for the user's races; they fill the list when the answer comes.
        /// </summary>
        public void ListScheduledRaces()
        {
            lbRaces.Items.Clear();
            lbRaces.Items.Add("Getting your races...");
            lbRaces.Enabled = false;
            mReqId = WebCloudService.Instance().GetScheduledRaces();
        }

        /// <summary>
        /// Index of the chosen action; -1 when none is chosen.
        /// </summary>
        public int SelectedAction
        {
            get { return mActions.FindIndex(rb => rb.Checked); }
        }

        /// <summary>
        /// Id of the chosen race; 0 when none is chosen.
        /// </summary>
        public int SelectedRaceId
        {
            get { return lbRaces.SelectedItem is RaceItem ? ((RaceItem)lbRaces.SelectedItem).Id : 0; }
        }

        void HandleWcsComplete(WebCloudConnection aWcc, object aContext)
        {
            if (aWcc.Id != mReqId) return;
            lbRaces.Items.Clear();
            List<KeyValuePair<int, string>> races = aContext as List<KeyValuePair<int, string>>;
            if (races == null)
            {
                lbRaces.Items.Add("Unable to get your races: " + aWcc.StatusDescription);
                return;
            }
            foreach (KeyValuePair<int, string> race in races)
            {
                lbRaces.Items.Add(new RaceItem { Id = race.Key, Name = race.Value });
            }
            if (races.Count == 0) lbRaces.Items.Add("You have no published races");
            lbRaces.Enabled = races.Count > 0;
        }

        /// <summary>
        /// A race in the list.
        /// </summary>
        class RaceItem
        {
            public int Id;
            public string Name;

            public override string ToString()
            {
                return Name + " (" + Id + ")";
            }
        }
    }
}
