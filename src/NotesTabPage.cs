/*
 * Shows and edits the event notes and the notes for the current leg in two rich text boxes on a
 * tab page. Each box has a read-only display mode: the combined notes text appears with some
 * ranges in gray, or a placeholder if the text is empty. Clicking a box switches it to editing the
 * user's own note, and leaving the box writes that text back, marks the event data changed and
 * returns it to display mode. The ReadOnly flag of each box therefore marks whether it is being
 * edited, and the model-change handlers leave a box alone while it is. The Save button writes the
 * event data through the TrackLibrarian.
 */
using System;
using System.Text;
using System.Drawing;
using System.Windows.Forms;
using SelnoRa.Framework;
using SelnoRa.Framework.Modules;
using SelnoRa.Model;

namespace SelnoRa.View
{
	class NotesTabPage : TabPageBase
	{
		TrackDataList mTrackDataList;
		TrackLibrarian mTrackLibrarian;
		GroupBox mGbEventNotes;
		RichTextBox mTbEventNotes;
		GroupBox mGbLegNotes;
		RichTextBox mTbLegNotes;
		Button mBtSave;
		/// <summary>
		/// The leg whose notes the leg box was last filled or opened for; HandleLegNotesLeave
		/// writes to this leg even if the current leg has changed since.
		/// </summary>
		int mNotesLeg;

		public NotesTabPage(TabControl aTabControl,
							TabPage aTabPage,
							TrackDataList aTrackDataList,
							TrackLibrarian aTrackLibrarian,
							GroupBox aGbEventNotes,
							RichTextBox aTbEventNotes,
							GroupBox aGbLegNotes,
							RichTextBox aTbLegNotes,
							Button aBtSaveNotes) 
					: base(aTabControl, 
						   aTabPage)
		{
			this.mTrackDataList = aTrackDataList;
			this.mTrackDataList.CurrentTrackDataChangedEvent += new TrackDataList.TrackDataChanged(this.HandleTrackDataChanged);
			this.mTrackDataList.TrackDataChangedEvent += new TrackDataList.TrackDataChanged(this.HandleTrackDataChanged);
			this.mTrackDataList.EventDataChangedEvent += new TrackDataList.TrackDataChanged(this.HandleEventDataChanged);
			this.mTrackDataList.TrackNavigationEvent += new TrackData.TrackNavigation(this.HandleTrackNavigation);
			this.mTrackLibrarian = aTrackLibrarian;
			this.mGbEventNotes = aGbEventNotes;
			this.mTbEventNotes = aTbEventNotes;
			this.mTbEventNotes.Click += new EventHandler(this.HandleEventNotesClick);
			this.mTbEventNotes.Leave += new EventHandler(this.HandleEventNotesLeave);
			this.mGbLegNotes = aGbLegNotes;
			this.mTbLegNotes = aTbLegNotes;
			this.mTbLegNotes.Click += new EventHandler(this.HandleLegNotesClick);
			this.mTbLegNotes.Leave += new EventHandler(this.HandleLegNotesLeave);
			this.mBtSave = aBtSaveNotes;
			this.mBtSave.Enabled = false;
			this.mBtSave.Click += new EventHandler(this.HandleSave);
		}

		public override void TabPageSelected()
		{
			this.Populate();
		}

		protected override Feature[] Feature()
		{
			// The tab declares no features.
			return new Feature[] {};
		}

		void Populate()
		{
			this.PopulateEventNotes();
			this.PopulateLegNotes();
		}

		void PopulateEventNotes()
		{
			this.mTbEventNotes.ReadOnly = true;
			this.mTbEventNotes.BackColor = Color.WhiteSmoke;
			this.mTbEventNotes.Text = string.Empty;

			if (this.mTrackDataList.EventData == null)
			{
				this.mGbEventNotes.Text = "Event Notes:";
			}
			else
			{
				int[,] ranges;

				// ranges holds (start, length) pairs, one per row, so ranges.Length / 2 is the row
				// count; pairs of length 0 are skipped when graying.
				this.mTbEventNotes.Text = this.mTrackDataList.EventData.EventNotes.ToString(out ranges);

				for (int i = 0; i < ranges.Length / 2; ++i)
				{
					if (ranges[i, 1] != 0)
					{
						this.mTbEventNotes.Select(ranges[i, 0], ranges[i, 1]);
						this.mTbEventNotes.SelectionColor = Color.Gray;
					}
				}

				// The placeholder is shown only when the list can be edited; clicking replaces it
				// with the note's own text.
				if (this.mTbEventNotes.Text.Length == 0 && !this.mTrackDataList.ReadOnly)
				{
					this.mTbEventNotes.Text = "Click to edit notes";
				}

				this.mGbEventNotes.Text = "Event: " + this.mTrackDataList.EventData.NameContext;
			}

			// Save is enabled when there is no event data or the list is not read-only.
			this.mBtSave.Enabled = this.mTrackDataList.EventData == null || !this.mTrackDataList.ReadOnly;
		}

