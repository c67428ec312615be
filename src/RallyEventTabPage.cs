using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Sys = System;
using Sd = System.Drawing;
using SelnoRa.Model;
using SelnoRa.Framework;
using SelnoRa.Framework.Modules;

namespace SelnoRa.View
{
  class RallyEventTabPage : TabPageBase
  {
    public RallyEventTabPage( TabControl aTabControl, TabPage aTabPage, TrackDataList aTrackDataList, TrackLibrarian aTrackLibrarian, SaveData aSaveData, TrackPlotter aTrackPlot,
        Label aLbRallyName, Button aBtRallyRename, DateTimePicker aDtRallyStart,ComboBox aCmbRallyInterval,Button aBtRallyAddTurn, Button aBtRallyAddGate, Button aBtRallyDeleteLast, ListBox aLbRallyCourse,
        CheckBox aCbRallyFinishAtStart,Label aLbRallyTask, Label aLbRallyLat, Label aLbRallyLon, Label aLbRallyDist, Label aLbRallyBrng, Label aLbRallyDistTurn,
        Button aBtRallyApplyLatLon, Button aBtRallyApplyDistBrng, Button aBtRallyApplyDistTurn, RadioButton aRbTrue, RadioButton aRbMagnetic,
        TextBox aTbRallyLat, TextBox aTbRallyLon, TextBox aTbRallyDist, TextBox aTbRallyBearing, TextBox aTbRallyDistTurn,
        Button aBtRallyLay, Button aBtRallySchedule, Button aBtRallyScoring, Button aBtRallySaveEvent) : base( aTabControl, aTabPage )
    {
      mTrackDataList = aTrackDataList;
      // Any replacement of the event repopulates this page.
      mTrackDataList.EventDataChangedEvent += HandleEventDataChanged;
      mTrackLibrarian = aTrackLibrarian;
      mSaveData = aSaveData;
      mTrackPlot = aTrackPlot;
      mLbRallyName = aLbRallyName;
      mBtRallyRename = aBtRallyRename;
      mBtRallyRename.Click += HandleRenameEvent;
      mDtRallyStart = aDtRallyStart;
      mDtRallyStart.ValueChanged += HandleDateValueChanged;
      mCmbRallyInterval = aCmbRallyInterval;
      mCmbRallyInterval.Items.Clear();
      mCmbRallyInterval.Items.AddRange(RallySchedule.GetStartIntervalChoices());
      mCmbRallyInterval.SelectedIndexChanged += HandleSelectedIntervalChanged;
      mBtRallyAddTurn = aBtRallyAddTurn;
      mBtRallyAddTurn.Click += HandleAddTurn;
      mBtRallyAddGate = aBtRallyAddGate;
      mBtRallyAddGate.Click += HandleAddGate;
      mBtRallyDeleteLast = aBtRallyDeleteLast;
      mBtRallyDeleteLast.Click += HandleDeleteMark;
      mLbRallyCourse = aLbRallyCourse;
      mLbRallyCourse.SelectedIndexChanged += HandleSelectMark;
      mCbRallyFinishAtStart = aCbRallyFinishAtStart;
      mCbRallyFinishAtStart.CheckedChanged += HandleFinishAtStartChanged;
      mBtRallyApplyLatLon = aBtRallyApplyLatLon;
      mBtRallyApplyLatLon.Click += HandleApplyLatLon;
      mBtRallyApplyDistBrng = aBtRallyApplyDistBrng;
      mBtRallyApplyDistBrng.Click += HandleApplyDistBrng;
      mRbTrue = aRbTrue;
      mRbMagnetic = aRbMagnetic;
      mBtRallyApplyDistTurn = aBtRallyApplyDistTurn;
      mBtRallyApplyDistTurn.Click += HandleApplyDistTurn;
      mBtRallyApplyDistTurn.Visible = false;
      mLbRallyTask = aLbRallyTask;
      mLbRallyLat = aLbRallyLat;
      mLbRallyLon = aLbRallyLon;
      mLbRallyDist = aLbRallyDist;
      mLbRallyBrng = aLbRallyBrng;
      mLbRallyDistTurn = aLbRallyDistTurn;
      mLbRallyDistTurn.Visible = false;
      mTbRallyLat = aTbRallyLat;
      mTbRallyLon = aTbRallyLon;
      mTbRallyDist = aTbRallyDist;
      mTbRallyBearing = aTbRallyBearing;
      mTbRallyDistTurn = aTbRallyDistTurn;
      mTbRallyDistTurn.Visible = false;
      mRbTrue.CheckedChanged += HandleBearingTypeChanged;
      mRbTrue.Visible = false;
      mRbMagnetic.Visible = false;
      mBtRallyLay = aBtRallyLay;
      mBtRallyLay.Click += HandleLayMark;
      mBtRallySchedule = aBtRallySchedule;
      mBtRallySchedule.Click += HandleClickRallySchedule;
      mBtRallyRules = aBtRallyScoring;
      mBtRallyRules.Click += HandleClickRallyRules;
      mBtRallySaveEvent = aBtRallySaveEvent;
      mBtRallySaveEvent.Click += HandleSaveEvent;

      if( mTrackDataList.EventData != null )
      {
        // Mark moves made in other views refresh the edit fields. The handler is attached only
        // when an event exists.
        mTrackDataList.CourseMarkMovedEvent += HandleCourseMarkMoved;
      }

      // Tooltips
      mTtBtAddTurn.SetToolTip(mBtRallyAddTurn, "Insert a new turn after the selected turn or gate");
      mTtBtAddGate.SetToolTip(mBtRallyAddGate, "Insert a new gate after the selected turn or gate");
      mTtBtLay.SetToolTip(mBtRallyLay, "Lay the selected turn or gate with your mouse");
      mTtBtPenalties.SetToolTip(mBtRallyRules, "Review and set scoring penalties");
      mTtBtSchedule.SetToolTip(mBtRallySchedule, "Define the starting schedule and competitor details");

      Populate();
    }

