/*
 * Handles the save, publish and race-start controls of the race editor, and keeps the publish tab
 * in step with the event's stored upload parameters. Saving trims every track around the start
 * time and sets the event's default location before the track librarian writes it. Publishing
 * either re-uploads directly through WebCloudService, with the result arriving in
 * HandleWcsComplete by request id, or runs the publishing wizard when no upload parameters are
 * stored yet. The start, delay, sync and postpone buttons change the start time or the publish
 * state, tick "race only" and then publish again. A timer tick refreshes the countdown, and
 * subscriber-count replies update the schedule label.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Net;
using System.Windows.Forms;

using SelnoRa.Model;
using SelnoRa.Framework;
using SelnoRa.View.Cloud;


namespace SelnoRa.View
{
  public partial class EditRace : UserControl, ITrackLoaderPanel
  {
    //==========================================================================
    private void HandleTrackNavigation( TrackData aTrackData, int aOldIndex, int aOldLeg, int aOldTack, int aNewLeg, int aNewTack )
    {
      // mInOperation guards against re-entry, so a change made while another handler is running is
      // not processed again; the label is only refreshed when the track's current index actually
      // moved.
      if( !mInOperation && aOldIndex != aTrackData.CurrentTrack.CurrentIndex)
      {
        mInOperation = true;
        Track track = aTrackData.CurrentTrack;
        // The shown time is the current record's UTC time plus the track's current interval,
        // turned into local time for the button caption.
        DateTime time = track.CurrentRecord.utc + track.CurrentInterval;
        time = time.ToLocalTime();
        btSetStart.Text = "Set to " + time.ToString( "HH:mm:ss" );
        mInOperation = false;
      }
    }
    //==========================================================================
    private void HandleCurrentTrackChanged()
    {
      if( !mInOperation )
      {
        mInOperation = true;
        // Rebuilds the tracks tab under the same re-entry guard as navigation, so changes made
        // while populating do not trigger a nested rebuild.
        PopulateTracksTab();
        mInOperation = false;
      }
    }
    //==========================================================================
    private void btSaveEvent_Click( object sender, EventArgs e )
    {
      // When a saved panel is on the editor stack, the button only returns to it; otherwise the
      // event is trimmed, saved and the loader closed.
      if( mRaceEditor.HasSavedPanel )
      {
        mRaceEditor.PopPanel();
      }
      else
      {
        PrepareSave();
        SaveEvent();
        mRaceEditor.TrackLoader.Close();
      }
    }
    //==========================================================================
    private void PrepareSave()
    {
      // Notifications are suspended so each track resize below does not fire its own change event;
      // they are resumed only after the location is set.
      mRaceEditor.TrackDataList.StopNotifications();

      // Trimming only happens for spans over ten minutes. Example: start 10:00, trim 5 min, span
      // 60 min gives every track the window 09:55 to 11:00, which is 65 minutes long.
      if( mEventData.Span > TimeSpan.FromMinutes( 10 ) )
      {
        DateTime start = mEventData.StartTime - TimeSpan.FromMinutes( mEventData.TrimMinutesPriorStart );
        for( int i = 0; i < mRaceEditor.TrackDataList.Count; i++ )
        {
          TrackData trackData = mRaceEditor.TrackDataList[i];
          trackData.Resize( start, mEventData.Span + TimeSpan.FromMinutes( mEventData.TrimMinutesPriorStart ) );
        }
      }
      TrackBounds tracks = mEventData.CourseBounds;
      // The event's default location becomes the centre of the course bounds, computed after
      // trimming.
      mEventData.SetDefaultLocation( tracks.CenterLat, tracks.CenterLon );

      mRaceEditor.TrackDataList.ResumeNotifications();
    }
    //==========================================================================
    private void SaveEvent()
    {
      // Each pending rename is keyed by the index of a track in the list; its stored name is
      // passed together with the track's current Trackee name before the event is written.
      foreach( KeyValuePair<int, string> kv in mTrackRenameData )
      {
        mRaceEditor.TrackLibrarian.RenameTrack( mRaceEditor.TrackDataList, kv.Value, mRaceEditor.TrackDataList[kv.Key].Trackee.Name );
      }
      // Cleared so a later save does not apply the same renames again.
      mTrackRenameData.Clear();

      mRaceEditor.TrackLibrarian.SaveEvent( mRaceEditor.TrackDataList );
    }
    //==========================================================================
    private void PublishEvent()
    {
      if( !WebServer.LoggedIn )
      {
        // The login dialog is modal, so LoggedIn is checked again afterwards; if the user did not
        // log in, nothing is published.
        CloudWebForm cloudForm = new CloudWebForm( CloudWebForm.Mode.Login );
        cloudForm.ShowDialog();
      }

      if( WebServer.LoggedIn )
      {
        // adv is set when bit value 32 of the app code is present; save is set by either bit 32 or
        // bit 16, so adv implies save.
        bool adv = ( Register.AppCode & 32 ) != 0;
        bool save = adv || ( Register.AppCode & 16 ) != 0;

        PublishState state = PublishState.RaceInProgress;
        string       message = "";

        // store/remove the dialog data
        //
        UploadRaceParms parms = mEventData.UploadParms;

        // Tracks are trimmed before either upload path, so the uploaded data matches what a save
        // would write.
        PrepareSave();

        // Without adv the state is always RaceInProgress with an empty message, whatever the
        // postpone or hidden controls show.
        if( adv )
        {
          // A stored postponed state outranks the hidden checkbox and keeps its message.
          if( parms != null && parms.State == PublishState.Postponed )
          {
            state = PublishState.Postponed;
            message = parms.Message;
          }
          else if( cbHidden.Checked )
          {
            state = PublishState.Hidden;
          }
        }

        if( parms != null )
        {
          parms.State = state;
          parms.Message = message;

          if (adv && cbRaceOnly.Checked)
          {
            // A race-only upload sends a new, empty track list carrying just the event data, so
            // only the race settings are re-sent and no tracks.
            TrackDataList raceOnlyList = new TrackDataList();
            raceOnlyList.StopNotifications();
            raceOnlyList.EventData = mEventData;
            // The request id is kept so HandleWcsComplete can tell this upload's reply from other
            // cloud requests.
            mReqId = WebCloudService.Instance().UploadRace(raceOnlyList, parms );
          }
          else
          {
            mReqId = WebCloudService.Instance().UploadRace( mRaceEditor.TrackDataList, parms );
          }
          if( save )
          {
            TrackLibrarian.SaveEventData( mEventData );
          }
        }
        else 
        {
          // With no stored parameters, the full event is saved first (when allowed) and then the
          // publishing wizard runs modally over the track loader.
          if( save )
          {
            SaveEvent();
          }
          // publish track data
          //
          PublishController publishController = new PublishController( mRaceEditor.TrackDataList, mEventData.NameContext, state, message );
          CloudServiceForm cloudServiceForm = new CloudServiceForm( publishController );

          cloudServiceForm.ShowDialog( mRaceEditor.TrackLoader );
        }
        PopulatePublishTab( false );
        // The caption depends on the parameters read at the start of this call, not on anything
        // the wizard may store.
        btPublish.Text = parms == null ? "Publish" : "Re-Publish";
      }
    }
    //==========================================================================
    private void btPublish_Click( object sender, EventArgs e )
    {
      PublishEvent();
    }
    //==========================================================================
    private void btGetRaceTracks_Click( object sender, EventArgs e )
    {
      string nameContext = "Race";
      EventData eventData = mRaceEditor.TrackDataList.EventData;
      if( eventData != null )
      {
        nameContext = eventData.NameContext;
      }
      GetRaceTracksController getRace = new GetRaceTracksController( mRaceEditor.TrackDataList, mRaceEditor.TrackLibrarian, nameContext );
      CloudServiceForm cloudServiceForm = new CloudServiceForm( getRace );
      // The form is built in every case but shown only when already logged in; this handler offers
      // no login.
      if( WebServer.LoggedIn )
      {
        cloudServiceForm.ShowDialog( mRaceEditor.TrackLoader );
      }
    }
    //==========================================================================
    private void btTrkTools_Click( object sender, EventArgs e )
    {
      TrackTools trackTools = new TrackTools( mRaceEditor );
      trackTools.ShowDialog( mRaceEditor.TrackLoader );
    }
    //==========================================================================
    private void HandleWcsComplete( WebCloudConnection aWcc, object aContext )
    {
      // Replies for other requests are ignored; only the upload started in PublishEvent is
      // reported.
      if( aWcc.Id == mReqId )
      {
        if( aWcc.StatusCode == HttpStatusCode.OK )
        {
          MessageBox.Show( "Re-Publish Successful" );
        }
        else
        {
          MessageBox.Show( "Re-Publish Failed: " + aWcc.StatusDescription );
        }
      }
    }
    //==========================================================================
    private void HandleWdsComplete( WebCloudConnection aWcc, object aContext )
    {
      // Only subscriber-count replies are handled; the context holds the count as a boxed int, and
      // null hides the label.
      if( aWcc.ServiceType == WebServer.ServiceType.CountSubscribers )
      {
        int count = 0;
        if( aContext == null )
        {
          lbSchedule.Hide();
        }
        else
        {
          lbSchedule.Show();
          count = (int)aContext;
          switch( count )
          {
            case 0: lbSchedule.Text = "No trackers are scheduled";
              break;
            case 1: lbSchedule.Text = "1 tracker is scheduled";
              break;
            default:
              lbSchedule.Text = count + " trackers are scheduled";
              break;
          }
        }
      }
    }
    //==========================================================================
    private void PopulatePublishTab( bool aReset = true )
    {
      // get current race data
      //
      UploadRaceParms parms = ( mEventData == null ) ? null : mEventData.UploadParms;

      // A postponed state replaces the start time with "POSTPONED" and clears the countdown text.
      bool postponed = ( parms != null && parms.State == PublishState.Postponed );

      // initialize ui
      //
      lbRaceStart.Text = "";
      lbSchedule.Hide();
      btSync.Hide();
      // The stopwatch is started for every event and stopped again only when there is no event
      // data.
      mStopwatch.Start();

      if( mEventData == null )
      {
        pnClock.Hide();
        mStopwatch.Stop();
      }
      else if( postponed )
      {
        lbRaceStart.Text = "POSTPONED";
        lbStartTimer.Text = "";
      }
      else if( DateTime.Now - mEventData.StartLocalTime > TimeSpan.FromDays( 1 ) )
      {
        pnClock.Hide();
        lbRaceStart.Text = mEventData.StartLocalTime.ToString( "HH:mm:ss" );
      }
      else
      {
        pnClock.Show();
        lbRaceStart.Text = mEventData.StartLocalTime.ToString( "HH:mm:ss" );
      }
      if( parms != null )
      {
        tbPostponeMsg.Text = parms.Message;
        lbPublishData.Text = parms.Description;
        btClearPublish.Enabled = true;
        btPostpone.Enabled = true;
        tbPostponeMsg.Enabled = true;

        if( parms.RaceId != 0 )
        {
          // A nonzero race id asks for the scheduled-tracker count; the answer arrives later in
          // HandleWdsComplete.
          mWds.CountTrackersScheduled( parms.RaceId );
        }
      }
      else
      {
        tbPostponeMsg.Text = "Race Postponed";
        lbPublishData.Text =
          "There are no saved publish instructions for this race.\n" +
          "Click the Publish button below to start the publishing wizard";
        btClearPublish.Enabled = false;
        btPostpone.Enabled = false;
        tbPostponeMsg.Enabled = false;
      }
      // PublishEvent passes false so the user's checkbox and number choices survive a republish;
      // resetting restores race-only off, hidden from the stored state, and 5 and 6 minutes.
      if( aReset )
      {
        cbRaceOnly.Checked = false;
        cbHidden.Checked = ( parms != null && parms.State == PublishState.Hidden );
        nudStartInMins.Value = 5;
        nudDelayMins.Value = 6;
      }
    }
    //==========================================================================
    private void HandleTimerTick( object sender, EventArgs e )
    {
      DateTime now = DateTime.Now;
      btStartNow.Text = "Start Now " + now.ToString( "HH:mm:ss" );
      lbStartTimer.Text = "";

      if( mEventData != null )
      {
        // rem is negative while the start is still ahead.
        TimeSpan rem = now - mEventData.StartLocalTime;
        bool future = ( now < mEventData.StartLocalTime );
        lbStartTimer.Text = DateUtils.ShortStringFromInterval( rem, true );
        if( future )
        {
          lbStartTimer.ForeColor = Color.OrangeRed;

          // The sync button is offered only when the start is between 630 and 30 seconds away.
          if( rem > TimeSpan.FromSeconds( -( 550 + 80 ) ) && rem < TimeSpan.FromSeconds( -30 ) )
          {
            btSync.Show();
            // The sync target is rem rounded to the nearest whole minute. Example: rem -125.4 s
            // has a seconds part of 5, giving -125 + 5 = -120 s; rem -95.2 s has 35, giving -95 -
            // 25 = -120 s.
            int seconds = Math.Abs( rem.Seconds );
            if( seconds <= 30 )
            {
              rem = TimeSpan.FromSeconds( Math.Ceiling( rem.TotalSeconds ) + seconds );
            }
            else
            {
              rem = TimeSpan.FromSeconds( Math.Ceiling( rem.TotalSeconds ) - ( 60 - seconds ) );
            }
            btSync.Text = "Sync to: " + DateUtils.ShortStringFromInterval( rem, true );
            // The rounded offset is stored in Tag for btSync_Click to read.
            btSync.Tag = rem;
          }
          else
          {
            btSync.Hide();
          }
        }
        else
        {
          lbStartTimer.ForeColor = Color.White;
          btSync.Hide();
        }
      }
    }
    //==========================================================================
    private void btSync_Click( object sender, EventArgs e )
    {
      if( btSync.Tag != null )
      {
        TimeSpan delta = (TimeSpan)btSync.Tag;
        DateTime now = DateTime.Now;
        // Subtracting the negative offset puts the start that many whole minutes after the click,
        // such as two minutes ahead for -120 s.
        mEventData.StartLocalTime = now - delta;
        cbRaceOnly.Checked = true;
        PublishEvent();
      }
    }
    //==========================================================================
    private void btStartNow_Click( object sender, EventArgs e )
    {
      // Each start button also sets any stored publish state back to RaceInProgress with no
      // message before republishing race data only.
      mEventData.StartLocalTime = DateTime.Now;
      PopulateTimeSplitter();
      PopulateStartTime();
      if( mEventData.UploadParms != null )
      {
        mEventData.UploadParms.State = PublishState.RaceInProgress;
        mEventData.UploadParms.Message = null;
      }
      cbRaceOnly.Checked = true;
      PublishEvent();
    }
    //==========================================================================
    private void btStartIn_Click( object sender, EventArgs e )
    {
      mEventData.StartLocalTime = DateTime.Now + TimeSpan.FromMinutes( (double)nudStartInMins.Value );
      PopulateTimeSplitter();
      PopulateStartTime();
      if( mEventData.UploadParms != null )
      {
        mEventData.UploadParms.State = PublishState.RaceInProgress;
        mEventData.UploadParms.Message = null;
      }
      cbRaceOnly.Checked = true;
      PublishEvent();
    }
    //==========================================================================
    private void btStartDelay_Click( object sender, EventArgs e )
    {
      // The delay is added to the current start time, not to now.
      mEventData.StartLocalTime +=  TimeSpan.FromMinutes( (double)nudDelayMins.Value );
      PopulateTimeSplitter();
      PopulateStartTime();
      if( mEventData.UploadParms != null )
      {
        mEventData.UploadParms.State = PublishState.RaceInProgress;
        mEventData.UploadParms.Message = null;
      }
      cbRaceOnly.Checked = true;
      PublishEvent();
    }
    //==========================================================================
    private void btPostpone_Click( object sender, EventArgs e )
    {
      // Postponing needs stored upload parameters; it clears "hidden" so the postponement is not
      // sent as hidden.
      if( mEventData.UploadParms != null )
      {
        mEventData.UploadParms.State = PublishState.Postponed;
        mEventData.UploadParms.Message = tbPostponeMsg.Text;
        cbRaceOnly.Checked = true;
        cbHidden.Checked = false;
        PublishEvent();
      }
    }
    //==========================================================================
    private void btClearPublish_Click( object sender, EventArgs e )
    {
      // Dropping the parameters makes the next publish run the wizard again; the tab is then
      // rebuilt with reset controls.
      mEventData.UploadParms = null;
      btPublish.Text = "Publish";
      lbSchedule.Hide();
      PopulatePublishTab();
    }
    //==========================================================================
    private void tabControl_SelectedIndexChanged( object sender, EventArgs e )
    {
      if( tabControl.SelectedTab == publishTab )
      {
        // Entering the publish tab always resets its controls from the stored parameters.
        PopulatePublishTab( true );
      }
    }

    private void btManageSchedule_Click( object sender, EventArgs e )
    {
      // With a race id the id is appended to the devices URL and the tracker count is requested
      // again.
      int raceId = ( mEventData.UploadParms == null ) ? 0 : mEventData.UploadParms.RaceId;
      string url = mDevicesURL;
      if( raceId != 0 )
      {
        url = url + raceId;
        mWds.CountTrackersScheduled( raceId );
      }
      try
      {
        // Any failure to open the browser is caught and ignored.
        Process.Start( url );
      }
      catch( Exception )
      {}
    }

    private void lbSchedule_LinkClicked( object sender, LinkLabelLinkClickedEventArgs e )
    {
      // Clicking the label refreshes the count, or hides the label when there is no race id.
      int raceId = ( mEventData.UploadParms == null ) ? 0 : mEventData.UploadParms.RaceId;
      if( raceId == 0 )
      {
        lbSchedule.Hide();
      }
      else
      {
        mWds.CountTrackersScheduled( raceId );
      }
    }
    //==========================================================================
    protected override void Dispose( bool disposing )
    {
      // Only disposes the designer's component container on explicit disposal, then lets the base
      // control release its own resources.
      if( disposing && components != null )
      {
        components.Dispose();
      }
      base.Dispose( disposing );
    }
  }
}