		void PopulateLegNotes()
		{
			this.mTbLegNotes.ReadOnly = true;
			this.mTbLegNotes.BackColor = Color.WhiteSmoke;
			this.mTbLegNotes.Text = "";
			this.mGbLegNotes.Text = "Leg Notes:";

			// Leg notes need both event data and a current track; otherwise the box stays empty
			// with the default title.
			if (this.mTrackDataList.EventData != null && this.mTrackDataList.CurrentTrack != null)
			{
				SelnoRa.Model.Track track = this.mTrackDataList.CurrentTrack;

				this.mNotesLeg = track.CurrentLeg;

				SelnoRa.Model.Notes notes = this.mTrackDataList.EventData.CourseNotes(this.mNotesLeg);

				if (notes != null)
				{

					int[,] ranges;

					this.mTbLegNotes.Text = notes.ToString(out ranges);

					for (int i = 0; i < ranges.Length / 2; ++i)
					{
						if (ranges[i, 1] != 0)
						{
							this.mTbLegNotes.Select(ranges[i, 0], ranges[i, 1]);
							this.mTbLegNotes.SelectionColor = Color.Gray;
						}
					}

					if (this.mTbLegNotes.Text.Length == 0 && !this.mTrackDataList.ReadOnly)
					{
						this.mTbLegNotes.Text = "Click to edit notes";
					}

					LogRecord record = track.CurrentRecord;

					record.GetTotals(LogRecord.Total.CourseDistanceTotal);
					StringBuilder label = new StringBuilder("Notes for ");
					
					label.Append(track.LegName);
					label.Append(":");
					
					this.mGbLegNotes.Text = label.ToString();
				}
			}
		}

		void HandleEventDataChanged()
		{
			if (this.mTrackDataList.EventData != null)
			{
				this.Enable();
				this.Populate();
			}
			else
			{
				this.Disable();
			}
		}

		void HandleTrackDataChanged()
		{
			// The leg box is refilled only while it is not being edited, so track changes do not
			// discard typed text.
			if (this.mTbLegNotes.ReadOnly)
			{
				this.PopulateLegNotes();
			}
			this.mBtSave.Enabled = this.mTrackDataList.EventData == null || !this.mTrackDataList.ReadOnly;
		}

		void HandleTrackNavigation(TrackData aTrackData, int aOldIndex, int aOldLeg, int aOldTack, int aNewLeg, int aNewTack)
		{
			// The leg box is refreshed only when the tab is visible, the leg actually changed and
			// no edit is in progress.
			if (this.IsVisible && aOldLeg != aNewLeg && this.mTbLegNotes.ReadOnly)
			{
				this.PopulateLegNotes();
			}
		}

		void HandleEventNotesClick(object sender, EventArgs e)
		{
			// Also returns if the box is already in edit mode, so a second click does not reload
			// the note and lose typing.
			if (this.mTrackDataList == null || this.mTrackDataList.ReadOnly || this.mTrackDataList.EventData == null  || !this.mTbEventNotes.ReadOnly)
			{
				return;
			}

			// GetMine returns null when the user has no note of their own to edit, which the
			// message below attributes to a missing license.
			SelnoRa.Model.Note note = this.mTrackDataList.EventData.EventNotes.GetMine;

			if (note == null)
			{
				MessageBox.Show("A license is required to author notes.",
								"License Required",
								MessageBoxButtons.OK,
								MessageBoxIcon.Exclamation);
				return;
			}

			// Clears the gray display styling across the whole box before the note's own text is
			// loaded for editing.
			this.mTbEventNotes.SelectAll();
			this.mTbEventNotes.SelectionColor = Color.Black;
			this.mTbEventNotes.BackColor = Color.White;
			this.mTbEventNotes.Text = note.Text;
			this.mTbEventNotes.ReadOnly = false;
		}

		void HandleEventNotesLeave(object sender, EventArgs e)
		{
			// The handler acts only when the box is in edit mode, that is after a successful
			// click.
			if (this.mTrackDataList == null || this.mTrackDataList.ReadOnly || this.mTrackDataList.EventData == null || this.mTbEventNotes.ReadOnly)
			{
				return;
			}

			SelnoRa.Model.Note note = this.mTrackDataList.EventData.EventNotes.GetMine;

			if (note != null)
			{
				note.Text = this.mTbEventNotes.Text;
				this.mTrackDataList.EventData.IsChanged = true;
			}

			this.PopulateEventNotes();
		}

		void HandleLegNotesClick(object sender, EventArgs e)
		{
			if (this.mTrackDataList == null || this.mTrackDataList.ReadOnly || this.mTrackDataList.EventData == null || this.mTrackDataList.CurrentTrack == null || !this.mTbLegNotes.ReadOnly)
			{
				return;
			}

			this.mNotesLeg = this.mTrackDataList.CurrentTrack.CurrentLeg;
			// The leg is captured here so that the text is saved back to the same leg when the box
			// is left.
			SelnoRa.Model.Note note = this.mTrackDataList.EventData.CourseNotes(this.mNotesLeg).GetMine;
			
			if (note == null)
			{
				MessageBox.Show("A license is required to author notes.",
								"License Required",
								MessageBoxButtons.OK,
								MessageBoxIcon.Exclamation);
				return;
			}

			this.mTbLegNotes.SelectAll();
			this.mTbLegNotes.SelectionColor = Color.Black;
			this.mTbLegNotes.BackColor = Color.White;
			this.mTbLegNotes.Text = note.Text;
			this.mTbLegNotes.ReadOnly = false;
			this.mBtSave.Enabled = true;
		}

		void HandleLegNotesLeave(object sender, EventArgs e)
		{
			if (this.mTrackDataList == null || this.mTrackDataList.ReadOnly || this.mTrackDataList.EventData == null || this.mTbLegNotes.ReadOnly)
			{
				return;
			}

			// Uses mNotesLeg, the leg captured on click, not the current leg.
			SelnoRa.Model.Note note = this.mTrackDataList.EventData.CourseNotes(this.mNotesLeg).GetMine;

			if (note != null)
			{
				note.Text = this.mTbLegNotes.Text;
				this.mTrackDataList.EventData.IsChanged = true;
			}

			this.PopulateLegNotes();
		}

		void HandleSave(object sender, EventArgs e)
		{
			if (this.mTrackDataList.EventData != null)
			{
				// Writes the event data through the librarian, passing false as the second
				// argument.
				this.mTrackLibrarian.SaveEventData(this.mTrackDataList.EventData, false);
			}
		}
	}
}