    // Populate visual elements with data
    public void Populate()
    {
      // mbInOperation blocks re-entry. Setting control values below fires their change handlers,
      // which would otherwise call back into this method.
      if( mbInOperation || ! IsVisible )
      {
        return;
      }
      mbInOperation = true;

      // Data which applies to either case
      mBtRallyApplyLatLon.Enabled = false;
      mBtRallyApplyDistBrng.Enabled = false;

      mTbRallyLat.Text = string.Empty;
      mTbRallyLat.Enabled = false;
      mTbRallyLon.Text = string.Empty;
      mTbRallyLon.Enabled = false;
      mTbRallyDist.Text = string.Empty;
      mTbRallyDist.Enabled = false;
      mTbRallyBearing.Text = string.Empty;
      mTbRallyBearing.Enabled = false;
      mBtRallyLay.Enabled = false;

      if( mTrackDataList.EventData==null || mTrackDataList.EventData.Type != EventData.EventType.Rally )
      {
        // There is no rally event
        mLbRallyName.Text = string.Empty;
        mBtRallyRename.Enabled = false;
        mDtRallyStart.Enabled = false;
        mCmbRallyInterval.Enabled = false;
        mBtRallyAddTurn.Enabled = false;
        mBtRallyAddGate.Enabled = false;
        mBtRallyDeleteLast.Enabled = false;
        mLbRallyCourse.Items.Clear();
        mCbRallyFinishAtStart.Enabled = false;
        mBtRallySchedule.Enabled = false;
        mBtRallyRules.Enabled = false;
        mBtRallySaveEvent.Enabled = false;

        mbInOperation = false;

        // If tab has focus, use "New Event" dialog to make it happen
        if( IsVisible )
        {
          NewEvent lNewEvent = new NewEvent( null, mTrackDataList.LandMarks, "Create a new Rally Event.", EventData.EventType.Rally );
          lNewEvent.ShowDialog();
          // An empty name means the dialog was dismissed. No event is created and the controls
          // stay disabled.
          if( lNewEvent.EventName.Length>0 )
          {
            EventData lEvent = new EventData( EventData.EventType.Rally,
              lNewEvent.EventStart, Sys.TimeSpan.FromMinutes(0.0),
              lNewEvent.Lat, lNewEvent.Lon );
            lEvent.SetContext(
              lNewEvent.EventStart.Year.ToString(), lNewEvent.EventStart.ToString("MMM"),
              TrackLibrary.EventPrefix( lNewEvent.EventStart ) + " " + lNewEvent.EventName );
            mTrackDataList.EventData = lEvent;
            // Now that a rally event exists, run again to fill the controls.
            Populate();
          }
        }
        return;
      }

      // There is a rally event
      EventData lEventData = mTrackDataList.EventData;

      mLbRallyName.Text = lEventData.NameContext;
      mBtRallyRename.Enabled = true;
      mDtRallyStart.Enabled = true;
      mDtRallyStart.Value = lEventData.StartLocalTime;
      mCmbRallyInterval.Enabled = true;
      mCmbRallyInterval.SelectedIndex = lEventData.RallySchedule.StartIntervalIndex;
      mBtRallyAddTurn.Enabled = true;
      mBtRallyAddGate.Enabled = true;
      mBtRallyDeleteLast.Enabled = true;
      mCbRallyFinishAtStart.Enabled = true;
      mCbRallyFinishAtStart.Checked = lEventData.FinishAtStart;
      mLbRallyCourse.Items.Clear();
      mBtRallySchedule.Enabled = true;
      mBtRallyRules.Enabled = true;
      mBtRallySaveEvent.Enabled = true;
      PopulateMarks( lEventData );

      mbInOperation = false;
      // The flag is cleared first, so this selection reaches HandleSelectMark and fills the edit
      // fields for the first item.
      mLbRallyCourse.SelectedIndex = 0;
    }

