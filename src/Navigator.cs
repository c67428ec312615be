/*
 * A Windows Forms timer that replays the current tracks and handles the navigation buttons. Every
 * 250 ms tick moves the track data by Interval times Speed milliseconds, so Speed acts as a
 * multiple of real time, and a negative Speed plays backwards. In Live mode each tick paces
 * playback against the newest received data and asks for updates from time to time. In Waiting
 * mode a tick only asks for updates. Events from TrackDataList refresh the time labels and the leg
 * buttons. When a forward replay runs out of data and an auto-play list exists, the next event is
 * loaded on the following tick.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using SelnoRa.Model;

namespace SelnoRa.View
{
    /// <summary>
    /// Drives replay of the current tracks and handles the navigation buttons.
    /// </summary>
    internal class Navigator : Timer
    {
        /// <summary>
        /// Limit for Speed in both directions, so the value stays within -99 to 99.
        /// </summary>
        private const int mMaxSpeed = 99;
        /// <summary>
        /// Tick period in milliseconds; at Speed 4 each tick moves the track by 250 × 4 = 1000 ms,
        /// one second of track time.
        /// </summary>
        private const int mTimerInterval = 250;

        private TrackDataList mTrackDataList;
        private TrackPlotter mTrackPlotter;
        private TrackLibrarian mTrackLibrarian;
        private Button mBtPlotAction;
        private Button mBtLegL;
        private Button mBtLegR;
        private Label mLbTimeOfDay;
        private Label mLbTime;
        /// <summary>
        /// Speed saved by StartTempPlay and put back by StopTempPlay.
        /// </summary>
        private int mSaveSpeed;
        /// <summary>
        /// Holds the action the button offers next, not the current state: Pause means the timer
        /// was started through TogglePlay.
        /// </summary>
        private PlotAction mPlotAction;
        private ToolTip mTtAction = new ToolTip();
        /// <summary>
        /// Path of the next auto-play event; a non-empty value makes the next tick load it, after
        /// the tick that cleared the old data.
        /// </summary>
        private string mNextEvent = string.Empty;
        private int mSpeed = 4;
        /// <summary>
        /// Track time added up since the last live update request, used in Live and Waiting modes.
        /// </summary>
        private TimeSpan mUpdateElapsed = TimeSpan.FromSeconds(0);
        /// <summary>
        /// Lag seen on the previous live tick, used to tell whether the lag is growing.
        /// </summary>
        private TimeSpan mLag = TimeSpan.FromSeconds(0);
        private PlayMode mPlayMode = PlayMode.Normal;

        public delegate void NavigatorChanged();

        public event NavigatorChanged StartedEvent;
        public event NavigatorChanged StoppedEvent;
        public event NavigatorChanged SpeedChangedEvent;

        /// <summary>
        /// Waiting and Live can only be left for Live, Free or Waiting, as enforced in
        /// PlaySpeedMode.
        /// </summary>
        public enum PlayMode
        {
            Slow = 0,
            Normal = 1,
            Waiting = 2,
            Live = 3,
            Free = 4,
        }

        private enum PlotAction
        {
            Play = 0,
            Pause = 1,
        }

        /// <summary>
        /// Hooks the navigator up to the track data and the navigation controls.
        /// </summary>
        public Navigator(TrackDataList aTrackDataList, TrackPlotter aTrackPlotter, TrackLibrarian aTrackLibrarian,
            Button aBtPlotAction, Button aBtPtL, Button aBtPtR, Button aBtTackL, Button aBtTackR,
            Button aBtLegL, Button aBtLegR, Label aLbTimeOfDay, Label aLbTime)
        {
            // The handlers below run on each data, current-track, event-data or navigation change,
            // so the labels and leg buttons follow the model.
            mTrackDataList = aTrackDataList;
            mTrackPlotter = aTrackPlotter;
            mTrackLibrarian = aTrackLibrarian;
            mTrackDataList.TrackDataChangedEvent += new TrackDataList.TrackDataChanged(UpdateTime);
            mTrackDataList.CurrentTrackDataChangedEvent += new TrackDataList.TrackDataChanged(UpdateTime);
            mTrackDataList.EventDataChangedEvent += new TrackDataList.TrackDataChanged(HandleEventDataChanged);
            mTrackDataList.TrackNavigationEvent += new TrackData.TrackNavigation(HandleTrackNavigation);

            mBtPlotAction = aBtPlotAction;
            mBtPlotAction.Click += new EventHandler(btPlotAction_Click);
            aBtPtL.Click += new EventHandler(btPtL_Click);
            aBtPtR.Click += new EventHandler(btPtR_Click);
            aBtTackL.Click += new EventHandler(btTackL_Click);
            aBtTackR.Click += new EventHandler(btTackR_Click);
            mBtLegL = aBtLegL;
            mBtLegL.Click += new EventHandler(btLegL_Click);
            mBtLegR = aBtLegR;
            mBtLegR.Click += new EventHandler(btLegR_Click);
            mLbTimeOfDay = aLbTimeOfDay;
            mLbTime = aLbTime;

            // Fills the labels and sets the button to Play; the timer is given its interval but is
            // not started.
            UpdateTime();
            SetActionPlay();
            Interval = mTimerInterval;
        }

        public bool Playing
        {
            get
            {
                return mPlotAction == PlotAction.Pause;
            }
        }

        public int Speed
        {
            get
            {
                // A stopped timer reports 0. Live mode reports 1 whatever mSpeed holds, and OnTick
                // reads this property, so live playback moves 250 ms per tick.
                if (!Enabled)
                {
                    return 0;
                }
                if (mPlayMode == PlayMode.Live)
                {
                    return 1;
                }
                return mSpeed;
            }
            set
            {
                // The raw value is compared before clamping. If mSpeed is already 99, setting 150
                // clamps to 99 and raises no SpeedChangedEvent.
                if (mSpeed != value)
                {
                    int speed = value;
                    if (speed > mMaxSpeed)
                    {
                        speed = mMaxSpeed;
                    }
                    else if (speed < -mMaxSpeed)
                    {
                        speed = -mMaxSpeed;
                    }
                    if (speed != mSpeed)
                    {
                        mSpeed = speed;
                        if (SpeedChangedEvent != null)
                        {
                            SpeedChangedEvent();
                        }
                    }
                }
            }
        }

        public PlayMode PlaySpeedMode
        {
            get
            {
                return mPlayMode;
            }
            set
            {
                if (mPlayMode == value)
                {
                    return;
                }
                // Once waiting or live, only live, free or waiting may follow.
                if (mPlayMode == PlayMode.Waiting || mPlayMode == PlayMode.Live)
                {
                    if (value != PlayMode.Live && value != PlayMode.Free && value != PlayMode.Waiting)
                    {
                        return;
                    }
                }
                mPlayMode = value;
                // Slow and Normal apply the configured speeds. Waiting and Live start the timer
                // through a click if it is stopped. Free changes neither speed nor timer.
                switch (mPlayMode)
                {
                    case PlayMode.Normal:
                        Speed = Framework.Settings.NormalReplaySpeed;
                        break;
                    case PlayMode.Slow:
                        Speed = Framework.Settings.SlowReplaySpeed;
                        break;
                    case PlayMode.Waiting:
                        if (mPlotAction == PlotAction.Play)
                        {
                            btPlotAction_Click(this, null);
                        }
                        break;
                    case PlayMode.Live:
                        // Entering Live requests an update at once and restarts the update
                        // countdown.
                        mTrackDataList.RequestLiveUpdate();
                        mUpdateElapsed = TimeSpan.FromSeconds(0);
                        if (mPlotAction == PlotAction.Play)
                        {
                            btPlotAction_Click(this, null);
                        }
                        break;
                }
            }
        }

        public int MaxSpeed
        {
            get
            {
                return mMaxSpeed;
            }
        }

        /// <summary>
        /// Starts the timer directly, so the button, sleep prevention and StartedEvent stay
        /// unchanged; a second call before StopTempPlay overwrites the saved speed.
        /// </summary>
        public void StartTempPlay(int aSpeed)
        {
            mSaveSpeed = mSpeed;
            Speed = aSpeed;
            Start();
        }

        public void StopTempPlay()
        {
            Stop();
            Speed = mSaveSpeed;
        }

        private void UpdateTime()
        {
            Track track = mTrackDataList.CurrentTrack;
            EventData eventData = mTrackDataList.EventData;
            if (track != null)
            {
                // The shown time is the current record's UTC plus the position between records,
                // converted to local time.
                mLbTimeOfDay.Text = (track.CurrentRecord.utc + track.CurrentInterval).ToLocalTime().ToString("ddd d MMM\nh:mmtt");
            }
            else
            {
                mLbTimeOfDay.Text = "";
            }

            TimeSpan elapsed = TimeSpan.FromSeconds(0);
            // Without event data, elapsed time counts from the track's first record and both leg
            // buttons are disabled.
            if (eventData == null || track == null)
            {
                if (track != null)
                {
                    elapsed = track.CurrentRecord.utc + track.CurrentInterval - track[track.FirstIndex].utc;
                }
                mBtLegL.Enabled = false;
                mBtLegR.Enabled = false;
            }
            else
            {
                // With event data, elapsed time counts from the event start shifted by the
                // trackee's start offset. The leg buttons are enabled only when the track has
                // legs.
                DateTime start = eventData.StartTime
                    + TimeSpan.FromSeconds(mTrackDataList.Current.Trackee.StartOffsetSeconds);
                elapsed = track.CurrentRecord.utc + track.CurrentInterval - start;
                if (track.Legs.Count == 0)
                {
                    mBtLegL.Enabled = false;
                    mBtLegR.Enabled = false;
                }
                else
                {
                    mBtLegL.Enabled = true;
                    mBtLegR.Enabled = true;
                }
            }
            mLbTime.Text = Framework.DateUtils.ShortStringFromInterval(elapsed, true);
            // A negative elapsed time, before the start, is shown in light pink.
            mLbTime.ForeColor = elapsed.TotalSeconds < 0 ? Color.LightPink : Color.White;
        }

        private void SetActionPlay()
        {
            mPlotAction = PlotAction.Play;
            mBtPlotAction.BackgroundImage = Properties.Resources.Play;
            mTtAction.SetToolTip(mBtPlotAction, "Start replay from the current time");
        }

        private void SetActionPause()
        {
            mPlotAction = PlotAction.Pause;
            mBtPlotAction.BackgroundImage = Properties.Resources.Pause;
            mTtAction.SetToolTip(mBtPlotAction, "Stop replay");
        }

        private void btLegL_Click(object sender, EventArgs e)
        {
            mTrackDataList.PrevLeg();
        }

        private void btTackL_Click(object sender, EventArgs e)
        {
            mTrackDataList.PrevTack();
        }

        private void btPtL_Click(object sender, EventArgs e)
        {
            mTrackDataList.PrevPoint();
        }

        private void btPtR_Click(object sender, EventArgs e)
        {
            mTrackDataList.NextPoint();
        }

        private void btTackR_Click(object sender, EventArgs e)
        {
            mTrackDataList.NextTack();
        }

        private void btLegR_Click(object sender, EventArgs e)
        {
            mTrackDataList.NextLeg();
        }

        private void btPlotAction_Click(object sender, EventArgs e)
        {
            TogglePlay();
        }

        /// <summary>
        /// Starts replay when stopped and stops it when playing.
        /// </summary>
        public void TogglePlay()
        {
            if (mTrackDataList == null)
            {
                return;
            }
            // While waiting for live data with no active tracks, the toggle does nothing.
            if (mTrackDataList.Status == TrackDataList.LiveStatus.Waiting && mTrackDataList.ActiveCount == 0)
            {
                return;
            }
            switch (mPlotAction)
            {
                case PlotAction.Play:
                    Start();
                    SleepUtil.PreventSleep();
                    SetActionPause();
                    if (StartedEvent != null)
                    {
                        StartedEvent();
                    }
                    break;
                case PlotAction.Pause:
                    Stop();
                    SleepUtil.AllowSleep();
                    SetActionPlay();
                    if (mPlayMode == PlayMode.Live)
                    {
                        // Stopping during Live drops to Free, which lifts the rule that keeps
                        // Waiting and Live from going back to Slow or Normal.
                        mPlayMode = PlayMode.Free;
                    }
                    if (StoppedEvent != null)
                    {
                        StoppedEvent();
                    }
                    break;
            }
        }

        protected override void OnTick(EventArgs e)
        {
            base.OnTick(e);

            // Load the next event of the auto play list once the previous one has been cleared.
            if (!string.IsNullOrEmpty(mNextEvent))
            {
                // Returns after loading, so no replay step runs on this tick.
                mTrackLibrarian.LoadEvent(mTrackDataList, mNextEvent);
                mNextEvent = string.Empty;
                mTrackPlotter.ShowText(string.Empty);
                return;
            }

            // Step in track time: Speed 4 gives 1000 ms and Speed -4 gives -1000 ms.
            TimeSpan step = TimeSpan.FromMilliseconds((double)Interval * Speed);
            if (mPlayMode == PlayMode.Live)
            {
                mUpdateElapsed += step;
                // Each tick adds its step here; once the total passes the configured update
                // interval, a live update is requested and the count restarts.
                if (mUpdateElapsed > Framework.Settings.UpdateInterval)
                {
                    mTrackDataList.RequestLiveUpdate();
                    mUpdateElapsed = TimeSpan.FromSeconds(0);
                }
                Track track = mTrackDataList.CurrentTrack;
                if (track != null)
                {
                    // Lag is how far the current position trails the newest received time. If it
                    // grew and is still more than 10 s inside the update window, the step loses
                    // one second; at live speed 1 the 250 ms step becomes -750 ms. If the lag
                    // exceeds the window, the step jumps by the excess: with a 60 s window and a
                    // 75 s lag the step is 15 s, leaving the position 60 s behind.
                    TimeSpan lag = mTrackDataList.LastUtc - track.CurrentUtc;
                    if (lag > mLag && Framework.Settings.UpdateWindow - lag > TimeSpan.FromSeconds(10))
                    {
                        step -= TimeSpan.FromSeconds(1);
                    }
                    else if (lag > Framework.Settings.UpdateWindow)
                    {
                        step = lag - Framework.Settings.UpdateWindow;
                    }
                    mLag = lag;
                }
                mTrackDataList.NextInterval(step);
                return;
            }

            // Waiting mode does not move the track; it only polls for live updates on the same
            // countdown.
            if (mPlayMode == PlayMode.Waiting)
            {
                mUpdateElapsed += step;
                if (mUpdateElapsed > Framework.Settings.UpdateInterval)
                {
                    mTrackDataList.RequestLiveUpdate();
                    mUpdateElapsed = TimeSpan.FromSeconds(0);
                }
            }
            else if (mSpeed > 0)
            {
                // A false result is treated as the end of the data.
                if (!mTrackDataList.NextInterval(step))
                {
                    // With auto-play on, the next event name is stored, a loading message is shown
                    // and the data is cleared; the load waits for the next tick.
                    if (mTrackPlotter.AutoPlayMode == TrackPlotter.PlayMode.Auto && mTrackLibrarian.hasAutoPlayList)
                    {
                        mNextEvent = mTrackLibrarian.GetNextAutoPlayEventName(mTrackDataList);
                        mTrackPlotter.ShowText("Loading: " + Path.GetFileName(mNextEvent));
                        mTrackDataList.Clear(0, "");
                        return;
                    }
                    Track track = mTrackDataList.CurrentTrack;
                    if (track != null)
                    {
                        // Without auto-play, replay loops back to the first record.
                        track.Navigate(track.FirstIndex);
                    }
                }
            }
            else if (mSpeed < 0)
            {
                // Backward replay ignores the result, so it does not loop at the start.
                mTrackDataList.PrevInterval(step);
            }
        }

        private void HandleEventDataChanged()
        {
            // When event data changes during a manual replay, the timer stops as in TogglePlay but
            // Live is not changed to Free. In auto-play mode the timer keeps running so the newly
            // loaded event plays on.
            if (mPlotAction == PlotAction.Pause && mTrackPlotter.AutoPlayMode != TrackPlotter.PlayMode.Auto)
            {
                Stop();
                SleepUtil.AllowSleep();
                SetActionPlay();
                if (StoppedEvent != null)
                {
                    StoppedEvent();
                }
            }
            UpdateTime();
        }

        private void HandleTrackNavigation(TrackData aTrackData, int aOldIndex, int aOldLeg, int aOldTack, int aNewLeg, int aNewTack)
        {
            // Any navigation step refreshes the labels; the index, leg and tack arguments are not
            // used.
            UpdateTime();
        }
    }
}
