/*
 * Shows a yes/no question panel and passes the user's choice to the controller:
 * ReportResponse(true) for the yes button, false for the no button.
 */
using System;
using System.Windows.Forms;

namespace SelnoRa.View.Cloud
{
    /// <summary>
    /// Asking the user a question.
    /// </summary>
    public partial class CloudServicePanelQuestion : UserControl
    {
        private ICloudServiceController mController;

        public CloudServicePanelQuestion(ICloudServiceController aController)
        {
            InitializeComponent();

            mController = aController;
        }

        /// <summary>
        /// Replaces the designer's sample texts for the title, detail, question and both button
        /// captions; until this is called, the labels show those samples.
        /// </summary>
        public void AskQuestion(string aTitle, string aDetail, string aQuestion, string aYes, string aNo)
        {
            lbTitle.Text       = aTitle;
            lbDetail.Text      = aDetail;
            lbQuestion.Text    = aQuestion;
            btYes.Text          = aYes;
            btNo.Text           = aNo;
        }

        private void HandleYes(object sender, EventArgs e)
        {
            mController.ReportResponse(true);
        }
                
       private void HandleNo(object sender, EventArgs e)
        {
            mController.ReportResponse(false);
        }

    }
}