        // Options may appear in any number and in any order.
        // Options.IncludeGates causes gates to appear as a single item (Gate name and length).  Turns are reported regardless of Gate reporting.
        // Options.IncludeRules causes all rule names appear after an extra comma and space.
        // Options.IncludeFinish causes the Finish line to appear after the last mark.
    public static string[] CreateMarkLabels( EventData aRallyEvent, LabelOptions[] aOptions=null )
    {
      bool lGates = (aOptions==null) ? false : aOptions.Contains( LabelOptions.IncludeGates );
      bool lRules = (aOptions==null) ? false : aOptions.Contains( LabelOptions.IncludeRules );
      bool lFinish = (aOptions==null) ? false : aOptions.Contains( LabelOptions.IncludeFinish );
      
      List<string> lLabels = new List<string>();
      CourseMark lLastNonGateMark = null;

      // Start mark, if any
      CourseMark lStart = aRallyEvent.GetMark( "Start" );
      if( lStart != null )
      {
        string lRuleString = "";
        if ( lRules )
        {
          foreach ( RallyRule lRule in lStart.RallyRules )
            lRuleString += ", " + lRule.Desc;
        }

        lLabels.Add( "Start Lat=" + TtMath.FormatLatitude(lStart.Lat) + ", Lon=" + TtMath.FormatLongitude(lStart.Lon) + lRuleString );
        lLastNonGateMark = lStart;
      }

      // Regular intermediate marks, if any
      double lTotalRallyLength = 0;
      // Uses the configured number of decimals. For example, 2 decimal places gives "F2", so 1852
      // m shown in NM reads "1.00".
      string lLegNmFormat = Settings.RallyUseDefaultLengthUnits ? "F1" : "F" + Settings.RallyLegNmDecPlaces;
      foreach ( string lMarkName in aRallyEvent.Course )
      {
        // Mark String - will be specialized below
        CourseMark lMark = aRallyEvent.GetMark( lMarkName );
        string lRuleString = "";
        if ( lRules && lMark != null )
        {
          foreach ( RallyRule lRule in lMark.RallyRules )
            lRuleString += ", " + lRule.Desc;
        }

        // Gates are listed only when IncludeGates is requested. Turns, and positions with no
        // preceding mark, are always listed.
        if ( lMark != null && ( lGates || lMark.Type != CourseMark.MarkType.Gate ) )
        {
          // Note that when marks and gates are read from.twl file, first one seen defines type of all marks with same name.
          if ( lMark.Type == CourseMark.MarkType.Gate )
          {
            // Not needed, just optimizes calculation
            CourseMark lNextMark = aRallyEvent.NextMark( lMark );

            GateMark lGate = lMark as GateMark;
            // A gate's leg is measured to where the gate crosses the line from the last non-gate
            // mark to the next mark. Gates neither advance lLastNonGateMark nor add to the running
            // total.
            double lLegNm = TtMath.ComputeBisection( lLastNonGateMark.Lat, lLastNonGateMark.Lon, lNextMark.Lat, lNextMark.Lon, lGate.GateA.Lat, lGate.GateA.Lon, lGate.GateB.Lat, lGate.GateB.Lon );
            lLabels.Add( "Gate " + lMarkName + "  +" +
              Settings.LengthRallyUnitsFromMeter( lLegNm ).ToString( lLegNmFormat ) + Settings.RallyLengthUnitsName + " = " +
              Settings.LengthRallyUnitsFromMeter( lTotalRallyLength + lLegNm ).ToString( lLegNmFormat ) + Settings.RallyLengthUnitsName + lRuleString );
          }
          else
          {
            // If there was no Start mark, the mark is reported with only a lat-lon position label
            if( lLastNonGateMark == null )
            {
              lLabels.Add( "Mark " + lMarkName + "  Lat=" + TtMath.FormatLatitude(lMark.Lat) + ", Lon=" + TtMath.FormatLongitude(lMark.Lon) + lRuleString );
            }
            else
            {
              // There was a start mark or another non-gate mark before this one, so this one got a distance check
              double lLegNm = TtMath.ComputeDistance( lLastNonGateMark.Lat, lLastNonGateMark.Lon, lMark.Lat, lMark.Lon );
              lTotalRallyLength += lLegNm;
              double lLegBrg = TtMath.ComputeAngle( lLastNonGateMark.Lat, lLastNonGateMark.Lon, lMark.Lat, lMark.Lon );
              string lDegUnits = "deg. = ";
              if ( Settings.RallyShowMagneticBearings )
              {
                double lMagneticDeclination = aRallyEvent.RallyResults.MagneticDeclination;
                if ( lMagneticDeclination != 0 )
                {
                  // Show the bearing as magnetic by subtracting the declination. With true 100 and
                  // declination 5, this gives 95. With zero declination, the bearing stays
                  // labelled true.
                  lLegBrg = TtMath.AddAngles( lLegBrg, -lMagneticDeclination );
                  lDegUnits = "deg. (mag) = ";
                }
              }

              string lAlertIfTooShort = "";
              // Legs under the minimum are flagged in the label; nothing stops them.
              if ( lLegNm < mMinLegDistanceMeter )
                lAlertIfTooShort = ", TOO SHORT!";
              lLabels.Add( "Turn " + lMarkName + "  +" +
                Settings.LengthRallyUnitsFromMeter( lLegNm ).ToString( lLegNmFormat ) + Settings.RallyLengthUnitsName + " at " +
                lLegBrg.ToString( "F1" ) + lDegUnits +
                Settings.LengthRallyUnitsFromMeter( lTotalRallyLength ).ToString( lLegNmFormat ) + Settings.RallyLengthUnitsName +
                lRuleString + lAlertIfTooShort );

              lLastNonGateMark = lMark;
            }
          }
        }
      }

      // Finish mark, if any
      if( lFinish && ! aRallyEvent.FinishAtStart )
      {
        CourseMark lFinishMark = aRallyEvent.GetMark( "Finish" );
        if( lFinishMark != null )
        {
          double lLegNm = TtMath.ComputeDistance( lLastNonGateMark.Lat, lLastNonGateMark.Lon, lFinishMark.Lat, lFinishMark.Lon );
          lTotalRallyLength += lLegNm;
          double lLegBrg = TtMath.ComputeAngle( lLastNonGateMark.Lat, lLastNonGateMark.Lon, lFinishMark.Lat, lFinishMark.Lon );
          string lDegUnits = "deg.  (Total =";
          if ( Settings.RallyShowMagneticBearings )
          {
            double lMagneticDeclination = aRallyEvent.RallyResults.MagneticDeclination;
            if ( lMagneticDeclination != 0 )
            {
              lLegBrg = TtMath.AddAngles( lLegBrg, -lMagneticDeclination );
              lDegUnits = "deg (mag).  (Total =";
            }
          }

          lLabels.Add( "Finish  " +
            Settings.LengthRallyUnitsFromMeter( lLegNm ).ToString( lLegNmFormat ) + Settings.RallyLengthUnitsName + " at " +
            lLegBrg.ToString( "F1" ) + lDegUnits +
            Settings.LengthRallyUnitsFromMeter( lTotalRallyLength ).ToString( lLegNmFormat ) + Settings.RallyLengthUnitsName + ")" );
        }
      }

      return lLabels.ToArray();
    }

    // PopulateMarks
    //
    // Tell the GUI to populate its mark list based on the current rally.
    private void PopulateMarks( EventData aRallyEvent )
    {
      mCbRallyFinishAtStart.Enabled = true;

      // If the check box does not reflect the event's setting, update it first; its change
      // handler repopulates the course list.
      if ( mCbRallyFinishAtStart.Checked != aRallyEvent.FinishAtStart )
      {
        mCbRallyFinishAtStart.Checked = aRallyEvent.FinishAtStart;
        return;
      }

      mLbRallyCourse.Items.Clear();
      mLbRallyCourse.Items.AddRange( CreateMarkLabels( aRallyEvent, new LabelOptions[] { LabelOptions.IncludeGates, LabelOptions.IncludeRules, LabelOptions.IncludeFinish } ) );
    }

    // EventDataChanged
    //
    // TrackDataList event handler - let the GUI know that the rally event is different
    void HandleEventDataChanged()
    {
      if( mTrackDataList.EventData != null )
      {
        // Attach to mark moves once there is an event to move marks in.
        mTrackDataList.CourseMarkMovedEvent += HandleCourseMarkMoved;
      }
      Populate();
    }

    // EventDateTimePickerValueChanged
    //
    // DateTimePicker event handler - the rally event start date/time was changed
    void HandleDateValueChanged( object sender, EventArgs e )
    {
      // Ignore everything if already in the handler
      if ( ! mbInOperation )
      {
        mbInOperation = true;

        DateTime lLocalTime = mDtRallyStart.Value;
        // Drop the seconds so starts fall on whole minutes. For example, 10:15:42 becomes
        // 10:15:00.
        if ( lLocalTime.Ticks % TimeSpan.TicksPerMinute != 0 )
          lLocalTime -= new TimeSpan( lLocalTime.Ticks % TimeSpan.TicksPerMinute );

        // And accommodate the revised start time if the interval has a start time list.
        EventData lEventData = mTrackDataList.EventData;
        if ( lEventData != null )
        {
          if ( lEventData.RallySchedule != null )
            lEventData.RallySchedule.AdjustCustomStartOffsets( lLocalTime - lEventData.StartLocalTime );
          lEventData.StartLocalTime = lLocalTime;
          lEventData.SetContext( mLbRallyName.Text );
        }

        mbInOperation = false;
      }
    }

