/*
 * Lets the user view and change application preferences, landmarks, custom statistic definitions
 * and optional club and rally settings in one tabbed dialog. The constructor copies stored values
 * from the static Settings class and the track list into the controls, and the event handlers then
 * write each change back to Settings or the model as soon as it is made. The shared mInOperation
 * flag is raised while the code itself fills controls, so the handlers that check it do not echo
 * those programmatic changes back into the settings. On the Landmarks tab, the grid lists the
 * sorted landmarks with each row's Tag holding its landmark, and the editor fields below always
 * reflect the selected row. Edits rebuild or update the landmark and then refresh the grid.
 * Closing the dialog with the button persists everything through mSaveData.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using SelnoRa.Framework;
using SelnoRa.Model;

namespace SelnoRa.View
{
    public partial class SettingsDialog : TTForm
    {
        /// <summary>
        /// Replay multipliers offered for normal Auto Mode speed. A combo index equals an index
        /// into this array, and MatchIndex needs the values in ascending order.
        /// </summary>
        private static int[] mNormalSpeeds = new int[] { 2, 4, 6, 8, 10, 16, 24, 36, 64 };
        /// <summary>
        /// Replay multipliers offered for slow Auto Mode speed, also ascending, with combo index
        /// matching array index.
        /// </summary>
        private static int[] mSlowSpeeds = new int[] { 1, 2, 3, 4, 6, 8, 10, 16, 24 };

        /// <summary>
        /// Takes the shared model objects and keeps references to them. Every later handler works
        /// on these same instances rather than on copies it makes itself.
        /// </summary>
        public SettingsDialog(TrackDataList aTrackDataList, TrackLibrarian aTrackLibrarian, TrackeeSchedule aTrackeeSchedule,
            UserControl aTrackPlotter, SaveData aSaveData)
        {
            InitializeComponent();

            // The handlers wired in InitializeComponent are already live, so setting control
            // values below raises their events. Handlers that check this flag ignore those events
            // until it is cleared at the end.
            mInOperation = true;
            mTrackDataList = aTrackDataList;
            mTrackLibrarian = aTrackLibrarian;
            mTrackeeSchedule = aTrackeeSchedule;
            mTrackPlotter = aTrackPlotter;
            mSaveData = aSaveData;

            // Landmark tooltips
            mTtLmLay.SetToolTip(btLmLay, "Click to lay Landmark on Map with your mouse. (Only available for marks, not paths or images)");
            mTtLmImport.SetToolTip(btLmImport, "Import Placemarks, Paths and overlay Images from a Google Earth KML file.");
            mTtLmSearch.SetToolTip(tbLocationSearch, "Search for place names worldwide.  Type a place name such as 'New York' and Enter to search");

            // mOpenFilePath is static, so the KML import dialog reopens in the last folder used,
            // even from a new instance of this dialog, for the rest of the process.
            if (mOpenFilePath == null)
            {
                mOpenFilePath = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            }

            // The landmark colour list comes from LandMarks.Colors. A landmark's ColorIx is later
            // used directly as an index into these items.
            cmbColor.Items.Clear();
            cmbColor.Items.AddRange(LandMarks.Colors);
            cmbColor.SelectedIndex = 0;

            // Any length unit other than meters maps to index 1, which is Feet.
            cmbLengthUnits.SelectedIndex = Settings.DefaultLengthUnits == Settings.LengthUnits.LenthUnitsMeters ? 0 : 1;
            // Case order follows the items Knots, Km/h, Mph. A unit outside these three leaves the
            // combo with no selection.
            switch (Settings.DefaultSpeedUnits)
            {
                case Settings.SpeedUnits.Knots:
                    cmbSpeedUnits.SelectedIndex = 0;
                    break;
                case Settings.SpeedUnits.Kmph:
                    cmbSpeedUnits.SelectedIndex = 1;
                    break;
                case Settings.SpeedUnits.Mph:
                    cmbSpeedUnits.SelectedIndex = 2;
                    break;
            }
            cmbLatLon.SelectedIndex = Settings.DefaultLatLonFormat == Settings.LatLonFormat.DecimalDegrees ? 0 : 1;

            lbLengthUnits.Text = Settings.DefaultLengthUnitsName;
            // The default boat length is shown with one decimal, for example 8.5.
            tbLength.Text = Settings.DefaultLength.ToString("F1");

            // General stuff
            cbGeneralUseNm.Checked = !Settings.RallyUseDefaultLengthUnits;

            cbDrawCourse.Checked = aTrackDataList.PlayerSettings.DrawCourse;
            cbJuryMode.Checked = aTrackDataList.PlayerSettings.JuryMode;

            cmbAutoNormalSpeed.Items.Clear();
            foreach (int val in mNormalSpeeds) { cmbAutoNormalSpeed.Items.Add(val.ToString() + " x"); }
            // Selects the first offered speed at or above the stored one. For example, a stored 5
            // selects "6 x" at index 2.
            cmbAutoNormalSpeed.SelectedIndex = MatchIndex(mNormalSpeeds, Settings.NormalReplaySpeed);
            // The handler is attached only after the initial selection, so opening the dialog
            // never overwrites a stored speed that is not in the list, such as 5, with the
            // rounded-up entry.
            cmbAutoNormalSpeed.SelectedIndexChanged += cmbAutoNormalSpeed_SelectedIndexChanged;

            cmbAutoSlowSpeed.Items.Clear();
            foreach (int val in mSlowSpeeds) { cmbAutoSlowSpeed.Items.Add(val.ToString() + " x"); }
            cmbAutoSlowSpeed.SelectedIndex = MatchIndex(mSlowSpeeds, Settings.SlowReplaySpeed);
            cmbAutoSlowSpeed.SelectedIndexChanged += cmbAutoSlowSpeed_SelectedIndexChanged;

            // Fills the grid first so that the editor and the missing-image check operate on
            // current landmark data.
            PopulateLandMarks();
            PopulateLandmarkEditor();
            CheckForMissingImages();

            lbResult.Text = String.Empty;

            // Each optional tab is kept only when its bit in Register.AppCode is set, and it is
            // populated only in that case. Removed tabs keep their controls but are never filled.
            if ((Register.AppCode & 16) == 0)
            {
                tcSettings.TabPages.Remove(CustomStatsTab);
            }
            else
            {
                PopulateCustomStats();
            }

            if ((Register.AppCode & 32) == 0)
            {
                tcSettings.TabPages.Remove(ClubToolsTab);
            }
            else
            {
                PopulateClubTools();
            }

            if ((Register.AppCode & 64) == 0)
            {
                tcSettings.TabPages.Remove(NavRallyTab);
            }
            else
            {
                PopulateNavRally();
            }

            // From here on, user-driven events on guarded controls are written back to the
            // settings.
            mInOperation = false;
        }

        /// <summary>
        /// Returns the index of the first entry that is greater than or equal to aSpeed, or the
        /// last index if every entry is smaller. With mSlowSpeeds, 5 gives index 4 (value 6) and 30
        /// gives index 8 (value 24). This is only meaningful for an ascending array.
        /// </summary>
        private int MatchIndex(int[] aSpeeds, int aSpeed)
        {
            for (int i = 0; i < aSpeeds.Length; i++)
            {
                if (aSpeeds[i] >= aSpeed)
                {
                    return i;
                }
            }
            return aSpeeds.Length - 1;
        }

        /// <summary>
        /// The NM preference is stored inverted as RallyUseDefaultLengthUnits. Mirroring it into
        /// the Nav Rally checkbox fires that box's handler, which sets this box to the value it
        /// already has, so no further event follows and the pair stays in step.
        /// </summary>
        private void cbGeneralUseNm_CheckedChanged(object sender, EventArgs e)
        {
            if (!mInOperation)
            {
                Settings.RallyUseDefaultLengthUnits = !cbGeneralUseNm.Checked;
                cbRallyUseNm.Checked = cbGeneralUseNm.Checked;
            }
        }

        /// <summary>
        /// Index order matches the designer items Knots, Km/h, Mph. Index -1 changes nothing.
        /// </summary>
        private void cmbSpeedUnits_SelectedIndexChanged(object sender, EventArgs e)
        {
            switch (cmbSpeedUnits.SelectedIndex)
            {
                case 0:
                    Settings.DefaultSpeedUnits = Settings.SpeedUnits.Knots;
                    break;
                case 1:
                    Settings.DefaultSpeedUnits = Settings.SpeedUnits.Kmph;
                    break;
                case 2:
                    Settings.DefaultSpeedUnits = Settings.SpeedUnits.Mph;
                    break;
            }
        }

        /// <summary>
        /// After the unit changes, the unit label and the length text are re-read from Settings so
        /// that both reflect the newly chosen unit.
        /// </summary>
        private void cmbLengthUnits_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cmbLengthUnits.SelectedIndex == 0)
            {
                Settings.DefaultLengthUnits = Settings.LengthUnits.LenthUnitsMeters;
            }
            else if (cmbLengthUnits.SelectedIndex == 1)
            {
                Settings.DefaultLengthUnits = Settings.LengthUnits.LenthUnitsFeet;
            }
            lbLengthUnits.Text = Settings.DefaultLengthUnitsName;
            tbLength.Text = Settings.DefaultLength.ToString("F1");
        }

        /// <summary>
        /// The grid is rebuilt so that its rows are regenerated after the coordinate format
        /// changes.
        /// </summary>
        private void cmbLatLon_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cmbLatLon.SelectedIndex == 0)
            {
                Settings.DefaultLatLonFormat = Settings.LatLonFormat.DecimalDegrees;
            }
            else
            {
                Settings.DefaultLatLonFormat = Settings.LatLonFormat.DegreesMinutes;
            }
            PopulateLandMarks();
        }

        /// <summary>
        /// Accepts 1 to 100 inclusive. Any value outside that range is discarded and the box
        /// reverts to the stored default. For example, typing 150 shows the previous length again,
        /// while 12 is stored and shown as 12.0.
        /// </summary>
        private void tbLength_Leave(object sender, EventArgs e)
        {
            double val = TtMath.ParseDouble(tbLength.Text);
            if (val < 1 || val > 100)
            {
                val = Settings.DefaultLength;
            }
            else
            {
                Settings.DefaultLength = val;
            }
            tbLength.Text = val.ToString("F1");
        }

        /// <summary>
        /// Persists all settings before closing. The button's DialogResult is OK, so a modal caller
        /// also sees OK.
        /// </summary>
        private void btOK_Click(object sender, EventArgs e)
        {
            mSaveData.Save();
            Close();
        }

        /// <summary>
        /// Overwrites every trackee's length with the default length after the user confirms. A
        /// value in feet is first converted to meters, because LengthMeter stores meters. All
        /// tracks are then saved in one call.
        /// </summary>
        private void lnkApplyLength_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            string msg = "Are you sure you want to overwrite the length of all boats in this event to " +
                Settings.DefaultLength.ToString("F1") + Settings.DefaultLengthUnitsName + "?";

            DialogResult result = MessageBox.Show(msg, "Confirm Length Change", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            double newLengthMeter = Settings.DefaultLength;
            if (Settings.DefaultLengthUnits == Settings.LengthUnits.LenthUnitsFeet)
            {
                newLengthMeter = TtMath.LengthMeter(newLengthMeter);
            }
            // The converted length is computed before this check but is applied only on Yes.
            if (result == DialogResult.Yes)
            {
                for (int i = 0; i < mTrackDataList.Count; i++)
                {
                    TrackData trackData = mTrackDataList[i];
                    trackData.Trackee.LengthMeter = newLengthMeter;
                }
                mTrackLibrarian.SaveAllTracks(mTrackDataList);
            }
        }

        /// <summary>
        /// Stores the chosen multiplier, then re-selects the slow combo from its stored value.
        /// Setting the same index again raises no event, so the two handlers do not call each other
        /// in a loop.
        /// </summary>
        private void cmbAutoNormalSpeed_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cmbAutoNormalSpeed.SelectedIndex != -1)
            {
                Settings.NormalReplaySpeed = mNormalSpeeds[cmbAutoNormalSpeed.SelectedIndex];
                cmbAutoSlowSpeed.SelectedIndex = MatchIndex(mSlowSpeeds, Settings.SlowReplaySpeed);
            }
        }

        /// <summary>
        /// Mirror of the normal-speed handler: stores the slow multiplier and re-selects the normal
        /// combo from its stored value.
        /// </summary>
        private void cmbAutoSlowSpeed_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cmbAutoSlowSpeed.SelectedIndex != -1)
            {
                Settings.SlowReplaySpeed = mSlowSpeeds[cmbAutoSlowSpeed.SelectedIndex];
                cmbAutoNormalSpeed.SelectedIndex = MatchIndex(mNormalSpeeds, Settings.NormalReplaySpeed);
            }
        }

        /// <summary>
        /// The plotter is refreshed so the course-line change shows at once instead of waiting for
        /// the next redraw.
        /// </summary>
        private void cbDrawCourse_CheckedChanged(object sender, EventArgs e)
        {
            mTrackDataList.PlayerSettings.DrawCourse = cbDrawCourse.Checked;
            mTrackPlotter.Refresh();
        }

        /// <summary>
        /// Jury Mode changes what the plotter draws, so the plotter is redrawn immediately.
        /// </summary>
        private void cbJuryMode_CheckedChanged(object sender, EventArgs e)
        {
            mTrackDataList.PlayerSettings.JuryMode = cbJuryMode.Checked;
            mTrackPlotter.Refresh();
        }

        /// <summary>
        /// Rebuilds the grid from scratch and keeps the previous selection by row index, not by
        /// landmark. After a delete or re-sort, the row at that index may hold a different
        /// landmark.
        /// </summary>
        private void PopulateLandMarks()
        {
            // Rows.Clear and Rows.Add raise SelectionChanged, and the flag keeps the editor from
            // reacting to each of those intermediate states.
            mInOperation = true;

            int row = 0;
            if (lmGridView.SelectedRows.Count != 0)
            {
                row = lmGridView.SelectedRows[0].Index;
            }

            lmGridView.Rows.Clear();

            List<ILandMark> landMarks = mTrackDataList.LandMarks.SortedLandmarks;

            foreach (ILandMark landMark in landMarks)
            {
                // ToArray supplies the cell values in column order: Type, Name, Latitude,
                // Longitude, Color. The Tag set next lets later code map the row back to its
                // landmark object.
                int ix = lmGridView.Rows.Add(landMark.ToArray());
                lmGridView.Rows[ix].Tag = landMark;
                // Update color
                DataGridViewCell cell = lmGridView.Rows[ix].Cells[4];
                // Column 4 is Color. The landmark's named colour is shown as text on a light blue
                // background.
                cell.Style.BackColor = Color.LightBlue;
                cell.Style.ForeColor = Color.FromName(landMark.Color);
            }

            // If the old index is now past the end, for example after deleting the last row, the
            // code restores no selection.
            if (lmGridView.Rows.Count > row)
            {
                lmGridView.Rows[row].Selected = true;
                lmGridView.FirstDisplayedScrollingRowIndex = row;
            }

            // Called explicitly because the flag suppressed the selection events during the
            // rebuild.
            PopulateLandmarkEditor();

            mInOperation = false;
        }

        /// <summary>
        /// Also wired to CellContentClick in the designer. Ignored while the code itself is
        /// changing rows.
        /// </summary>
        private void lmGridView_SelectionChanged(object sender, EventArgs e)
        {
            if (!mInOperation)
            {
                PopulateLandmarkEditor();
            }
        }

        /// <summary>
        /// With no selected row, it clears and disables every editing control. Otherwise it fills
        /// the fields from the selected landmark and enables only the fields that apply to its
        /// type.
        /// </summary>
        private void PopulateLandmarkEditor()
        {
            if (lmGridView.SelectedRows.Count == 0)
            {
                tbLmName.Text = string.Empty;
                tbLmName.Enabled = false;
                tbLmLat.Text = string.Empty;
                tbLmLat.Enabled = false;
                tbLmLon.Text = string.Empty;
                tbLmLon.Enabled = false;
                cmbColor.Enabled = false;
                btLmDelete.Enabled = false;
                btLmLay.Enabled = false;
                return;
            }
            DataGridViewRow row = lmGridView.SelectedRows[0];
            ILandMark landmark = row.Tag as ILandMark;
            // Only when no tracks and no event are loaded, the landmark becomes CurrentLandMark so
            // the map can show it as the selection.
            if (mTrackDataList.Count == 0 && mTrackDataList.EventData == null)
            {
                mTrackDataList.CurrentLandMark = landmark; // So that it will show up as the selection on the map.
            }
            // Guards the programmatic colour change, so cmbColor_SelectedIndexChanged does not
            // treat filling the editor as a user edit and save.
            mInOperation = true;
            tbLmName.Text = landmark.Name;
            tbLmLat.Text = TtMath.FormatLatitude(landmark.Lat);
            tbLmLon.Text = TtMath.FormatLongitude(landmark.Lon);
            // ColorIx must lie within the items that the constructor loaded from LandMarks.Colors.
            cmbColor.SelectedIndex = landmark.ColorIx;
            mInOperation = false;
            tbLmName.Enabled = true;
            btLmDelete.Enabled = true;
            // Paths allow only the name and colour to be edited, images allow only the name, and
            // point landmarks allow everything, including laying them on the map.
            if (landmark is LandMarkPath)
            {
                gbSelected.Text = "Selected Path";
                tbLmLat.Enabled = false; // Can't be edited
                tbLmLon.Enabled = false; // Can't be edited
                cmbColor.Enabled = true;
                btLmLay.Enabled = false; // Doesn't use the mark layer.
            }
            else if (landmark is LandMarkImage)
            {
                gbSelected.Text = "Selected Image";
                tbLmLat.Enabled = false; // Can't be edited
                tbLmLon.Enabled = false; // Can't be edited
                cmbColor.Enabled = false; // No color to change
                btLmLay.Enabled = false; // Doesn't use the mark layer.
            }
            else
            {
                gbSelected.Text = "Selected Landmark";
                tbLmLat.Enabled = true;
                tbLmLon.Enabled = true;
                cmbColor.Enabled = true;
                btLmLay.Enabled = true; // Renders on the mark layer.
            }
        }

        private void tbLocationSearch_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Only the Enter key starts a search. Other keys type normally.
            if (e.KeyChar == Convert.ToChar(Keys.Return))
            {
                HandleLocationSearch();
            }
        }

        private void HandleLocationSearch()
        {
            // Phrases of two characters or fewer after trimming are ignored. For example, "NY"
            // does nothing, while "Oslo" opens the search dialog modally over this one.
            string searchPhrase = tbLocationSearch.Text.Trim();
            if (searchPhrase.Length > 2)
            {
                LocationSearchDialog locationSearchDlg = new(mTrackDataList, searchPhrase);
                locationSearchDlg.ShowDialog(this);
            }
        }

        private void btClearSearch_Click(object sender, EventArgs e)
        {
            tbLocationSearch.Text = "";
        }

        /// <summary>
        /// Returns the landmark stored in the Tag of the first selected row, or null when no row is
        /// selected.
        /// </summary>
        private ILandMark SelectedLandmark
        {
            get
            {
                if (lmGridView.SelectedRows.Count != 0)
                {
                    return lmGridView.SelectedRows[0].Tag as ILandMark;
                }
                else
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// Saves only when the name actually differs from the landmark's name, which avoids
        /// rebuilding the grid on every focus change.
        /// </summary>
        private void tbLmName_Leave(object sender, EventArgs e)
        {
            ILandMark landmark = SelectedLandmark;
            if (landmark is not null)
            {
                if (this.tbLmName.Text != landmark.Name)
                {
                    SaveLandmarkChanges();
                }
                if (mTrackDataList.Count == 0 && mTrackDataList.EventData == null)
                {
                    mTrackDataList.CurrentLandMark = landmark; // So that it will show up as the selection on the map.
                }
            }
        }

        private void tbLmLat_Leave(object sender, EventArgs e)
        {
            ILandMark landmark = SelectedLandmark;
            if (landmark is not null)
            {
                // Text that does not parse as a latitude, giving NaN, is ignored. An unchanged
                // value also causes no save.
                double val = TtMath.ParseLat(tbLmLat.Text);
                if (!double.IsNaN(val) && val != landmark.Lat)
                {
                    SaveLandmarkChanges();
                }
            }
        }

        private void tbLmLon_Leave(object sender, EventArgs e)
        {
            ILandMark landmark = SelectedLandmark;
            if (landmark is not null)
            {
                // Same rule as latitude: unparsable or unchanged longitude text triggers no save.
                double val = TtMath.ParseLon(tbLmLon.Text);
                if (!double.IsNaN(val) && val != landmark.Lon)
                {
                    SaveLandmarkChanges();
                }
            }
        }

        /// <summary>
        /// Saves only for user choices, because the editor sets the index itself while mInOperation
        /// is raised.
        /// </summary>
        private void cmbColor_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!mInOperation)
            {
                SaveLandmarkChanges();
            }
        }

        /// <summary>
        /// Reads all three editor fields together, so a change to one field saves the others'
        /// current text as well.
        /// </summary>
        private void SaveLandmarkChanges()
        {
            ILandMark landmark = SelectedLandmark;
            if (landmark is null)
            {
                return; // No selection
            }

            string lmName = this.tbLmName.Text;
            double lat = TtMath.ParseLat(this.tbLmLat.Text);
            double lon = TtMath.ParseLon(this.tbLmLon.Text);
            // This fallback colour is used if the combo has no selection.
            string color = LandMarks.Colors[0];
            // A blank name or an unparsable coordinate aborts the save silently and leaves the
            // landmark unchanged.
            if (lmName.Length == 0 || double.IsNaN(lat) || double.IsNaN(lon)) // Empty
            {
                return;
            }
            if (cmbColor.SelectedIndex != -1)
            {
                color = cmbColor.SelectedItem.ToString();
            }
            // Point landmarks, and empty ones, are replaced by a new LandMark object rather than
            // changed in place. The grid row's Tag is brought up to date by the repopulate below.
            if (landmark.IsEmpty || landmark is LandMark)
            {
                mTrackDataList.LandMarks.Delete(landmark);
                landmark = new LandMark(lmName, lat, lon, color);
            }
            else if (landmark is LandMarkPath)
            {
                ((LandMarkPath)landmark).Name = this.tbLmName.Text;
                ((LandMarkPath)landmark).Color = color;
            }
            else if (landmark is LandMarkImage)
            {
                ((LandMarkImage)landmark).Name = this.tbLmName.Text;
            }
            // The landmark, new or edited, goes back into the collection. The rebuild then
            // re-sorts the rows and refreshes the editor.
            mTrackDataList.LandMarks.Add(landmark, true);
            PopulateLandMarks();
        }

        private void btGoogleEarth_Click(object sender, EventArgs e)
        {
            SendTrackDataListToGoogleEarth();
        }

        /// <summary>
        /// Names the output after the event, or "SelnoRa" when no event is loaded. The converter
        /// returns the actual file path, which replaces the default path.
        /// </summary>
        private void SendTrackDataListToGoogleEarth()
        {
            string filename = "SelnoRa";
            if (mTrackDataList.EventData is not null)
            {
                filename = mTrackDataList.EventData.NameContext;
            }

            string kmlPath = TrackLibrary.LocalTrackRoot + "SelnoRa.kml"; // Default in case convert fails.
            ConvertKml convertKml = new(kmlPath);
            kmlPath = convertKml.ConvertFromTrackData(filename, mTrackDataList);
            try
            {
                // Process.Start opens the file with whatever application is associated with .kml.
                // Any failure only reports where the file was written.
                System.Diagnostics.Process.Start(kmlPath); // Will pop open in Google Earth
            }
            catch (Exception)
            {
                string msg = "Created: " + kmlPath + "\nBut unable to launch Google Earth.\n\nTry manually opening the file inside Google Earth to see your track.";
                MessageBox.Show(msg, "Output Created", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// Imports placemarks from the chosen file and remembers its folder for the next import.
        /// The missing-image check and the grid refresh run even if the user cancels.
        /// </summary>
        private void btLmImport_Click(object sender, EventArgs e)
        {
            OpenFileDialog dlg = new();
            dlg.InitialDirectory = mOpenFilePath;
            dlg.Filter = "KML Files|*.kml;*.csv";
            dlg.Title = "Select a Google Earth KML file to import";
            dlg.CheckPathExists = true;
            if (dlg.ShowDialog(this) == DialogResult.OK)
            {
                mTrackDataList.LandMarks.ImportFromKmlFile(dlg.FileName);
                mOpenFilePath = Path.GetDirectoryName(dlg.FileName);
            }
            CheckForMissingImages();
            PopulateLandMarks();
        }

        /// <summary>
        /// Scan the landmarks for images that don't exist on the local file system.
        /// Ask the User to delete missing images from the event.
        /// </summary>
        private void CheckForMissingImages()
        {
            // Images found missing are collected first and deleted after the loops. Deleting while
            // enumerating the dictionary and its lists would invalidate the enumerators.
            IDictionary<double, List<ILandMark>> landmarks = mTrackDataList.LandMarks.Content;
            IList<ILandMark> removeList = new List<ILandMark>();
            foreach (double key in landmarks.Keys)
            {
                double dKey = (double)key;
                foreach (ILandMark landmark in landmarks[dKey])
                {
                    if (landmark is LandMarkImage)
                    {
                        LandMarkImage landmarkImage = (LandMarkImage)landmark;
                        if (!File.Exists(landmarkImage.ImagePath))
                        {
                            // Each missing image gets its own prompt. Only those the user confirms
                            // are removed.
                            DialogResult ok = MessageBox.Show(
                                "Image " + landmarkImage.ImagePath + " cannot be found on the local file system." +
                                "\nSelnoRa will only display locally stored images." +
                                "\nDo you want to remove this landmark?",
                                "Remove missing image " + landmarkImage.ImagePath + "?",
                                MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                            if (ok == DialogResult.Yes)
                            {
                                removeList.Add(landmark); // Ok to Delete
                            }
                        }
                    }
                }
            }

            foreach (ILandMark landmark in removeList)
            {
                mTrackDataList.LandMarks.Delete(landmark);
            }
        }

        /// <summary>
        /// A new landmark is placed only when the loaded tracks give a non-empty bounding box.
        /// Otherwise the user is told how to show a location on the map first.
        /// </summary>
        private void btLmAddLandmark_Click(object sender, EventArgs e)
        {
            TrackBounds trackBounds = new TrackBounds();
            trackBounds.Initialize();
            trackBounds.AddTdList(mTrackDataList);
            if (trackBounds.IsEmpty)
            {
                MessageBox.Show(this, "Before you create a landmark, you must show the location on the map.  You can do this by loading a track, selecting another landmark or by searching for the location name.",
                    "Must show location on map first", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            // Offsets the new landmark by 0.0001 degrees in each direction from the centre of the
            // bounds, about 11 m in latitude, so it does not sit exactly on the centre.
            LandMark landmark = new LandMark("New Landmark",
                trackBounds.CenterLat + 0.0001, trackBounds.CenterLon + 0.0001, LandMarks.Colors[0]); // Near
            mTrackDataList.LandMarks.Add(landmark, false);
            int ix = 0;
            if (lmGridView.SelectedRows.Count != 0)
            {
                ix = lmGridView.SelectedRows[0].Index;
            }
            // The row is inserted at the current selection position without re-sorting, with
            // selection events suppressed. The normal sorted order returns at the next
            // PopulateLandMarks.
            mInOperation = true;
            lmGridView.Rows.Insert(ix, landmark.ToArray());
            lmGridView.Rows[ix].Tag = landmark;
            lmGridView.Rows[ix].Selected = true;
            // Update color
            DataGridViewCell cell = lmGridView.Rows[ix].Cells[4];
            cell.Style.BackColor = Color.LightBlue;
            cell.Style.ForeColor = Color.FromName(landmark.Color);

            // Making the new landmark current lets the map show it as selected at once.
            mTrackDataList.CurrentLandMark = landmark;
            mInOperation = false;
            PopulateLandmarkEditor();
        }

        private void btLmApply_Click(object sender, EventArgs e)
        {
            if (!mInOperation)
            {
                SaveLandmarkChanges();
            }
        }

        /// <summary>
        /// Deletes the selected landmark and rebuilds the grid. Because selection is restored by
        /// index, the next row moves into the selected position.
        /// </summary>
        private void btLmDelete_Click(object sender, EventArgs e)
        {
            ILandMark landmark = SelectedLandmark;
            if (landmark is not null)
            {
                mTrackDataList.LandMarks.Delete(landmark);
            }
            PopulateLandMarks();
        }

        /// <summary>
        /// Wraps the selected landmark in a temporary CourseMark and hands it to the plotter for
        /// laying with the mouse. The dragged event reports back to LandMarkLayEvent. Nothing
        /// happens if the plotter is not a TrackPlotter.
        /// </summary>
        private void btLmLay_Click(object sender, EventArgs e)
        {
            ILandMark landmark = SelectedLandmark;
            if (landmark is not null)
            {
                CourseMark mark = new CourseMark(DateTime.UtcNow, landmark.Name, landmark.Lat, landmark.Lon, landmark.Color, CourseMark.MarkType.Other);
                mark.CourseMarkDraggedEvent += LandMarkLayEvent;
                TrackPlotter trackPlotter = mTrackPlotter as TrackPlotter;
                if (trackPlotter != null)
                {
                    trackPlotter.LayMark(mark);
                }
            }
        }

        /// <summary>
        /// Called when the user goes into 'lay-mode' and drops a course mark.
        /// </summary>
        /// <param name="aMark"></param>
        private void LandMarkLayEvent(CourseMark aMark, double aOldLat, double aOldLon)
        {
            // Replaces the selected landmark with a new one at the dropped position. The grid row
            // is updated in place instead of being rebuilt, so the row keeps its place and
            // selection.
            ILandMark landmark = SelectedLandmark;
            if (landmark is null)
            {
                return; // No selection
            }
            else // Replace it
            {
                mTrackDataList.LandMarks.Delete(landmark);
                landmark = new LandMark(aMark.Name, aMark.Lat, aMark.Lon, aMark.MarkColor);
                mTrackDataList.LandMarks.Add(landmark, true);
                if (lmGridView.SelectedRows.Count > 0)
                {
                    DataGridViewRow row = lmGridView.SelectedRows[0];
                    row.Tag = landmark;
                    // Column 2 is Latitude and column 3 is Longitude. Their cells are reformatted
                    // with the same formatter the editor uses.
                    row.Cells[2].Value = TtMath.FormatLatitude(landmark.Lat);
                    row.Cells[3].Value = TtMath.FormatLongitude(landmark.Lon);
                }

                PopulateLandmarkEditor();
            }
        }

        /// <summary>
        /// Lists the custom stat definitions. Selecting index 0 raises
        /// cbSelectStat_SelectedIndexChanged, which fills the editor fields. With no definitions,
        /// the fields stay as they are.
        /// </summary>
        private void PopulateCustomStats()
        {
            cbSelectStat.Items.Clear();
            foreach (StatDictionary.StatDef statDef in StatDictionary.ListCustomStats(false))
            {
                cbSelectStat.Items.Add(statDef);
            }
            if (cbSelectStat.Items.Count != 0)
            {
                cbSelectStat.SelectedIndex = 0;
            }
        }

        private void cbSelectStat_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Items are StatDef objects, and the combo shows each one through its ToString.
            StatDictionary.StatDef statDef = (StatDictionary.StatDef)cbSelectStat.SelectedItem;
            tbStatKey.Text = statDef.Key;
            tbStatName.Text = statDef.Name;
            tbTagName.Text = statDef.TagName;
            udTagIndex.Value = Convert.ToDecimal(statDef.TagIndex);
            udDateIndex.Value = Convert.ToDecimal(statDef.DateIndex);
            udTimeIndex.Value = Convert.ToDecimal(statDef.TimeIndex);
            tbStatUnits.Text = statDef.Units;
            int decPlaces = 0;
            // Reads the single digit after the first character of the format string. For example,
            // "F2" gives 2. A non-digit leaves decPlaces at 0.
            if (statDef.Format.Length > 1) // E.g. Fn or Fn.n...
            {
                int.TryParse(statDef.Format.Substring(1, 1), out decPlaces);
            }
            udDecPlaces.Value = Convert.ToDecimal(decPlaces);
            btStatAdd.Text = "Edit " + statDef.Key;
            // Setting the up-downs and text above already triggers validation. This final call
            // sets the button state for the fully loaded definition.
            btStatAdd.Enabled = ValidateInput();
        }

        /// <summary>
        /// The button reads "Edit" only when the key matches the selected definition. Any other key
        /// means a new definition and the button reads "Add".
        /// </summary>
        private void tbStatKey_TextChanged(object sender, EventArgs e)
        {
            if (cbSelectStat.SelectedItem == null)
            {
                btStatAdd.Text = "Add " + tbStatKey.Text;
            }
            else
            {
                StatDictionary.StatDef statDef = (StatDictionary.StatDef)cbSelectStat.SelectedItem;
                if (tbStatKey.Text == statDef.Key)
                {
                    btStatAdd.Text = "Edit " + tbStatKey.Text;
                }
                else
                {
                    btStatAdd.Text = "Add " + tbStatKey.Text;
                }
            }
            btStatAdd.Enabled = ValidateInput();
        }

        private void tbStatName_TextChanged(object sender, EventArgs e)
        {
            btStatAdd.Enabled = ValidateInput();
        }

        /// <summary>
        /// Validation is repeated because the button may have been enabled before a later edit. An
        /// existing definition keeps its DefaultValue, while a new key starts at 0.
        /// </summary>
        private void btStatAdd_Click(object sender, EventArgs e)
        {
            if (!ValidateInput())
            {
                btStatAdd.Enabled = false;
                return;
            }
            string key = tbStatKey.Text;
            double defaultValue = 0;
            if (StatDictionary.Defined(key))
            {
                StatDictionary.StatDef statDef = StatDictionary.GetDefs(key);
                defaultValue = statDef.DefaultValue;
            }
            // The decimal-places value becomes the format string, for example 3 becomes "F3". This
            // is the same form that cbSelectStat_SelectedIndexChanged parses back.
            StatDictionary.DefineCustomStat(tbStatKey.Text, tbStatName.Text, tbTagName.Text,
                    Convert.ToInt32(udTagIndex.Value), Convert.ToInt32(udDateIndex.Value), Convert.ToInt32(udTimeIndex.Value),
                    tbStatUnits.Text, String.Format("F{0}", Convert.ToInt32(udDecPlaces.Value)), defaultValue);
            // After repopulating, the code reselects the stat just saved by its key. If the key is
            // not found, it falls back to the first entry.
            PopulateCustomStats();
            int ix = 0;
            for (int i = 0; i < cbSelectStat.Items.Count; i++)
            {
                StatDictionary.StatDef statDef = (StatDictionary.StatDef)cbSelectStat.Items[i];
                if (statDef.Key == key)
                {
                    ix = i;
                    break;
                }
            }
            cbSelectStat.SelectedIndex = ix;
        }

        private void llSampleCsv_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Proposes sample.csv in the Documents folder. Cancelling or an empty name creates
            // nothing.
            SaveFileDialog dlg = new ();
            dlg.InitialDirectory = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
            dlg.Filter = "CSV Files|*.csv";
            dlg.Title = "Create a sample CSV File";
            dlg.FileName = dlg.InitialDirectory + @"\sample.csv";
            DialogResult result = dlg.ShowDialog();
            if (result != DialogResult.OK || String.IsNullOrEmpty(dlg.FileName))
            {
                return;
            }
            ConvertCsv convertCsv = new ConvertCsv(dlg.FileName);
            convertCsv.CreateSampleFile();
        }

        private void llSampleGpx_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Same flow as the CSV sample, but writes a GPX sample.
            SaveFileDialog dlg = new SaveFileDialog();
            dlg.InitialDirectory = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
            dlg.Filter = "GPX Files|*.gpx";
            dlg.Title = "Create a sample GPX File";
            dlg.FileName = dlg.InitialDirectory + @"\sample.gpx";
            DialogResult result = dlg.ShowDialog();
            if (result != DialogResult.OK || String.IsNullOrEmpty(dlg.FileName))
            {
                return;
            }
            ConvertGpx convertGpx = new ConvertGpx(dlg.FileName);
            convertGpx.CreateSampleFile();
        }

        private void llSampleNmea_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Same flow again, for an NMEA sample.
            SaveFileDialog dlg = new SaveFileDialog();
            dlg.InitialDirectory = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
            dlg.Filter = "NMEA Files|*.nmea;*.nme";
            dlg.Title = "Create a sample NMEA File";
            dlg.FileName = dlg.InitialDirectory + "\\sample.nmea";
            DialogResult result = dlg.ShowDialog();
            if (result != DialogResult.OK || String.IsNullOrEmpty(dlg.FileName))
            {
                return;
            }
            ConvertNmea convertNmea = new ConvertNmea(dlg.FileName);
            convertNmea.CreateSampleFile();
        }

        private void btStatsImport_Click(object sender, EventArgs e)
        {
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            dlg.Filter = "GPS Files|*.csv;*.gpx;*.nmea;*nme";
            dlg.Title = "Import and Merge Custom Stats";
            DialogResult result = dlg.ShowDialog();
            if (result != DialogResult.OK || String.IsNullOrEmpty(dlg.FileName))
            {
                return;
            }
            // ImportFile returns a success flag and a message. The message is shown either as a
            // result or as an error.
            Tuple<bool, string> importResult = mTrackLibrarian.ImportFile(dlg.FileName, mTrackDataList);
            if (importResult.Item1)
            {
                MessageBox.Show(importResult.Item2, "Stats Merged", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            else
            {
                MessageBox.Show(importResult.Item2, "Import Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Every index change revalidates, because the conflict rules compare all three indexes.
        /// </summary>
        private void udTagIndex_ValueChanged(object sender, EventArgs e)
        {
            btStatAdd.Enabled = ValidateInput();
        }

        private void udDateIndex_ValueChanged(object sender, EventArgs e)
        {
            btStatAdd.Enabled = ValidateInput();
        }

        private void udTimeIndex_ValueChanged(object sender, EventArgs e)
        {
            btStatAdd.Enabled = ValidateInput();
        }

        /// <summary>
        /// Return true if inputs okay, false if not.
        /// </summary>
        /// <returns></returns>
        private bool ValidateInput()
        {
            int tagIndex = Convert.ToInt32(udTagIndex.Value);
            int dateIndex = Convert.ToInt32(udDateIndex.Value);
            int timeIndex = Convert.ToInt32(udTimeIndex.Value);

            if (tagIndex != -1)
            {
                if (tagIndex == dateIndex || tagIndex == timeIndex)
                {
                    lbResult.Text = "Tag index conflict";
                    return false;
                }
            }

            // A time index that clashes with the tag index is already caught by the tag check
            // above, so only a date-time clash can reach this branch.
            if (dateIndex != -1)
            {
                if (dateIndex == tagIndex || dateIndex == timeIndex)
                {
                    lbResult.Text = "Date index conflict";
                    return false;
                }
            }

            if (tbStatKey.Text.Length == 0)
            {
                lbResult.Text = "Key field is blank";
                return false;
            }

            if (tbStatName.Text.Length == 0)
            {
                lbResult.Text = "Name field is blank";
                return false;
            }

            // Validation also writes its message into lbResult, and a pass clears that message.
            lbResult.Text = String.Empty;
            return true;
        }

        private void PopulateClubTools()
        {
            // The Handicap enum is cast straight to an index, so its order must match the combo
            // items: None, Time on Time, Time on Distance, Performance Line, Triple Number.
            cmbHandicap.SelectedIndex = (int)Settings.HandicapMode;
        }

        /// <summary>
        /// Stores the global default, copies it into the loaded event so exports use it at once,
        /// and then saves the schedule.
        /// </summary>
        private void cmbHandicap_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cmbHandicap.SelectedIndex != -1)
            {
                Settings.HandicapMode = (Settings.Handicap)cmbHandicap.SelectedIndex;
                // Also update local for updates like export immediately
                if (mTrackDataList.EventData != null)
                {
                    mTrackDataList.EventData.HandicapMode = Settings.HandicapMode;
                }
                mTrackeeSchedule.Save(); // Save the Event settings.
            }
        }

        /// <summary>
        /// Fills the Nav Rally tab under mInOperation so that the guarded handlers do not write
        /// these values straight back.
        /// </summary>
        private void PopulateNavRally()
        {
            mInOperation = true;
            cbShowRallyStartSeconds.Checked = Settings.RallyShowStartSeconds;
            cbRallyUseNm.Checked = !Settings.RallyUseDefaultLengthUnits;
            cbRallyShowMagneticBearing.Checked = Settings.RallyShowMagneticBearings;
            tbGateOffset.Text = Settings.DefaultGateOffsetMeter.ToString();
            tbGateLength.Text = Settings.DefaultGateLengthMeter.ToString();
            tbMissStartGate.Text = Settings.StartMissPenalty.ToString();
            tbMissOtherGate.Text = Settings.GateMissPenalty.ToString();
            tbMaxGateScore.Text = Settings.GateMaxPenalty.ToString();
            tbMinScoreSeconds.Text = Settings.RallyMinScoreSeconds.ToString("F2");
            cbApplyXTD.Checked = Settings.RallyApplyXTDPenalty;
            tbXTDPenalty.Text = Settings.RallyXTDPenaltyPerMeter.ToString("F4");
            tbXTDPenalty.Enabled = cbApplyXTD.Checked;
            // The stored value must lie within the control's range of 3 to 6. NumericUpDown throws
            // an exception for any value outside it.
            nudRallyLegNmDecPlaces.Value = Settings.RallyLegNmDecPlaces;
            tbWgs84Lat.Text = Settings.WGS84FactorLat.ToString("F4");
            tbWgs84Lon.Text = Settings.WGS84FactorLon.ToString("F4");
            cbScheduleCustomCol1.Checked = Settings.ScheduleCustomCol1Enabled;
            // Each custom-column text box is enabled only while its checkbox is checked.
            tbScheduleCustomCol1.Enabled = Settings.ScheduleCustomCol1Enabled;
            tbScheduleCustomCol1.Text = Settings.ScheduleCustomCol1;
            cbScheduleCustomCol2.Checked = Settings.ScheduleCustomCol2Enabled;
            tbScheduleCustomCol2.Enabled = Settings.ScheduleCustomCol2Enabled;
            tbScheduleCustomCol2.Text = Settings.ScheduleCustomCol2;
            mInOperation = false;
        }

        private void cbShowRallyStartSeconds_CheckedChanged(object sender, EventArgs e)
        {
            if (!mInOperation)
            {
                Settings.RallyShowStartSeconds = cbShowRallyStartSeconds.Checked;
            }
        }

        /// <summary>
        /// Mirror of cbGeneralUseNm_CheckedChanged. It stores the inverted flag and syncs the
        /// General tab box, and the second handler finds no change so the chain ends.
        /// </summary>
        private void cbRallyUseNm_CheckedChanged(object sender, EventArgs e)
        {
            if (!mInOperation)
            {
                Settings.RallyUseDefaultLengthUnits = !cbRallyUseNm.Checked;
                cbGeneralUseNm.Checked = cbRallyUseNm.Checked;
            }
        }

        private void cbUseMagneticBearing_CheckedChanged(object sender, EventArgs e)
        {
            if (!mInOperation)
            {
                Settings.RallyShowMagneticBearings = cbRallyShowMagneticBearing.Checked;
            }
        }

        /// <summary>
        /// Only whole meters are accepted. Text such as "150.5" fails TryParse, and the setting
        /// stays unchanged while the box keeps the typed text.
        /// </summary>
        private void tbGateOffset_Leave(object sender, EventArgs e)
        {
            int value = 200;
            if (!mInOperation && int.TryParse(tbGateOffset.Text, out value))
            {
                Settings.DefaultGateOffsetMeter = value;
            }
        }

        private void tbGateLength_Leave(object sender, EventArgs e)
        {
            int value = 100;
            if (!mInOperation && int.TryParse(tbGateLength.Text, out value))
            {
                Settings.DefaultGateLengthMeter = value;
            }
        }

        /// <summary>
        /// Penalty points must be integers. Unparsable text leaves the stored penalty as it was.
        /// </summary>
        private void tbMissStartGate_Leave(object sender, EventArgs e)
        {
            if (!mInOperation)
            {
                int value = 0;
                if (int.TryParse(tbMissStartGate.Text, out value))
                {
                    Settings.StartMissPenalty = value;
                }
            }
        }

        private void tbMissOtherGate_Leave(object sender, EventArgs e)
        {
            if (!mInOperation)
            {
                int value = 0;
                if (int.TryParse(tbMissOtherGate.Text, out value))
                {
                    Settings.GateMissPenalty = value;
                }
            }
        }

        private void tbMaxGateScore_Leave(object sender, EventArgs e)
        {
            if (!mInOperation)
            {
                int value = 0;
                if (int.TryParse(tbMaxGateScore.Text, out value))
                {
                    Settings.GateMaxPenalty = value;
                }
            }
        }

        /// <summary>
        /// If the setting reads back different from the parsed value, the box is rewritten with the
        /// stored value to two decimals.
        /// </summary>
        private void tbMinScoreSeconds_Leave(object sender, EventArgs e)
        {
            if (!mInOperation)
            {
                double val = TtMath.ParseDouble(tbMinScoreSeconds.Text);
                Settings.RallyMinScoreSeconds = (double)val;
                if (Settings.RallyMinScoreSeconds != val)
                {
                    tbMinScoreSeconds.Text = Settings.RallyMinScoreSeconds.ToString("F2");
                }
            }
        }

        /// <summary>
        /// This handler is not guarded, so the initial assignment in PopulateNavRally can fire it.
        /// In that case it stores the value it just read.
        /// </summary>
        private void nudRallyLegNmDecPlaces_ValueChanged(object sender, EventArgs e)
        {
            Settings.RallyLegNmDecPlaces = (int)nudRallyLegNmDecPlaces.Value;
        }

        /// <summary>
        /// Only factors strictly between 0.7 and 1.30 are stored. For example, 1.05 is stored,
        /// while 1.3 or 0.7 is ignored and the typed text stays in the box.
        /// </summary>
        private void tbWgs84Lat_Leave(object sender, EventArgs e)
        {
            if (!mInOperation)
            {
                double val = TtMath.ParseDouble(tbWgs84Lat.Text);
                if (val > 0.7 && val < 1.30)
                {
                    Settings.WGS84FactorLat = val;
                }
            }
        }

        private void tbWgs84Lon_Leave(object sender, EventArgs e)
        {
            if (!mInOperation)
            {
                double val = TtMath.ParseDouble(tbWgs84Lon.Text);
                if (val > 0.7 && val < 1.30)
                {
                    Settings.WGS84FactorLon = val;
                }
            }
        }

        /// <summary>
        /// Restores both factors to 1.0 and redisplays them as "1.0000".
        /// </summary>
        private void btWgs84Reset_Click(object sender, EventArgs e)
        {
            Settings.WGS84FactorLat = 1.0;
            Settings.WGS84FactorLon = 1.0;
            tbWgs84Lat.Text = Settings.WGS84FactorLat.ToString("F4");
            tbWgs84Lon.Text = Settings.WGS84FactorLon.ToString("F4");
        }

        /// <summary>
        /// Enables the column-name box together with its checkbox and stores the flag.
        /// </summary>
        private void cbScheduleCustomCol1_CheckedChanged(object sender, EventArgs e)
        {
            if (!mInOperation)
            {
                tbScheduleCustomCol1.Enabled = cbScheduleCustomCol1.Checked;
                Settings.ScheduleCustomCol1Enabled = cbScheduleCustomCol1.Checked;
            }
        }

        private void cbScheduleCustomCol2_CheckedChanged(object sender, EventArgs e)
        {
            if (!mInOperation)
            {
                tbScheduleCustomCol2.Enabled = cbScheduleCustomCol2.Checked;
                Settings.ScheduleCustomCol2Enabled = cbScheduleCustomCol2.Checked;
            }
        }

        /// <summary>
        /// Names are stored only while the column is enabled, and surrounding spaces are trimmed.
        /// </summary>
        private void tbScheduleCustomCol1_Leave(object sender, EventArgs e)
        {
            if (!mInOperation)
            {
                if (tbScheduleCustomCol1.Enabled)
                {
                    Settings.ScheduleCustomCol1 = tbScheduleCustomCol1.Text.Trim();
                }
            }
        }

        private void tbScheduleCustomCol2_Leave(object sender, EventArgs e)
        {
            if (!mInOperation)
            {
                if (tbScheduleCustomCol2.Enabled)
                {
                    Settings.ScheduleCustomCol2 = tbScheduleCustomCol2.Text.Trim();
                }
            }
        }

        /// <summary>
        /// Stores the flag and enables the per-meter penalty box only while the penalty applies.
        /// </summary>
        private void cbApplyXTD_CheckedChanged(object sender, EventArgs e)
        {
            if (!mInOperation)
            {
                Settings.RallyApplyXTDPenalty = cbApplyXTD.Checked;
                tbXTDPenalty.Enabled = cbApplyXTD.Checked;
            }
        }

        /// <summary>
        /// Runs only while the XTD penalty is enabled. Values above 1.0 are clamped, so 2.5 is
        /// stored as 1.0. If parsing throws, the box reverts to the stored value with four
        /// decimals.
        /// </summary>
        private void tbXTDPenalty_Leave(object sender, EventArgs e)
        {
            if (!mInOperation && cbApplyXTD.Checked)
            {
                double val = 1.0;
                try
                {
                    val = TtMath.ParseDouble(tbXTDPenalty.Text);
                    if (val > 1.0)
                    {
                        val = 1.0;
                    }
                    Settings.RallyXTDPenaltyPerMeter = val;
                }
                catch(Exception)
                {
                    // Syntax error
                    tbXTDPenalty.Text = Settings.RallyXTDPenaltyPerMeter.ToString("F4");
                }
            }
        }

        /// <summary>
        /// Wraps a StatDef so that it displays as the definition's LongName.
        /// </summary>
        private class StatDefClass
        {
            public StatDefClass(StatDictionary.StatDef aDef)
            {
                Def = aDef;
            }
            public StatDictionary.StatDef Def { get; set; }
            public override string ToString() { return Def.LongName; }
        }
    }
}
