/*
 * The contract CloudServiceForm drives: Start hands over the form, NumSteps chooses its opening
 * state and Title captions the active state.
 */
using System;

namespace SelnoRa.View.Cloud
{
    public interface ICloudServiceController
    {
        void Start(CloudServiceForm aForm);
        void ReportResponse(bool aResponse);
        void ShowDialogError(string aError);
        void ClearDialogError();
        void OnCancel();

        int NumSteps { get; }
        String Title { get; }
    }
}