    // HandleSelectedIntervalChanged
    //
    private void HandleSelectedIntervalChanged( object sender, EventArgs e )
    {
      if ( !mbInOperation
      && mTrackDataList.EventData != null  // the initial load clears boxes and triggers an interval update event, which is too early
      && mCmbRallyInterval.SelectedIndex != -1 )  // a selection change to -1 is out of range when used to index the list
      {
        mbInOperation = true;
        if ( mTrackDataList.EventData.RallySchedule.StartIntervalName == "Custom" )
        {
          // Start times will be lost if Custom is left so double-check, and revert if needed.
          DialogResult lDialogResult = MessageBox.Show( "Custom start times will lost.  Continue?", "Changing from Custom Start Interval",
            MessageBoxButtons.YesNo, MessageBoxIcon.Question );
          if ( lDialogResult == DialogResult.No )
          {
            // Put the combo back to the stored interval. mbInOperation is still set, so this
            // re-selection does not re-enter the handler.
            mCmbRallyInterval.SelectedIndex = mTrackDataList.EventData.RallySchedule.StartIntervalIndex;
            mbInOperation = false;
            return;
          }
        }
        // Leaving "Custom" after confirmation replaces the interval by name with the selected
        // choice.
        mTrackDataList.EventData.RallySchedule.StartIntervalName = mCmbRallyInterval.SelectedItem.ToString();
        mbInOperation = false;
      }
    }

    // Add a turn in a sensible position after the current mark
    private void HandleAddTurn( Object sender, EventArgs e )
    {
      EventData lRallyEvent = mTrackDataList.EventData;
      CourseMark lTurnAfter, lMark = GetMark( mLbRallyCourse.SelectedIndex );
      if ( lMark == null )
      {
        // With nothing selected, a turn is added 1 NM away at bearing 45.
        lTurnAfter = lRallyEvent.AddTurnByOffset( TtMath.LengthMeterFromNM( 1.0 ), 45.0 );
      }
      else
      {
        if ( lMark.Type == CourseMark.MarkType.Finish )
        {
          // A turn cannot follow the finish, so insert it after the mark before the finish.
          lMark = lRallyEvent.PreviousMark( lMark );  // Don't insert a turn after the finish - turn before it instead
        }
        lTurnAfter = lRallyEvent.InsertTurnByOffset( lMark, TtMath.LengthMeterFromNM( 1.0 ), 45.0 );
      }
      mTrackPlot.Refresh();
      PopulateMarks( lRallyEvent );
      SelectMark( lTurnAfter );
    }

    // Add a gate in a sensible position after the current mark
    private void HandleAddGate( Object sender, EventArgs e )
    {
      EventData lRallyEvent = mTrackDataList.EventData;
      CourseMark lInsertBefore = GetMark( mLbRallyCourse.SelectedIndex );
      if( lInsertBefore == null )
      {
        return;  // Nothing selected
      }

      double lGateOffset = Settings.DefaultGateOffsetMeter;
      if ( lInsertBefore.Type == CourseMark.MarkType.Gate )
      {
        CourseMark lGate = lInsertBefore;  // in this case it is actually the gate, because the label says it is
        lInsertBefore = lRallyEvent.PreviousMark( lGate );
        if ( lInsertBefore == null )
          return;
        // When a gate is selected, the new gate is measured from the preceding mark and pushed
        // past the selected gate, so the two do not coincide.
        lGateOffset += TtMath.ComputeDistance( lInsertBefore.Lat, lInsertBefore.Lon, lGate.Lat, lGate.Lon );  // avoid duplicating gate if some other gate is the one selected
      }
      else if( lInsertBefore.Type == CourseMark.MarkType.Start )
      {
        // Not sure this is the most helpful choice but it's OK
        lGateOffset = 0;
      }

      GateMark lGateAfter = lRallyEvent.InsertGate( lInsertBefore, lGateOffset, Settings.DefaultGateLengthMeter );
      mTrackPlot.Invalidate();
      PopulateMarks( lRallyEvent );
      SelectMark( lGateAfter );
    }

    // Remove the selected turn or gate from the course
    private void HandleDeleteMark( Object sender, EventArgs e )
    {
      EventData lRallyEvent = mTrackDataList.EventData;
      CourseMark lMark = GetMark( mLbRallyCourse.SelectedIndex );
      if( lMark == null )
        return;
      if( lRallyEvent.DeleteMark( lMark ) )
      {
        mTrackPlot.Invalidate();
        PopulateMarks( lRallyEvent );
      }
    }

    // Select a mark from the course.  This could be triggered by clicking a mark on the screen,
    // so it should trigger the mark selection list to follow along.
    // Note this happens after data populate, so data fields are already up to date.
    private void HandleSelectMark( Object sender, EventArgs e )
    {
      if( mbInOperation )
        return;
      mbInOperation = true;
      PopulateSelectedMarkEdit();
      mbInOperation = false;
    }

