/*
 * Shows the progress of a cloud service operation as a dialog that moves through authenticating,
 * active, success, failed and no-credentials states. A controller is handed in through Start,
 * which calls the controller's own Start with this form, picks the first state from its step count
 * and shows the form. State changes take two steps: callers set mNextState, and ConfigureForState
 * applies it to the panels, caption and colour and then copies it into mState. ReportResponse only
 * sets the next state, so UpdateState must follow it for the form to change, whereas Success
 * applies its state at once.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SelnoRa.View.Cloud
{
    /// <summary>
    /// Encapsulate cloud service management in a group of steps going through several
    /// states (including failures)
    /// </summary>
    public partial class CloudServiceForm : Form
    {
        /// <summary>
        /// Assigned only in Start. OnCancel, ReportResponse and the ACTIVE caption all use it, so
        /// Start must be called first.
        /// </summary>
        private ICloudServiceController mController;

        public CloudServiceForm()
        {
            InitializeComponent();

            progressBar1.Minimum = 0;
        }

        /// <summary>
        /// Hides every state panel and the error label before showing the one for mNextState, so
        /// any error shown by ShowDialogError is cleared on each state change.
        /// </summary>
        private void ConfigureForState()
        {
            pnAuthenticating.Hide();
            pnActiveControls.Hide();
            pnNoCredentials.Hide();
            pnFailed.Hide();
            pnSuccess.Hide();

            labelError.Hide();

            switch (mNextState)
            {
                case State.AUTHENTICATING:
                    this.Text = "Authenticating";
                    lvStatusText.Text = "Authenticating...";
                    pnAuthenticating.Show();
                    this.BackColor = Color.White;
                    break;
                case State.NO_CREDENTIALS:
                    this.Text = "No Credentials";
                    pnNoCredentials.Show();
                    this.BackColor = Color.Orange;
                    break;
                case State.FAILED:
                    this.Text = "Error";
                    pnFailed.Show();
                    this.BackColor = Color.Red;
                    break;
                case State.SUCCESS:
                    this.Text = "Access Okay";
                    pnSuccess.Show();
                    this.BackColor = Color.White;
                    break;
                case State.ACTIVE:
                    this.Text = mController.Title;
                    pnActiveControls.Show();
                    this.BackColor = Color.White;
                    break;
            }

            // IsActive reads mState, so a state counts only once this line has run; setting
            // NextState alone does not change it.
            mState = mNextState;
        }

        public int ProgressMax
        {
            set
            {
                progressBar1.Maximum = value;
            }
            get
            {
                return progressBar1.Maximum;
            }
        }

        public int ProgressMin
        {
            set
            {
                progressBar1.Minimum = value;
            }
            get
            {
                return progressBar1.Minimum;
            }
        }

        /// <summary>
        /// Passed straight to the progress bar, which throws ArgumentOutOfRangeException for a
        /// value outside ProgressMin..ProgressMax.
        /// </summary>
        public int ProgressValue
        {
            set
            {
                progressBar1.Value = value;
            }
            get
            {
                return progressBar1.Value;
            }
        }

        public enum Button
        {
            OKAY,
            CANCEL,
        };

        private Button mNextButton;
        /// <summary>
        /// Records which action btnStep stands for and relabels the button to match.
        /// </summary>
        public Button NextButton
        {
            set
            {
                switch ( value )
                {
                    case Button.CANCEL:
                        btnStep.Text = "Cancel";
                        break;
                    case Button.OKAY:
                        btnStep.Text = "OK";
                        break;
                }
                mNextButton = value;
            }
            get
            {
                return mNextButton;
            }
        }


        public void Start(ICloudServiceController aController)
        {
            mController = aController;
            mController.Start(this);

            // SetState reads NumSteps only after the controller's Start has run.
            SetState();
            ConfigureForState();

            Show();
        }

        public void UpdateState()
        {
            ConfigureForState();
        }

        public void Success()
        {
            NextButton = Button.OKAY;
            NextState = State.SUCCESS;
            ConfigureForState();

        }

        public bool IsActive
        {
            get
            {
                // True for every state except AUTHENTICATING, including FAILED and NO_CREDENTIALS.
                return mState != State.AUTHENTICATING;
            }
        }

        //  buttons
        public void ResponseCancel()
        {
            // The controller is notified before the form closes.
            mController.OnCancel();
            this.Close();
        }

        //  -------------------------------------------------------
        // state

        private enum State
        {
            AUTHENTICATING,
            SUCCESS,
            FAILED,
            NO_CREDENTIALS,
            ACTIVE,
        };


        private State mState;
        private State mNextState;

        private State NextState
        {
            set
            {
                mNextState = value;
            }
        }

        /// <summary>
        /// For example, NumSteps 3 gives ACTIVE with a Cancel button; NumSteps 0 gives
        /// AUTHENTICATING and leaves the button text as it was.
        /// </summary>
        private void SetState()
        {
            if (mController.NumSteps > 0)
            {

                NextState = State.ACTIVE;
                NextButton = Button.CANCEL;

            }
            else
            {
                NextState = State.AUTHENTICATING;
            }
        }

        internal void UpdateMessage(string aMessage = null)
        {
            // A null message keeps the current status text.
            if (aMessage != null)
            {
                lvStatusText.Text = aMessage;
            }
        }

        public void ReportResponse(bool aResponse)
        {
            mController.ReportResponse(aResponse);
            // Both outcomes set the button to OK and differ only in the panel chosen; neither
            // panel is shown until ConfigureForState runs.
            if ( aResponse )
            {
                NextButton = Button.OKAY;
                NextState = State.SUCCESS;
            }
            else
            {
                NextButton = Button.OKAY;
                NextState = State.FAILED;
            }
        }

        public void ShowDialogError( string aError )
        {
            // The label stays visible until the next ConfigureForState hides it.
            labelError.Text = aError;

            labelError.Show();
        }

        internal void CloseWindow()
        {
            Close();
        }

        //  Event Handlers

        private void Handle_Cancel_Click(object sender, EventArgs e)
        {
            ResponseCancel();
        }
    }
}
