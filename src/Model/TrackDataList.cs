using System;
using System.Collections.Generic;
using System.Diagnostics;
using SelnoRa.Framework;

namespace SelnoRa.Model
{
    /// <summary>
    /// Central model: list of loaded TrackData with current/active selection, replay navigation (Next/Prev point/leg/tack/interval), compare mode, placings, live-update status, change-notification events.
    /// </summary>
    public class TrackDataList
    {
        private List<TrackData> mList = new List<TrackData>();
        private int mCurrentIndex = -1;
        private EventData mEventData;
        private PlayerSettings mPlayerSettings = new PlayerSettings();
        private Placings mPlacings;
        private int mStopCount;
        private bool mIsCompare;
        private bool mSynchroniseTracks;
        private DateTime mReplayUtc;

        /// <summary>
        /// Creates an empty list: no event, no tracks, replay status.
        /// </summary>
        public TrackDataList()
        {
            mPlacings = new Placings(this);
            Status = LiveStatus.Replay;
        }

        #region Events

        /// <summary>
        /// Raised when tracks are made active or inactive, or compare mode starts or ends.
        /// </summary>
        public event TrackDataList.TrackDataChanged ActiveTrackDataChangedEvent;

        /// <summary>
        /// Raised when a course mark of the event is moved.
        /// </summary>
        public event CourseMark.CourseMarkMoved CourseMarkMovedEvent;

        /// <summary>
        /// Raised when another track becomes the current one.
        /// </summary>
        public event TrackDataList.TrackDataChanged CurrentTrackDataChangedEvent;

        /// <summary>
        /// Raised when the event data is replaced or changed.
        /// </summary>
        public event TrackDataList.TrackDataChanged EventDataChangedEvent;

        /// <summary>
        /// Raised when tracks are added, cleared or analysed again.
        /// </summary>
        public event TrackDataList.TrackDataChanged TrackDataChangedEvent;

        /// <summary>
        /// Raised when the records of a track are edited.
        /// </summary>
        public event TrackData.TrackDataEdited TrackDataEditedEvent;

        /// <summary>
        /// Raised after the replay position moved: the current track with its old index, leg and
        /// tack and its new leg and tack.
        /// </summary>
        public event TrackData.TrackNavigation TrackNavigationEvent;

        private void Notify(TrackDataChanged aHandler)
        {
            if (mStopCount == 0 && aHandler != null)
            {
                aHandler();
            }
        }

        /// <summary>
        /// Holds back the change events until ResumeNotifications (calls may nest).
        /// </summary>
        public void StopNotifications()
        {
            mStopCount++;
        }

        /// <summary>
        /// Ends a StopNotifications; the last one raises the event, track and current changes.
        /// </summary>
        public void ResumeNotifications()
        {
            if (mStopCount > 0)
            {
                mStopCount--;
            }
            Notify(EventDataChangedEvent);
            Notify(TrackDataChangedEvent);
            Notify(CurrentTrackDataChangedEvent);
        }

        /// <summary>
        /// Tells the listeners that the event data (course, wind, notes) changed.
        /// </summary>
        public void NotifyEventDataChanged()
        {
            Notify(EventDataChangedEvent);
        }

        #endregion

        #region List

        /// <summary>
        /// Number of tracks.
        /// </summary>
        public int Count
        {
            get { return mList.Count; }
        }

        /// <summary>
        /// The track at index i0.
        /// </summary>
        public TrackData this[int i0]
        {
            get { return mList[i0]; }
            set { mList[i0] = value; }
        }

        /// <summary>
        /// Adds a track, active; the first track added becomes the current one.
        /// </summary>
        public void Add(TrackData aTrackData)
        {
            aTrackData.IsActive = true;
            mList.Add(aTrackData);
            Attach(aTrackData);
            if (mCurrentIndex < 0)
            {
                mCurrentIndex = 0;
            }
            Notify(TrackDataChangedEvent);
        }

        /// <summary>
        /// Empties the list and forgets the event.
        /// </summary>
        public void Clear(int aCapacity)
        {
            Clear(aCapacity, string.Empty);
        }

        /// <summary>
        /// Empties the list (with room for aCapacity tracks) and forgets the event, compare and
        /// synchronised modes; aReason goes to the trace log.
        /// </summary>
        public void Clear(int aCapacity, string aReason)
        {
            if (!string.IsNullOrEmpty(aReason))
            {
                Trace.WriteLine("TrackDataList cleared: " + aReason);
            }
            mList = new List<TrackData>(aCapacity);
            mCurrentIndex = -1;
            if (mEventData != null)
            {
                mEventData.CourseMarkMovedEvent -= HandleCourseMarkMoved;
            }
            mEventData = null;
            mIsCompare = false;
            mSynchroniseTracks = false;
            mReplayUtc = DateTime.MinValue;
            mPlacings.Clear();
            Status = LiveStatus.Replay;
            Notify(EventDataChangedEvent);
            Notify(TrackDataChangedEvent);
            Notify(CurrentTrackDataChangedEvent);
        }