    // Update visual element contents based on selected mark
    private void PopulateSelectedMarkEdit()
    {
      // First disable/clear all items and then turn on the ones which need it
      mTbRallyLat.Text = string.Empty;
      mTbRallyLat.Enabled = false;
      mTbRallyLon.Text = string.Empty;
      mTbRallyLon.Enabled = false;
      mBtRallyApplyLatLon.Enabled = false;
      mTbRallyDist.Text = string.Empty;
      mTbRallyDist.Enabled = false;
      mTbRallyBearing.Text = string.Empty;
      mTbRallyBearing.Enabled = false;
      mBtRallyApplyDistBrng.Enabled = false;
      // Magnetic follows the global setting. The radio buttons end up hidden here, and are shown
      // again at the end only when there is a non-zero declination.
      mRbTrue.Checked = ! Settings.RallyShowMagneticBearings;
      mRbMagnetic.Checked = ! mRbTrue.Checked;
      mRbMagnetic.Visible = true;
      mRbTrue.Visible = true;
      mBtRallyLay.Enabled = false;
      mTbRallyDistTurn.Visible = true;
      mBtRallyApplyDistTurn.Visible = true;
      mRbMagnetic.Visible = false;
      mRbTrue.Visible = false;

      // Disable/clear all fields and return if
      // 1 - no item in the list box is selected 
      // 2 - there is no rally event yet
      int lIndex = mLbRallyCourse.SelectedIndex;
      if ( lIndex == -1 || mTrackDataList.EventData == null )
      {
        EventData lEventData = mTrackDataList.EventData;
        if( lEventData == null )
          Populate();  // Load may call this before the data is there
        return;
      }

      // Get selected mark
      EventData lRallyEvent = mTrackDataList.EventData;
      string[] lLabels = CreateMarkLabels( mTrackDataList.EventData, new LabelOptions[] { LabelOptions.IncludeGates, LabelOptions.IncludeRules, LabelOptions.IncludeFinish } );
      // Only the selected label is rewritten, so its distance and total reflect any mark moves.
      mLbRallyCourse.Items[lIndex] = lLabels[lIndex];  // Update the totals of the selected item
      CourseMark lMark = GetMark( lIndex );
      if( lMark == null )
      {
        // The label no longer resolves to a mark, so rebuild the whole list.
        PopulateMarks( lRallyEvent );
        return;
      }

      bool lbDistAndBearingOK = false;
      string lLegNmFormat = Settings.RallyUseDefaultLengthUnits ? "F1" : "F" + Settings.RallyLegNmDecPlaces;

      // If it's a gate, make the "gate length" case
      if ( lMark.Type == CourseMark.MarkType.Gate )
      {
        GateMark lGate = lMark as GateMark;
        mLbRallyTask.Text = "Edit Gate " + lGate.Name;
        mLbRallyLat.Text = "Latitude Gate End:";
        mLbRallyLon.Text = "Longitude Gate End:";
        mLbRallyDist.Text = "Gate Length (" + Settings.RallyLengthUnitsName + "):";
        mTbRallyLat.Text = TtMath.FormatLatitude( lGate.GateA.Lat );
        mTbRallyLon.Text = TtMath.FormatLongitude( lGate.GateA.Lon );
        mLbRallyDistTurn.Text = "Dist. from Turn (" + Settings.RallyLengthUnitsName + "):"; 
        mLbRallyDistTurn.Visible = true;

        // Compute current distance and bearing from pin 'A' to pin 'B'
        double lDist = TtMath.ComputeDistance( lGate.GateA.Lat, lGate.GateA.Lon, lGate.GateB.Lat, lGate.GateB.Lon );
        mTbRallyDist.Text = Settings.LengthRallyUnitsFromMeter( lDist ).ToString( lLegNmFormat );
        double lBrng = TtMath.ComputeAngle( lGate.GateA.Lat, lGate.GateA.Lon, lGate.GateB.Lat, lGate.GateB.Lon );

        // Distance from the previous turn to the gate along the course
        CourseMark lPrevMark = lRallyEvent.PreviousMark( lMark );
        CourseMark lNextMark = lRallyEvent.NextMark( lMark );
        double lTurnDist = TtMath.ComputeBisection( lPrevMark.Lat, lPrevMark.Lon, lNextMark.Lat, lNextMark.Lon, lGate.GateA.Lat, lGate.GateA.Lon, lGate.GateB.Lat, lGate.GateB.Lon );
        // A gate within 1 m of the start is shown at distance 0, and its turn distance cannot be
        // edited.
        if ( lPrevMark.Type == CourseMark.MarkType.Start && lTurnDist < 1 )
        {
          lTurnDist = 0;
          mTbRallyDistTurn.Enabled = false;
        }
        else
        {
          mTbRallyDistTurn.Enabled = true;
        }
        mTbRallyDistTurn.Text = Settings.LengthRallyUnitsFromMeter( lTurnDist ).ToString( lLegNmFormat );

        if( mRbMagnetic.Checked )
        {
          double lMagneticDeclination = mTrackDataList.EventData.RallyResults.MagneticDeclination;
          lBrng = TtMath.AddAngles( lBrng, -lMagneticDeclination );
        }
        mTbRallyBearing.Text = lBrng.ToString( "F2" );
        lbDistAndBearingOK = true;
      }
      else
      {
        // If it's not a gate, use a variation on the "leg" case
        if( lMark.Name == "Start" || lMark.Name == "Finish" )
        {
          mLbRallyTask.Text = "Edit " + lMark.Name;
        }
        else
        {
          mLbRallyTask.Text = "Edit Turn " + lMark.Name;
        }
        mLbRallyLat.Text = "Latitude:";
        mLbRallyLon.Text = "Longitude:";
        mLbRallyDist.Text = "Distance (" + Settings.RallyLengthUnitsName + "):";
        mTbRallyLat.Text = TtMath.FormatLatitude( lMark.Lat );
        mTbRallyLon.Text = TtMath.FormatLongitude( lMark.Lon );
        mLbRallyDistTurn.Visible = false;
        mTbRallyDistTurn.Visible = false;
        mBtRallyApplyDistTurn.Visible = false;

        if( lIndex > 0 )
        {
          CourseMark lPrevMark = FindPreviousMark( lIndex );
          if( lPrevMark != null )
          {
            double lDist = TtMath.ComputeDistance( lPrevMark.Lat, lPrevMark.Lon, lMark.Lat, lMark.Lon );
            mTbRallyDist.Text = Settings.LengthRallyUnitsFromMeter( lDist ).ToString( lLegNmFormat );
            double lBrng = TtMath.ComputeAngle( lPrevMark.Lat, lPrevMark.Lon, lMark.Lat, lMark.Lon );
            if ( mRbMagnetic.Checked )
            {
              double lMagneticDeclination = mTrackDataList.EventData.RallyResults.MagneticDeclination;
              lBrng = TtMath.AddAngles( lBrng, -lMagneticDeclination );
            }
            mTbRallyBearing.Text = lBrng.ToString( "F2" );
            lbDistAndBearingOK = true;
          }
        }
      }

      // Enable map artifact, Lat and Lon.  If previous deemed OK, allow dist and length too
      mBtRallyLay.Enabled = true;
      mTbRallyLat.Enabled = true;
      mTbRallyLon.Enabled = true;
      mBtRallyApplyLatLon.Enabled = true;
      if( lbDistAndBearingOK )
      {
        mTbRallyDist.Enabled = true;
        mTbRallyBearing.Enabled = true;
        mBtRallyApplyDistBrng.Enabled = true;
        double lMagneticDeclination = mTrackDataList.EventData.RallyResults.MagneticDeclination;
        if ( lMagneticDeclination != 0 )
        {
          mRbMagnetic.Visible = true;
          mRbTrue.Visible = true;
          mRbMagnetic.Text = String.Format( "Mag (declination = {0:F2}deg)", lMagneticDeclination );
        }
      }
    }

