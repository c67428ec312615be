/*
 * Provides the race-editing panel. It reads and writes the EventData held by the race editor's
 * track list: start times and splits, course marks and hazards, the per-track details and the
 * options. The constructor wires the panel to the web services and to track-list events, then
 * calls Populate. Populate fills each tab from the EventData, and each control handler writes one
 * edit back and refreshes the dependent controls. The mInOperation flag is shared by all handlers;
 * it suppresses their reactions while code itself sets control values, so programmatic updates do
 * not echo back into the EventData. Cleanup must be called to detach every subscription before the
 * panel is discarded.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Diagnostics;
using System.Globalization;
using System.Windows.Forms;

using SelnoRa.Framework;
using SelnoRa.Model;
using SelnoRa.View;

namespace SelnoRa.View
{
	public partial class EditRace : UserControl, ITrackLoaderPanel
	{
		/// <summary>
		/// Course hints are picked by PopulateCourseTab according to the event type and shown in
		/// lbCourseHint.
		/// </summary>
		const string mCourseHintYachtRace = "List mark names in rounding sequence, separated by spaces. Do not include the start and finish. Define gate marks with a dash, e.g: \"2A-2B\".";
		const string mCourseHintGeneralRace = "List turn names in rounding sequence, separated by spaces.  Do not include the start and finish.  Define gates with a dash, e.g: \"2A-2B\".";
		const string mCourseHintVariableLaps = "List marks rounded for one lap, separated by spaces.  Do not include the start and finish.";
        const string mCourseHintNavRally = "List turns, e.g: \"1 2 3 4\" to plot a rally course for personal use. (To run a rally event, a Nav Rally license is needed.)";
		const string mAddHazardString  = "Add Hazard";
		const string mMarkLayToolString = "Mark Lay Tool";
		const string mMarkDragToolString = "Mark Drag Tool";

		/// <summary>
		/// Owner panel that supplies the track list, the plotter and panel switching; it is fixed
		/// at construction.
		/// </summary>
		RaceEditor mRaceEditor;
		WebDeviceService mWds = WebDeviceService.Instance();
		/// <summary>
		/// Captured once from the track list at construction; when it is null, Populate and
		/// OnVisibleChanged switch to the NoRace panel instead of editing.
		/// </summary>
		EventData mEventData;
		CourseMark mCurrentMark;
		string mDevicesURL = WebServer.CloudUrl + "profile/devices/";
		/// <summary>
		/// Its Tick handler is attached only for the analyst build, so starting it elsewhere would
		/// do nothing.
		/// </summary>
		Timer mStopwatch = new Timer();
		ToolTip mTtOption = new ToolTip();
		/// <summary>
		/// Static, so a course copied in one EditRace instance can be pasted into another; it stays
		/// null until the first copy.
		/// </summary>
		static EventData sCopiedEventData;
		/// <summary>
		/// Text last written to tbStartTime by PopulateStartTime; HandleEventStartTextLeave
		/// compares against it to skip re-parsing an unchanged value.
		/// </summary>
		string mEventStartText;
		/// <summary>
		/// Starts true so that control events raised during construction are ignored until Populate
		/// finishes and clears it.
		/// </summary>
		bool mInOperation = true;
		int mReqId;
		Dictionary<int, string> mTrackRenameData = new Dictionary<int, string>();
		WebOrcService mOrcService;

		IContainer components;
		TableLayoutPanel tlpMain;
		TabControl tabControl;
		TabPage startTab;
		TabPage courseTab;
		Label lbTitle;
		TabPage optionsTab;
		TableLayoutPanel tlpStart;
		TimeSplitter timeSplitter;
		ComboBox cmbSelectStart;
		MaskedTextBox tbStartTime;
		Button btSetStart;
		Label label5;
		CheckBox cbMultipleStarts;
		NumericUpDown nudNumStarts;
		Label lbNumStarts;
		Label lbMultipleStarts;
		TableLayoutPanel tlpCourse;
		Label label6;
		Button btSetCourse;
		Label lbCourseHint;
		ListView lvMarks;
		Label label2;
		CheckBox cbFinishAtStart;
		Button btApplyLatLon;
		FlowLayoutPanel flowLayoutPanel3;
		RadioButton rbGateA;
		RadioButton rbGateCenter;
		RadioButton rbGateB;
		Label label12;
		CheckBox cbRotateAutoPlay;
		Button btSaveEvent;
		FlowLayoutPanel flowLayoutPanel2;
		ImageList MarkImages;
		TabPage tracksTab;
		TableLayoutPanel tlpTracks;
		Label label7;
		ComboBox cmbTracks;
		TableLayoutPanel tlpLatLon;
		Label label10;
		TextBox tbMarkLat;
		TextBox tbMarkLon;
		Label label11;
		TableLayoutPanel tlpOptions;
		Label label3;
		Label label4;
		Label label8;
		Label label9;
		Label label13;
		Label lbTrkOptionLabel;
		FlowLayoutPanel flowLayoutPanel4;
		FlowLayoutPanel flowLayoutPanel5;
		CraftButton btTrkCraft;
		ColorListBox cmbColorSelect;
		Label lbTrkLengthUnits;
		Button btApplyLengthAllTracks;
		Label lbTrkOptionUnits;
		Button btApplyCraftAllTracks;
		TextBox tbTrkName;
		TextBox tbTrkDetails;
		TextBox tbTrkLength;
		TextBox tbTrkOption;
		Label label14;
		Label label16;
		Label label17;
		TextBox tbYachtClass;
		Label label18;
		FlowLayoutPanel flowLayoutPanel1;
		NumericUpDown nudWindSpeed;
		Label lbWindSpeedUnits;
		Label label19;
		ComboBox cmbHandicap;
		Button btOrcFind;
		Label label15;
		Label lbPlt;
		TextBox tbPlt;
		Label lbPld;
		TextBox tbPld;
		Label lbTccLow;
		TextBox tbTccLow;
		Label lbTccMed;
		TextBox tbTccMed;
		Label lbTccHigh;
		TextBox tbTccHigh;
		Label lbTcc;
		TextBox tbTcc;
		Label lbTod;
		TextBox tbToD;
		Label lbOrcRef;
		TextBox tbOrcRef;
		Button btTrkTools;
		GroupBox gbHandicapData;
		ComboBox cmbCourseType;
		Label label23;
		FlowLayoutPanel flowLayoutPanel9;
		Button btPublish;
		ComboBox cmbCourse;
		ComboBox cmbEventType;
		Label lbCourseType;
		NumericUpDown nudSplitBeforeStart;
		Label label1;
		Label label21;
		Label lbStart;
		TextBox tbBrngTurn;
		TextBox tbDistTurn;
		Label lbDistTurn;
		Label lbBrngTurn;
		Button btApplyDistBrng;
		TabPage publishTab;
		TableLayoutPanel tableLayoutPanel1;
		GroupBox gbLiveStart;
		Label label27;
		NumericUpDown nudDelayMins;
		Label label20;
		Label label22;
		NumericUpDown nudStartInMins;
		Button btDelayBy;
		Button btStartIn;
		Button btStartNow;
		TextBox tbPostponeMsg;
		Button btPostpone;
		GroupBox groupBox1;
		Button btClearPublish;
		CheckBox cbRaceOnly;
		CheckBox cbHidden;
		Label lbPublishData;
		Button btSync;
		Label lbStartTimer;
		Panel pnClock;
		Label label25;
		Label lbRaceStart;
		ToolTip tteditRace;
		Label lbRaceDate;
		Label label26;
		GroupBox gbSchedule;
		Button btManageSchedule;
		LinkLabel lbSchedule;
		Button btGetRaceTracks;
		Button btCopy;
		FlowLayoutPanel flowLayoutPanel6;
		Button btPaste;
		CheckBox cbFinishOnStationTime;
		MaskedTextBox tbFinishOnStation;
		Label lbFinishOnStationHelp;
		Label lbFinishOnStation;
		FlowLayoutPanel flpStartTime;
		CheckBox cbFreeStart;
		FlowLayoutPanel flpTracksParent;
		Label label24;
		CheckBox cbDetectStart;

//##################
//#
//# Public Methods
//#
		public EditRace(RaceEditor aRaceEditor)
		{
			// Must run first, since every control used below is created here.
			InitializeComponent();

			tabControl.SelectedTab = courseTab;

			mRaceEditor = aRaceEditor;
			mEventData = mRaceEditor.TrackDataList.EventData;

			// Cleanup removes each of these handlers, so any subscription added here needs a
			// matching removal there.
			WebCloudService.Instance().RequestCompleteEvent += HandleWcsComplete;
			mWds.RequestCompleteEvent += HandleWdsComplete;

			mRaceEditor.TrackDataList.TrackNavigationEvent += HandleTrackNavigation;
			mRaceEditor.TrackDataList.EventDataChangedEvent += HandleEventDataChanged;
			mRaceEditor.TrackDataList.CourseMarkMovedEvent += HandleCourseMarkMoved;
			mRaceEditor.TrackDataList.CurrentTrackDataChangedEvent += HandleCurrentTrackChanged;

			// MinSpacing set here is replaced by TrimMinutesPriorStart each time
			// PopulateTimeSplitter runs.
			timeSplitter.BindFirstSegmentMinutes = true;
			timeSplitter.InnerSegmentsFixed = false;
			timeSplitter.MinSpacing = TimeSpan.FromMinutes(5);
			timeSplitter.SegmentCount = 2;
			timeSplitter.TimeSplitterChangedEvent += HandleTimeSplitterChanged;

			// Makes the masked boxes validate their text as a TimeSpan; the handlers still parse
			// it themselves with the HH:mm:ss format.
			tbStartTime.ValidatingType = typeof(TimeSpan);
			tbFinishOnStation.ValidatingType = typeof(TimeSpan);

			cmbCourse.Items.Clear();
			cmbCourse.Items.AddRange(mRaceEditor.TrackDataList.PlayerSettings.Courses.Entries);
			if (mEventData != null)
			{
				// The combo box order must match IndexToEventType and EventTypeToIndex.
				cmbEventType.SelectedIndex = EventTypeToIndex(mEventData.Type);
			}

			// The centre gate option is pre-selected while all three gate buttons are hidden;
			// Populate hides them again on every refresh.
			rbGateCenter.Select();
			rbGateA.Hide();
			rbGateCenter.Hide();
			rbGateB.Hide();

			// Bit 32 of the app code is read as the analyst flag and bit 16 as the publisher flag;
			// the same bit-32 test is repeated in Populate and PopulateMultipleStarts.
			bool is_analyst = (Register.AppCode & 32) != 0;
			bool is_publisher = (Register.AppCode & 16) != 0;
			if (is_analyst)
			{		// Stopwatch is purely a convenience for the Analyst
				mStopwatch.Interval = 500;
				mStopwatch.Tick += HandleTimerTick;
			}
			else
			{
				// Removing the tab is harmless when it is already gone, so Populate can repeat
				// this for non-analysts.
				tabControl.TabPages.Remove(publishTab);
				if (!is_publisher)
				{
					btSaveEvent.Hide();	// Only the analyst or publisher is able to save
				}
			}

			Populate();
		}

		public TrackLoader.PanelType Type
		{
			get { return TrackLoader.PanelType.EditRace; }
		}

		public TrackLoader.PanelGroup Group
		{
			get { return TrackLoader.PanelGroup.RaceEditor; }
		}

		/// <summary>
		/// Cancels any mark placement in progress, stops the stopwatch, detaches every handler
		/// added in the constructor, and disposes the control; the panel cannot be reused
		/// afterwards.
		/// </summary>
		public void Cleanup()
		{
			mRaceEditor.TrackPlotter.CancelLayMark();
			mStopwatch.Stop();
			WebCloudService.Instance().RequestCompleteEvent -= HandleWcsComplete;
			mWds.RequestCompleteEvent -= HandleWdsComplete;
			mRaceEditor.TrackDataList.TrackNavigationEvent -= HandleTrackNavigation;
			mRaceEditor.TrackDataList.EventDataChangedEvent -= HandleEventDataChanged;
			mRaceEditor.TrackDataList.CourseMarkMovedEvent -= HandleCourseMarkMoved;
			mRaceEditor.TrackDataList.CurrentTrackDataChangedEvent -= HandleCurrentTrackChanged;

			this.Dispose();
		}

		protected override void OnVisibleChanged(EventArgs e)
		{
			base.OnVisibleChanged(e);
			if (this.Visible)
			{
				// Redirects to the NoRace panel if this panel is shown without an event.
				if (mEventData == null)
				{
					mRaceEditor.ShowPanel(TrackLoader.PanelType.NoRace);
				}
			}
		}

		public void Reset()
		{
			// Index 1 is the course tab, matching the constructor, which also opens on courseTab.
			tabControl.SelectedIndex = 1;	//reset to the course tab, not the start tab
			Populate();
		}

		/// <summary>
		/// Refreshes every tab from mEventData in order: publish (analyst only), start, course,
		/// tracks, options. With mInOperation raised, the control changes made here do not run the
		/// edit handlers.
		/// </summary>
		public void Populate()
		{
			if (mEventData == null)
			{
				mRaceEditor.ShowPanel(TrackLoader.PanelType.NoRace);
				return;
			}

			lbTitle.Text = "Edit: " + mEventData.NameContext;

			mInOperation = true;

			rbGateA.Hide();
			rbGateCenter.Hide();
			rbGateB.Hide();

			bool is_analyst = (Register.AppCode & 32) != 0;
			if (is_analyst)
			{
				PopulatePublishTab(true);
			}
			else
			{
				tabControl.TabPages.Remove(publishTab);
			}

			PopulateStartTab();
			PopulateCourseTab();
			PopulateTracksTab();
			PopulateOptionsTab();
			btTrkTools.Enabled = mRaceEditor.TrackDataList.CurrentTrack != null;
			// A non-null UploadParms is taken to mean the event has already been published once.
			btPublish.Text = this.mEventData.UploadParms == null ? "Publish" : "Re-Publish";
						
			mInOperation = false;
		}

//##################
//#
//# Event Type
//#
		static EventData.EventType IndexToEventType(int aIndex)
		{
			// Converts a cmbEventType index to an event type; any index outside 0 to 3, including
			// -1 for no selection, falls back to YachtRace.
			switch (aIndex)
			{
				case 0:
					return EventData.EventType.YachtRace;
				case 1:
					return EventData.EventType.VariableLaps;
				case 2:
					return EventData.EventType.GeneralRace;
				case 3:
					return EventData.EventType.NavRally;
				default:
					return EventData.EventType.YachtRace;
			}
		}

		static int EventTypeToIndex(EventData.EventType aEventType)
		{
			// Inverse of IndexToEventType: YachtRace and any type not listed map to index 0, so
			// the four listed types round-trip unchanged.
			switch (aEventType)
			{
				case EventData.EventType.VariableLaps:
					return 1;
				case EventData.EventType.GeneralRace:
					return 2;
				case EventData.EventType.NavRally:
					return 3;
				default:
					return 0;
			}
		}

//##################
//#
//# Start Tab
//#
		void PopulateStartTab()
		{
			// A zero-minute span means no race window is defined yet, so there is nothing for the
			// splitter to show.
			if (mEventData.Span.TotalMinutes == 0)
			{
				timeSplitter.Hide();
			}
			else
			{
				timeSplitter.Show();
			}

			cbFreeStart.Checked = mEventData.StartAnalysisMode == EventData.StartMode.Free;

			PopulateMultipleStarts();
			PopulateTimeSplitter();
			PopulateStartTime();
		}

		/// <summary>
		/// A non-null AdditionalStartTimes array is what marks an event as multi-start. In that
		/// case the start selector is rebuilt with one "Start n Time:" entry per start and
		/// free-start mode is forced off, because the two modes exclude each other
		/// (cbFreeStart_CheckedChanged unticks multiple starts in turn).
		/// </summary>
		void PopulateMultipleStarts()
		{
			if ((Register.AppCode & 32) != 0)
			{
				ShowMultipleStarts(true);
			}
			else
			{
				ShowMultipleStarts(false);
			}

			if (mEventData.AdditionalStartTimes != null)
			{
				cmbSelectStart.Items.Clear();
				// For NumStarts 3 this adds "Start 1 Time:", "Start 2 Time:" and "Start 3 Time:",
				// and selects the first.
				for (int i = 1; i <= mEventData.NumStarts; i++)
				{
					cmbSelectStart.Items.Add("Start " + i + " Time:");
				}
				cmbSelectStart.SelectedIndex = 0;
				cbMultipleStarts.Checked = true;
				nudNumStarts.Enabled = true;
				nudNumStarts.Value = mEventData.NumStarts;
				cbFreeStart.Checked = false;
				mEventData.StartAnalysisMode = EventData.StartMode.Normal;
				return;
			}

			cbMultipleStarts.Checked = false;
			nudNumStarts.Value = 1;
			nudNumStarts.Enabled = false;
		}

		/// <summary>
		/// Shows or hides the multi-start controls. With a single start, or no event, the plain
		/// lbStart label replaces the start selector combo.
		/// </summary>
		void ShowMultipleStarts(bool aShow)
		{
			if (aShow)
			{
				cbMultipleStarts.Show();
				nudNumStarts.Show();
				lbNumStarts.Show();
				lbMultipleStarts.Show();
				if (mEventData == null || mEventData.NumStarts == 1)
				{
					cmbSelectStart.Hide();
					lbStart.Show();
				}
				else
				{
					cmbSelectStart.Show();
					// The selector is stretched to the flow panel's width, less 6 pixels of
					// margin.
					cmbSelectStart.Width = flpStartTime.Width - 6;
					lbStart.Hide();
				}
				cbFreeStart.Show();
				return;
			}

			cbMultipleStarts.Hide();
			nudNumStarts.Hide();
			lbNumStarts.Hide();
			lbMultipleStarts.Hide();
			cmbSelectStart.Hide();
			lbStart.Show();
			cbFreeStart.Hide();
		}

		/// <summary>
		/// Acts only on a real change, so setting the checkbox from PopulateCourseTab to its
		/// current value does not redraw the marks list or the plot.
		/// </summary>
		void cbFinishAtStart_CheckedChanged(object sender, EventArgs e)
		{
			if (mEventData == null)
			{
				return;
			}

			if (mEventData.FinishAtStart != cbFinishAtStart.Checked)
			{
				mEventData.FinishAtStart = cbFinishAtStart.Checked;
				PopulateMarks();
				mRaceEditor.TrackPlotter.Refresh();
			}
		}

		void cbFinishOnStationTime_CheckedChanged(object sender, EventArgs e)
		{
			if (mInOperation)
			{
				return;
			}

			mInOperation = true;
			if (cbFinishOnStationTime.Checked)
			{
				// The default on-station finish is half the span after the start; for a 90-minute
				// span it lands 45 minutes after the start.
				TimeSpan half_span = TimeSpan.FromMinutes(mEventData.Span.TotalMinutes / 2);
				mEventData.FinishTimeOnStation = mEventData.StartTime + half_span;
				tbFinishOnStation.Text = mEventData.FinishTimeOnStation.ToLocalTime().ToString("HH:mm:ss");
				tbFinishOnStation.Show();
				lbFinishOnStation.Show();
				lbFinishOnStationHelp.Show();
			}
			else
			{
				// Setting the finish equal to the start is how the option is cleared.
				mEventData.FinishTimeOnStation = mEventData.StartTime;
				tbFinishOnStation.Hide();
				lbFinishOnStation.Hide();
				lbFinishOnStationHelp.Hide();
			}
			mInOperation = false;
		}

		void HandleFinishOnStationTextLeave(object sender, EventArgs e)
		{
			if (mInOperation)
			{
				return;
			}

			mInOperation = true;
			DateTime entered;
			// Text that fails to parse is ignored and the previous finish time is kept.
			if (DateTime.TryParseExact(tbFinishOnStation.Text, "HH:mm:ss", TtMath.DateTimeFormat, DateTimeStyles.AllowWhiteSpaces, out entered))
			{
				DateTime finish_local;
				// Only a time of day is entered, so a time earlier than the start's time of day is
				// treated as the next day. Example: start 22:00 and entry 01:30 gives the start
				// date plus 24 hours plus 01:30.
				if (entered.TimeOfDay < mEventData.StartLocalTime.TimeOfDay)
				{		// Finish is on the following day
					finish_local = mEventData.StartLocalTime.Date + TimeSpan.FromHours(24) + entered.TimeOfDay;
				}
				else
				{
					finish_local = mEventData.StartLocalTime.Date + entered.TimeOfDay;
				}
				mEventData.FinishTimeOnStation = finish_local.ToUniversalTime();
			}
			mInOperation = false;
		}

		void cbMultipleStarts_CheckedChanged(object sender, EventArgs e)
		{
			if (mInOperation)
			{
				return;
			}

			mInOperation = true;
			if (cbMultipleStarts.Checked)
			{
				// An empty array, not null, switches the event into multi-start mode; the refresh
				// calls below then rebuild the controls from that state.
				mEventData.AdditionalStartTimes = new DateTime[0];
				mEventData.StartAnalysisMode = EventData.StartMode.Normal;
				cbFreeStart.Checked = false;
			}
			else
			{
				mEventData.AdditionalStartTimes = null;
			}
			PopulateMultipleStarts();
			PopulateTimeSplitter();
			PopulateStartTime();
			mInOperation = false;
		}

		void cbFreeStart_CheckedChanged(object sender, EventArgs e)
		{
			if (mInOperation || mEventData == null)
			{
				return;
			}

			if (cbFreeStart.Checked)
			{
				mEventData.StartAnalysisMode = EventData.StartMode.Free;
				if (cbMultipleStarts.Checked)
				{
					cbMultipleStarts.Checked = false;
				}
			}
			else
			{
				mEventData.StartAnalysisMode = EventData.StartMode.Normal;
			}
		}

		/// <summary>
		/// Re-shows the start time box for the start now chosen in the selector.
		/// </summary>
		void cmbNumStarts_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (mInOperation)
			{
				return;
			}

			mInOperation = true;
			PopulateStartTime();
			mInOperation = false;
		}

		void nudNumStarts_ValueChanged(object sender, EventArgs e)
		{
			if (mInOperation)
			{
				return;
			}

			mInOperation = true;
			// Stores the new count; PopulateMultipleStarts then rebuilds the selector from
			// NumStarts.
			mEventData.NumStarts = (int)nudNumStarts.Value;
			PopulateMultipleStarts();
			PopulateTimeSplitter();
			PopulateStartTime();
			mInOperation = false;
		}

		/// <summary>
		/// Loads the splitter from the event. RefDate is the local start, the current track's first
		/// and last fixes are marked as the data range, and the segment boundaries are placed at
		/// each start and at the finish.
		/// </summary>
		void PopulateTimeSplitter()
		{
			mInOperation = true;

			DateTime start_local = mEventData.StartLocalTime;
			timeSplitter.RefDate = start_local;
			timeSplitter.MinSpacing = TimeSpan.FromMinutes(mEventData.TrimMinutesPriorStart);

			Track track = mRaceEditor.TrackDataList.CurrentTrack;
			if (track != null)
			{
				// DataStart is measured from RefDate, and DataSpan is the last fix's time of day
				// minus that offset.
				timeSplitter.DataStart = track[track.FirstIndex].utc.ToLocalTime() - timeSplitter.RefDate;
				timeSplitter.DataSpan = track[track.LastIndex].utc.ToLocalTime().TimeOfDay - timeSplitter.DataStart;
				timeSplitter.DataColor = Color.FromName(mRaceEditor.TrackDataList.Current.Trackee.LineColor);
			}
			else
			{
				timeSplitter.HasData = false;
			}

			if (mEventData.Span.TotalMinutes == 0)
			{
				return;
			}

			// The visible window is the lead-in, plus the span, plus the trailing trim; for
			// example 10 + 60 + 5 minutes gives a 75-minute view.
			timeSplitter.ViewSpan = TimeSpan.FromMinutes(mEventData.TrimMinutesPriorStart) + mEventData.Span + TimeSpan.FromMinutes(mEventData.TrimMinutesAfterFinish);
			if (mEventData.NumStarts == 1)
			{
				timeSplitter.SegmentCount = 2;
				timeSplitter.SetSegmentStart(1, start_local.TimeOfDay);
				timeSplitter.SetSegmentStart(2, start_local.TimeOfDay + mEventData.Span);
				return;
			}

			// There is one segment per start plus one for the finish. For three starts there are 4
			// boundaries: boundary 1 is the main start, boundaries 3 and 2 come from
			// AdditionalStartTimes[1] and [0], and boundary 4 is the start plus the span.
			timeSplitter.SegmentCount = mEventData.NumStarts + 1;
			timeSplitter.SetSegmentStart(1, start_local.TimeOfDay);
			for (int seg = timeSplitter.SegmentCount - 1; seg > 1; seg--)
			{
				timeSplitter.SetSegmentStart(seg, mEventData.AdditionalStartTimes[seg - 2].ToLocalTime().TimeOfDay);
			}
			timeSplitter.SetSegmentStart(timeSplitter.SegmentCount, start_local.TimeOfDay + mEventData.Span);
		}

		/// <summary>
		/// Refreshes the start-time controls. The Set button shows the current track record's local
		/// time, and the time box shows the main start or the additional start picked in the
		/// selector.
		/// </summary>
		void PopulateStartTime()
		{
			mInOperation = true;

			lbRaceDate.Text = mEventData.StartLocalTime.ToLongDateString();
			nudSplitBeforeStart.Value = mEventData.TrimMinutesPriorStart;

			Track track = mRaceEditor.TrackDataList.CurrentTrack;
			if (track != null)
			{
				btSetStart.Enabled = true;
				btSetStart.Text = "Set to " + track.CurrentRecord.utc.ToLocalTime().ToString("HH:mm:ss");
			}
			else
			{
				btSetStart.Enabled = false;
				btSetStart.Text = "Set Start";
			}

			DateTime start_local = mEventData.StartLocalTime;
			if (cbMultipleStarts.Checked)
			{
				cmbSelectStart.Show();
				cmbSelectStart.Width = flpStartTime.Width - 6;
				lbStart.Hide();
				// Selector entry n maps to AdditionalStartTimes[n - 2]; entry 1 is the main start.
				int start_num = 1 + cmbSelectStart.SelectedIndex;
				if (start_num > 1)
				{
					start_local = mEventData.AdditionalStartTimes[start_num - 2].ToLocalTime();
				}
			}
			else
			{
				cmbSelectStart.Hide();
				lbStart.Show();
			}
			tbStartTime.Text = mEventStartText = start_local.ToString("HH:mm:ss");

			if (mEventData.IsSetFinishTimeOnStation)
			{
				cbFinishOnStationTime.Checked = true;
				tbFinishOnStation.Show();
				tbFinishOnStation.Text = mEventData.FinishTimeOnStation.ToLocalTime().ToString("HH:mm:ss");
				lbFinishOnStation.Show();
				lbFinishOnStationHelp.Show();
			}
			else
			{
				cbFinishOnStationTime.Checked = false;
				tbFinishOnStation.Hide();
				lbFinishOnStation.Hide();
				lbFinishOnStationHelp.Hide();
			}

			mInOperation = false;
		}

		void nudSplitBeforeStart_ValueChanged(object sender, EventArgs e)
		{
			if (mInOperation)
			{
				return;
			}

			mInOperation = true;
			// Changing the lead-in trim alters the splitter's minimum spacing and view span, so
			// the splitter is rebuilt.
			mEventData.TrimMinutesPriorStart = (int)nudSplitBeforeStart.Value;
			PopulateTimeSplitter();
			mInOperation = false;
		}

		/// <summary>
		/// Reads the splitter back into the event. The span is the splitter span minus the lead-in
		/// trim, and starts are rebuilt by summing the segment lengths onto SegStart. Example:
		/// SegStart 0:10 with segments 0:10 and 0:05 places the main start at RefDate plus 0:20 and
		/// the next start at plus 0:25.
		/// </summary>
		void HandleTimeSplitterChanged(object sender, EventArgs e)
		{
			if (mInOperation)
			{
				return;
			}

			mInOperation = true;
			mEventData.Span = timeSplitter.SegSpan - TimeSpan.FromMinutes(mEventData.TrimMinutesPriorStart);

			IEnumerator<TimeSpan> segments = timeSplitter.Segments.GetEnumerator();
			segments.Reset();
			TimeSpan offset = timeSplitter.SegStart;
			if (segments.MoveNext())
			{
				offset += segments.Current;
				mEventData.StartLocalTime = timeSplitter.RefDate + offset;
			}

			if (mEventData.NumStarts > 1)
			{
				DateTime[] start_times = mEventData.AdditionalStartTimes;
				for (int i = 0; i < start_times.Length; i++)
				{
					if (segments.MoveNext())
					{
						offset += segments.Current;
						// Additional starts are stored in UTC, while StartLocalTime is set in
						// local time.
						start_times[i] = (timeSplitter.RefDate + offset).ToUniversalTime();
					}
				}
				mEventData.AdditionalStartTimes = start_times;
			}

			// The flag is cleared before PopulateStartTime, which raises and clears it itself.
			mInOperation = false;
			PopulateStartTime();
		}

		void HandleSetEventStart(object sender, EventArgs e)
		{
			if (mInOperation || mRaceEditor.TrackDataList.CurrentTrack == null)
			{
				return;
			}

			// Uses the current track's selected record as the new start time.
			LogRecord record = mRaceEditor.TrackDataList.CurrentTrack.CurrentRecord;
			// No selection (-1) or a single start is treated as the first start.
			int index = (!cbMultipleStarts.Checked || cmbSelectStart.SelectedIndex < 0) ? 0 : cmbSelectStart.SelectedIndex;
			if (index == 0)
			{
				mEventData.StartLocalTime = record.utc.ToLocalTime();
			}
			else
			{
				DateTime[] start_times = mEventData.AdditionalStartTimes;
				// Selector index 1 is the second start, stored at AdditionalStartTimes[0].
				start_times[index - 1] = record.utc;
				mEventData.AdditionalStartTimes = start_times;
			}

			tbStartTime.BackColor = Color.White;
			// Guarded so that writing the box does not feed back into the edit handlers.
			mInOperation = true;
			tbStartTime.Text = record.utc.ToLocalTime().ToString("HH:mm:ss");
			mInOperation = false;
		}

		void HandleEventStartTextLeave(object sender, EventArgs e)
		{
			if (mInOperation || tbStartTime.Text == mEventStartText)
			{
				return;
			}

			DateTime entered;
			if (!DateTime.TryParseExact(tbStartTime.Text, "HH:mm:ss", TtMath.DateTimeFormat, DateTimeStyles.AllowWhiteSpaces, out entered))
			{
				return;
			}

			// Only the time of day changes; the date stays that of the existing start, with no
			// next-day roll-over.
			DateTime start_local = mEventData.StartLocalTime.Date + entered.TimeOfDay;
			if (!cbMultipleStarts.Checked)
			{
				mEventData.StartLocalTime = start_local;
			}
			else
			{
				List<DateTime> start_times = new List<DateTime>(mEventData.AdditionalStartTimes);
				// Selector entry 0 is the main start, so entry 2 edits start_times[1].
				int index = cmbSelectStart.SelectedIndex - 1;
				if (index < 0)
				{
					mEventData.StartLocalTime = start_local;
				}
				else
				{
					start_times[index] = start_local.ToUniversalTime();
					// An additional start earlier than the main start also becomes the new main
					// start.
					if (mEventData.StartLocalTime > start_local)
					{
						mEventData.StartLocalTime = start_local;
					}
				}
				// The additional starts are kept in time order after every edit.
				start_times.Sort();
				mEventData.AdditionalStartTimes = start_times.ToArray();
			}

			mInOperation = true;
			PopulateTimeSplitter();
			PopulateStartTime();
			mInOperation = false;
		}

//##################
//#
//# Course Tab
//#
		void btCopy_Click(object sender, EventArgs e)
		{
			// Snapshots the whole event into the static buffer, which enables Paste in any
			// instance.
			sCopiedEventData = new EventData(mEventData, mEventData.StartLocalTime, mEventData.Span);
			btPaste.Enabled = true;
		}

		void btPaste_Click(object sender, EventArgs e)
		{
			if (sCopiedEventData == null)
			{
				return;
			}

			// Applies the copied course text first, so that each copied mark can then be found by
			// name and laid at the copied position.
			mEventData.SetCourse(sCopiedEventData.GetCourse(), mRaceEditor.TrackDataList.LandMarks);
			foreach (CourseMark copied in sCopiedEventData.ListMarks())
			{
				CourseMark mark = mEventData.GetMark(copied.Name);
				// Gates are laid end by end; any other pairing lays the mark at the copied single
				// position.
				if (copied is GateMark && mark is GateMark)
				{
					GateMark copied_gate = copied as GateMark;
					GateMark gate = mark as GateMark;
					gate.GateA.Lay(copied_gate.GateA.Lat, copied_gate.GateA.Lon);
					gate.GateB.Lay(copied_gate.GateB.Lat, copied_gate.GateB.Lon);
				}
				else
				{
					mark.Lay(copied.Lat, copied.Lon);
				}
			}

			// Existing hazards are replaced, not merged, with the copied ones.
			mEventData.DeleteHazards();
			foreach (CourseMark hazard in sCopiedEventData.ListHazards())
			{
				mEventData.SetHazard(hazard.Name, hazard.Lat, hazard.Lon, hazard.MarkColor);
			}

			PopulateCourseTab();
		}

		void PopulateCourseTab()
		{
			cmbCourse.Text = mEventData.GetCourse();
			cmbEventType.SelectedIndex = EventTypeToIndex(mEventData.Type);

			switch (mEventData.Type)
			{
				case EventData.EventType.VariableLaps:
					lbCourseHint.Text = mCourseHintVariableLaps;
					break;
				case EventData.EventType.NavRally:
					lbCourseHint.Text = mCourseHintNavRally;
					break;
				case EventData.EventType.GeneralRace:
					lbCourseHint.Text = mCourseHintGeneralRace;
					break;
				default:
					lbCourseHint.Text = mCourseHintYachtRace;
					break;
			}

			cbFinishAtStart.Checked = mEventData.FinishAtStart;
			PopulateMarks();
			btPaste.Enabled = sCopiedEventData != null;
			// Copy is offered only when there is at least one course mark or hazard to copy.
			btCopy.Enabled = mEventData.Course.Count + mEventData.ListHazards().Count > 0;
			HighLightCourseTab();
		}
	}
}
