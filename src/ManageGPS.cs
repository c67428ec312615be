/*
 * Shows the connected GPS device's state in a WinForms panel and lets the user edit the identity
 * stored on it, change its logging settings, upload its tracks and start a reset. The constructor
 * subscribes to the driver's setting and position events, and Populate copies everything from the
 * driver's DeviceManager into the controls, running again on every setting change. Edits to name,
 * details, length and craft set TrackeeDataChanged, and upload and reset first push them to the
 * device through WriteTrackeeData, which packs them into one slash-separated string. After a
 * completed upload, SaveTracksFromGps turns the device log into tracks for the loader. Cleanup
 * unsubscribes the events and disposes the control.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Text;
using System.Windows.Forms;

using SelnoRa.Device;
using SelnoRa.Framework;
using SelnoRa.Model;
using static SelnoRa.Model.Trackee;

namespace SelnoRa.View
{
    internal partial class ManageGPS : UserControl, ITrackLoaderPanel
    {
        /// <summary>
        /// Static, so the reset-after-upload choice outlives any one panel instance for the life of
        /// the process; the constructor copies it into the check box.
        /// </summary>
        private static bool sResetOnUpload;

        /// <summary>
        /// Owning loader; supplies the driver, panel navigation, the trackee schedule and the raw
        /// track collection.
        /// </summary>
        private TrackLoader     mTrackLoader;
        /// <summary>
        /// Source label passed to TrackData for every upload from the device.
        /// </summary>
        private readonly String mGpsSource = "GPS Upload";
        /// <summary>
        /// True while code rather than the user is setting controls; the text and craft handlers
        /// then skip flagging edits, and the stop/overwrite Click handlers do nothing.
        /// </summary>
        private bool            mInOperation = false;
        /// <summary>
        /// Backing field for TrackeeDataChanged; write it through the property so the Saved label
        /// stays in step.
        /// </summary>
        private bool            mTrackeeDataChanged = false;

        public ManageGPS(TrackLoader aTrackLoader)
        {
            InitializeComponent();
            mTrackLoader = aTrackLoader;
            // Both subscriptions are removed in Cleanup; until then the driver holds a reference
            // to this panel.
            mTrackLoader.Driver.SettingChangedEvent  += HandleSettingChanged;
            mTrackLoader.Driver.PositionReceivedEvent += HandlePositionReceived;
            // Index 0 is "m" and 1 is "ft" from the designer's item order; LengthUnits, Populate
            // and FormatLength all rely on that mapping.
            cmbLengthUnits.SelectedIndex = Settings.DefaultLengthUnits == Settings.LengthUnits.Meters ? 0 : 1;
            // The designer's "Saved" text is cleared; afterwards only the TrackeeDataChanged
            // setter writes this label.
            lbIdSaved.Text = String.Empty;
            // AutoCheck is off so the Click handlers alone decide the checked state: the button
            // clicked is chosen whether or not the control has already changed its own state.
            rbStopOnFull.AutoCheck = false;
            rbOverwriteOnFull.AutoCheck = false;
            btCraft.LineColor = "DarkBlue";
            btCraft.ShowText = false;
            // Setting Checked raises CheckedChanged, whose handler stores the same value back into
            // the static field.
            cbResetOnUpload.Checked = sResetOnUpload;
            // Runs last, after the units combo is set, so the length is shown in the chosen units.
            Populate();
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            base.OnPaintBackground(e);
            int         w, h, t;
            Pen         pen;

            w = this.ClientRectangle.Width;
            // h is half the width, so the line is a vertical divider at the centre, inset 5 px top
            // and bottom; at 750 by 320 it runs from (375, 5) to (375, 315).
            h = w / 2;
            t = this.ClientRectangle.Height;
            // The pen is disposed in finally so its GDI handle is released even if drawing throws.
            pen = new Pen(Color.Gray, 1.5f);
            try
            {
                e.Graphics.DrawLine(pen, h, 5, h, t - 5);
            }
            finally
            {
                pen.Dispose();
            }
        }

        public Settings.LengthUnits LengthUnits
        {
            // Any index other than 0, including -1 for no selection, reads as feet.
            get { return cmbLengthUnits.SelectedIndex == 0 ? Settings.LengthUnits.Meters : Settings.LengthUnits.Feet; }
        }

        private void Populate()
        {
            DeviceManager       dm;
            String[]            nd;
            String              sLength;
            double              length;
            String              sCraft;
            int                 aCraft;

            dm = mTrackLoader.Driver.DeviceManager;
            // With no device manager there is nothing to show, so the loader is asked for the
            // ConnectGps panel, with ManageGps as the second panel type.
            if (dm == null)
            {
                mTrackLoader.ShowPanel(TrackLoader.PanelType.ConnectGps, TrackLoader.PanelType.ManageGps);
                return;
            }

            // Set before any control write so the TextChanged handlers do not flag loaded values
            // as user edits.
            mInOperation = true;

            lbConnectState.Text = dm.DeviceType;
            pnGpsImage.BackColor = Color.Transparent;
            pnGpsImage.BackgroundImage = mTrackLoader.Driver.GetDeviceImage();

            if (mTrackLoader.Driver.CanStoreTrackee)
            {
                lbName.Enabled = true;
                tbName.Enabled = true;
                lbDetails.Enabled = true;
                tbDetails.Enabled = true;
                tbLength.Enabled = true;
                cmbLengthUnits.Enabled = true;
                btCraft.Show();
                btSaveId.Enabled = true;
                lbMaxChars.Text = "Max " + dm.NameDataLimit + " characters";

                // NameData is read positionally as name, details, length in metres, craft number;
                // missing fields fall back to empty text or "0".
                nd = dm.NameData;
                tbName.Text = nd.Length > 0 ? nd[0] : String.Empty;
                tbDetails.Text = nd.Length > 1 ? nd[1] : String.Empty;
                sLength = nd.Length > 2 ? nd[2] : "0";
                length = TtMath.ParseDouble(sLength);
                // A zero length shows as an empty box, matching FormatLength, which writes zero as
                // an empty field.
                if (length == 0)
                {
                    tbLength.Text = String.Empty;
                }
                else if (cmbLengthUnits.SelectedIndex == 0)
                {
                    tbLength.Text = length.ToString("F1");
                }
                else
                {
                    // The device holds metres; conversion to feet happens only for display, with
                    // one decimal.
                    tbLength.Text = TtMath.LengthFeet(length).ToString("F1");
                }
                sCraft = nd.Length > 3 ? nd[3] : "0";
                aCraft = 0;
                // A craft field that is not an integer leaves the button's craft type as it was.
                if (Int32.TryParse(sCraft, out aCraft))
                {
                    btCraft.CraftType = (Craft)aCraft;
                }

                // Refreshed once all four fields, including the craft type, are in place.
                UpdateCharacterCount();
            }
            else
            {
                DisableNameDataPanel();
            }
            pnGpsImage.BackgroundImageLayout = ImageLayout.Center;

            int         percentFull;

            // Integer percentage, truncated: 3000 bytes of 12000 gives 300000 / 12000 = 25. It is
            // clamped to 0..100 because it feeds ProgressBar.Value, whose default range is 0..100.
            percentFull = (int)dm.BytesUsed * 100 / (int)dm.Capacity;
            if (percentFull < 0)
                percentFull = 0;
            if (percentFull > 100)
                percentFull = 100;
            if (dm.SupportsTimeIntervalSetting)
            {
                lbCount.Text = dm.LogCount.ToString() + " records @ " + dm.TimeInterval.ToString() + " Sec.";
            }
            else
            {
                lbCount.Text = dm.LogCount.ToString() + " records";
            }
            lbBytes.Text = dm.BytesUsed.ToString() + " bytes (" + percentFull.ToString() + "%).";
            pbMemoryUsage.Value = percentFull;

            // Three states: nothing logged disables upload; records logged but LogDataCount still
            // 0 enables it; records already uploaded disables it and shows their count.
            if (dm.LogCount == 0)
            {
                lbUploadStatus.Text = String.Empty;
                btUpload.Enabled = false;
            }
            else if (dm.LogDataCount == 0)
            {
                lbUploadStatus.Text = "Data has not been uploaded.";
                btUpload.Enabled = true;
            }
            else
            {
                lbUploadStatus.Text = dm.LogDataCount.ToString() + " records uploaded.";
                btUpload.Enabled = false;
            }

            if (dm.SupportsTimeIntervalSetting)
            {
                // Setting Checked here raises CheckedChanged, so SetTimeInterval also runs and
                // writes the interval back to the driver.
                SetIntervalRadioButton(dm.TimeInterval);
            }
            else
            {
                rb1Sec.Enabled = false;
                rb2sec.Enabled = false;
                rb4sec.Enabled = false;
                rb20sec.Enabled = false;
            }

            if (dm.SupportsStopOnFullSetting)
            {
                SetStopOnFull(dm.StopOnFull);
            }
            else
            {
                rbStopOnFull.Enabled = false;
                rbOverwriteOnFull.Enabled = false;
            }

            // Cleared only on this path; the early return for a missing device manager happens
            // before the flag is set.
            mInOperation = false;
        }

        private void HandleSettingChanged()
        {
            Populate();
        }

        private void HandlePositionReceived(String aLatitude, String aLongitude)
        {
            lbLat.Text = "Latitude " + aLatitude;
            lbLong.Text = "Longitude " + aLongitude;
        }

        /// <summary>
        /// Buckets any interval onto one of four buttons: below 2 is 1 Sec, 2 is 2 Sec, 3 to 9 is 4
        /// Sec, 10 and above is 20 Sec. For example 5 checks 4 Sec, and 0 or a negative value
        /// checks 1 Sec.
        /// </summary>
        private void SetIntervalRadioButton(int aTimeInterval)
        {
            rb1Sec.Enabled = true;
            rb2sec.Enabled = true;
            rb4sec.Enabled = true;
            rb20sec.Enabled = true;

            if (aTimeInterval < 2)
            {
                rb1Sec.Checked = true;
                rb2sec.Checked = false;
                rb4sec.Checked = false;
                rb20sec.Checked = false;
            }
            else if (aTimeInterval < 3)
            {
                rb1Sec.Checked = false;
                rb2sec.Checked = true;
                rb4sec.Checked = false;
                rb20sec.Checked = false;
            }
            else if (aTimeInterval < 10)
            {
                rb1Sec.Checked = false;
                rb2sec.Checked = false;
                rb4sec.Checked = true;
                rb20sec.Checked = false;
            }
            else
            {
                rb1Sec.Checked = false;
                rb2sec.Checked = false;
                rb4sec.Checked = false;
                rb20sec.Checked = true;
            }
        }

        /// <summary>
        /// Besides updating both buttons, echoes the device's flag to the driver.
        /// </summary>
        private void SetStopOnFull(bool aStopOnFull)
        {
            rbStopOnFull.Enabled = true;
            rbOverwriteOnFull.Enabled = true;
            rbStopOnFull.Checked = aStopOnFull;
            rbOverwriteOnFull.Checked = !aStopOnFull;
            mTrackLoader.Driver.StopOnFull = aStopOnFull;
        }

        private void DisableNameDataPanel()
        {
            lbName.Enabled = false;
            tbName.Enabled = false;
            lbDetails.Enabled = false;
            tbDetails.Enabled = false;
            tbLength.Enabled = false;
            cmbLengthUnits.Enabled = false;
            btCraft.Hide();
            lbIdSaved.Enabled = false;
            btSaveId.Enabled = false;
            tbName.Text = String.Empty;
            tbDetails.Text = String.Empty;
            tbLength.Text = String.Empty;
        }

        private void btUpload_Click(object sender, EventArgs e)
        {
            UploadForm          form;

            // Pending identity edits are written first; a rejected name cancels the upload.
            if (TrackeeDataChanged)
            {
                if (!WriteTrackeeData())
                    return;
            }

            form = new UploadForm(mTrackLoader.Driver);
            // When the upload form reports it is not ready, nothing is shown and the panel stays
            // as it is.
            if (form.Ready)
            {
                form.ShowDialog(this);
                if (form.Complete)
                {
                    mTrackLoader.FilterJustLoaded = true;

                    // On the reset path, the loader moves to GpsReset only when tracks were
                    // actually saved; a cancelled naming dialog keeps this panel. The other path
                    // shows LoadedTracks whatever SaveTracksFromGps returns.
                    if (cbResetOnUpload.Checked && mTrackLoader.Driver.DeviceManager.LogDataOk)
                    {
                        if (SaveTracksFromGps())
                        {
                            mTrackLoader.ShowPanel(TrackLoader.PanelType.GpsReset, TrackLoader.PanelType.LoadedTracks);
                        }
                    }
                    else
                    {
                        SaveTracksFromGps();
                        mTrackLoader.ShowPanel(TrackLoader.PanelType.LoadedTracks);
                    }
                }
            }
        }

        /// <summary>
        /// Returns false when there is no device manager, no log data, no current track, or the
        /// user cancels naming; true once tracks are added.
        /// </summary>
        private bool SaveTracksFromGps()
        {
            DeviceManager       dm;
            TrackData           data;
            Trackee             ee;
            String[]            nd;
            String              name, sLength;
            double              length;
            String              sCraft;
            int                 aCraft;
            NewTrackee          nw;

            dm = mTrackLoader.Driver.DeviceManager;
            if (dm == null || dm.LogDataCount == 0)
                return false;

            // The log is grouped while parsing, then added to RawTracks below with
            // TrackSplitMode.None.
            data = new TrackData(TrackData.GpsSource.Hardware, mGpsSource, dm.LogData, TrackSplitMode.Grouped);
            if (data.CurrentTrack == null)
                return false;

            ee = data.Trackee;
            nd = dm.NameData;
            name = nd.Length > 0 ? nd[0] : String.Empty;
            ee.Name = name;
            ee.Details = nd.Length > 1 ? nd[1] : String.Empty;
            // The colour is derived from the name's hash code, so equal names get the same colour
            // within a process.
            ee.SetLineColor(ColorListBox.RandomColor(ee.Name.GetHashCode()));
            sLength = nd.Length > 2 ? nd[2] : "0";
            length = TtMath.ParseDouble(sLength);
            // Stored as metres, as read from the device, with no unit conversion.
            ee.LengthMeter = length;
            sCraft = nd.Length > 3 ? nd[3] : "0";
            aCraft = 0;
            if (Int32.TryParse(sCraft, out aCraft))
            {
                ee.CraftType = (Craft)aCraft;
            }

            // An empty or placeholder name opens the NewTrackee dialog, and its trackee replaces
            // the one filled from the device fields above.
            if (ee.Name.Length == 0 || ee.Name == Trackee.UnknownTrackee)
            {
                nw = new NewTrackee();
                nw.ShowDialog(mTrackLoader);
                if (nw.Result != DialogResult.OK)
                    return false;
                data.Trackee = nw.Trackee;
            }

            // The schedule is optional; when present it is updated before the tracks are added.
            if (mTrackLoader.TrackeeSchedule != null)
            {
                mTrackLoader.TrackeeSchedule.UpdateTrackee(data.Trackee);
            }
            mTrackLoader.RawTracks.AddTracksFromTrackData(data, TrackSplitMode.None);

            return true;
        }

        private void rb1Sec_CheckedChanged(object sender, EventArgs e)
        {
            SetTimeInterval();
        }

        private void rb2sec_CheckedChanged(object sender, EventArgs e)
        {
            SetTimeInterval();
        }

        private void rb4sec_CheckedChanged(object sender, EventArgs e)
        {
            SetTimeInterval();
        }

        private void rb20sec_CheckedChanged(object sender, EventArgs e)
        {
            SetTimeInterval();
        }

        /// <summary>
        /// Reads whichever button is checked; if none of the first three is checked, including when
        /// none is checked at all, 20 is written.
        /// </summary>
        private void SetTimeInterval()
        {
            if (rb1Sec.Checked)
            {
                mTrackLoader.Driver.TimeInterval = 1;
            }
            else if (rb2sec.Checked)
            {
                mTrackLoader.Driver.TimeInterval = 2;
            }
            else if (rb4sec.Checked)
            {
                mTrackLoader.Driver.TimeInterval = 4;
            }
            else
            {
                mTrackLoader.Driver.TimeInterval = 20;
            }
        }

        /// <summary>
        /// mInOperation blocks re-entry while Populate or another handler is setting the buttons.
        /// The clicked button is chosen, the partner is set to the opposite, and the driver
        /// receives the new stop flag.
        /// </summary>
        private void rbStopOnFull_Click(object sender, EventArgs e)
        {
            if (!mInOperation)
            {
                mInOperation = true;
                rbStopOnFull.Checked = true;
                rbOverwriteOnFull.Checked = !rbStopOnFull.Checked;
                mTrackLoader.Driver.StopOnFull = rbStopOnFull.Checked;
                mInOperation = false;
            }
        }

        private void rbOverwriteOnFull_Click(object sender, EventArgs e)
        {
            if (!mInOperation)
            {
                mInOperation = true;
                rbOverwriteOnFull.Checked = true;
                rbStopOnFull.Checked = !rbOverwriteOnFull.Checked;
                // Both handlers send rbStopOnFull.Checked, so choosing overwrite sends false.
                mTrackLoader.Driver.StopOnFull = rbStopOnFull.Checked;
                mInOperation = false;
            }
        }

        private void btReset_Click(object sender, EventArgs e)
        {
            DeviceManager       dm;
            StringBuilder       sb;
            DialogResult        ans;

            dm = mTrackLoader.Driver.DeviceManager;
            if (dm == null)
                return;

            // Edits are saved before confirming; a rejected name aborts the reset.
            if (TrackeeDataChanged)
            {
                if (!WriteTrackeeData())
                    return;
            }

            // The prompt lists what the reset will apply, using the driver's current interval and
            // the stop/overwrite button, and only a Yes moves to the GpsReset panel, which
            // performs it.
            sb = new StringBuilder("Are you sure you wish to reset your GPS?\n  Clear all logged records");
            if (dm.SupportsTimeIntervalSetting)
            {
                sb.Append("\n  Set interval to ");
                sb.Append(mTrackLoader.Driver.TimeInterval.ToString());
                sb.Append(" seconds");
            }
            if (dm.SupportsStopOnFullSetting)
            {
                if (rbStopOnFull.Checked)
                {
                    sb.Append("\n  Set stop on full");
                }
                else
                {
                    sb.Append("\n  Set overwrite on full");
                }
            }
            ans = MessageBox.Show(mTrackLoader, sb.ToString(),
                "Confirm Reset",
                MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (ans == DialogResult.Yes)
            {
                mTrackLoader.ShowPanel(TrackLoader.PanelType.GpsReset, TrackLoader.PanelType.GpsReset);
            }
        }
        
        /// <summary>
        /// Returns the box length as a metres string: feet are converted first, whole values get no
        /// decimals and others two, using TtMath.NumberFormat. For example 12 m gives "12", 2.5 m
        /// gives "2.50", and 0 gives an empty string.
        /// </summary>
        private String FormatLength()
        {
            double              length;

            length = TtMath.ParseDouble(tbLength.Text);
            if (cmbLengthUnits.SelectedIndex == 1)
            {
                length = TtMath.LengthMeter(length);
            }
            if (length == 0)
                return String.Empty;
            if (Math.Floor(length) == length)
            {
                return length.ToString("F0", TtMath.NumberFormat);
            }
            return length.ToString("F2", TtMath.NumberFormat);
        }

        /// <summary>
        /// Builds name/details/length, adding /craft only when the craft number is non-zero; the
        /// length slash is always present. For example "A1", "Red", 12 m, craft 3 gives
        /// "A1/Red/12/3", while no length and craft 0 gives "A1/Red/".
        /// </summary>
        private String FormatTrackeeData()
        {
            String              nameDetails;
            String              lengthField;
            int                 craft;
            String              craftField;

            nameDetails = tbName.Text + "/" + tbDetails.Text;
            lengthField = "/" + FormatLength();
            craft = (int)btCraft.CraftType;
            craftField = String.Empty;
            if (craft != 0)
            {
                craftField = "/" + craft;
            }
            return nameDetails + lengthField + craftField;
        }

        /// <summary>
        /// Returns false only when the name fails the invalid-character check. Without a device
        /// manager it returns true without writing and the changed flag stays set.
        /// </summary>
        private bool WriteTrackeeData()
        {
            DeviceManager       dm;
            String              ss;

            if (NewTrackee.HasInvalidCharsMessage(tbName.Text))
                return false;

            dm = mTrackLoader.Driver.DeviceManager;
            if (dm != null)
            {
                ss = FormatTrackeeData();
                dm.WriteNameData(ss);
                // Clearing the flag through the property also shows "Saved".
                TrackeeDataChanged = false;
            }
            return true;
        }

        private void btSaveId_Click(object sender, EventArgs e)
        {
            WriteTrackeeData();
        }

        /// <summary>
        /// The designer wires both tbName and tbDetails to this handler.
        /// </summary>
        private void tbName_TextChanged(object sender, EventArgs e)
        {
            if (!mInOperation)
                TrackeeDataChanged = true;
            UpdateCharacterCount();
        }

        private void tbLength_TextChanged(object sender, EventArgs e)
        {
            if (!mInOperation)
                TrackeeDataChanged = true;
            UpdateCharacterCount();
        }

        private void tbSpeed_TextChanged(object sender, EventArgs e)
        {
            if (!mInOperation)
                TrackeeDataChanged = true;
            UpdateCharacterCount();
        }

        /// <summary>
        /// Any click on the craft button counts as an edit, whether or not the craft changed.
        /// </summary>
        private void btCraft_Click(object sender, EventArgs e)
        {
            if (!mInOperation)
                TrackeeDataChanged = true;
            UpdateCharacterCount();
        }

        private void UpdateCharacterCount()
        {
            String ss;
            int chars;

            // Counts the exact string WriteNameData would receive, so the user can compare it with
            // the limit in lbMaxChars.
            ss = FormatTrackeeData();
            chars = ss.Length;
            lbCharCount.Text = chars + " characters";
        }

        private void cbResetOnUpload_CheckedChanged(object sender, EventArgs e)
        {
            sResetOnUpload = cbResetOnUpload.Checked;
        }

        private bool TrackeeDataChanged
        {
            get
            {
                return mTrackeeDataChanged;
            }
            set
            {
                // Keeps lbIdSaved in step with the flag: empty while edits are unsaved, "Saved"
                // after a write.
                if (value)
                {
                    lbIdSaved.Text = String.Empty;
                }
                else
                {
                    lbIdSaved.Text = "Saved";
                }
                mTrackeeDataChanged = value;
            }
        }

        #region ITrackLoaderPanel Members

        public TrackLoader.PanelType Type { get { return TrackLoader.PanelType.ManageGps; } }

        public TrackLoader.PanelGroup Group { get { return TrackLoader.PanelGroup.TrackLoader; } }

        public void Cleanup()
        {
            // Unsubscribed before disposing so driver events no longer reach a disposed control.
            mTrackLoader.Driver.SettingChangedEvent -= HandleSettingChanged;
            mTrackLoader.Driver.PositionReceivedEvent -= HandlePositionReceived;
            base.Dispose();
        }

        #endregion
    }
}