    // Given an index of a mark in the course list, index the first mark
    // ahead of it which is a turn or the start, and return the mark.
    private CourseMark FindPreviousMark( int aIndex )
    {
      // Walk backwards past gates and the finish to the turn or start that begins this leg.
      // Returns null if none is found.
      for( int lIdx = aIndex - 1; lIdx >= 0; lIdx-- )
      {
        CourseMark lMark = GetMark( lIdx );
        if( lMark != null )
        {
          if( lMark.Type == CourseMark.MarkType.Turn || lMark.Type == CourseMark.MarkType.Start )
          {
            return lMark;
          }
        }
      }
      return null;
    }

    // Given an index into the course list, return the appropriate CourseMark
    // object from the rally, or null if the label list is empty.
    private CourseMark GetMark( int aIndex )
    {
      // An out-of-range index, including -1 for no selection, gives null.
      if( aIndex < 0 || aIndex >= mLbRallyCourse.Items.Count )
      {
        return null;
      }

      // Extract the actual mark name from the course list item
      string[] lWords = ((string)mLbRallyCourse.Items[aIndex]).Split( ' ' );
      switch( lWords[0] )
      {
        case "Start":
          return mTrackDataList.EventData.GetMark( "Start" );
        case "Finish":
          return mTrackDataList.EventData.GetMark( "Finish" );
        default:
          return mTrackDataList.EventData.GetMark( lWords[1] );
      }
    }

    // Select the item in the mark list box which corresponds to the indicated mark
    private void SelectMark( CourseMark aMark )
    {
      // Compares object references, so aMark must be the instance held by the event.
      for( int lItem = 0; lItem < mLbRallyCourse.Items.Count; lItem++ )
      {
        if( aMark == GetMark( lItem ) )
        {
          mLbRallyCourse.SelectedIndex = lItem;
          return;
        }
      }
    }

    // Change the selected mark's lat and lon to make it match the input fields
    private void HandleApplyLatLon( Object sender, EventArgs e )
    {
      CourseMark lMark = GetMark( mLbRallyCourse.SelectedIndex );
      if ( lMark == null )
      {
        return;
      }

      // Change the mark's position to match the input fields
      double lLat = TtMath.ParseLat( mTbRallyLat.Text );
      double lLon = TtMath.ParseLon( mTbRallyLon.Text );
      if( !double.IsNaN( lLat ) && !double.IsNaN( lLon ) )
      {
        if ( lMark.Type == CourseMark.MarkType.Gate )
        {
          // Editing a gate only changes the 'A' position.
          GateMark lGate = lMark as GateMark;
          // Only pin A moves. Pin B is kept, and is re-laid only through distance and bearing.
          lGate.GateA.Lay( lLat, lLon );
        }
        else
        {
          lMark.Lay( lLat, lLon );
        }
      }
    }

    // Change the selected mark's distance and bearing to make it match the input fields
    private void HandleApplyDistBrng( Object sender, EventArgs e )
    {
      CourseMark lMark = GetMark( mLbRallyCourse.SelectedIndex );
      if( lMark == null )
      {
        return;
      }
      CourseMark lPrevMark = FindPreviousMark( mLbRallyCourse.SelectedIndex );

      // Change the mark's position to match the input fields
      if ( lMark.Type == CourseMark.MarkType.Gate )
      {
        GateMark lGate = lMark as GateMark;
        double lDist, lBrng;
        if ( double.TryParse( mTbRallyDist.Text, out lDist )
        && double.TryParse( mTbRallyBearing.Text, out lBrng ) )
        {
          if ( mRbMagnetic.Checked )
          {
            // There are only 2 bearing choices - True, and Magnetic-as-appearing-on-the-trackdata-Rally-Declaration-control.
            double lMagneticDeclination = mTrackDataList.EventData.RallyResults.MagneticDeclination;
            // Entered magnetic bearings are turned back to true by adding the declination, the
            // reverse of what the display does. With declination 5, a typed 95 (mag) lays the mark
            // at 100 true.
            lBrng = TtMath.AddAngles( lBrng, lMagneticDeclination );
          }
          lDist = Settings.LengthMeterFromRallyUnits( lDist );
          lGate.GateB.Lay( lGate.GateA.Lat, lGate.GateA.Lon, lDist, lBrng );

          // Index 0 is the start, so a selected index of 1 or less means the gate comes directly
          // after the start. Its distance from the turn is forced to 0.
          if ( mLbRallyCourse.SelectedIndex <= 1 )  // A gate directly at the head of the course is placed at the start
          {
            mTbRallyDistTurn.Text = "0";
            HandleApplyDistTurn( sender, e );
          }
        }
      }
      else
      {
        double lDist, lBrng;
        if( lPrevMark != null && double.TryParse( mTbRallyDist.Text, out lDist ) && double.TryParse( mTbRallyBearing.Text, out lBrng ) )
        {
          if ( mRbMagnetic.Checked )
          {
            // There are only 2 bearing choices - True, and Magnetic-as-appearing-on-the-trackdata-Rally-Declaration-control.
            double lMagneticDeclination = mTrackDataList.EventData.RallyResults.MagneticDeclination;
            // Same magnetic-to-true conversion as the gate case.
            lBrng = TtMath.AddAngles( lBrng, lMagneticDeclination );
          }
          lDist = Settings.LengthMeterFromRallyUnits( lDist );
          if ( lDist < mMinLegDistanceMeter )
          {
            MessageBoxButtons button = MessageBoxButtons.YesNo;
            DialogResult result = MessageBox.Show( "This leg is too short for SelnoRa to reliably track boats which don't pass close to the mark.  Make it longer?",
              "Leg is too short", button, MessageBoxIcon.Warning );
            if( result == DialogResult.Yes )
            {
              // 0.1 NM = 185.2 m, comfortably above the 111.12 m minimum.
              lDist = TtMath.LengthMeterFromNM(0.1);
            }
          }
          // The mark is laid from the previous turn or the start, never from a gate.
          // FindPreviousMark skips gates.
          lMark.Lay( lPrevMark.Lat, lPrevMark.Lon, lDist, lBrng );
        }
      }
    }

    private void HandleBearingTypeChanged( Object sender, EventArgs e )
    {
      double lBrng;
      if ( double.TryParse( mTbRallyBearing.Text, out lBrng ) )
      {
        double lMagneticDeclination = mTrackDataList.EventData.RallyResults.MagneticDeclination;
        // Convert the displayed bearing when the type is toggled. Switching to true adds the
        // declination, switching to magnetic subtracts it. With declination 5, 95 becomes 100
        // true.
        if ( mRbTrue.Checked )
          lBrng = TtMath.AddAngles( lBrng, lMagneticDeclination );
        else
          lBrng = TtMath.AddAngles( lBrng, -lMagneticDeclination );

        mTbRallyBearing.Text = lBrng.ToString("F2");
      }
    }

