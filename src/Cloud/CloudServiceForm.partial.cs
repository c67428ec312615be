/*
 * Gives the controller its calls into the form: progress stepping, status text, a scrolling result
 * log and a stack of dialog panels. NextPanel pushes the current panel and advances the bar, while
 * PrevPanel pops one and steps back, so the bar value follows panel depth. ShowError and Done fill
 * the bar and relabel Cancel as Close, and that button always forwards to the controller's
 * OnCancel.
 */
using System;
using System.Linq;
using System.Windows.Forms;

namespace SelnoRa.View.Cloud {
    public partial class CloudServiceForm {

        #region External dialog support


        // For clients of CloudServiceForm

        public void AdvanceProgressBar() {
            // Leaving Marquee style makes the bar show its value, and the check stops the value
            // from exceeding Maximum.
            pbProgress.Style = ProgressBarStyle.Blocks;
            if (pbProgress.Value < pbProgress.Maximum) {
                pbProgress.Value += 1;

            }
        }

        public void RegressProgressBar() {
            if (pbProgress.Value > pbProgress.Minimum) {
                pbProgress.Value -= 1;

            }
        }

        /// <summary>
        /// A status message replaces the panel, and a null or empty explanation hides the
        /// explanation label.
        /// </summary>
        public void ShowMessage(string aMsg, string aExplain = null) {
            pnDialog.Hide();
            lbMessage.Text = aMsg;
            lbMessage.Show();

            if (!string.IsNullOrEmpty(aExplain)) {
                lbExplain.Text = aExplain;
                lbExplain.Show();
            } else {
                lbExplain.Hide();
            }
        }


        public void ShowError(string aError, string aExplain = null) {
            ShowMessage(aError, aExplain);
            Done();
        }

        public void ShowDialogError(string aError) {
           lbDialogError.Text = aError;
       }

        public void ClearDialogError() {
           lbDialogError.Text = string.Empty;
       }




        public void Done() {
            pbProgress.Style = ProgressBarStyle.Blocks;
            pbProgress.Value = pbProgress.Maximum;
            btCancel.Text = "Close";
        }

        public void LogResult(string aMsg) {
            mScroller.ShowMessage(aMsg);
        }

        public void ShowPanel() {
            lbDialogError.Text = string.Empty;
            lbDialogError.Show();
            lbMessage.Hide();
            // Clearing first leaves exactly one panel inside pnDialog.
            pnDialog.Controls.Clear();
            // dialog panel will be a diferent UserControl every time
            pnDialog.Controls.Add(Panel);
            pnDialog.Show();
        }

        public void NextPanel(UserControl aDialogPanel) {
            // Re-showing the same panel is not pushed. Example: after A, B, C the stack holds [A,
            // B] with C shown, and PrevPanel then shows B and leaves [A].
            if (Panel != null && Panel != aDialogPanel) mPanels.Add(Panel);
            Panel = aDialogPanel;
            ShowPanel();
            AdvanceProgressBar();
        }

        public void PrevPanel() {
            // With an empty history, nothing changes.
            if (mPanels.Count > 0) {
                Panel = mPanels.Last();
                mPanels.RemoveAt(mPanels.Count - 1);
                ShowPanel();
                RegressProgressBar();
            }
        }

        /// <summary>
        /// Returns to message mode and hides the panel's error label.
        /// </summary>
        public void ClearPanel() {
            pnDialog.Controls.Clear();
            pnDialog.Hide();
            lbDialogError.Hide();
            lbMessage.Show();
        }

        #endregion

        #region Local event handlers

        private void btCancel_Click(object sender, EventArgs e) {
            mController.OnCancel();
        }


        #endregion

    }
}