        /// <summary>
        /// Total number of records of all tracks.
        /// </summary>
        public int RecordCount
        {
            get
            {
                int lCount = 0;
                foreach (TrackData lTrackData in mList)
                {
                    lCount += lTrackData.CurrentTrack == null ? 0 : lTrackData.CurrentTrack.Count;
                }
                return lCount;
            }
        }

        /// <summary>
        /// Time of the newest record of all tracks.
        /// </summary>
        public DateTime LastUtc
        {
            get
            {
                DateTime lLast = DateTime.MinValue;
                foreach (TrackData lTrackData in mList)
                {
                    Track lTrack = lTrackData.CurrentTrack;
                    if (lTrack != null && lTrack.Count > 0 && lTrack[lTrack.LastIndex].utc > lLast)
                    {
                        lLast = lTrack[lTrack.LastIndex].utc;
                    }
                }
                return lLast;
            }
        }

        #endregion

        #region Current and active tracks

        /// <summary>
        /// The current track data, or null when the list is empty.
        /// </summary>
        public TrackData Current
        {
            get { return mCurrentIndex >= 0 && mCurrentIndex < mList.Count ? mList[mCurrentIndex] : null; }
            set { CurrentIndex = mList.IndexOf(value); }
        }

        /// <summary>
        /// Index of the current track (-1 when empty). Setting it raises CurrentTrackDataChangedEvent.
        /// </summary>
        public int CurrentIndex
        {
            get { return mCurrentIndex; }
            set
            {
                if (value < 0 || value >= mList.Count || value == mCurrentIndex)
                {
                    return;
                }
                mCurrentIndex = value;
                Notify(CurrentTrackDataChangedEvent);
            }
        }

        /// <summary>
        /// The Track of the current track data, or null.
        /// </summary>
        public Track CurrentTrack
        {
            get { return Current == null ? null : Current.CurrentTrack; }
        }

        /// <summary>
        /// Makes the first active track the current one and puts every track at the start.
        /// </summary>
        public void SelectFirst()
        {
            int lFirst = 0;
            for (int i = 0; i < mList.Count; i++)
            {
                if (mList[i].IsActive)
                {
                    lFirst = i;
                    break;
                }
            }
            mCurrentIndex = mList.Count == 0 ? -1 : lFirst;
            Track lTrack = CurrentTrack;
            if (lTrack != null)
            {
                mReplayUtc = lTrack[lTrack.FirstIndex].utc;
                lTrack.SetTime(mReplayUtc);
                MoveOthers(lTrack, mReplayUtc);
            }
            mPlacings.Update();
            Notify(CurrentTrackDataChangedEvent);
        }

        /// <summary>
        /// Number of active (shown) tracks.
        /// </summary>
        public int ActiveCount
        {
            get
            {
                int lCount = 0;
                foreach (TrackData lTrackData in mList)
                {
                    if (lTrackData.IsActive)
                    {
                        lCount++;
                    }
                }
                return lCount;
            }
        }

        /// <summary>
        /// Position of the current track among the active tracks (-1 if it is not active).
        /// Setting it makes the active track at that position current.
        /// </summary>
        public int ActiveCurrentIndex
        {
            get
            {
                int lActive = 0;
                for (int i = 0; i < mList.Count; i++)
                {
                    if (i == mCurrentIndex)
                    {
                        return mList[i].IsActive ? lActive : -1;
                    }
                    if (mList[i].IsActive)
                    {
                        lActive++;
                    }
                }
                return -1;
            }
            set
            {
                int lActive = 0;
                for (int i = 0; i < mList.Count; i++)
                {
                    if (mList[i].IsActive)
                    {
                        if (lActive == value)
                        {
                            CurrentIndex = i;
                            return;
                        }
                        lActive++;
                    }
                }
            }
        }

        /// <summary>
        /// Names of the active trackees, in list order.
        /// </summary>
        public object[] ActiveTrackees()
        {
            List<object> lNames = new List<object>();
            foreach (TrackData lTrackData in mList)
            {
                if (lTrackData.IsActive)
                {
                    lNames.Add(lTrackData.Trackee.Name);
                }
            }
            return lNames.ToArray();
        }

        /// <summary>
        /// True when track aIndex is shown.
        /// </summary>
        public bool IsActive(int aIndex)
        {
            return aIndex >= 0 && aIndex < mList.Count && mList[aIndex].IsActive;
        }

        /// <summary>
        /// Shows or hides track aIndex.
        /// </summary>
        public void SetActive(int aIndex, bool aActive)
        {
            mList[aIndex].IsActive = aActive;
            Notify(ActiveTrackDataChangedEvent);
        }

