using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using SelnoRa.Framework;
using SelnoRa.Model;

namespace SelnoRa.Model
{
    /// <summary>
    /// Central model: list of loaded TrackData with current/active selection, replay navigation (Next/Prev point/leg/tack/interval), compare mode, placings, live-update status, change-notification events.
    /// </summary>
    public class TrackDataList
    {
        /// <summary>
        /// Creates the TrackDataList.
        /// </summary>
        public TrackDataList()
        {
        }

        /// <summary>
        /// ActiveCount.
        /// </summary>
        public int ActiveCount { get; set; }

        /// <summary>
        /// ActiveCurrentIndex.
        /// </summary>
        public int ActiveCurrentIndex { get; set; }

        /// <summary>
        /// Raised: ActiveTrackDataChangedEvent.
        /// </summary>
        public event TrackDataList.TrackDataChanged ActiveTrackDataChangedEvent;

        /// <summary>
        /// ActiveTrackees.
        /// </summary>
        public object[] ActiveTrackees()
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Add.
        /// </summary>
        public void Add(TrackData trackData)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// AnalyseFull.
        /// </summary>
        public void AnalyseFull()
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Clear.
        /// </summary>
        public void Clear(int arg0)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Clear.
        /// </summary>
        public void Clear(int arg0, string arg1)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Count.
        /// </summary>
        public int Count { get; set; }

        /// <summary>
        /// Raised: CourseMarkMovedEvent.
        /// </summary>
        public event CourseMark.CourseMarkMoved CourseMarkMovedEvent;

        /// <summary>
        /// Current.
        /// </summary>
        public TrackData Current { get; set; }

        /// <summary>
        /// CurrentIndex.
        /// </summary>
        public int CurrentIndex { get; set; }

        /// <summary>
        /// CurrentLandMark.
        /// </summary>
        public ILandMark CurrentLandMark { get; set; }

        /// <summary>
        /// CurrentTrack.
        /// </summary>
        public Track CurrentTrack { get; set; }

        /// <summary>
        /// Raised: CurrentTrackDataChangedEvent.
        /// </summary>
        public event TrackDataList.TrackDataChanged CurrentTrackDataChangedEvent;

        /// <summary>
        /// CurrentWind.
        /// </summary>
        public WindData.WindEntry CurrentWind { get; set; }

        /// <summary>
        /// CustomStats.
        /// </summary>
        public List<StatDictionary.StatDef> CustomStats { get; set; }

        /// <summary>
        /// EndCompare.
        /// </summary>
        public void EndCompare()
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// EventData.
        /// </summary>
        public EventData EventData { get; set; }

        /// <summary>
        /// Raised: EventDataChangedEvent.
        /// </summary>
        public event TrackDataList.TrackDataChanged EventDataChangedEvent;

        /// <summary>
        /// EventType.
        /// </summary>
        public EventData.EventType EventType { get; set; }

        /// <summary>
        /// GetCompareTrackData.
        /// </summary>
        public TrackData GetCompareTrackData()
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// HandicapMode.
        /// </summary>
        public Settings.Handicap HandicapMode { get; set; }

        /// <summary>
        /// IsActive.
        /// </summary>
        public bool IsActive(int i)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// IsCompare.
        /// </summary>
        public bool IsCompare { get; set; }

        /// <summary>
        /// IsRaceEvent.
        /// </summary>
        public bool IsRaceEvent { get; set; }

        /// <summary>
        /// IsYachtEvent.
        /// </summary>
        public bool IsYachtEvent { get; set; }

        /// <summary>
        /// LandMarks.
        /// </summary>
        public SavedLandMarks LandMarks { get; set; }

        /// <summary>
        /// LastUtc.
        /// </summary>
        public DateTime LastUtc { get; set; }

        /// <summary>
        /// NextInterval.
        /// </summary>
        public bool NextInterval(TimeSpan step)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// NextLeg.
        /// </summary>
        public void NextLeg()
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// NextPoint.
        /// </summary>
        public void NextPoint()
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// NextTack.
        /// </summary>
        public void NextTack()
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// NotifyEventDataChanged.
        /// </summary>
        public void NotifyEventDataChanged()
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Placings.
        /// </summary>
        public Placings Placings { get; set; }

        /// <summary>
        /// PlayerSettings.
        /// </summary>
        public PlayerSettings PlayerSettings { get; set; }

        /// <summary>
        /// PrevInterval.
        /// </summary>
        public void PrevInterval(TimeSpan step)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// PrevLeg.
        /// </summary>
        public void PrevLeg()
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// PrevPoint.
        /// </summary>
        public void PrevPoint()
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// PrevTack.
        /// </summary>
        public void PrevTack()
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// ReadOnly.
        /// </summary>
        public bool ReadOnly { get; set; }

        /// <summary>
        /// RecordCount.
        /// </summary>
        public int RecordCount { get; set; }

        /// <summary>
        /// RequestLiveUpdate.
        /// </summary>
        public void RequestLiveUpdate()
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// ResumeNotifications.
        /// </summary>
        public void ResumeNotifications()
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// SelectFirst.
        /// </summary>
        public void SelectFirst()
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// SetActive.
        /// </summary>
        public void SetActive(int index, bool arg1)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// SetAllActive.
        /// </summary>
        public void SetAllActive(bool arg0)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// StartCompare.
        /// </summary>
        public void StartCompare()
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Status.
        /// </summary>
        public TrackDataList.LiveStatus Status { get; set; }

        /// <summary>
        /// StopNotifications.
        /// </summary>
        public void StopNotifications()
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// SyncLeg.
        /// </summary>
        public int SyncLeg { get; set; }

        /// <summary>
        /// SynchroniseTracks.
        /// </summary>
        public bool SynchroniseTracks { get; set; }

        /// <summary>
        /// Raised: TrackDataChangedEvent.
        /// </summary>
        public event TrackDataList.TrackDataChanged TrackDataChangedEvent;

        /// <summary>
        /// Raised: TrackDataEditedEvent.
        /// </summary>
        public event TrackData.TrackDataEdited TrackDataEditedEvent;

        /// <summary>
        /// Raised: TrackNavigationEvent.
        /// </summary>
        public event TrackData.TrackNavigation TrackNavigationEvent;

        /// <summary>
        /// i0].
        /// </summary>
        public TrackData this[int i0] { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }

        /// <summary>
        /// LiveStatus.
        /// </summary>
        public enum LiveStatus
        {
            /// <summary>Waiting</summary>
            Waiting,
            /// <summary>NotStarted</summary>
            NotStarted,
            /// <summary>Live</summary>
            Live,
            /// <summary>Replay</summary>
            Replay,
        }

        /// <summary>
        /// void() change notification.
        /// </summary>
        public delegate void TrackDataChanged();
    }
}
