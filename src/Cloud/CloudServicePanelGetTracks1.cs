/*
 * Asks whether to get only the user's own tracks or all tracks they can access. The choice lives
 * in the rbOwnerMe radio button, which the constructor or Ask sets and OwnerTracks reads back.
 * Pressing Next only reports true to the controller, so the choice must be read through
 * OwnerTracks.
 */
using System;
using System.Windows.Forms;
using SelnoRa.Model;

namespace SelnoRa.View.Cloud
{
    public partial class CloudServicePanelGetTracks1 : UserControl
    {
        #region fields

        ICloudServiceController mController;

        #endregion fields

        #region properties

        public bool OwnerTracks { get { return this.rbOwnerMe.Checked; } }

        #endregion properties

        #region constructors

        public CloudServicePanelGetTracks1(ICloudServiceController aController, bool aOwnerTracks)
		{
			this.InitializeComponent();
            this.mController = aController;
            this.rbOwnerMe.Checked = aOwnerTracks;
        }

        #endregion constructors

        #region public methods

        public void Ask(bool aOwnerTracks)
        {
            this.rbOwnerMe.Checked = aOwnerTracks;
        }

        #endregion public methods

        #region event handlers

        void btNext_Click(object sender, EventArgs e)
        {
            this.mController.ReportResponse(true);
        }

        #endregion event handlers
    }
}
