using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using SelnoRa.Framework;
using SelnoRa.Model;
using SelnoRa.Reports;

namespace SelnoRa.Model
{
    /// <summary>
    /// Race/event definition: course marks, start/finish lines, hazards, gates, event type, timing, handicap, notes, wind, upload parameters.
    /// </summary>
    public class EventData
    {
        /// <summary>
        /// Creates the EventData.
        /// </summary>
        public EventData(string eventFile)
        {
        }

        /// <summary>
        /// Creates the EventData.
        /// </summary>
        public EventData(EventData eventData, DateTime startLocalTime, TimeSpan span)
        {
        }

        /// <summary>
        /// Creates the EventData.
        /// </summary>
        public EventData(EventData.EventType rally, DateTime eventStart, TimeSpan arg2, double lat, double lon)
        {
        }

        /// <summary>
        /// AddTurnByOffset.
        /// </summary>
        public CourseMark AddTurnByOffset(double arg0, double arg1)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// AdditionalStartTimes.
        /// </summary>
        public DateTime[] AdditionalStartTimes { get; set; }

        /// <summary>
        /// ChangeEventType.
        /// </summary>
        public void ChangeEventType(EventData.EventType eType)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Course.
        /// </summary>
        public List<string> Course { get; set; }

        /// <summary>
        /// CourseBounds.
        /// </summary>
        public TrackBounds CourseBounds { get; set; }

        /// <summary>
        /// CourseNotes.
        /// </summary>
        public Notes CourseNotes(int notesLeg)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// DefaultLat.
        /// </summary>
        public double DefaultLat { get; set; }

        /// <summary>
        /// DefaultLon.
        /// </summary>
        public double DefaultLon { get; set; }

        /// <summary>
        /// DeleteHazard.
        /// </summary>
        public void DeleteHazard(CourseMark mark)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// DeleteHazards.
        /// </summary>
        public void DeleteHazards()
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// DeleteMark.
        /// </summary>
        public bool DeleteMark(CourseMark mark)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// DistanceToFinishFromEndOfLeg.
        /// </summary>
        public double DistanceToFinishFromEndOfLeg(int arg0, Track vTrack)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// EventNotes.
        /// </summary>
        public Notes EventNotes { get; set; }

        /// <summary>
        /// FindPreviousRoundingMark.
        /// </summary>
        public CourseMark FindPreviousRoundingMark(CourseMark mark)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Finish.
        /// </summary>
        public CourseMark Finish { get; set; }

        /// <summary>
        /// FinishAtStart.
        /// </summary>
        public bool FinishAtStart { get; set; }

        /// <summary>
        /// FinishBoat.
        /// </summary>
        public CourseMark FinishBoat { get; set; }

        /// <summary>
        /// FinishLineLaid.
        /// </summary>
        public bool FinishLineLaid { get; set; }

        /// <summary>
        /// FinishLocation.
        /// </summary>
        public LatLon FinishLocation { get; set; }

        /// <summary>
        /// FinishPin.
        /// </summary>
        public CourseMark FinishPin { get; set; }

        /// <summary>
        /// FinishTimeOnStation.
        /// </summary>
        public DateTime FinishTimeOnStation { get; set; }

        /// <summary>
        /// FullNameContext.
        /// </summary>
        public string FullNameContext { get; set; }

        /// <summary>
        /// GetCourse.
        /// </summary>
        public string GetCourse()
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// GetHazard.
        /// </summary>
        public CourseMark GetHazard(string hazardName)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// GetMark.
        /// </summary>
        public CourseMark GetMark(string markId)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// GetMarkByIndex.
        /// </summary>
        public CourseMark GetMarkByIndex(int arg0)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// GetMarkByLeg.
        /// </summary>
        public CourseMark GetMarkByLeg(Track vTrack, int arg1)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// HandicapCourseType.
        /// </summary>
        public EventData.CourseType HandicapCourseType { get; set; }

        /// <summary>
        /// HandicapMode.
        /// </summary>
        public Settings.Handicap HandicapMode { get; set; }

        /// <summary>
        /// InsertGate.
        /// </summary>
        public GateMark InsertGate(CourseMark insertBefore, double gateOffset, double defaultGateLengthMeter)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// InsertTurnByOffset.
        /// </summary>
        public CourseMark InsertTurnByOffset(CourseMark mark, double arg1, double arg2)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// IsChanged.
        /// </summary>
        public bool IsChanged { get; set; }

        /// <summary>
        /// IsComplete.
        /// </summary>
        public bool IsComplete { get; set; }

        /// <summary>
        /// IsSetFinishTimeOnStation.
        /// </summary>
        public bool IsSetFinishTimeOnStation { get; set; }

        /// <summary>
        /// ListHazards.
        /// </summary>
        public List<CourseMark> ListHazards()
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// ListMarks.
        /// </summary>
        public List<CourseMark> ListMarks()
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// MatchCandidateRawTrack.
        /// </summary>
        public bool MatchCandidateRawTrack(RawTrack rt)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// MonthContext.
        /// </summary>
        public string MonthContext { get; set; }

        /// <summary>
        /// NameContext.
        /// </summary>
        public string NameContext { get; set; }

