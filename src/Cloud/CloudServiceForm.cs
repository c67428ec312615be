/*
 * Hosts a controller-driven, wizard-style upload dialog: the controller receives the form and
 * drives it through the methods of the partial class. The constructor hides the panel area and
 * explanation label and feeds five log labels to a scroller. It sizes the progress bar to the
 * controller's step count before calling Start. The background paints a light-blue-to-white
 * gradient over the upper half.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Collections.Generic;
using System.Drawing.Drawing2D;

namespace SelnoRa.View.Cloud {
    public partial class CloudServiceForm : TTForm {

        [DllImport("uxtheme.dll", EntryPoint = "SetWindowTheme")]
        private static extern int SetWindowTheme(IntPtr hWnd, string textSubAppName, string textSubIdList);

        public UserControl Panel { get; private set; }
        /// <summary>
        /// History of previously shown panels, used as a stack by NextPanel and PrevPanel.
        /// </summary>
        private List<UserControl> mPanels = new List<UserControl>();
        private MessageScroller mScroller;

        ICloudServiceController mController;

        public CloudServiceForm(ICloudServiceController aUpLoadController) {

            InitializeComponent();
            Panel = null;
            mController = aUpLoadController;
            pnDialog.Hide();
            lbExplain.Hide();

            mScroller = new MessageScroller(new Label[] { lbLine1, lbLine2, lbLine3, lbLine4, lbLine5 });

            lbMessage.Text = "";
            lbDialogError.Text = "";

            pbProgress.Maximum = mController.NumSteps;
            Text = mController.Title;
            // Start is last because it gets this form and may call back into it at once, so
            // labels, scroller and bar must already be set up.
            mController.Start(this);

        }

        protected override void OnPaintBackground(PaintEventArgs e) {
            base.OnPaintBackground(e);
            var w = ClientRectangle.Width;
            var h = ClientRectangle.Height;
            // Very small client areas skip the gradient and keep the plain back colour.
            if (w < 100 || h < 100) return;
            // Create the gradient brush
            var x = w / 2;
            var y = h / 2;
            var p1 = new Point(x, 0);
            var p2 = new Point(x, y);
            using (LinearGradientBrush brush = new LinearGradientBrush(p1, p2, Color.LightBlue, Color.GhostWhite)) {
                e.Graphics.FillRectangle(brush, ClientRectangle.X, ClientRectangle.Y, w, y );
            }
        }
}
}
