using System;
using System.Drawing;
using System.Windows.Forms;

namespace SelnoRa.View.Cloud
{
    /// <summary>
    /// First panel of the publish wizard: publish the race to one of the user's regattas, or to
    /// the user's home page.
    /// </summary>
    internal partial class CloudServicePanelPublish1 : UserControl
    {
        PublishController mController;
        Panel pnDialog;
        Label lbTitle;
        RadioButton rbRegatta;
        RadioButton rbHomePage;
        Button btNext;

        /// <summary>
        /// Creates the panel; the regatta choice is preselected.
        /// </summary>
        public CloudServicePanelPublish1(PublishController aController)
        {
            mController = aController;
            pnDialog = new Panel { Name = "pnDialog", BorderStyle = BorderStyle.Fixed3D, BackColor = Color.Transparent, Location = new Point(0, 0), Size = new Size(520, 190) };
            lbTitle = new Label { Name = "lbTitle", AutoSize = true, Font = new Font("Microsoft Sans Serif", 12F), Location = new Point(14, 8), Text = "Publish Race" };
            rbRegatta = new RadioButton { Name = "rbRegatta", AutoSize = true, Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold), Location = new Point(32, 52), Text = "Publish to a regatta", Checked = true };
            rbHomePage = new RadioButton { Name = "rbHomePage", AutoSize = true, Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold), Location = new Point(32, 82), Text = "Publish to my home page" };
            btNext = new Button { Name = "btNext", Image = Properties.Resources.next, ImageAlign = ContentAlignment.MiddleRight, Location = new Point(427, 147), Size = new Size(75, 26), Text = "Next" };
            btNext.Click += btNext_Click;
            pnDialog.Controls.AddRange(new Control[] { lbTitle, rbRegatta, rbHomePage, btNext });
            Controls.Add(pnDialog);
            Size = new Size(520, 190);
        }

        /// <summary>
        /// True when the race goes to a regatta.
        /// </summary>
        public bool PublishRegatta
        {
            get { return rbRegatta.Checked; }
        }

        void btNext_Click(object sender, EventArgs e)
        {
            mController.ReportResponse(true);
        }
    }
}