        /// <summary>
        /// Shows or hides all tracks.
        /// </summary>
        public void SetAllActive(bool aActive)
        {
            foreach (TrackData lTrackData in mList)
            {
                lTrackData.IsActive = aActive;
            }
            Notify(ActiveTrackDataChangedEvent);
        }

        #endregion

        #region Event

        /// <summary>
        /// The event (race) of the tracks, or null.
        /// </summary>
        public EventData EventData
        {
            get { return mEventData; }
            set
            {
                if (mEventData != null)
                {
                    mEventData.CourseMarkMovedEvent -= HandleCourseMarkMoved;
                }
                mEventData = value;
                if (mEventData != null)
                {
                    mEventData.CourseMarkMovedEvent += HandleCourseMarkMoved;
                }
                Notify(EventDataChangedEvent);
            }
        }

        /// <summary>
        /// Passes on the move of a mark of the event.
        /// </summary>
        private void HandleCourseMarkMoved(CourseMark aMark, double aOldLat, double aOldLon)
        {
            if (CourseMarkMovedEvent != null)
            {
                CourseMarkMovedEvent(aMark, aOldLat, aOldLon);
            }
        }

        /// <summary>
        /// Type of the event; Other when there is no event.
        /// </summary>
        public EventData.EventType EventType
        {
            get { return mEventData == null ? EventData.EventType.Other : mEventData.Type; }
        }

        /// <summary>
        /// True for sailing events (tacks, wind and VMG apply): no event, or not a general race
        /// or rally.
        /// </summary>
        public bool IsYachtEvent
        {
            get
            {
                EventData.EventType lType = EventType;
                return !(lType == EventData.EventType.GeneralRace || lType == EventData.EventType.RegattaRace
                    || lType == EventData.EventType.Laps || lType == EventData.EventType.VariableLaps
                    || lType == EventData.EventType.Rally || lType == EventData.EventType.NavRally
                    || lType == EventData.EventType.NAV_RALLY || lType == EventData.EventType.Voyage
                    || lType == EventData.EventType.LogRallyRace);
            }
        }

        /// <summary>
        /// True when the event is a race with a course.
        /// </summary>
        public bool IsRaceEvent
        {
            get { return mEventData != null && mEventData.Course != null && mEventData.Course.Count > 0; }
        }

        /// <summary>
        /// The handicap mode of the event, or of the settings when there is no event.
        /// </summary>
        public Settings.Handicap HandicapMode
        {
            get { return mEventData == null ? Settings.HandicapMode : mEventData.HandicapMode; }
        }

        /// <summary>
        /// The wind at the current replay time: the last reading at or before it (the first
        /// reading before that), bearing -1 when there is none. Setting it records the wind in the
        /// event from the current replay time on and analyses the tracks again.
        /// </summary>
        public WindData.WindEntry CurrentWind
        {
            get
            {
                WindData.WindEntry lWind = WindData.EmptyWindEntry;
                Track lTrack = CurrentTrack;
                if (mEventData == null || mEventData.Wind == null || lTrack == null || lTrack.Count == 0)
                {
                    return lWind;
                }
                TimeSpan lOffset = lTrack.CurrentUtc.ToLocalTime() - mEventData.StartLocalTime;
                bool lFound = false;
                foreach (WindData.WindEntry lEntry in mEventData.Wind.ListWindEntries())
                {
                    // The first reading also stands for the time before it.
                    if (lEntry.TimeOffset <= lOffset || !lFound)
                    {
                        lWind = lEntry;
                        lFound = true;
                    }
                }
                return lWind;
            }
            set
            {
                Track lTrack = CurrentTrack;
                if (mEventData == null || mEventData.Wind == null || lTrack == null)
                {
                    return;
                }
                mEventData.Wind.SetWind(lTrack.CurrentUtc, value.Bearing, value.SpeedKmh);
                AnalyseFull();
            }
        }

        /// <summary>
        /// The custom statistics shown as extra columns: the defined stats that a loaded track
        /// holds values of.
        /// </summary>
        public List<StatDictionary.StatDef> CustomStats
        {
            get { return StatDictionary.ListCustomStats(false).FindAll(s => mList.Exists(td => td.StatKeys.Contains(s.Key))); }
        }

        /// <summary>
        /// The landmarks drawn on the plot.
        /// </summary>
        public SavedLandMarks LandMarks { get; set; }

        /// <summary>
        /// The landmark picked in the settings, shown when nothing else is loaded. Setting it tells
        /// the views (TrackDataChangedEvent), so the plot shows it.
        /// </summary>
        public ILandMark CurrentLandMark
        {
            get { return mCurrentLandMark; }
            set
            {
                mCurrentLandMark = value;
                Notify(TrackDataChangedEvent);
            }
        }

        private ILandMark mCurrentLandMark;

        /// <summary>
        /// Replay and display options.
        /// </summary>
        public PlayerSettings PlayerSettings
        {
            get { return mPlayerSettings; }
        }

