/*
 * Wizard panel that lets the user pick one regatta from the supplied data and passes Next or Back
 * to the controller as true or false.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using SelnoRa.Model;
using SelnoRa.Model.MapServer;

namespace SelnoRa.View.Cloud
{
    public partial class CloudServicePanelPublish2 : UserControl
    {
        public WebRegattaData.RegattaInfo SelectedRegatta { get; private set; }
        private ICloudServiceController mController;

        public CloudServicePanelPublish2(ICloudServiceController aController, WebRegattaData aRegattaData)
        {
            InitializeComponent();
            mController = aController;
            cmbRegattas.Items.Clear();
            cmbRegattas.Items.AddRange(aRegattaData.regattas);
            // regattas must hold at least one entry, because setting SelectedIndex to 0 on an
            // empty list throws.
            cmbRegattas.SelectedIndex = 0;
        }

        private void btNext_Click(object sender, EventArgs e)
        {
            // Stored before ReportResponse so the controller can read the choice; Back leaves it
            // unchanged.
            SelectedRegatta = cmbRegattas.SelectedItem as WebRegattaData.RegattaInfo;
            mController.ReportResponse(true);
        }

        private void btBack_Click(object sender, EventArgs e)
        {
            mController.ReportResponse(false);
        }
    }
}