        /// <summary>
        /// NextEventName.
        /// </summary>
        public static string NextEventName(string eventPath)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// NextMark.
        /// </summary>
        public CourseMark NextMark(CourseMark mark)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// NumStarts.
        /// </summary>
        public int NumStarts { get; set; }

        /// <summary>
        /// PreviousGateMark.
        /// </summary>
        public GateMark PreviousGateMark(GateMark gate)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// PreviousMark.
        /// </summary>
        public CourseMark PreviousMark(CourseMark mark)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// RallyResults.
        /// </summary>
        public RallyResults RallyResults { get; set; }

        /// <summary>
        /// RallySchedule.
        /// </summary>
        public RallySchedule RallySchedule { get; set; }

        /// <summary>
        /// RotateAutoReplay.
        /// </summary>
        public bool RotateAutoReplay { get; set; }

        /// <summary>
        /// SetContext.
        /// </summary>
        public void SetContext(string eventName)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// SetContext.
        /// </summary>
        public void SetContext(string year, string month, string eventName)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// SetCourse.
        /// </summary>
        public void SetCourse(string getCourse, SavedLandMarks landMarks)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// SetDefaultLocation.
        /// </summary>
        public void SetDefaultLocation(double centerLat, double centerLon)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// SetHazard.
        /// </summary>
        public CourseMark SetHazard(string name, double lat, double lon, string markColor)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Span.
        /// </summary>
        public TimeSpan Span { get; set; }

        /// <summary>
        /// Start.
        /// </summary>
        public CourseMark Start { get; set; }

        /// <summary>
        /// StartAnalysisMode.
        /// </summary>
        public EventData.StartMode StartAnalysisMode { get; set; }

        /// <summary>
        /// StartBoat.
        /// </summary>
        public CourseMark StartBoat { get; set; }

        /// <summary>
        /// StartLineLaid.
        /// </summary>
        public bool StartLineLaid { get; set; }

        /// <summary>
        /// StartLocalTime.
        /// </summary>
        public DateTime StartLocalTime { get; set; }

        /// <summary>
        /// StartLocation.
        /// </summary>
        public LatLon StartLocation { get; set; }

        /// <summary>
        /// StartPin.
        /// </summary>
        public CourseMark StartPin { get; set; }

        /// <summary>
        /// StartTime.
        /// </summary>
        public DateTime StartTime { get; set; }

        /// <summary>
        /// TrimMinutes.
        /// </summary>
        public int TrimMinutes { get; set; }

        /// <summary>
        /// TrimMinutesAfterFinish.
        /// </summary>
        public int TrimMinutesAfterFinish { get; set; }

        /// <summary>
        /// TrimMinutesPriorStart.
        /// </summary>
        public int TrimMinutesPriorStart { get; set; }

        /// <summary>
        /// Type.
        /// </summary>
        public EventData.EventType Type { get; set; }

        /// <summary>
        /// UploadParms.
        /// </summary>
        public UploadRaceParms UploadParms { get; set; }

        /// <summary>
        /// Wind.
        /// </summary>
        public WindData Wind { get; set; }

        /// <summary>
        /// YachtClass.
        /// </summary>
        public string YachtClass { get; set; }

        /// <summary>
        /// YearContext.
        /// </summary>
        public string YearContext { get; set; }

        /// <summary>
        /// Values unknown: only used through casts from/to a combo-box index (EditRace.2.cs:935-995).
        /// </summary>
        public enum CourseType
        {
        }

        /// <summary>
        /// NavRally / NAV_RALLY / Rally and YachtRace / Race / GeneralRace naming variants are suspicious (see FAULTS.md).
        /// </summary>
        public enum EventType
        {
            /// <summary>Regatta</summary>
            Regatta,
            /// <summary>Other</summary>
            Other,
            /// <summary>RegattaRace</summary>
            RegattaRace,
            /// <summary>LogRallyRace</summary>
            LogRallyRace,
            /// <summary>Voyage</summary>
            Voyage,
            /// <summary>Laps</summary>
            Laps,
            /// <summary>Coaching</summary>
            Coaching,
            /// <summary>Race</summary>
            Race,
            /// <summary>None</summary>
            None,
            /// <summary>Match</summary>
            Match,
            /// <summary>RC</summary>
            RC,
            /// <summary>YachtRace</summary>
            YachtRace,
            /// <summary>VariableLaps</summary>
            VariableLaps,
            /// <summary>GeneralRace</summary>
            GeneralRace,
            /// <summary>NavRally</summary>
            NavRally,
            /// <summary>Rally</summary>
            Rally,
            /// <summary>NAV_RALLY</summary>
            NAV_RALLY,
            /// <summary>Sailing</summary>
            Sailing,
            /// <summary>WindyWayfarer</summary>
            WindyWayfarer,
        }

        /// <summary>
        /// StartMode.
        /// </summary>
        public enum StartMode
        {
            /// <summary>Free</summary>
            Free,
            /// <summary>Normal</summary>
            Normal,
            /// <summary>AnalyzeUserSelected</summary>
            AnalyzeUserSelected,
            /// <summary>SimulatedPreStart</summary>
            SimulatedPreStart,
            /// <summary>AnalyzeAllDetected</summary>
            AnalyzeAllDetected,
        }
    }
}