        /// <summary>
        /// The places of the competitors at the replay time.
        /// </summary>
        public Placings Placings
        {
            get { return mPlacings; }
        }

        /// <summary>
        /// True when the loaded event may not be changed (locked).
        /// </summary>
        public bool ReadOnly { get; set; }

        /// <summary>
        /// Live-tracking state of the loaded race.
        /// </summary>
        public TrackDataList.LiveStatus Status { get; set; }

        /// <summary>
        /// Asks the live-tracking service for the points received since the last update.
        /// </summary>
        public void RequestLiveUpdate()
        {
            // Only a race published on the cloud service has live points to fetch.
            if (EventData != null && EventData.UploadParms != null && EventData.UploadParms.RaceId != 0)
            {
                WebCloudService.Instance().GetLiveUpdate(this);
            }
        }

        #endregion

        #region Analysis

        /// <summary>
        /// Meters within which a boat counts as at a mark.
        /// </summary>
        private const double MarkRadiusMeter = 100.0;

        /// <summary>
        /// Seconds a boat must stay on the new side of the wind for a tack (or gybe) to count.
        /// </summary>
        private const double TackHoldSeconds = 10.0;

        /// <summary>
        /// Analyses every track against the event: legs, tacks, the figures of each fix and the
        /// running totals, then the places.
        /// </summary>
        public void AnalyseFull()
        {
            foreach (TrackData lTrackData in mList)
            {
                Attach(lTrackData);
                Analyse(lTrackData);
            }
            mPlacings.Update();
            Notify(TrackDataChangedEvent);
        }

        /// <summary>
        /// Lets the track tell this list when it is navigated.
        /// </summary>
        private void Attach(TrackData aTrackData)
        {
            if (aTrackData.CurrentTrack != null)
            {
                aTrackData.CurrentTrack.mNavigated = delegate(int aOldIndex, int aOldLeg, int aOldTack)
                {
                    HandleTrackNavigated(aTrackData, aOldIndex, aOldLeg, aOldTack, TimeOf(aTrackData.CurrentTrack));
                };
            }
        }

        /// <summary>
        /// The positions the course is sailed to after the start, in order: the marks to round,
        /// then the finish. Empty without an event.
        /// </summary>
        internal List<LatLon> CourseTargets()
        {
            List<LatLon> lTargets = new List<LatLon>();
            if (mEventData == null)
            {
                return lTargets;
            }
            foreach (string lName in mEventData.Course)
            {
                CourseMark lMark = mEventData.GetMark(lName);
                if (lMark == null || lMark.IsStart)
                {
                    continue;
                }
                if (lMark.IsFinish)
                {
                    break;
                }
                lTargets.Add(new LatLon(lMark.Lat, lMark.Lon));
            }
            if (mEventData.FinishLocation != null)
            {
                lTargets.Add(mEventData.FinishLocation);
            }
            return lTargets;
        }

        /// <summary>
        /// The start time of a track's trackee: the event start plus its start offset.
        /// </summary>
        internal DateTime StartUtc(TrackData aTrackData)
        {
            return mEventData.StartTime + TimeSpan.FromSeconds(aTrackData.Trackee.StartOffsetSeconds);
        }