    private void HandleApplyDistTurn( Object sender, EventArgs e )
    {
      // Verify a gate is selected, receiving input fields will suffice for all needed vars
      // (Note that this button should not be visible if this condition is not met, but it won't hurt to check for it)
      CourseMark lMark = GetMark( mLbRallyCourse.SelectedIndex );
      EventData lRallyEvent = mTrackDataList.EventData;
      if ( lMark == null || lRallyEvent == null || lMark.Type != CourseMark.MarkType.Gate )
      {
        return;
      }

      // Find the surrounding non-gate marks and the previous gate, and the distance from the previous
      // non-gate mark to each, to bound the requested distance from the turn.
      GateMark lGate = lMark as GateMark;
      CourseMark lPrevMark = lRallyEvent.PreviousMark( lMark );
      CourseMark lNextMark = lRallyEvent.NextMark( lMark );
      GateMark lPrevGate = lRallyEvent.PreviousGateMark( lGate );
      double lLegNm = TtMath.ComputeDistance( lPrevMark.Lat, lPrevMark.Lon, lNextMark.Lat, lNextMark.Lon );
      double lPrevGateToStartDist = 0;
      if ( lPrevGate != null )
      {
        lPrevGateToStartDist = TtMath.ComputeDistance( lPrevMark.Lat, lPrevMark.Lon, lPrevGate.Lat, lPrevGate.Lon );
      }
      double lGateLengthMeter;
      // If the length field cannot be parsed, the default gate length is used.
      if ( ! double.TryParse( mTbRallyDist.Text, out lGateLengthMeter ) )
        lGateLengthMeter = Settings.DefaultGateLengthMeter;
      double lDistFromTurn;
      if ( double.TryParse( mTbRallyDistTurn.Text, out lDistFromTurn ) )
      {
        // Minimize and maximize the turn distance within bounds distance from the previous-gate-bisector and next-course-bisector
        double lMinimizedOffset = Settings.LengthMeterFromRallyUnits( lDistFromTurn );
        // Clamp the requested offset from the previous non-gate mark so it is no earlier than the
        // previous gate and no later than the next mark. For example, with a 2000 m leg and the
        // previous gate at 500 m, a request of 300 m becomes 500 m and a request of 2500 m becomes
        // 2000 m.
        lMinimizedOffset = Math.Min( lLegNm, Math.Max( lPrevGateToStartDist, lMinimizedOffset ) );  // Now track lMinimizedOffset from prev mark

        // Offsets under 1 m snap to exactly 0, so the equality tests against 0 and lLegNm below
        // can match.
        if ( lMinimizedOffset < 1 )
          lMinimizedOffset = 0;  // Ensures its position exactly matches the previous non-gate mark
        
        // Offsets within 1 m of the leg end snap to exactly lLegNm for the same reason.
        if ( lLegNm-lMinimizedOffset < 1 )
          lMinimizedOffset = lLegNm;  // Ensures its position exactly matches the next non-gate mark

        double lGateLengthMeter2 = Settings.LengthMeterFromRallyUnits( lGateLengthMeter );

        // Compute desired gate bisector from prev mark to next mark
        double lBisectBrng = TtMath.ComputeAngle( lPrevMark.Lat, lPrevMark.Lon, lNextMark.Lat, lNextMark.Lon );
        double lBisectLat, lBisectLon;
        TtMath.ComputeLatLonPrecise( lPrevMark.Lat, lPrevMark.Lon, lMinimizedOffset, lBisectBrng, out lBisectLat, out lBisectLon );

        // Compute perpendicularish direction to course
        double lPerpendicularish = TtMath.AddAngles( lBisectBrng, -90 );

        // Three placements. At the previous turn (but not the start), A goes on the turn. At the
        // next turn (but not the finish), A goes on that turn. Anywhere else, the gate is centred
        // across the course line.
        if ( lMinimizedOffset == 0 && lPrevMark != lRallyEvent.Start )
        {
          // The gate is at the previous non-gate mark, so place point 'A' on the mark and point 'B' a gate length
          // to the side depending on which way the course turns there.
          lGate.GateA.Lay( lBisectLat, lBisectLon );
          CourseMark lPrev = lRallyEvent.PreviousMark( lPrevMark );
          double lBisectBrngT = TtMath.ComputeAngle( lPrev.Lat, lPrev.Lon, lPrevMark.Lat, lPrevMark.Lon );
          // The sign of the veer between the incoming and outgoing legs decides which side of the
          // course B is laid on.
          double lVeer = TtMath.Veer( lBisectBrngT, lBisectBrng );
          double lSinceTheTurnBrg;
          if ( lVeer > 0 )
          {
            lSinceTheTurnBrg = lPerpendicularish;  // So b is next mark after bisector and a is "previous" mark always
          }
          else
          {
            lSinceTheTurnBrg = TtMath.AddAngles( lPerpendicularish, 180 );
          }
          TtMath.ComputeLatLon( lBisectLat, lBisectLon, lGateLengthMeter2, lSinceTheTurnBrg, out lBisectLat, out lBisectLon );
          lGate.GateB.Lay( lBisectLat, lBisectLon );
        }
        else if ( lMinimizedOffset == lLegNm && lNextMark != lRallyEvent.Finish )
        {
          // The gate is at the next non-gate mark, so place point 'A' on the mark and point 'B' a gate length
          // to the side depending on which way the course turns there.
          lGate.GateA.Lay( lBisectLat, lBisectLon );
          // Look one mark past the next turn to find the outgoing leg there.
          CourseMark lNext = lRallyEvent.NextMark( lNextMark );
          double lBisectBrngT = TtMath.ComputeAngle( lNextMark.Lat, lNextMark.Lon, lNext.Lat, lNext.Lon );
          double lVeer = TtMath.Veer( lBisectBrng, lBisectBrngT );
          double lSinceTheTurnBrg;
          if ( lVeer > 0 )
          {
            lSinceTheTurnBrg = lPerpendicularish;  // So b is next mark after bisector and a is "previous" mark always
          }
          else
          {
            lSinceTheTurnBrg = TtMath.AddAngles( lPerpendicularish, 180 );
          }
          TtMath.ComputeLatLon( lBisectLat, lBisectLon, lGateLengthMeter2, lSinceTheTurnBrg, out lBisectLat, out lBisectLon );
          lGate.GateB.Lay( lBisectLat, lBisectLon );
        }
        else
        {
          // The proposed gate position is between the surrounding marks.
          // Center the gate across the course at that point.
          TtMath.ComputeLatLonPrecise( lBisectLat, lBisectLon, lGateLengthMeter2 / 2, lPerpendicularish, out lBisectLat, out lBisectLon );
          lGate.GateA.Lay( lBisectLat, lBisectLon );
          TtMath.ComputeLatLon( lBisectLat, lBisectLon, lGateLengthMeter2, TtMath.AddAngles(lPerpendicularish,180), out lBisectLat, out lBisectLon );
          lGate.GateB.Lay( lBisectLat, lBisectLon );
        }
      }
    }

