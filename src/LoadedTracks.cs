/*
 * Shows the track loader's raw GPS tracks in a grid next to a list of races they match, and turns
 * grid selections into loads, saves, edits, joins, deletes and cloud uploads. Filter checkboxes,
 * the date picker and the search box write their state into the shared TrackLoader and call
 * Populate, which rebuilds the grid and then the race list from it. The mInOperation flag is set
 * while code changes controls, so their change handlers update the TrackLoader without rebuilding
 * again. Selecting rows loads those tracks into the loader's TrackDataList; joining two tracks
 * relies on that list, and saving uses both the selected rows and the selected races. Cloud
 * results come back through the WebCloudService singleton event, which is hooked in the
 * constructor and released in Cleanup.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Net;
using System.Windows.Forms;
using SelnoRa.Framework;
using SelnoRa.Model;
using SelnoRa.View.Cloud;

namespace SelnoRa.View
{
	public partial class LoadedTracks : UserControl, ITrackLoaderPanel
	{
        // list of tooltips to apply later
        private ToolTip mTtJustLoaded = new ToolTip();
        private ToolTip mTtDate = new ToolTip();
        private ToolTip mTtEdit = new ToolTip();
        private ToolTip mTtSave = new ToolTip();
        private ToolTip mTtTools = new ToolTip();
        private ToolTip mTtSendCloud = new ToolTip();
        private ToolTip mTtGetCloud = new ToolTip();

        /// <summary>
        /// Shared with the rest of the loader: it holds the filter state, the raw track library and
        /// the TrackDataList that selected tracks are loaded into.
        /// </summary>
        private TrackLoader mTrackLoader;
        /// <summary>
        /// Guard flag. While true, selection and filter handlers skip their Populate calls, so
        /// control values set from code do not rebuild the grid or race list again.
        /// </summary>
        private bool mInOperation;
        /// <summary>
        /// One shared empty 16x16 image for rows with no cloud state, so each such row needs no new
        /// bitmap.
        /// </summary>
        private static Bitmap mBlankBitmap = new Bitmap(16,16);
        /// <summary>
        /// Kept current by the Tools button MouseEnter and MouseLeave handlers, and read when the
        /// Tools menu closes.
        /// </summary>
        private bool mMouseOverTools;
        /// <summary>
        /// Cleared when the Tools menu closes under the mouse, so the button click that closed it
        /// does not open it again; btTools_Click sets it back to true.
        /// </summary>
        private bool mShowContext = true;

		public LoadedTracks(TrackLoader aTrackLoader)
		{
			this.InitializeComponent();

			mTrackLoader = aTrackLoader;

            // The singleton reports finished cloud requests for the whole app; Cleanup removes
            // this handler again.
            WebCloudService.Instance().RequestCompleteEvent += new WebCloudService.RequestComplete(this.HandleWcsComplete);

            mTtJustLoaded.SetToolTip(cbJustLoaded, "Show only those tracks just loaded from your GPS");
            mTtDate.SetToolTip(cbFilterByDate, "Check to show only those tracks matching the specified date.  Uncheck to show all tracks.");
            mTtEdit.SetToolTip(btEditTrack, "Edit selected tracks - change name, details.");
            mTtSave.SetToolTip(btSaveTracks, "Save selected tracks to matching unlocked races.");
            mTtTools.SetToolTip(btTools, "Track Housekeeping tools");
            mTtSendCloud.SetToolTip(btSendCloud, "Send selected tracks to the SelnoRa Cloud");

            // The Tools button shows this menu itself (see btTools_Click), and its visibility
            // events feed the toggle logic.
            ContextMenuStrip cms = new ContextMenuStrip();
            cms.Items.Add("Join two adjacent, selected Tracks", null, this.HandleJoinTracks);
            cms.Items.Add("Delete Selected Tracks", null, this.HandleDeleteSelected);
            cms.Items.Add("Delete Duplicate and Short Tracks (less than 10 minutes)", null, this.HandleDeleteShort);
            cms.Items.Add("Delete Old Tracks (Older than 60 days)", null, this.HandleDeleteOlder60Days);

            btTools.ContextMenuStrip = cms;
            cms.VisibleChanged += this.OnToolsMenuVisibilityChanged;

            // deal with logging features
            if ((Register.AppCode & 16) == 0
                && (Register.AppCode & 64) == 0)
            {
                // no logging means Live Tracker, so disable save to race as
                // it is not relevant
                btSaveTracks.Enabled = false;
                mTrackLoader.AutoSaveOnLoad = false;
                cbAutoSaveOnLoad.Enabled = false;
            }
            
			// Runs last, after the loader reference, cloud handler and enable states are in place,
			// because Populate reads all of them and may auto-save.
			this.Populate();
		}

		// populate from our track loader library
		// aAutoSave means automatically select all tracks and save
		// after we've finished populating
		public void Populate(bool aAutoSave = true)
		{
			// The grid must be filled first: the race list is built from the selected grid rows,
			// and SelectAll below needs the rows to exist.
			PopulateLoadedTracks();
			PopulateMatchingRaces();

            // Auto-select and auto-save only happen in just-loaded mode. Populate(false) from the
            // cloud download handler fills the grid but leaves the selection empty.
            if (mTrackLoader.FilterJustLoaded)
            {
                if (aAutoSave)
                {
                    // Selecting all rows raises SelectionChanged, which loads the tracks and
                    // rebuilds the race list before the save below reads the selected races.
                    trackGrid.SelectAll();

                    if (mTrackLoader.AutoSaveOnLoad)
                    {
                        // Passes false, so an automatic save never writes into locked races and
                        // never shows the locked-race prompt.
                        this.SaveSelectedTracks(false);
                    }
                }
            }
		}

		public RawTrack SelectedTrack
		{
			get 
			{
				// Returns the track of the first entry in SelectedRows, or null when nothing is
				// selected.
				if (trackGrid.SelectedRows.Count > 0)
				{
					return trackGrid.SelectedRows[0].Tag as RawTrack;
				}

				return null;
			}
		}

		private void PopulateLoadedTracks()
		{
			// Setting the checkboxes, search text and date below raises their change handlers; the
			// flag keeps those handlers from calling Populate again.
			mInOperation = true;

			cbJustLoaded.Checked = mTrackLoader.FilterJustLoaded;
			cbFilterByDate.Checked = mTrackLoader.FilterByDate;
			tbSearch.Text = mTrackLoader.Search;

            lbSaveResult.Text = string.Empty;

            // Don't reset just because the tracks were reloaded - forces the user to 
            // disable autosave for each track reload, trains the user.  Most users will
            // assume that the checkbox must auto save - which is the most common use case.
            cbAutoSaveOnLoad.Checked = mTrackLoader.AutoSaveOnLoad;

			// Assigning a date outside the picker's MinDate..MaxDate range throws, so a stored
			// filter date out of range falls back to today.
			try
			{
				dtDateFilter.Value = mTrackLoader.DateFilter;
			}
			catch (System.Exception)
			{
				dtDateFilter.Value = System.DateTime.Today;
			}

			// Runs after the checkboxes are set, because the date picker's enabled state is taken
			// from cbFilterByDate.Checked.
			EnableControls();

			trackGrid.Rows.Clear();

            // Cells are added in the same order as the designer columns: cloud icon, start time,
            // duration, name, details. The Tag keeps the RawTrack so any row can be mapped back to
            // its track.
            foreach (RawTrack rt in mTrackLoader.FilteredRawTracks)
			{
				DataGridViewRow gridRow = new DataGridViewRow();
				gridRow.Tag = rt;

                DataGridViewImageCell img = new DataGridViewImageCell();
                img.Value = this.ImageCellValue(rt);
                gridRow.Cells.Add(img);

				DataGridViewTextBoxCell textCell = new DataGridViewTextBoxCell();
				textCell.Value = rt.FirstTime.ToShortDateString() + " " + rt.FirstTime.ToShortTimeString();
				gridRow.Cells.Add(textCell);

				textCell = new DataGridViewTextBoxCell();
				// Zero-padded hours, minutes and seconds: a 1 h 5 min 9 s track shows as 01:05:09.
				textCell.Value = String.Format("{0:D2}:{1:D2}:{2:D2}", rt.Duration.Hours, rt.Duration.Minutes, rt.Duration.Seconds);
				gridRow.Cells.Add(textCell);

				textCell = new DataGridViewTextBoxCell();
				textCell.Value = rt.Trackee.Name;
				gridRow.Cells.Add(textCell);

				textCell = new DataGridViewTextBoxCell();
				textCell.Value = rt.Trackee.Details;
				gridRow.Cells.Add(textCell);

				trackGrid.Rows.Add(gridRow);
			}

			// Adding rows can leave a row selected; clearing leaves the user to pick tracks, and
			// SelectionChanged ignores this because the flag is still set.
			trackGrid.ClearSelection();
			mInOperation = false;
		}

        // return an image to use in cell0 of the datagridview
        private Image ImageCellValue(RawTrack aRt)
        {
            // Uploaded wins over Downloaded, so a track that is both shows the publish icon. A
            // null track or one with neither flag gets the blank bitmap.
            if (aRt != null)
            {
                if (aRt.Uploaded)
                {
                    return Properties.Resources.publish;
                }
                else if (aRt.Downloaded)
                {
                    return Properties.Resources.cloudget;
                }
            }

            return mBlankBitmap;
        }

		private void PopulateMatchingRaces()
		{
			mInOperation = true;
			// The matches come from the selected tracks, so with no rows selected the list is
			// built from an empty track list.
			listBoxEvent.Populate(RawTrackLibrarian.ListEventsMatchingRawTracks(SelectedRawTracks, cbShowLocked.Checked));
			listBoxEvent.SelectedIndices.Clear();

            // With show-locked off every listed race is selected; with it on, locked races stay
            // unselected so the user must pick them before a save can touch them.
            for (int i = 0; i < listBoxEvent.Items.Count; i++)
            {
                EventItem ei = listBoxEvent.Items[i] as EventItem;
                if (cbShowLocked.Checked == false || ei.Locked == false)
                {
                    listBoxEvent.SelectedIndices.Add(i);
                }
            }

			mInOperation = false;
		}

		private void EnableControls()
		{
			// In just-loaded mode the date, search and clear controls are all disabled, since
			// those filters are not used for that view.
			cbFilterByDate.Enabled = (!mTrackLoader.FilterJustLoaded);
			lbSearch.Enabled = (!mTrackLoader.FilterJustLoaded);
			tbSearch.Enabled = (!mTrackLoader.FilterJustLoaded);

            if (mTrackLoader.FilterJustLoaded)
            {
                dtDateFilter.Enabled = false;
            }
            else
            {
                // Outside just-loaded mode the picker follows the date checkbox.
                dtDateFilter.Enabled = cbFilterByDate.Checked;
            }

			btClearSearch.Enabled = (!mTrackLoader.FilterJustLoaded);
		}

		public TrackLoader.PanelType Type
		{
			get { return TrackLoader.PanelType.LoadedTracks; }
		}

		public TrackLoader.PanelGroup Group
		{
			get { return TrackLoader.PanelGroup.TrackLoader; }
		}

        public void Cleanup()
        {
            // The singleton outlives this control, so the handler is removed before disposal;
            // otherwise cloud results would still reach this disposed panel.
            WebCloudService.Instance().RequestCompleteEvent -= this.HandleWcsComplete;

            this.Dispose();
        }

		private List<RawTrack> SelectedRawTracks
		{
			get
			{
				// Builds a new list on each read, in SelectedRows order; PlaySelectedTracks and
				// the race matching both rely on that order.
				List<RawTrack> result = new List<RawTrack>();

				foreach (DataGridViewRow dgvr in trackGrid.SelectedRows)
				{
					result.Add(dgvr.Tag as RawTrack);
				}

				return result;
			}
		}

		private void trackGrid_SelectionChanged(object sender, EventArgs e)
		{
			// Ignores selection changes caused by PopulateLoadedTracks or other code that set the
			// flag.
			if (mInOperation)
			{
				return;
			}

			mInOperation = true;

			int n = trackGrid.SelectedRows.Count;

			if (n == 0)
			{
				mInOperation = false;
				return;
			}

			try
			{
				// The flag is still set here, so the date picker's ValueChanged stores the new
				// date in the loader without repopulating. Exceptions, such as a date outside the
				// picker's range, are ignored and the old date stays.
				dtDateFilter.Value = this.SelectedRawTracks[0].FirstTime.Date;
			}
			catch
			{
			}

            lbSaveResult.Text = string.Empty;
			// Cleared before PopulateMatchingRaces, which sets and clears the flag itself.
			mInOperation = false;

			this.PopulateMatchingRaces();
			this.PlaySelectedTracks();
		}

		private void PlaySelectedTracks()
		{
			int n = trackGrid.SelectedRows.Count;

			if (n == 0)
			{
				return;
			}

			// Empties the shared TrackDataList, so it holds only what this pass loads;
			// HandleJoinTracks depends on it matching the current selection.
			mTrackLoader.TrackDataList.Clear(0, "");

			bool first = true;
			System.DateTime date = System.DateTime.Today;
            List<RawTrack> rawTracks = this.SelectedRawTracks;

			// The first track's date becomes the reference date. Tracks on other dates are
			// skipped, except that when exactly two are selected and their day-of-month numbers
			// differ by one (14 and 15, for example), the second is loaded too.
			foreach (RawTrack rt in rawTracks)
			{
				if (first)
				{
					date = rt.FirstTime.Date;
					first = false;
				}
				else if (rt.FirstTime.Date != date)
				{
                    if (rawTracks.Count == 2
                        && Math.Abs(rt.FirstTime.Day - date.Day) == 1)
					{
						//OK it's a day earlier/later so drop through loop
					}
					else
					{
						continue;
					}
				}

				try
				{
					// Each file is loaded with FullTrack mode and the whole list is analysed again
					// after every load.
					mTrackLoader.TrackLibrarian.LoadFile(rt.FilePath, mTrackLoader.TrackDataList, TrackSplitMode.FullTrack);
					mTrackLoader.TrackDataList.AnalyseFull();
				}
				catch (System.Exception ex)
				{
					MessageBox.Show(mTrackLoader, "Error loading file " + rt.FilePath + ": " + ex.Message, 
						"Could not load track", System.Windows.Forms.MessageBoxButtons.OK, 
						System.Windows.Forms.MessageBoxIcon.Error);
					// A failed load shows the error and stops, so later tracks in the selection
					// are not loaded.
					return;
				}
			}
		}

		private void cbJustLoaded_CheckedChanged(object sender, EventArgs e)
		{
			mTrackLoader.FilterJustLoaded = cbJustLoaded.Checked;
			EnableControls();

			if (!mInOperation)
			{
				// When leaving just-loaded mode with a row selected, the date filter jumps to that
				// track's date so the track stays inside the date-filtered view.
				if (!mTrackLoader.FilterJustLoaded && trackGrid.SelectedRows.Count > 0)
				{
					DataGridViewRow dgvr = trackGrid.SelectedRows[0];
					RawTrack rt = dgvr.Tag as RawTrack;
					mInOperation = true;
					mTrackLoader.DateFilter = rt.FirstTime.Date;
					mInOperation = false;
				}

				// Populate is passed no argument, so turning just-loaded on selects all rows and
				// may auto-save them.
				this.Populate();
			}
		}

		private void cbFilterByDate_CheckedChanged(object sender, EventArgs e)
		{
			mTrackLoader.FilterByDate = cbFilterByDate.Checked;
			this.dtDateFilter.Enabled = cbFilterByDate.Checked;

			if (!mInOperation)
			{
				this.Populate();
			}

			// Runs even when the flag is set, so any selection left after the rebuild is dropped.
			trackGrid.ClearSelection();
		}

		private void dtDateFilter_ValueChanged(object sender, EventArgs e)
		{
			mTrackLoader.DateFilter = dtDateFilter.Value.Date;

			if (!mInOperation)
			{
				this.Populate();
			}
		}

		private void tbSearch_TextChanged(object sender, EventArgs e)
		{
			mTrackLoader.Search = this.tbSearch.Text;
            // The clear button is only enabled when there is search text to clear.
            if (string.IsNullOrEmpty(mTrackLoader.Search))
            {
                btClearSearch.Enabled = false;
            }
            else
            {
                btClearSearch.Enabled = true;
            }

			if (!mInOperation)
			{
				this.Populate();
			}
		}

		private void btClearSearch_Click(object sender, EventArgs e)
		{
			// Setting the text box raises tbSearch_TextChanged, which disables this button and
			// rebuilds the grid.
			mTrackLoader.Search = tbSearch.Text = string.Empty;
		}

		private void btSaveTo_Click(object sender, EventArgs e)
		{
			// The show-locked checkbox decides whether locked races may receive the tracks; if any
			// locked race is then selected, the user is asked to confirm.
			SaveSelectedTracks(this.cbShowLocked.Checked);
		}

		private void SaveSelectedTracks(bool aIncludeLockedTracks)
		{
			if (aIncludeLockedTracks == true)
			{
                // If we are adding to locked races, confirm that we really want
                // to add to locked ones
                int lockedCount = 0;
                // Only the selected races are counted; answering No clears the result label and
                // saves nothing.
                foreach (EventItem eventItem1 in this.listBoxEvent.SelectedItems)
                {
                    if (eventItem1.Locked)
                    {
                        ++lockedCount;
                    }
                }

                if (lockedCount > 0)
                {
                    string eventPlural = lockedCount > 1 ? "s" : "";
                    System.Windows.Forms.DialogResult result = MessageBox.Show(this.mTrackLoader,
                        "You have selected " + lockedCount + " locked race" + eventPlural + ".  Are you sure you wish to override the lock and save the tracks?",
                        "Save to Locked Races?",
                        MessageBoxButtons.YesNo,
                        MessageBoxIcon.Warning);
                    if (result == System.Windows.Forms.DialogResult.No)
                    {
                        lbSaveResult.Text = "";
                        return;
                    }
                }
			}

			int numTracksSaved = 0;

			// Every selected track is tested against every selected race, and the track is saved
			// to each race that accepts it as a match.
			foreach (DataGridViewRow rtRow in this.trackGrid.SelectedRows)
			{
				RawTrack rt = rtRow.Tag as RawTrack;

                List<EventData> matchingEvents = new List<EventData>();

				foreach (EventItem eventItem in this.listBoxEvent.SelectedItems)
				{
					// Locked races are skipped unless the caller allowed them.
					if (aIncludeLockedTracks || eventItem.Locked == false)
					{
						if (eventItem.EventData.MatchCandidateRawTrack(rt))
						{
							matchingEvents.Add(eventItem.EventData);
						}
					}
				}

				foreach (EventData ed in matchingEvents)
				{
					try
					{
						// track the Rally Schedule after the save, and determine if schedule load went OK
						RallySchedule rs = ed.RallySchedule;
						// The schedule's error count is taken before the save, so a longer Errors
						// array afterwards means the save added an error, and only the newest one
						// is shown.
						int rallyErrors = (rs == null ? 0 : rs.Errors.Length);
						RawTrackLibrarian.SaveRawTrackToEvent(rt, ed);

						if (rs != null)
						{
							if (rs.Errors.Length > rallyErrors)
							{
								MessageBox.Show(this, rs.Errors[rs.Errors.Length-1],
									"Rally Schedule Error", MessageBoxButtons.OK);
							}
						}
					}
					catch (System.Exception ex)
					{
						MessageBox.Show(this, ex.Message, "Error saving track", MessageBoxButtons.OK);
					}

					// The counter counts track-race pairs, so two tracks that each match three
					// races give 6 tracks saved.
					++numTracksSaved;
				}
			}

			if (numTracksSaved == 0)
			{
				lbSaveResult.Text = ("No tracks saved");
			}
			else
			{
				string plural = numTracksSaved > 1 ? "s" : "";
				lbSaveResult.Text = (numTracksSaved + " track" + plural + " saved");
			}
		}

		private void trackGrid_DragDrop(object sender, DragEventArgs e)
		{
			// Drag and drop handling is left to the TrackLoader.
			mTrackLoader.HandleDragDrop(sender, e);
		}

		private void trackGrid_DragEnter(object sender, DragEventArgs e)
		{
			mTrackLoader.HandleDragEnter(sender, e);
		}

		private void btSelectAllTracks_Click(object sender, EventArgs e)
		{
			trackGrid.SelectAll();
		}

		private void trackGrid_CellContentDoubleClick(object sender, DataGridViewCellEventArgs e)
		{
			// A RowIndex of -1 means the header was double-clicked, which has no track.
			if (e.RowIndex != -1)
			{
				RawTrack rt = this.trackGrid.Rows[e.RowIndex].Tag as RawTrack;
				EditRawTrack(rt);
			}
		}

		private void btEdit_Click(object sender, EventArgs e)
		{
			int n = trackGrid.SelectedRows.Count;

			// Editing also needs a current entry in the TrackDataList, which PlaySelectedTracks
			// fills when rows are selected.
			if (n == 0 || mTrackLoader.TrackDataList.Current == null)
			{
				return;
			}

			// Edits the last entry in SelectedRows.
			int j = n - 1;
			RawTrack rt = trackGrid.SelectedRows[j].Tag as RawTrack;
			EditRawTrack(rt);
		}

		private void EditRawTrack(RawTrack aRawTrack)
		{
			NewTrackee frmEditTrackee = new NewTrackee(aRawTrack.Trackee, aRawTrack.FirstTime, false);
			frmEditTrackee.ShowDialog(this.mTrackLoader);

			if (frmEditTrackee.Result == System.Windows.Forms.DialogResult.OK)
			{
				// The file is read before any rename, because a changed name deletes this file
				// further down.
				ConvertCsv cc = new ConvertCsv(aRawTrack.FilePath);
				TrackData td = cc.ConvertToTrackData(TrackSplitMode.FullTrack);

				string oldName = aRawTrack.Trackee.Name;
				aRawTrack.Trackee = frmEditTrackee.Trackee;
				td.Trackee = frmEditTrackee.Trackee;

				Track t = td.CurrentTrack;

				if (frmEditTrackee.FirstTime != aRawTrack.FirstTime)
				{
					aRawTrack.FirstTime = frmEditTrackee.FirstTime;
					// The track data works in UTC, so the new local start time is converted before
					// the records are moved back.
					t.BackDateTrack(aRawTrack.FirstTime.ToUniversalTime());
				}

				// The file path depends on the start time and trackee name, and a new path is only
				// worked out when the name changes; the old file is deleted first, and a failed
				// delete is ignored.
				if (oldName != aRawTrack.Trackee.Name)
				{
					try
					{
						File.Delete(aRawTrack.FilePath);
					}
					catch (System.Exception)
					{
					}

					aRawTrack.FilePath = TrackLibrary.LoadedTrackPath(aRawTrack.FirstTime, aRawTrack.Trackee.Name);
				}

				// Writes the edited data to the current path, which is the new one if the name
				// changed.
				ConvertCsv convertor = new ConvertCsv(aRawTrack.FilePath);
				convertor.ConvertFromTrackData(td);

				// Rebuilds the grid so the new name, details and start time show up.
				this.Populate();
			}
		}

		private void HandleJoinTracks(object sender, System.EventArgs e)
		{
			int n = trackGrid.SelectedRows.Count;

			// Exactly two selected rows that sit next to each other in the grid, with both tracks
			// loaded in the TrackDataList by the last selection change.
			if (n != 2 || Math.Abs(trackGrid.SelectedRows[0].Index - trackGrid.SelectedRows[1].Index) != 1
				|| mTrackLoader.TrackDataList.Count != 2)
			{
				ShowJoinError();
				return;
			}

			RawTrack rt1 = trackGrid.SelectedRows[0].Tag as RawTrack;
			RawTrack rt2 = trackGrid.SelectedRows[1].Tag as RawTrack;

			// Both tracks must belong to the same trackee Moniker.
			if (rt1.Trackee.Moniker != rt2.Trackee.Moniker)
			{
				ShowJoinError();
				return;
			}

			// PlaySelectedTracks loaded the list in SelectedRows order, which is also the order
			// used for rt1 and rt2.
			TrackData td1 = mTrackLoader.TrackDataList[0];
            TrackData td2 = mTrackLoader.TrackDataList[1];

			Track t1 = td1.CurrentTrack;
			Track t2 = td2.CurrentTrack;

            // Handle the case of a previously split track
            if (t2[t2.FirstIndex].utc == t1[t1.FirstIndex].utc)
            {
                // This track was split previously: remove the later track from the list
                mTrackLoader.RawTracks.DeleteTrack(rt2.FilePath);
                // Only the row goes; the remaining track's file is not rewritten.
                trackGrid.Rows.RemoveAt(trackGrid.SelectedRows[1].Index);
                return;
            }

            // overlapping tracks are not joined
            if ((t2[t2.FirstIndex].utc <= t1[t1.LastIndex].utc && t2[t2.LastIndex].utc >= t1[t1.FirstIndex].utc)
                || (t1[t1.FirstIndex].utc <= t2[t2.LastIndex].utc && t1[t1.LastIndex].utc >= t2[t2.FirstIndex].utc))
            {
                // Tracks whose time spans overlap are left as they are, without a message: for
                // example 10:00-11:00 and 10:30-12:00 overlap, so nothing is joined.
                return;
            }

			List<LogRecord> lRecords = new List<LogRecord>();

			// Whichever track starts earlier supplies its records first. Each range runs from
			// FirstIndex to LastIndex inclusive, so indices 3 to 7 give 5 records.
			if (t1[t1.FirstIndex].utc > t2[t2.LastIndex].utc)
			{
				lRecords.AddRange(td2.Records.GetRange(t2.FirstIndex, 1 + t2.LastIndex - t2.FirstIndex));
				lRecords.AddRange(td1.Records.GetRange(t1.FirstIndex, 1 + t1.LastIndex - t1.FirstIndex));
			}
			else
			{
				lRecords.AddRange(td1.Records.GetRange(t1.FirstIndex, 1 + t1.LastIndex - t1.FirstIndex));
				lRecords.AddRange(td2.Records.GetRange(t2.FirstIndex, 1 + t2.LastIndex - t2.FirstIndex));
			}

			TrackData td = new TrackData(td1.Source, td1.GpsFile, lRecords, TrackSplitMode.FullTrack);
			td.Trackee = rt1.Trackee;
			Track t = td.CurrentTrack;
			// rt1 takes the joined start time, converted back to local time, and the full span as
			// its duration.
			rt1.FirstTime = t[t.FirstIndex].utc.ToLocalTime();
			rt1.Duration = t[t.LastIndex].utc - t[t.FirstIndex].utc;

			// The joined data overwrites rt1's file, and rt2's file is then removed from the
			// library.
			ConvertCsv convertor = new ConvertCsv(rt1.FilePath);
			convertor.ConvertFromTrackData(td);

			mTrackLoader.RawTracks.DeleteTrack(rt2.FilePath);

			this.Populate();
		}

		private void ShowJoinError()
		{
			MessageBox.Show(mTrackLoader, "Select two adjacent tracks with the same name, then click Join", "Join", 
				MessageBoxButtons.OK, MessageBoxIcon.Information);
		}

		private void HandleDeleteSelected(object sender, System.EventArgs e)
		{
			int n = trackGrid.SelectedRows.Count;

			if (n == 0)
			{
				return;
			}

			string plural = n > 1 ? "s" : "";
			DialogResult dr = MessageBox.Show(mTrackLoader, "Permanently delete " + n + " track" + plural + "?", 
				"Delete Tracks",  MessageBoxButtons.OKCancel, MessageBoxIcon.Question);

			if (dr != DialogResult.OK)
			{
				return;
			}

			// Grid indices are gathered here, and ProcessDeleteTracks looks the tracks up from
			// them.
			List<int> lIndices = new List<int>();

			foreach (DataGridViewRow dgvr in trackGrid.SelectedRows)
			{
				lIndices.Add(dgvr.Index);
			}

			ProcessDeleteTracks(lIndices);
		}

        private void HandleDeleteShort(object sender, System.EventArgs e)
        {
            // specify the minimum track duration to keep
            TimeSpan tsMinDuration = TimeSpan.FromMinutes(10);

            // add indexes to list of indexes to delete
            List<int> lIndices = new List<int>();

            // need a sensible previous value to optimise duplicates (works best if sorted)
            RawTrack previousTrack = null;

            // find duplicates and short tracks: keep tracking index and deleting them
            for (int i = 0; i < trackGrid.Rows.Count; ++i)
            {
                // determine the indexed raw track
                RawTrack currentTrack = (RawTrack) trackGrid.Rows[i].Tag;

                // is this track too short?
                if (currentTrack.Duration < tsMinDuration)
                {
                    // A short track is marked without the duplicate check, but it still becomes
                    // the reference for the next row.
                    lIndices.Add(i);
                }

                // otherwise check against previous track to determine if a duplicate track
                else if (i != 0)
                {
                    // if not the first track, check if this and the previous track are the same
                    if (currentTrack.FirstTime == previousTrack.FirstTime
                        && currentTrack.Duration == previousTrack.Duration
                        && currentTrack.Trackee.Name == previousTrack.Trackee.Name
                        && currentTrack.Trackee.Details == previousTrack.Trackee.Details)
                    {
                        // tracks are the same, so count this track as an index to delete
                        lIndices.Add(i);
                    }
                }

                // before testing next track against previous track, set the reference
                previousTrack = currentTrack;
            }

            // Only rows in the grid are checked, so tracks hidden by the current filters are never
            // deleted, and a duplicate is only found when it sits right after its twin.
            int n = lIndices.Count;

            // deal with the easy cases here
            if (n == 0)
            {
                // there are no duplicates or short tracks, so tell the user that they had nothing to delete
                MessageBox.Show(mTrackLoader, "No visible tracks are duplicates or shorter than 10 minutes duration", "No Duplicate or Short Tracks Deleted",
                                MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            string plural = n > 1 ? "s" : "";
            DialogResult dr = MessageBox.Show(mTrackLoader, "Permanently delete " + n + " duplicate or short track" + plural + "?",
                "Delete Duplicate and Short Tracks", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);

            if (dr != DialogResult.OK)
            {
                return;
            }

            ProcessDeleteTracks(lIndices);
        }

        private void HandleDeleteOlder60Days(object sender, System.EventArgs e)
        {
            // specify the maximum track age in whole days to keep
            TimeSpan tsMaxAge = TimeSpan.FromDays(60);

            // add indexes to list of indexes to delete
            List<int> lIndices = new List<int>();

            // find the old tracks: keep tracking index and deleting them
            for (int i = 0; i < trackGrid.Rows.Count; ++i)
            {
                // determine the indexed raw track
                RawTrack currentTrack = (RawTrack)trackGrid.Rows[i].Tag;

                // is this track too old?
                if (System.DateTime.Today - currentTrack.FirstTime > tsMaxAge)
                {
                    lIndices.Add(i);
                }
            }

            int n = lIndices.Count;

            // deal with the easy cases here
            if (n == 0)
            {
                // there are no old tracks, so tell the user that they had nothing to delete
                MessageBox.Show(mTrackLoader, "No visible tracks found older than 60 days", "No Old Tracks Deleted", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            string plural = n > 1 ? "s" : "";
            DialogResult dr = MessageBox.Show(mTrackLoader, "Permanently delete " + n + " old track" + plural + "?",
                "Delete Old Tracks", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);

            if (dr != DialogResult.OK)
            {
                return;
            }

            ProcessDeleteTracks(lIndices);
        }

        /// <summary>
        /// Files are deleted first, while the indices still point at the right rows. The rows are
        /// then removed from the highest index down so earlier removals do not shift later ones:
        /// indices 5 and 2 are sorted to 2, 5, and row 5 goes before row 2.
        /// </summary>
        private void ProcessDeleteTracks(List<int> aGridIndices)
        {
            for (int i = 0; i < aGridIndices.Count; ++i)
            {
                RawTrack rt = (RawTrack)trackGrid.Rows[aGridIndices[i]].Tag;
                mTrackLoader.RawTracks.DeleteTrack(rt.FilePath);
            }
            aGridIndices.Sort();
            for (int i = aGridIndices.Count - 1; i >= 0; --i)
            {
                trackGrid.Rows.RemoveAt(aGridIndices[i]);
            }
        }

		private void cbAutoSaveOnLoad_CheckedChanged(object sender, EventArgs e)
		{
			// Only stores the choice; it is acted on at the next Populate in just-loaded mode.
			mTrackLoader.AutoSaveOnLoad = this.cbAutoSaveOnLoad.Checked;
		}

		private void cbShowLocked_CheckedChanged(object sender, EventArgs e)
		{
			// Rebuilds the race list and its preselection; the track grid is not touched.
			this.PopulateMatchingRaces();
		}

        private void btNewEvent_Click(object sender, System.EventArgs e)
        {
            mTrackLoader.ShowPanel(TrackLoader.PanelType.CreateRaces, TrackLoader.PanelType.LoadedTracks);
        }

        private void btTools_Click(object sender, System.EventArgs e)
        {
            // determine if the show or hide the context menu

            // The menu will still be visible and OK to hide if the first item is visible
            if (btTools.ContextMenuStrip.Items[0].Visible || mShowContext == false)
            {
                btTools.ContextMenuStrip.Hide();
            }
            else // need to show it
            {
                btTools.ContextMenuStrip.Show(btTools, 0, ((Button)sender).Height);
            }

            mShowContext = true; // Reset
        }

        private void OnToolsMenuVisibilityChanged(object sender, EventArgs e)
        {
            ContextMenuStrip cms = sender as ContextMenuStrip;

            // If the mouse is over the Tools button, and the menu has been closed, the user
            // must have intended to close it by clicking on the button, so don't re-open the
            // menu.  Protecting this with a check that mMouseOverTools will prevent the
            // user from keyboard closing and reopening.
            if (mMouseOverTools && !cms.Visible)
            {
                mShowContext = false;
            }
        }

        private void btTools_MouseEnter(object sender, System.EventArgs e)
        {
            mMouseOverTools = true;
        }

        private void btTools_MouseLeave(object sender, System.EventArgs e)
        {
            mMouseOverTools = false;
        }

        private void btUpload_Click(object sender, System.EventArgs e)
        {
            List<RawTrack> track = this.SelectedRawTracks;
            if (track.Count == 0) return;
            // The upload controller gets the selected tracks together with the loaded
            // TrackDataList, and the form only opens when logged in.
            TrackUploadController upload = new TrackUploadController(track, this.mTrackLoader.TrackDataList);
            CloudServiceForm cloudForm = new CloudServiceForm(upload);
            if (WebServer.LoggedIn)
            {
                cloudForm.ShowDialog();
            }
        }

        private void HandleWcsComplete(WebCloudConnection aWcc, object aContext)
        {
            // Requests that did not return HTTP 200 are ignored.
            if (aWcc.StatusCode != HttpStatusCode.OK)
                return;

            if (aWcc.ServiceType == WebServer.ServiceType.Send)
            {
                // if the track was posted OK, mark it as an uploaded track and update the
                // cell
                RawTrack postedTrack = aContext as RawTrack;
                if (postedTrack != null)
                {
                    postedTrack.Uploaded = true;
                    foreach (DataGridViewRow dgvr in this.trackGrid.Rows)
                    {
                        RawTrack rt = dgvr.Tag as RawTrack;
                        // Rows are matched by reference to the posted RawTrack; only that row's
                        // icon cell is refreshed, without a full Populate.
                        if (rt == postedTrack)
                        {
                            dgvr.Cells[0].Value = ImageCellValue(postedTrack);
                            break;
                        }
                    }
                }
            }
            else if (aWcc.ServiceType == WebServer.ServiceType.Get
                || aWcc.ServiceType == WebServer.ServiceType.Get2)
            {
                // A Get reply carries a TrackDataList in the connection's context; when it has
                // tracks they are added to the library and the grid switches to just-loaded mode.
                TrackDataList tdl = aWcc.Context as TrackDataList;
                if (tdl.Count > 0)
                {
                    this.mTrackLoader.RawTracks.AddTracksFromTrackDataList(tdl, TrackSplitMode.SplitTracks);
                    this.mTrackLoader.FilterJustLoaded = true;
                    // Passing false fills the grid without selecting everything or auto-saving the
                    // downloaded tracks.
                    this.Populate(false);
                }
            }
        }

    }
}