        /// <summary>
        /// Finds the legs and tacks of one track and gives each of its fixes the figures against
        /// the course (distance to finish, VMG, deviation) and the tack, leg and course totals.
        /// </summary>
        private void Analyse(TrackData aTrackData)
        {
            Track lTrack = aTrackData.CurrentTrack;
            if (lTrack == null)
            {
                return;
            }
            List<LogRecord> lRecords = aTrackData.Records;
            List<LatLon> lTargets = CourseTargets();
            int lFirst = lTrack.FirstIndex;
            int lLast = lTrack.LastIndex;

            // Legs: the first fix at or after the start, then the fix nearest each mark on the
            // boat's first pass within MarkRadiusMeter of it.
            lTrack.Legs.Clear();
            if (mEventData != null && lTargets.Count > 0)
            {
                DateTime lStart = StartUtc(aTrackData);
                int lIndex = lTrack.IndexAtTime(lStart);
                if (lRecords[lIndex].utc < lStart)
                {
                    lIndex++;
                }
                if (lIndex <= lLast)
                {
                    lTrack.Legs.Add(lIndex);
                    foreach (LatLon lTarget in lTargets)
                    {
                        lIndex = FindRounding(lRecords, lIndex + 1, lLast, lTarget);
                        if (lIndex < 0)
                        {
                            break;
                        }
                        lTrack.Legs.Add(lIndex);
                    }
                }
            }

            // Figures of each fix against the mark ahead.
            double lOverall = TtMath.ComputeAngle(lRecords[lFirst].lat, lRecords[lFirst].lon, lRecords[lLast].lat, lRecords[lLast].lon);
            double[] lReference = new double[lLast + 1];
            int lPassed = 0;
            for (int i = lFirst; i <= lLast; i++)
            {
                LogRecord lRecord = lRecords[i];
                while (lPassed < lTrack.Legs.Count && lTrack.Legs[lPassed] <= i)
                {
                    lPassed++;
                }
                // The mark ahead: the first before the start, the next one from the fix at a mark
                // on; after the finish there is nothing ahead.
                int lTarget = Math.Max(0, lPassed - 1);
                if (lTarget >= lTargets.Count)
                {
                    lRecord.DistanceToFinish = 0;
                    lRecord.VmgKmh = 0;
                    lRecord.Deviation = 0;
                    lReference[i] = lOverall;
                    continue;
                }
                LatLon lMark = lTargets[lTarget];
                double lToMark = TtMath.ComputeAngle(lRecord.lat, lRecord.lon, lMark.lat, lMark.lon);
                lRecord.DistanceToFinish = TtMath.ComputeDistance(lRecord.lat, lRecord.lon, lMark.lat, lMark.lon)
                    + CourseLength(lTargets, lTarget);
                lRecord.Deviation = TtMath.Veer(lToMark, lRecord.Bearing);
                lRecord.VmgKmh = TtMath.Vmg(lRecord.speed, lRecord.Deviation);
                // With no wind, the leg's axis (previous mark to next) stands for it.
                LatLon lFrom = lTarget == 0 ? mEventData.StartLocation : lTargets[lTarget - 1];
                lReference[i] = TtMath.ComputeAngle(lFrom.lat, lFrom.lon, lMark.lat, lMark.lon);
            }

            // Tacks: the side the wind (or, with no wind, the leg's axis) comes over; a change
            // counts once the boat has held the new side for TackHoldSeconds.
            List<WindData.WindEntry> lWinds = WindEntries();
            LogTotals.Tack[] lTacks = new LogTotals.Tack[lLast + 1];
            LogTotals.Aspect[] lAspects = new LogTotals.Aspect[lLast + 1];
            for (int i = lFirst; i <= lLast; i++)
            {
                int lWind = WindBearingAt(lWinds, lRecords[i].utc);
                double lAngle = TtMath.Veer(lRecords[i].Bearing, lWind == -1 ? lReference[i] : lWind);
                lTacks[i] = lAngle >= 0 ? LogTotals.Tack.Starboard : LogTotals.Tack.Port;
                lAspects[i] = Aspect(lWind == -1 ? -1 : Math.Abs(lAngle), lRecords[i].speed);
            }
            List<int> lBounds = lTrack.TackBounds;
            lBounds.Clear();
            LogTotals.Tack lSide = lTacks[lFirst];
            for (int i = lFirst + 1; i <= lLast; i++)
            {
                if (lTacks[i] != lSide && Holds(lRecords, lTacks, i, lLast))
                {
                    // The fix where the course first shows the new side is where the boat turned:
                    // it ends the old tack. A tack or gybe at a mark is the leg boundary itself.
                    if (!lTrack.Legs.Contains(i - 1) && !lTrack.Legs.Contains(i) && !lTrack.Legs.Contains(i + 1))
                    {
                        lBounds.Add(i);
                    }
                    LogTotals.Tack lNew = lTacks[i];
                    lTacks[i] = lSide;
                    lSide = lNew;
                    continue;
                }
                lTacks[i] = lSide;
            }
            foreach (int lBound in lTrack.Legs)
            {
                if (!lBounds.Contains(lBound))
                {
                    lBounds.Add(lBound);
                }
            }
            lBounds.Sort();

            // Running totals: a tack begins after each tack bound, a leg after each leg bound,
            // the course at the start.
            int lCourseStart = lTrack.Legs.Count > 0 ? lTrack.Legs[0] : lFirst;
            LogTotals lTack = null;
            LogTotals lLegTotals = null;
            LogTotals lCourse = null;
            for (int i = lFirst; i <= lLast; i++)
            {
                bool lTackBegins = i == lFirst || lBounds.Contains(i - 1);
                bool lLegBegins = i == lFirst || lTrack.Legs.Contains(i - 1);
                lTack = lTackBegins ? Begin(lRecords, i, lTack, lTacks[i], lAspects[i]) : lTack.Extend(lTacks[i], lAspects[i]);
                lLegTotals = lLegBegins ? Begin(lRecords, i, lLegTotals, lTacks[i], lAspects[i]) : lLegTotals.Extend(lTacks[i], lAspects[i]);
                if (i == lCourseStart)
                {
                    lCourse = new LogTotals(lRecords, i, lTacks[i], lAspects[i]);
                }
                else if (lCourse != null)
                {
                    lCourse = lCourse.Extend(lTacks[i], lAspects[i]);
                }
                if (lBounds.Contains(i) && i < lLast)
                {
                    lTack.IsComplete = true;
                }
                if (lTrack.Legs.Contains(i) && i < lLast)
                {
                    lLegTotals.IsComplete = true;
                }
                lRecords[i].mTotals = new LogTotals[] { lTack, lLegTotals, lCourse };
            }
        }