    private void HandleLayMark( Object sender, EventArgs e )
    {
      CourseMark lMark = GetMark( mLbRallyCourse.SelectedIndex );
      if( lMark != null )
      {
        mTrackPlot.LayMark( lMark );
      }
    }

    private void HandleFinishAtStartChanged( Object sender, EventArgs e )
    {
      EventData lRallyEvent = mTrackDataList.EventData;
      if( lRallyEvent.FinishAtStart != mCbRallyFinishAtStart.Checked )
      {
        lRallyEvent.FinishAtStart = mCbRallyFinishAtStart.Checked;
        PopulateMarks( lRallyEvent );
        // Selecting index 0 refreshes the edit fields for the first entry.
        mLbRallyCourse.SelectedIndex = 0;  // Might as well reset it to the start mark, which is always at (0)
        mTrackPlot.Invalidate();
      }
    }

    public override void TabPageSelected()
    {
      Populate();
    }

    protected override Feature[] Feature()
    {
      return new Feature[] { SelnoRa.Framework.Modules.Feature.Rally, };
    }

    private void HandleRenameEvent( Object sender, EventArgs e )
    {
      EventData lEventData = mTrackDataList.EventData;
      if ( lEventData == null )
      {
        Populate();
        return;
      }

      EventRename lEventRename = new EventRename( mTrackLibrarian, lEventData.YearContext, lEventData.MonthContext, lEventData.FullNameContext );
      DialogResult lDialogResult = lEventRename.ShowDialog();
      if( lDialogResult == DialogResult.OK )
      {
        lEventData.NameContext = lEventRename.NewName;
        mLbRallyName.Text = lEventRename.NewName;
      }
    }

    // An on-screen line is moved in another view: update this data view.
    private void HandleCourseMarkMoved( CourseMark aMark, double aOldLat, double aOldLon )
    {
      if ( ! mbInOperation )
      {
        mbInOperation = true;
        PopulateSelectedMarkEdit();
        mbInOperation = false;
      }
    }

    private void HandleSaveEvent(Object sender, EventArgs e)
    {
      mTrackLibrarian.SaveEvent( mTrackDataList );

      MessageBox.Show("Event " + mTrackDataList.EventData.FullNameContext + " saved", "Rally Event Saved", MessageBoxButtons.OK, MessageBoxIcon.Information);
    }

    private void HandleClickRallySchedule( Object sender, EventArgs e )
    {
      EventData lEvent = mTrackDataList.EventData;
      if ( lEvent == null )
      {
        return;
      }

      RallyScheduleDialog lRallyScheduleDialog = new RallyScheduleDialog( lEvent );
      DialogResult lDialogResult = lRallyScheduleDialog.ShowDialog( mBtRallySchedule );
      if ( lDialogResult == DialogResult.OK )
      {
        // Notifying fires EventDataChanged, which repopulates this page.
        mTrackDataList.NotifyEventDataChanged();
      }
    }

    private void HandleClickRallyRules( Object sender, EventArgs e )
    {
      EventData lEvent = mTrackDataList.EventData;
      if( lEvent == null )
      {
        return;
      }

      RallyRulesDialog lDialog = new RallyRulesDialog( lEvent );
      DialogResult lDialogResult = lDialog.ShowDialog( mBtRallyRules );
      // Only notify if the dialog reports that something actually changed.
      if ( lDialogResult == DialogResult.OK && lDialog.IsUpdated )
      {
        mTrackDataList.NotifyEventDataChanged();
      }
    }


    // Tooltips
    private ToolTip mTtBtAddTurn = new ToolTip();
    private ToolTip mTtBtAddGate = new ToolTip();
    private ToolTip mTtBtLay = new ToolTip();
    private ToolTip mTtBtPenalties = new ToolTip();
    private ToolTip mTtBtSchedule = new ToolTip();

    /// <summary>
    /// Shortest leg allowed before a warning: 0.06 × 1852 = 111.12 m. Turn labels get ", TOO
    /// SHORT!" below this, and applying a shorter distance asks whether to lengthen the leg.
    /// </summary>
    private static readonly double mMinLegDistanceMeter = 0.06 * 1852.0;  // 0.06 nautical miles

    // Reports the name OR the name and rule, as requested.
    [Flags]
    public enum LabelOptions { IncludeGates = 0, IncludeRules = 0x01, IncludeFinish = 0x02 };

    private TrackDataList mTrackDataList;
    private TrackLibrarian mTrackLibrarian;

    private SaveData mSaveData;

    private TrackPlotter mTrackPlot;

    private Label mLbRallyName;
    private Button mBtRallyRename;

    private DateTimePicker mDtRallyStart;
    private ComboBox mCmbRallyInterval;

    private Button mBtRallyAddTurn;
    private Button mBtRallyAddGate;
    private Button mBtRallyDeleteLast;
    private ListBox mLbRallyCourse;
    private CheckBox mCbRallyFinishAtStart;

    private Label mLbRallyTask;
    private Label mLbRallyLat;
    private Label mLbRallyLon;
    private Label mLbRallyDist;
    private Label mLbRallyBrng;
    private Label mLbRallyDistTurn;
    private RadioButton mRbTrue;
    private RadioButton mRbMagnetic;
    private Button mBtRallyApplyLatLon;
    private Button mBtRallyApplyDistBrng;
    private Button mBtRallyApplyDistTurn;

    private TextBox mTbRallyLat;
    private TextBox mTbRallyLon;
    private TextBox mTbRallyDist;
    private TextBox mTbRallyBearing;
    private TextBox mTbRallyDistTurn;

    private Button mBtRallyLay;

    private Button mBtRallySchedule;
    private Button mBtRallyRules;
    private Button mBtRallySaveEvent;

    /// <summary>
    /// Set while this page is changing controls or data, so that the resulting change events are
    /// ignored.
    /// </summary>
    private bool mbInOperation;
  }
}
