/*
 * Asks the get-tracks wizard for the position to search around. The constructor chooses the start
 * position: the one passed in, or the centre of a TrackBounds over the loaded tracks when that is
 * exactly 0,0 and tracks exist. Next parses both boxes with the invariant culture and checks their
 * ranges. At the first bad value it shows an error through the controller and stops; only when
 * both are valid does it store Lat and Lon, clear the error and report true. Back reports false
 * without reading the boxes.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using SelnoRa.Model;

namespace SelnoRa.View.Cloud
{
    /// <summary>
    /// Wizard panel asking for the position to search tracks around. It starts at the given
    /// position, or at the centre of the loaded tracks when that is 0,0.
    /// </summary>
    internal partial class CloudServicePanelGetTracks2 : UserControl
    {
        GetTracksController mController;
        Panel pnDialog;
        Label lbTitle;
        Label lbLat;
        Label lbLon;
        TextBox tbLat;
        TextBox tbLon;
        Button btBack;
        Button btNext;

        /// <summary>
        /// Creates the panel for the controller, the loaded tracks and a start position.
        /// </summary>
        public CloudServicePanelGetTracks2(GetTracksController aController, TrackDataList aTdList, double aLat, double aLon)
        {
            mController = aController;
            // Only exactly 0,0 is replaced; with an empty track list the fields start at 0.00000.
            if (aLat == 0 && aLon == 0 && aTdList.Count > 0)
            {
                TrackBounds tb = new TrackBounds();
                tb.AddTdList(aTdList);
                aLat = tb.CenterLat;
                aLon = tb.CenterLon;
            }
            // Lat and Lon keep this start position until Next accepts new values, so after Back
            // they still hold the last accepted position.
            Lat = aLat;
            Lon = aLon;

            pnDialog = new Panel { Name = "pnDialog", BorderStyle = BorderStyle.Fixed3D, BackColor = Color.Transparent, Location = new Point(0, 0), Size = new Size(520, 190) };
            lbTitle = new Label { Name = "lbTitle", AutoSize = true, Font = new Font("Microsoft Sans Serif", 12F), Location = new Point(14, 8), Text = "Search for tracks around this position" };
            lbLat = new Label { Name = "lbLat", AutoSize = true, Location = new Point(32, 60), Text = "Latitude (degrees):" };
            // Five decimals in the invariant culture give a text that btNext_Click parses back the
            // same way in any locale, e.g. 52.1 shows as "52.10000".
            tbLat = new TextBox { Name = "tbLat", Location = new Point(170, 57), Size = new Size(120, 20), Text = aLat.ToString("0.00000", CultureInfo.InvariantCulture) };
            lbLon = new Label { Name = "lbLon", AutoSize = true, Location = new Point(32, 92), Text = "Longitude (degrees):" };
            tbLon = new TextBox { Name = "tbLon", Location = new Point(170, 89), Size = new Size(120, 20), Text = aLon.ToString("0.00000", CultureInfo.InvariantCulture) };
            btBack = new Button { Name = "btBack", Image = Properties.Resources.prev, ImageAlign = ContentAlignment.MiddleLeft, Location = new Point(17, 147), Size = new Size(75, 26), Text = "Back" };
            btNext = new Button { Name = "btNext", Image = Properties.Resources.next, ImageAlign = ContentAlignment.MiddleRight, Location = new Point(427, 147), Size = new Size(75, 26), Text = "Next" };
            btBack.Click += btBack_Click;
            btNext.Click += btNext_Click;
            pnDialog.Controls.AddRange(new Control[] { lbTitle, lbLat, tbLat, lbLon, tbLon, btBack, btNext });
            Controls.Add(pnDialog);
            Size = new Size(520, 190);
        }

        /// <summary>
        /// Latitude of the search position.
        /// </summary>
        public double Lat { get; private set; }

        /// <summary>
        /// Longitude of the search position.
        /// </summary>
        public double Lon { get; private set; }

        void btNext_Click(object sender, EventArgs e)
        {
            double lat, lon;
            // A parse failure or a value beyond ±90 returns before longitude is checked; the
            // boundary values 90 and -90 themselves pass.
            if (!double.TryParse(tbLat.Text, NumberStyles.Float, CultureInfo.InvariantCulture, out lat) || Math.Abs(lat) > 90)
            {
                mController.ShowDialogError("Invalid latitude: -90 to 90");
                return;
            }
            if (!double.TryParse(tbLon.Text, NumberStyles.Float, CultureInfo.InvariantCulture, out lon) || Math.Abs(lon) > 180)
            {
                mController.ShowDialogError("Invalid longitude: -180 to 180");
                return;
            }
            // The error is cleared only once both values pass, before the controller hears the
            // positive response.
            mController.ClearDialogError();
            Lat = lat;
            Lon = lon;
            mController.ReportResponse(true);
        }

        void btBack_Click(object sender, EventArgs e)
        {
            mController.ReportResponse(false);
        }
    }
}