        /// <summary>
        /// The totals of a stretch beginning at fix aIndex: the first stretch of a track begins
        /// with nothing sailed; a later one counts from the last fix of the stretch before.
        /// </summary>
        private static LogTotals Begin(List<LogRecord> aRecords, int aIndex, LogTotals aBefore, LogTotals.Tack aTack, LogTotals.Aspect aAspect)
        {
            if (aBefore == null)
            {
                return new LogTotals(aRecords, aIndex, aTack, aAspect);
            }
            return new LogTotals(aRecords, aIndex - 1, aTack, aAspect).Extend(aTack, aAspect);
        }

        /// <summary>
        /// True when the boat stays on side aTacks[aIndex] from fix aIndex for TackHoldSeconds
        /// (or to the end of the track).
        /// </summary>
        private static bool Holds(List<LogRecord> aRecords, LogTotals.Tack[] aTacks, int aIndex, int aLast)
        {
            for (int j = aIndex; j <= aLast && (aRecords[j].utc - aRecords[aIndex].utc).TotalSeconds < TackHoldSeconds; j++)
            {
                if (aTacks[j] != aTacks[aIndex])
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Point of sail for a wind aAngle degrees off the bow (-1: unknown) at aSpeedKmh.
        /// </summary>
        private static LogTotals.Aspect Aspect(double aAngle, double aSpeedKmh)
        {
            if (aAngle < 0 || aSpeedKmh < 1.0)
            {
                return LogTotals.Aspect.Off;
            }
            if (aAngle < 60)
            {
                return LogTotals.Aspect.Close;
            }
            return aAngle <= 120 ? LogTotals.Aspect.Reach : LogTotals.Aspect.Broad;
        }

        /// <summary>
        /// Meters from target aFrom along the course to the last target.
        /// </summary>
        private static double CourseLength(List<LatLon> aTargets, int aFrom)
        {
            double lLength = 0;
            for (int k = aFrom; k + 1 < aTargets.Count; k++)
            {
                lLength += TtMath.ComputeDistance(aTargets[k].lat, aTargets[k].lon, aTargets[k + 1].lat, aTargets[k + 1].lon);
            }
            return lLength;
        }

        /// <summary>
        /// The fix nearest aMark during the boat's first pass within MarkRadiusMeter of it, from
        /// fix aFrom on; -1 if the boat never gets there.
        /// </summary>
        private static int FindRounding(List<LogRecord> aRecords, int aFrom, int aLast, LatLon aMark)
        {
            int lBest = -1;
            double lBestDistance = MarkRadiusMeter;
            for (int i = aFrom; i <= aLast; i++)
            {
                double lDistance = TtMath.ComputeDistance(aRecords[i].lat, aRecords[i].lon, aMark.lat, aMark.lon);
                if (lDistance <= lBestDistance)
                {
                    lBest = i;
                    lBestDistance = lDistance;
                }
                else if (lBest >= 0 && lDistance > MarkRadiusMeter)
                {
                    break;
                }
            }
            return lBest;
        }

        /// <summary>
        /// The wind entries of the event in time order (empty when none).
        /// </summary>
        private List<WindData.WindEntry> WindEntries()
        {
            List<WindData.WindEntry> lEntries = new List<WindData.WindEntry>();
            if (mEventData != null && mEventData.Wind != null)
            {
                lEntries.AddRange(mEventData.Wind.ListWindEntries());
            }
            return lEntries;
        }

        /// <summary>
        /// Bearing the wind comes from at aUtc (the last entry at or before it), or -1.
        /// </summary>
        private int WindBearingAt(List<WindData.WindEntry> aEntries, DateTime aUtc)
        {
            int lBearing = -1;
            if (aEntries.Count == 0)
            {
                return lBearing;
            }
            TimeSpan lOffset = aUtc.ToLocalTime() - mEventData.StartLocalTime;
            foreach (WindData.WindEntry lEntry in aEntries)
            {
                if (lEntry.TimeOffset <= lOffset || lBearing == -1)
                {
                    lBearing = lEntry.Bearing;
                }
            }
            return lBearing;
        }

        #endregion

        #region Navigation

        /// <summary>
        /// The replay time of a track: its current fix plus the time past it.
        /// </summary>
        private static DateTime TimeOf(Track aTrack)
        {
            return aTrack[aTrack.CurrentIndex].utc + aTrack.CurrentInterval;
        }

        /// <summary>
        /// Time of the beginning of the synchronised leg on a track, or null when the track has
        /// not reached it.
        /// </summary>
        private DateTime? SyncTime(Track aTrack)
        {
            int lBound = SyncLeg - 1;
            if (lBound < 0 || lBound >= aTrack.Legs.Count)
            {
                return null;
            }
            return aTrack[aTrack.Legs[lBound]].utc;
        }

        /// <summary>
        /// Puts every track but aLead at replay time aTime of aLead; when synchronised, at the
        /// same time since each began the synchronised leg.
        /// </summary>
        private void MoveOthers(Track aLead, DateTime aTime)
        {
            DateTime lTime = aTime;
            DateTime? lLeadSync = mSynchroniseTracks ? SyncTime(aLead) : null;
            foreach (TrackData lTrackData in mList)
            {
                Track lTrack = lTrackData.CurrentTrack;
                if (lTrack == null || lTrack == aLead)
                {
                    continue;
                }
                DateTime? lSync = lLeadSync.HasValue ? SyncTime(lTrack) : null;
                lTrack.SetTime(lSync.HasValue ? lSync.Value + (lTime - lLeadSync.Value) : lTime);
            }
        }

        /// <summary>
        /// A track moved to replay time aTime: the others follow, the places are updated and the
        /// listeners told.
        /// </summary>
        private void HandleTrackNavigated(TrackData aTrackData, int aOldIndex, int aOldLeg, int aOldTack, DateTime aTime)
        {
            Track lTrack = aTrackData.CurrentTrack;
            mReplayUtc = aTime;
            MoveOthers(lTrack, aTime);
            mPlacings.Update();
            if (mStopCount == 0 && TrackNavigationEvent != null)
            {
                TrackNavigationEvent(aTrackData, aOldIndex, aOldLeg, aOldTack, lTrack.CurrentLeg, lTrack.CurrentTack);
            }
        }

        /// <summary>
        /// Moves the replay to aUtc: the current track (up to its last fix) and the others with it.
        /// </summary>
        private void MoveCurrentTo(DateTime aUtc)
        {
            Track lTrack = CurrentTrack;
            int lOldIndex = lTrack.CurrentIndex;
            int lOldLeg = lTrack.CurrentLeg;
            int lOldTack = lTrack.CurrentTack;
            lTrack.SetTime(aUtc);
            HandleTrackNavigated(Current, lOldIndex, lOldLeg, lOldTack, aUtc);
        }

        /// <summary>
        /// The replay time: that of the last navigation, which may lie past the end of the
        /// current track while other boats still sail.
        /// </summary>
        private DateTime ReplayUtc
        {
            get { return mReplayUtc == DateTime.MinValue ? TimeOf(CurrentTrack) : mReplayUtc; }
        }

        /// <summary>
        /// True while boats are compared (two stats rows).
        /// </summary>
        public bool IsCompare
        {
            get { return mIsCompare; }
        }

        /// <summary>
        /// Starts comparing the current boat with the best placed other boat; refused (IsCompare
        /// stays false) with fewer than two active tracks.
        /// </summary>
        public void StartCompare()
        {
            mIsCompare = ActiveCount > 1 && Current != null;
            Notify(ActiveTrackDataChangedEvent);
        }

        /// <summary>
        /// Ends compare mode.
        /// </summary>
        public void EndCompare()
        {
            mIsCompare = false;
            Notify(ActiveTrackDataChangedEvent);
        }

        /// <summary>
        /// The boat the current one is compared with: the best placed other active boat (the
        /// first other active one when there are no places), or null.
        /// </summary>
        public TrackData GetCompareTrackData()
        {
            foreach (PlaceRank lRank in mPlacings.Rankings)
            {
                if (lRank.Index != mCurrentIndex && mList[lRank.Index].IsActive)
                {
                    return mList[lRank.Index];
                }
            }
            for (int i = 0; i < mList.Count; i++)
            {
                if (i != mCurrentIndex && mList[i].IsActive && mList[i].CurrentTrack != null)
                {
                    return mList[i];
                }
            }
            return null;
        }

        /// <summary>
        /// The leg at whose beginning the tracks are synchronised.
        /// </summary>
        public int SyncLeg { get; private set; }

        /// <summary>
        /// When set, every boat is shown at the same time since it began the current boat's leg
        /// (the start for leg 0); clearing it puts them back at the same clock time.
        /// </summary>
        public bool SynchroniseTracks
        {
            get { return mSynchroniseTracks; }
            set
            {
                mSynchroniseTracks = value;
                Track lTrack = CurrentTrack;
                if (lTrack == null)
                {
                    return;
                }
                SyncLeg = Math.Max(1, lTrack.CurrentLeg);
                MoveCurrentTo(TimeOf(lTrack));
            }
        }

        /// <summary>
        /// Steps the replay forward by aStep; false (nothing moved) when every active track (the
        /// current one when none is active) is at its last fix.
        /// </summary>
        public bool NextInterval(TimeSpan aStep)
        {
            if (CurrentTrack == null || !Running())
            {
                return false;
            }
            MoveCurrentTo(ReplayUtc + aStep);
            return true;
        }

        /// <summary>
        /// True when an active track (the current one when none is active) is not yet at its
        /// last fix.
        /// </summary>
        private bool Running()
        {
            foreach (TrackData lTrackData in mList)
            {
                Track lTrack = lTrackData.CurrentTrack;
                if ((lTrackData.IsActive || (lTrackData == Current && ActiveCount == 0)) && lTrack != null && lTrack.CurrentIndex < lTrack.LastIndex)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Steps the replay back by the size of aStep (the step of a reverse play speed is negative).
        /// </summary>
        public void PrevInterval(TimeSpan aStep)
        {
            Track lTrack = CurrentTrack;
            if (lTrack != null)
            {
                DateTime lFirst = DateTime.MaxValue;
                foreach (TrackData lTrackData in mList)
                {
                    if (lTrackData.CurrentTrack != null && lTrackData.CurrentTrack.FirstRecord.utc < lFirst)
                    {
                        lFirst = lTrackData.CurrentTrack.FirstRecord.utc;
                    }
                }
                DateTime lTime = ReplayUtc - aStep.Duration();
                MoveCurrentTo(lTime < lFirst ? lFirst : lTime);
            }
        }

        /// <summary>
        /// Moves the current boat to its next fix.
        /// </summary>
        public void NextPoint()
        {
            Track lTrack = CurrentTrack;
            if (lTrack != null)
            {
                lTrack.Navigate(lTrack.CurrentIndex + 1);
            }
        }

        /// <summary>
        /// Moves the current boat to its previous fix (to the current one when between fixes).
        /// </summary>
        public void PrevPoint()
        {
            Track lTrack = CurrentTrack;
            if (lTrack != null)
            {
                lTrack.Navigate(lTrack.CurrentInterval > TimeSpan.Zero ? lTrack.CurrentIndex : lTrack.CurrentIndex - 1);
            }
        }

        /// <summary>
        /// Moves the current boat to the first fix of its next tack.
        /// </summary>
        public void NextTack()
        {
            Track lTrack = CurrentTrack;
            if (lTrack != null)
            {
                lTrack.Navigate(NextStart(lTrack.TackBounds, lTrack));
            }
        }

        /// <summary>
        /// Moves the current boat to the first fix of its tack, or of the tack before when it is
        /// already there.
        /// </summary>
        public void PrevTack()
        {
            Track lTrack = CurrentTrack;
            if (lTrack != null)
            {
                lTrack.Navigate(PrevStart(lTrack.TackBounds, lTrack));
            }
        }

        /// <summary>
        /// Moves the current boat to the first fix of its next leg.
        /// </summary>
        public void NextLeg()
        {
            Track lTrack = CurrentTrack;
            if (lTrack != null)
            {
                lTrack.Navigate(NextStart(lTrack.Legs, lTrack));
            }
        }

        /// <summary>
        /// Moves the current boat to the first fix of its leg, or of the leg before when it is
        /// already there.
        /// </summary>
        public void PrevLeg()
        {
            Track lTrack = CurrentTrack;
            if (lTrack != null)
            {
                lTrack.Navigate(PrevStart(lTrack.Legs, lTrack));
            }
        }

        /// <summary>
        /// First fix of the stretch after the current one, for stretches beginning after each of
        /// aBounds (the current fix when there is none).
        /// </summary>
        private static int NextStart(List<int> aBounds, Track aTrack)
        {
            foreach (int lBound in aBounds)
            {
                if (lBound >= aTrack.CurrentIndex)
                {
                    return lBound + 1;
                }
            }
            return aTrack.CurrentIndex;
        }

        /// <summary>
        /// First fix of the current stretch, or of the one before when already at it or before
        /// it has moved on.
        /// </summary>
        private static int PrevStart(List<int> aBounds, Track aTrack)
        {
            int lStart = aTrack.FirstIndex;
            int lBefore = aTrack.FirstIndex;
            foreach (int lBound in aBounds)
            {
                if (lBound + 1 > aTrack.CurrentIndex)
                {
                    break;
                }
                lBefore = lStart;
                lStart = lBound + 1;
            }
            return lStart < aTrack.CurrentIndex || aTrack.CurrentInterval > TimeSpan.Zero ? lStart : lBefore;
        }

        #endregion

        /// <summary>
        /// Live-tracking state of a race. Waiting and NotStarted both mean the race has not started.
        /// </summary>
        public enum LiveStatus
        {
            /// <summary>The race has not started yet.</summary>
            Waiting = 0,
            /// <summary>The race has not started yet.</summary>
            NotStarted = 0,
            /// <summary>The race is being tracked live.</summary>
            Live,
            /// <summary>A finished race is replayed.</summary>
            Replay,
        }

        /// <summary>
        /// void() change notification.
        /// </summary>
        public delegate void TrackDataChanged();
    }
}
