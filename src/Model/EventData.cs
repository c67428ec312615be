using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using SelnoRa.Framework;
using SelnoRa.Model;
using SelnoRa.Reports;

namespace SelnoRa.Model
{
    /// <summary>
    /// Race/event definition: course marks, start/finish lines, hazards, gates, event type, timing,
    /// handicap, notes, wind, upload parameters, and where in the library the event lives. A race's
    /// start and finish are lines, each a boat and a pin ("Start Boat", "Start Pin", "Finish Boat",
    /// "Finish Pin"); a rally's are the single marks "Start" and "Finish". The course lists the
    /// names of the marks between them in rounding order; "2A-2B" names a gate of marks 2A and 2B.
    /// The event is kept in its folder's event data file (TrackLibrarian.SaveEventData).
    /// </summary>
    public class EventData
    {
        private static readonly CultureInfo mInvariant = CultureInfo.InvariantCulture;

        private EventData.EventType mType;
        private DateTime mStartUtc;
        private DateTime? mFinishOnStationUtc;
        private List<CourseMark> mMarks = new List<CourseMark>();
        private List<string> mCourse = new List<string>();
        private List<CourseMark> mHazards = new List<CourseMark>();
        private Notes mEventNotes = new Notes();
        private Dictionary<int, Notes> mCourseNotes = new Dictionary<int, Notes>();
        private WindData mWind;
        private string mPrefix = string.Empty;
        private RallyResults mRallyResults;
        private RallySchedule mRallySchedule;

        /// <summary>
        /// Reads an event from its event data file.
        /// </summary>
        public EventData(string aEventFile)
        {
            mWind = new WindData(this);
            Load(XDocument.Load(aEventFile).Root);
        }

        /// <summary>
        /// Copies the type, course, marks, hazards and settings of an event for a race at another
        /// time; notes, wind, publishing and the library place are not copied.
        /// </summary>
        public EventData(EventData aEventData, DateTime aStartLocalTime, TimeSpan aSpan)
        {
            mWind = new WindData(this);
            mType = aEventData.mType;
            StartLocalTime = aStartLocalTime;
            Span = aSpan;
            TrimMinutesPriorStart = aEventData.TrimMinutesPriorStart;
            TrimMinutesAfterFinish = aEventData.TrimMinutesAfterFinish;
            FinishAtStart = aEventData.FinishAtStart;
            StartAnalysisMode = aEventData.StartAnalysisMode;
            HandicapMode = aEventData.HandicapMode;
            HandicapCourseType = aEventData.HandicapCourseType;
            YachtClass = aEventData.YachtClass;
            RotateAutoReplay = aEventData.RotateAutoReplay;
            DefaultLat = aEventData.DefaultLat;
            DefaultLon = aEventData.DefaultLon;
            foreach (CourseMark mark in aEventData.mMarks)
            {
                AddMark(CopyMark(mark));
            }
            mCourse.AddRange(aEventData.mCourse);
            foreach (CourseMark hazard in aEventData.mHazards)
            {
                AddHazard(CopyMark(hazard));
            }
        }

        /// <summary>
        /// Creates an event of a type starting at a local time, with its start and finish waiting
        /// to be laid at a default location.
        /// </summary>
        public EventData(EventData.EventType aEventType, DateTime aEventStart, TimeSpan aSpan, double aLat, double aLon)
        {
            mWind = new WindData(this);
            StartLocalTime = aEventStart;
            Span = aSpan;
            TrimMinutesPriorStart = 5;
            TrimMinutesAfterFinish = 5;
            StartAnalysisMode = StartMode.Normal;
            HandicapMode = Settings.HandicapMode;
            YachtClass = string.Empty;
            DefaultLat = aLat;
            DefaultLon = aLon;
            ChangeEventType(aEventType);
            if (aEventType == EventType.Rally)
            {
                // A rally starts, and until its finish is moved finishes, at the given position.
                Start.IsLaid = true;
                Finish.IsLaid = true;
            }
        }

        /// <summary>
        /// Adds a rally turn at the end of the course, aMeter meters on true bearing aBearing from the
        /// last turn (or the start).
        /// </summary>
        public CourseMark AddTurnByOffset(double aMeter, double aBearing)
        {
            CourseMark last = Start;
            foreach (string name in mCourse)
            {
                CourseMark mark = GetMark(name);
                if (!(mark is GateMark))
                {
                    last = mark;
                }
            }
            return AddTurn(mCourse.Count, last, aMeter, aBearing);
        }

        /// <summary>
        /// UTC times of the starts after the first; null for a race with one start.
        /// </summary>
        public DateTime[] AdditionalStartTimes { get; set; }

        /// <summary>
        /// Changes the kind of event; the start and finish become lines for a race and single marks
        /// for a rally, the course stays.
        /// </summary>
        public void ChangeEventType(EventData.EventType aEventType)
        {
            mType = aEventType;
            bool rally = aEventType == EventType.Rally;
            CourseMark start = GetMark(rally ? "Start Boat" : "Start");
            CourseMark finish = GetMark(rally ? "Finish Boat" : "Finish");
            mMarks.RemoveAll(m => m.IsStart || m.IsFinish);
            if (rally)
            {
                AddMark(StartFinishMark("Start", CourseMark.MarkType.Start, start, "Green"), 0);
                AddMark(StartFinishMark("Finish", CourseMark.MarkType.Finish, finish, "Red"));
            }
            else
            {
                AddMark(StartFinishMark("Start Boat", CourseMark.MarkType.StartBoat, start, "Green"), 0);
                AddMark(StartFinishMark("Start Pin", CourseMark.MarkType.StartPin, null, "Green"), 1);
                AddMark(StartFinishMark("Finish Boat", CourseMark.MarkType.FinishBoat, finish, "Red"));
                AddMark(StartFinishMark("Finish Pin", CourseMark.MarkType.FinishPin, null, "Red"));
            }
        }

        /// <summary>
        /// Names of the course's marks and gates in rounding order, without the start and finish.
        /// </summary>
        public List<string> Course
        {
            get { return mCourse; }
        }

        /// <summary>
        /// Bounds of the laid marks and hazards, or of the default location when none is laid.
        /// </summary>
        public TrackBounds CourseBounds
        {
            get
            {
                TrackBounds bounds = new TrackBounds();
                bounds.Initialize();
                foreach (CourseMark mark in ListMarks().FindAll(m => m.IsLaid).Concat(mHazards))
                {
                    bounds.AddLatLon(mark.Lat, mark.Lon);
                }
                if (bounds.IsEmpty)
                {
                    bounds.AddLatLon(DefaultLat, DefaultLon);
                }
                return bounds;
            }
        }

        /// <summary>
        /// Notes of a leg, made on first use.
        /// </summary>
        public Notes CourseNotes(int aLeg)
        {
            Notes notes;
            if (!mCourseNotes.TryGetValue(aLeg, out notes))
            {
                notes = new Notes();
                mCourseNotes[aLeg] = notes;
            }
            return notes;
        }

        /// <summary>
        /// Latitude the event is shown at while nothing is laid or loaded.
        /// </summary>
        public double DefaultLat { get; private set; }

        /// <summary>
        /// Longitude the event is shown at while nothing is laid or loaded.
        /// </summary>
        public double DefaultLon { get; private set; }

        /// <summary>
        /// Removes a hazard.
        /// </summary>
        public void DeleteHazard(CourseMark aMark)
        {
            mHazards.Remove(aMark);
        }

        /// <summary>
        /// Removes every hazard.
        /// </summary>
        public void DeleteHazards()
        {
            mHazards.Clear();
        }

        /// <summary>
        /// Takes a mark out of the course; false for the start, the finish or a mark not on it.
        /// </summary>
        public bool DeleteMark(CourseMark aMark)
        {
            if (aMark == null || aMark.IsStart || aMark.IsFinish || !mCourse.Remove(aMark.Name))
            {
                return false;
            }
            if (!mCourse.Contains(aMark.Name))
            {
                mMarks.Remove(aMark);
            }
            return true;
        }

        /// <summary>
        /// Distance in meters along the course from the end of a leg to the finish: leg 0 ends at
        /// the start, leg n at the n-th course mark, the last leg at the finish.
        /// </summary>
        public double DistanceToFinishFromEndOfLeg(int aLeg, Track aTrack)
        {
            List<LatLon> route = new List<LatLon>();
            route.Add(StartLocation);
            foreach (string name in mCourse)
            {
                CourseMark mark = GetMark(name);
                route.Add(new LatLon(mark.Lat, mark.Lon));
            }
            route.Add(FinishLocation);
            double distance = 0;
            for (int i = Math.Max(aLeg, 0); i < route.Count - 1; ++i)
            {
                distance += TtMath.ComputeDistance(route[i].lat, route[i].lon, route[i + 1].lat, route[i + 1].lon);
            }
            return distance;
        }

        /// <summary>
        /// Notes on the whole event.
        /// </summary>
        public Notes EventNotes
        {
            get { return mEventNotes; }
        }

        /// <summary>
        /// The rounding mark before a mark, gates passed over; the start when there is none.
        /// </summary>
        public CourseMark FindPreviousRoundingMark(CourseMark aMark)
        {
            CourseMark previous = PreviousMark(aMark);
            while (previous != null && previous is GateMark)
            {
                previous = PreviousMark(previous);
            }
            return previous ?? Start;
        }

        /// <summary>
        /// The finish: the rally's finish mark (its start when it finishes at the start), or a
        /// race's finish boat.
        /// </summary>
        public CourseMark Finish
        {
            get { return FinishAtStart ? Start : GetMark("Finish") ?? FinishBoat; }
        }

        /// <summary>
        /// True when the race finishes across its start line.
        /// </summary>
        public bool FinishAtStart { get; set; }

        /// <summary>
        /// Committee boat end of the finish line; the start boat when the race finishes at the
        /// start, the finish mark of a rally.
        /// </summary>
        public CourseMark FinishBoat
        {
            get { return FinishAtStart ? StartBoat : MarkOfType(CourseMark.MarkType.FinishBoat) ?? MarkOfType(CourseMark.MarkType.Finish); }
        }

        /// <summary>
        /// True when both ends of the finish line are laid.
        /// </summary>
        public bool FinishLineLaid
        {
            get { return FinishBoat.IsLaid && FinishPin.IsLaid; }
        }

        /// <summary>
        /// Middle of the finish line.
        /// </summary>
        public LatLon FinishLocation
        {
            get { return new LatLon((FinishBoat.Lat + FinishPin.Lat) / 2, (FinishBoat.Lon + FinishPin.Lon) / 2); }
        }

        /// <summary>
        /// Pin end of the finish line; the start pin when the race finishes at the start, the
        /// finish mark of a rally.
        /// </summary>
        public CourseMark FinishPin
        {
            get { return FinishAtStart ? StartPin : MarkOfType(CourseMark.MarkType.FinishPin) ?? MarkOfType(CourseMark.MarkType.Finish); }
        }

        /// <summary>
        /// UTC time from which the finish line is in use, where the race finishes on a line laid
        /// after the start; the start time when it is not set.
        /// </summary>
        public DateTime FinishTimeOnStation
        {
            get { return mFinishOnStationUtc ?? StartTime; }
            set { mFinishOnStationUtc = value == StartTime ? (DateTime?)null : value; }
        }

        /// <summary>
        /// Name of the event's folder: the start day prefix and the race name, e.g. "Sat7 Heat 1".
        /// </summary>
        public string FullNameContext
        {
            get { return mPrefix.Length == 0 ? NameContext : mPrefix + " " + NameContext; }
        }

        /// <summary>
        /// The course as text: the mark names separated by spaces.
        /// </summary>
        public string GetCourse()
        {
            return string.Join(" ", mCourse);
        }

        /// <summary>
        /// The hazard of a name, or null.
        /// </summary>
        public CourseMark GetHazard(string aHazardName)
        {
            return mHazards.Find(h => h.Name == aHazardName);
        }

        /// <summary>
        /// The mark or gate of a name, or the end of a gate of that name; null when there is none.
        /// </summary>
        public CourseMark GetMark(string aMarkId)
        {
            foreach (CourseMark mark in mMarks)
            {
                if (mark.Name == aMarkId)
                {
                    return mark;
                }
                GateMark gate = mark as GateMark;
                if (gate != null && (gate.GateA.Name == aMarkId || gate.GateB.Name == aMarkId))
                {
                    return gate.GateA.Name == aMarkId ? gate.GateA : gate.GateB;
                }
            }
            return null;
        }

        /// <summary>
        /// The course mark at a place of the course, or null outside it.
        /// </summary>
        public CourseMark GetMarkByIndex(int aIndex)
        {
            return aIndex >= 0 && aIndex < mCourse.Count ? GetMark(mCourse[aIndex]) : null;
        }

        /// <summary>
        /// The mark that ends leg aLeg + 1 of a track: the start boat before the course, the course
        /// marks, then the finish boat; a variable laps race goes round its course again.
        /// </summary>
        public CourseMark GetMarkByLeg(Track aTrack, int aLeg)
        {
            if (aLeg < 0)
            {
                return StartBoat;
            }
            if (aLeg == mCourse.Count)
            {
                return FinishBoat;
            }
            if (mType == EventType.VariableLaps && mCourse.Count > 0 && aTrack != null && aLeg < aTrack.Legs.Count - 2)
            {
                return GetMarkByIndex(aLeg % mCourse.Count);
            }
            return GetMarkByIndex(aLeg);
        }

        /// <summary>
        /// Course type the handicap numbers are taken for.
        /// </summary>
        public EventData.CourseType HandicapCourseType { get; set; }

        /// <summary>
        /// Handicap system of the race.
        /// </summary>
        public Settings.Handicap HandicapMode { get; set; }

        /// <summary>
        /// Inserts a rally gate across the leg that starts at aInsertBefore (the start or a turn; for
        /// a gate or the finish, the turn before it), aGateOffset meters along the leg, centred on
        /// the course line and aDefaultGateLengthMeter long. It follows the leg's gates that lie
        /// nearer the leg start.
        /// </summary>
        public GateMark InsertGate(CourseMark aInsertBefore, double aGateOffset, double aDefaultGateLengthMeter)
        {
            CourseMark legStart = aInsertBefore is GateMark || aInsertBefore.IsFinish ? PreviousMark(aInsertBefore) : aInsertBefore;
            CourseMark legEnd = NextMark(legStart);
            double legLength = TtMath.ComputeDistance(legStart.Lat, legStart.Lon, legEnd.Lat, legEnd.Lon);
            double offset = Math.Max(0, Math.Min(aGateOffset, legLength));
            double bearing = TtMath.ComputeAngle(legStart.Lat, legStart.Lon, legEnd.Lat, legEnd.Lon);
            // A lies half a length to the left of the course line, B a length from A to the right.
            double centreLat, centreLon, aLat, aLon, bLat, bLon;
            TtMath.ComputeLatLonPrecise(legStart.Lat, legStart.Lon, offset, bearing, out centreLat, out centreLon);
            TtMath.ComputeLatLonPrecise(centreLat, centreLon, aDefaultGateLengthMeter / 2, TtMath.AddAngles(bearing, -90), out aLat, out aLon);
            TtMath.ComputeLatLon(aLat, aLon, aDefaultGateLengthMeter, TtMath.AddAngles(bearing, 90), out bLat, out bLon);
            string number = "G" + NewMarkNumber("G");
            GateMark gate = new GateMark(number + "a-" + number + "b",
                new CourseMark(DateTime.UtcNow, number + "a", aLat, aLon, "Orange", CourseMark.MarkType.Rounding),
                new CourseMark(DateTime.UtcNow, number + "b", bLat, bLon, "Orange", CourseMark.MarkType.Rounding));
            int index = mCourse.IndexOf(legStart.Name) + 1;
            while (index < mCourse.Count && GetMark(mCourse[index]) is GateMark &&
                TtMath.ComputeDistance(legStart.Lat, legStart.Lon, GetMark(mCourse[index]).Lat, GetMark(mCourse[index]).Lon) <= offset)
            {
                ++index;
            }
            mCourse.Insert(index, gate.Name);
            AddMark(gate, mMarks.FindLastIndex(m => !m.IsFinish) + 1);
            IsChanged = true;
            return gate;
        }

        /// <summary>
        /// Inserts a rally turn after the mark (the start, a turn or a gate), aMeter meters on true
        /// bearing aBearing from that mark (for a gate, from the turn before it).
        /// </summary>
        public CourseMark InsertTurnByOffset(CourseMark aMark, double aMeter, double aBearing)
        {
            return AddTurn(mCourse.IndexOf(aMark.Name) + 1, aMark is GateMark ? PreviousMark(aMark) : aMark, aMeter, aBearing);
        }

        /// <summary>
        /// True when the event changed since it was read or saved.
        /// </summary>
        public bool IsChanged { get; set; }

        /// <summary>
        /// True when every mark of the course, start and finish included, is laid.
        /// </summary>
        public bool IsComplete
        {
            get { return ListMarks().TrueForAll(m => m.IsLaid); }
        }

        /// <summary>
        /// True when the finish line comes into use at a time after the start.
        /// </summary>
        public bool IsSetFinishTimeOnStation
        {
            get { return mFinishOnStationUtc.HasValue; }
        }

        /// <summary>
        /// The hazards.
        /// </summary>
        public List<CourseMark> ListHazards()
        {
            return new List<CourseMark>(mHazards);
        }

        /// <summary>
        /// The marks in course order: start, each course mark or gate once, finish; the finish is
        /// left out when the race finishes at the start.
        /// </summary>
        public List<CourseMark> ListMarks()
        {
            List<CourseMark> marks = mMarks.FindAll(m => m.IsStart);
            foreach (string name in mCourse)
            {
                CourseMark mark = mMarks.Find(m => m.Name == name);
                if (mark != null && !marks.Contains(mark))
                {
                    marks.Add(mark);
                }
            }
            if (!FinishAtStart)
            {
                marks.AddRange(mMarks.FindAll(m => m.IsFinish));
            }
            return marks;
        }

        /// <summary>
        /// True when a raw track's time overlaps the race, its lead-in and its tail included.
        /// </summary>
        public bool MatchCandidateRawTrack(RawTrack aRawTrack)
        {
            DateTime from = StartLocalTime - TimeSpan.FromMinutes(TrimMinutesPriorStart);
            DateTime to = FinishLocalTime + TimeSpan.FromMinutes(TrimMinutesAfterFinish);
            return aRawTrack.FirstTime <= to && aRawTrack.FirstTime + aRawTrack.Duration >= from;
        }

        /// <summary>
        /// Local time the race ends: its start plus Span. A rally runs on to the last scheduled
        /// boat's expected finish: its start in the schedule plus its time for the course.
        /// </summary>
        public DateTime FinishLocalTime
        {
            get
            {
                DateTime finish = StartLocalTime + Span;
                for (int ii = 0; mType == EventType.Rally && Finish != null && ii < RallySchedule.Count; ii++)
                {
                    RallySchedule.BoatData boat = RallySchedule[ii];
                    DateTime boatFinish = StartLocalTime.AddSeconds(boat.StartOffset)
                        + (boat.SpeedKnots > 0 ? RallyResults.GetExpectedTime(Finish, TtMath.SpeedKmh(boat.SpeedKnots)) : TimeSpan.Zero);
                    if (boatFinish > finish) finish = boatFinish;
                }
                return finish;
            }
        }

        /// <summary>
        /// Month folder of the event in the library.
        /// </summary>
        public string MonthContext { get; private set; }

        /// <summary>
        /// Name of the race, without the start day prefix of its folder.
        /// </summary>
        public string NameContext { get; set; }

        /// <summary>
        /// A name for the next race after the event folder name given: a trailing number goes up
        /// by one ("Sat7 Heat 2" gives "Sat7 Heat 3"), otherwise " 2" is added.
        /// </summary>
        public static string NextEventName(string aEventPath)
        {
            Match match = Regex.Match(aEventPath, @"^(.*?)(\d+)$");
            if (match.Success && match.Groups[1].Value.EndsWith(" "))
            {
                return match.Groups[1].Value + (long.Parse(match.Groups[2].Value) + 1);
            }
            return aEventPath + " 2";
        }

        /// <summary>
        /// The turn (or the finish) after a mark on the way from start to finish, or null.
        /// </summary>
        public CourseMark NextMark(CourseMark aMark)
        {
            // Gates lie across legs, so the next mark is the next turn (or the finish).
            List<CourseMark> route = Route();
            int index = route.IndexOf(aMark);
            for (int i = index + 1; index >= 0 && i < route.Count; ++i)
            {
                if (!(route[i] is GateMark))
                {
                    return route[i];
                }
            }
            return null;
        }

        /// <summary>
        /// Number of starts; more than one when there are additional start times.
        /// </summary>
        public int NumStarts
        {
            get { return AdditionalStartTimes == null ? 1 : AdditionalStartTimes.Length + 1; }
            set
            {
                // New starts follow the last one at five minute intervals.
                List<DateTime> starts = new List<DateTime>(AdditionalStartTimes ?? new DateTime[0]);
                while (starts.Count > value - 1 && starts.Count > 0)
                {
                    starts.RemoveAt(starts.Count - 1);
                }
                while (starts.Count < value - 1)
                {
                    starts.Add((starts.Count == 0 ? StartTime : starts[starts.Count - 1]) + TimeSpan.FromMinutes(5));
                }
                AdditionalStartTimes = starts.ToArray();
            }
        }

        /// <summary>
        /// The gate just before this one on the same leg, or null.
        /// </summary>
        public GateMark PreviousGateMark(GateMark aGate)
        {
            int index = mCourse.IndexOf(aGate.Name) - 1;
            return index >= 0 ? GetMark(mCourse[index]) as GateMark : null;
        }

        /// <summary>
        /// The turn (or the start) before a mark on the way from start to finish, or null.
        /// </summary>
        public CourseMark PreviousMark(CourseMark aMark)
        {
            // Gates lie across legs, so the previous mark is the previous turn (or the start).
            List<CourseMark> route = Route();
            for (int i = route.IndexOf(aMark) - 1; i >= 0; --i)
            {
                if (!(route[i] is GateMark))
                {
                    return route[i];
                }
            }
            return null;
        }

        /// <summary>
        /// The rally scoring of this event.
        /// </summary>
        public RallyResults RallyResults
        {
            get { return mRallyResults ?? (mRallyResults = new RallyResults(this)); }
        }

        /// <summary>
        /// The rally start list (empty until the schedule is edited); null for other events.
        /// </summary>
        public RallySchedule RallySchedule
        {
            get { return mRallySchedule ?? (mRallySchedule = mType == EventType.Rally ? new RallySchedule(null) : null); }
            set { mRallySchedule = value; }
        }

        /// <summary>
        /// True when the auto replay turns the plot to the first leg.
        /// </summary>
        public bool RotateAutoReplay { get; set; }

        /// <summary>
        /// Places the event in the library under a race name or a full folder name: the year and
        /// month come from the start time, and a name that begins with the start day prefix keeps it.
        /// </summary>
        public void SetContext(string aEventName)
        {
            DateTime start = StartLocalTime;
            string prefix = TrackLibrary.EventPrefix(start);
            if (aEventName.StartsWith(prefix + " "))
            {
                aEventName = aEventName.Substring(prefix.Length + 1);
            }
            SetContext(start.ToString("yyyy"), start.ToString("MMM"), prefix + " " + aEventName);
        }

        /// <summary>
        /// Places the event in the library folder of a year, month and event folder name.
        /// </summary>
        public void SetContext(string aYear, string aMonth, string aEventName)
        {
            YearContext = aYear;
            MonthContext = aMonth;
            int at = aEventName.IndexOf(' ');
            mPrefix = at < 0 ? string.Empty : aEventName.Substring(0, at);
            NameContext = at < 0 ? aEventName : aEventName.Substring(at + 1);
        }

        /// <summary>
        /// Sets the course from text: mark names separated by spaces, "A-B" for a gate. A new mark
        /// named like a landmark is laid on it; others wait to be laid at the default location.
        /// </summary>
        public void SetCourse(string aCourse, SavedLandMarks aLandMarks)
        {
            mCourse.Clear();
            mCourse.AddRange(aCourse.Split(new char[] { ' ', '\t', ',' }, StringSplitOptions.RemoveEmptyEntries));
            foreach (string name in mCourse)
            {
                if (mMarks.Exists(m => m.Name == name))
                {
                    continue;
                }
                if (GateMark.IsGateMark(name))
                {
                    string[] ends = name.Split(new char[] { '-' }, 2);
                    AddMark(new GateMark(name, NewMark(ends[0], aLandMarks), NewMark(ends[1], aLandMarks)), mMarks.FindLastIndex(m => !m.IsFinish) + 1);
                }
                else
                {
                    AddMark(NewMark(name, aLandMarks), mMarks.FindLastIndex(m => !m.IsFinish) + 1);
                }
            }
            mMarks.RemoveAll(m => !m.IsStart && !m.IsFinish && !mCourse.Contains(m.Name));
        }

        /// <summary>
        /// Sets where the event is shown while nothing is laid or loaded; the marks still waiting
        /// to be laid move there.
        /// </summary>
        public void SetDefaultLocation(double aCenterLat, double aCenterLon)
        {
            DefaultLat = aCenterLat;
            DefaultLon = aCenterLon;
            foreach (CourseMark mark in mMarks)
            {
                GateMark gate = mark as GateMark;
                foreach (CourseMark waiting in gate == null ? new[] { mark } : new[] { gate.GateA, gate.GateB })
                {
                    if (!waiting.IsLaid)
                    {
                        waiting.Place(aCenterLat, aCenterLon);
                    }
                }
            }
        }

        /// <summary>
        /// Lays a hazard of a name at a position, adding it when it is new.
        /// </summary>
        public CourseMark SetHazard(string aName, double aLat, double aLon, string aMarkColor)
        {
            CourseMark hazard = GetHazard(aName);
            if (hazard == null)
            {
                hazard = new CourseMark(DateTime.UtcNow, aName, aLat, aLon, aMarkColor, CourseMark.MarkType.Hazard);
                AddHazard(hazard);
            }
            else
            {
                hazard.MarkColor = aMarkColor;
                hazard.Lay(aLat, aLon);
            }
            return hazard;
        }

        /// <summary>
        /// Length of the race from its (first) start.
        /// </summary>
        public TimeSpan Span { get; set; }

        /// <summary>
        /// The start: the rally's start mark, or a race's start boat.
        /// </summary>
        public CourseMark Start
        {
            get { return GetMark("Start") ?? StartBoat; }
        }

        /// <summary>
        /// How the start of each boat is found.
        /// </summary>
        public EventData.StartMode StartAnalysisMode { get; set; }

        /// <summary>
        /// Committee boat end of the start line; the start mark of a rally.
        /// </summary>
        public CourseMark StartBoat
        {
            get { return MarkOfType(CourseMark.MarkType.StartBoat) ?? MarkOfType(CourseMark.MarkType.Start); }
        }

        /// <summary>
        /// True when both ends of the start line are laid.
        /// </summary>
        public bool StartLineLaid
        {
            get { return StartBoat.IsLaid && StartPin.IsLaid; }
        }

        /// <summary>
        /// Local time of the (first) start.
        /// </summary>
        public DateTime StartLocalTime
        {
            get { return mStartUtc.ToLocalTime(); }
            set { mStartUtc = value.ToUniversalTime(); }
        }

        /// <summary>
        /// Middle of the start line.
        /// </summary>
        public LatLon StartLocation
        {
            get { return new LatLon((StartBoat.Lat + StartPin.Lat) / 2, (StartBoat.Lon + StartPin.Lon) / 2); }
        }

        /// <summary>
        /// Pin end of the start line; the start mark of a rally.
        /// </summary>
        public CourseMark StartPin
        {
            get { return MarkOfType(CourseMark.MarkType.StartPin) ?? MarkOfType(CourseMark.MarkType.Start); }
        }

        /// <summary>
        /// UTC time of the (first) start.
        /// </summary>
        public DateTime StartTime
        {
            get { return mStartUtc; }
        }

        /// <summary>
        /// Minutes of track kept after the finish.
        /// </summary>
        public int TrimMinutesAfterFinish { get; set; }

        /// <summary>
        /// Minutes of track kept before the start.
        /// </summary>
        public int TrimMinutesPriorStart { get; set; }

        /// <summary>
        /// Kind of the event.
        /// </summary>
        public EventData.EventType Type
        {
            get { return mType; }
        }

        /// <summary>
        /// Publishing parameters of a race published to the cloud; null when it never was.
        /// </summary>
        public UploadRaceParms UploadParms { get; set; }

        /// <summary>
        /// Wind during the event.
        /// </summary>
        public WindData Wind
        {
            get { return mWind; }
        }

        /// <summary>
        /// Class of the yachts racing.
        /// </summary>
        public string YachtClass { get; set; }

        /// <summary>
        /// Year folder of the event in the library.
        /// </summary>
        public string YearContext { get; private set; }

        /// <summary>
        /// Raised when a mark or hazard of the event is laid or dragged.
        /// </summary>
        internal event CourseMark.CourseMarkMoved CourseMarkMovedEvent;

        /// <summary>
        /// Writes the event to its event data file.
        /// </summary>
        internal void Save(string aEventFile)
        {
            XElement root = new XElement("Event",
                new XAttribute("type", mType),
                new XAttribute("start", mStartUtc.ToString("o", mInvariant)),
                new XAttribute("span", Span.TotalMinutes.ToString("R", mInvariant)),
                new XAttribute("trimPriorStart", TrimMinutesPriorStart),
                new XAttribute("trimAfterFinish", TrimMinutesAfterFinish),
                new XAttribute("finishAtStart", FinishAtStart),
                new XAttribute("startMode", StartAnalysisMode),
                new XAttribute("handicap", HandicapMode),
                new XAttribute("courseType", HandicapCourseType),
                new XAttribute("yachtClass", YachtClass ?? string.Empty),
                new XAttribute("rotateAutoReplay", RotateAutoReplay),
                new XAttribute("defaultLat", DefaultLat.ToString("R", mInvariant)),
                new XAttribute("defaultLon", DefaultLon.ToString("R", mInvariant)),
                new XAttribute("windKmh", Wind.SpeedKmh.ToString("R", mInvariant)));
            if (mFinishOnStationUtc.HasValue)
            {
                root.Add(new XAttribute("finishOnStation", mFinishOnStationUtc.Value.ToString("o", mInvariant)));
            }
            if (AdditionalStartTimes != null)
            {
                XElement starts = new XElement("AdditionalStarts");
                foreach (DateTime start in AdditionalStartTimes)
                {
                    starts.Add(new XElement("Start", start.ToString("o", mInvariant)));
                }
                root.Add(starts);
            }
            root.Add(new XElement("Course", GetCourse()));
            if (UploadParms != null) root.Add(UploadParms.ToXml());
            foreach (WindData.WindEntry entry in Wind.ListWindEntries())
            {
                root.Add(new XElement("Wind",
                    new XAttribute("minutes", entry.TimeOffset.TotalMinutes.ToString("R", mInvariant)),
                    new XAttribute("bearing", entry.Bearing),
                    new XAttribute("kmh", entry.SpeedKmh)));
            }
            foreach (CourseMark mark in mMarks)
            {
                root.Add(MarkElement("Mark", mark));
            }
            foreach (CourseMark hazard in mHazards)
            {
                root.Add(MarkElement("Hazard", hazard));
            }
            if (mRallySchedule != null)
            {
                root.Add(mRallySchedule.ToXml());
            }
            root.Add(NotesElement(-1, mEventNotes));
            foreach (KeyValuePair<int, Notes> legNotes in mCourseNotes)
            {
                root.Add(NotesElement(legNotes.Key, legNotes.Value));
            }
            new XDocument(root).Save(aEventFile);
            IsChanged = false;
        }

        /// <summary>
        /// Reads the event from the root element of its event data file.
        /// </summary>
        private void Load(XElement aRoot)
        {
            mType = (EventType)Enum.Parse(typeof(EventType), (string)aRoot.Attribute("type"));
            mStartUtc = DateTime.Parse((string)aRoot.Attribute("start"), mInvariant, DateTimeStyles.RoundtripKind);
            Span = TimeSpan.FromMinutes(Number(aRoot, "span"));
            TrimMinutesPriorStart = (int)aRoot.Attribute("trimPriorStart");
            TrimMinutesAfterFinish = (int)aRoot.Attribute("trimAfterFinish");
            FinishAtStart = (bool)aRoot.Attribute("finishAtStart");
            StartAnalysisMode = (StartMode)Enum.Parse(typeof(StartMode), (string)aRoot.Attribute("startMode"));
            HandicapMode = (Settings.Handicap)Enum.Parse(typeof(Settings.Handicap), (string)aRoot.Attribute("handicap"));
            HandicapCourseType = (CourseType)Enum.Parse(typeof(CourseType), (string)aRoot.Attribute("courseType"));
            YachtClass = (string)aRoot.Attribute("yachtClass");
            RotateAutoReplay = (bool)aRoot.Attribute("rotateAutoReplay");
            DefaultLat = Number(aRoot, "defaultLat");
            DefaultLon = Number(aRoot, "defaultLon");
            Wind.SpeedKmh = Number(aRoot, "windKmh");
            if (aRoot.Attribute("finishOnStation") != null)
            {
                mFinishOnStationUtc = DateTime.Parse((string)aRoot.Attribute("finishOnStation"), mInvariant, DateTimeStyles.RoundtripKind);
            }
            UploadParms = UploadRaceParms.FromXml(aRoot.Element("UploadRaceParms"));
            XElement starts = aRoot.Element("AdditionalStarts");
            if (starts != null)
            {
                List<DateTime> times = new List<DateTime>();
                foreach (XElement start in starts.Elements("Start"))
                {
                    times.Add(DateTime.Parse(start.Value, mInvariant, DateTimeStyles.RoundtripKind));
                }
                AdditionalStartTimes = times.ToArray();
            }
            foreach (XElement mark in aRoot.Elements("Mark"))
            {
                AddMark(ReadMark(mark));
            }
            foreach (XElement hazard in aRoot.Elements("Hazard"))
            {
                AddHazard(ReadMark(hazard));
            }
            if (aRoot.Element("RallySchedule") != null)
            {
                mRallySchedule = RallySchedule.FromXml(aRoot.Element("RallySchedule"));
            }
            mCourse.AddRange(((string)aRoot.Element("Course") ?? string.Empty).Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries));
            foreach (XElement wind in aRoot.Elements("Wind"))
            {
                Wind.SetWind(mStartUtc + TimeSpan.FromMinutes(Number(wind, "minutes")), (int)wind.Attribute("bearing"), (int)wind.Attribute("kmh"));
            }
            foreach (XElement notes in aRoot.Elements("Notes"))
            {
                int leg = (int)notes.Attribute("leg");
                Notes target = leg < 0 ? mEventNotes : CourseNotes(leg);
                foreach (XElement note in notes.Elements("Note"))
                {
                    target.Add((string)note.Attribute("author"), note.Value);
                }
            }
        }

        /// <summary>
        /// The element of a mark, of a gate with its two ends, or of a hazard.
        /// </summary>
        private static XElement MarkElement(string aTag, CourseMark aMark)
        {
            XElement element = new XElement(aTag,
                new XAttribute("name", aMark.Name),
                new XAttribute("type", aMark.Type),
                new XAttribute("color", aMark.MarkColor ?? string.Empty));
            if (aMark.RallyRules.Length > 0)
            {
                element.Add(new XAttribute("rallyRules", string.Join(",", aMark.RallyRules.Select(r => r.Type.ToString()))));
            }
            GateMark gate = aMark as GateMark;
            if (gate != null)
            {
                element.Add(MarkElement("End", gate.GateA), MarkElement("End", gate.GateB));
                return element;
            }
            element.Add(new XAttribute("lat", aMark.Lat.ToString("R", mInvariant)),
                new XAttribute("lon", aMark.Lon.ToString("R", mInvariant)),
                new XAttribute("laid", aMark.IsLaid),
                new XAttribute("utc", aMark.LaidUtc.ToString("o", mInvariant)));
            foreach (KeyValuePair<DateTime, LatLon> drag in aMark.DragPositions)
            {
                element.Add(new XElement("Drag",
                    new XAttribute("utc", drag.Key.ToString("o", mInvariant)),
                    new XAttribute("lat", drag.Value.lat.ToString("R", mInvariant)),
                    new XAttribute("lon", drag.Value.lon.ToString("R", mInvariant))));
            }
            return element;
        }

        /// <summary>
        /// A mark, gate or hazard read back from its element.
        /// </summary>
        private static CourseMark ReadMark(XElement aElement)
        {
            string name = (string)aElement.Attribute("name");
            CourseMark.MarkType type = (CourseMark.MarkType)Enum.Parse(typeof(CourseMark.MarkType), (string)aElement.Attribute("type"));
            List<XElement> ends = new List<XElement>(aElement.Elements("End"));
            if (ends.Count == 2)
            {
                GateMark gate = new GateMark(name, ReadMark(ends[0]), ReadMark(ends[1]));
                gate.Type = type;
                gate.RallyRules = ReadRallyRules(aElement);
                return gate;
            }
            CourseMark mark = new CourseMark(DateTime.Parse((string)aElement.Attribute("utc"), mInvariant, DateTimeStyles.RoundtripKind),
                name, Number(aElement, "lat"), Number(aElement, "lon"), (string)aElement.Attribute("color"), type);
            mark.IsLaid = (bool)aElement.Attribute("laid");
            mark.RallyRules = ReadRallyRules(aElement);
            foreach (XElement drag in aElement.Elements("Drag"))
            {
                mark.Drag(DateTime.Parse((string)drag.Attribute("utc"), mInvariant, DateTimeStyles.RoundtripKind), Number(drag, "lat"), Number(drag, "lon"));
            }
            return mark;
        }

        /// <summary>
        /// The rally rules of a mark element; none when it names none.
        /// </summary>
        private static RallyRule[] ReadRallyRules(XElement aElement)
        {
            string rules = (string)aElement.Attribute("rallyRules");
            if (string.IsNullOrEmpty(rules))
            {
                return new RallyRule[0];
            }
            return rules.Split(',').Select(r => new RallyRule((RallyRule.RuleType)Enum.Parse(typeof(RallyRule.RuleType), r))).ToArray();
        }

        /// <summary>
        /// The element of the notes of the event (leg -1) or of a leg.
        /// </summary>
        private static XElement NotesElement(int aLeg, Notes aNotes)
        {
            XElement element = new XElement("Notes", new XAttribute("leg", aLeg));
            foreach (Note note in aNotes.List)
            {
                if (note.Text.Length > 0)
                {
                    element.Add(new XElement("Note", new XAttribute("author", note.Author), note.Text));
                }
            }
            return element;
        }

        /// <summary>
        /// A number attribute written in the invariant culture.
        /// </summary>
        private static double Number(XElement aElement, string aName)
        {
            return double.Parse((string)aElement.Attribute(aName), mInvariant);
        }

        /// <summary>
        /// A copy of a mark, or of a gate with its ends.
        /// </summary>
        private static CourseMark CopyMark(CourseMark aMark)
        {
            GateMark gate = aMark as GateMark;
            if (gate != null)
            {
                GateMark copy = new GateMark(gate.Name, CopyMark(gate.GateA), CopyMark(gate.GateB));
                copy.Type = gate.Type;
                return copy;
            }
            CourseMark mark = new CourseMark(aMark.LaidUtc, aMark.Name, aMark.Lat, aMark.Lon, aMark.MarkColor, aMark.Type);
            mark.IsLaid = aMark.IsLaid;
            return mark;
        }

        /// <summary>
        /// A new course mark of a name: laid on the landmark of that name, or waiting to be laid at
        /// the default location.
        /// </summary>
        private CourseMark NewMark(string aName, SavedLandMarks aLandMarks)
        {
            ILandMark landMark = aLandMarks == null ? null : aLandMarks.SortedLandmarks.Find(l => l.Name == aName);
            if (landMark != null)
            {
                return new CourseMark(DateTime.UtcNow, aName, landMark.Lat, landMark.Lon, "Orange", CourseMark.MarkType.Rounding);
            }
            CourseMark mark = new CourseMark(DateTime.UtcNow, aName, DefaultLat, DefaultLon, "Orange", CourseMark.MarkType.Rounding);
            mark.IsLaid = false;
            return mark;
        }

        /// <summary>
        /// A start or finish mark of a name and kind, at the place of a former one or waiting to be
        /// laid at the default location.
        /// </summary>
        private CourseMark StartFinishMark(string aName, CourseMark.MarkType aType, CourseMark aFormer, string aColor)
        {
            CourseMark mark = new CourseMark(DateTime.UtcNow, aName, DefaultLat, DefaultLon, aColor, aType);
            mark.IsLaid = false;
            if (aFormer != null)
            {
                mark.Place(aFormer.Lat, aFormer.Lon);
                mark.IsLaid = aFormer.IsLaid;
            }
            return mark;
        }

        // Adds a rally turn, named T and the next free number, at course index aIndex, aMeter
        // meters on true bearing aBearing from aFrom.
        private CourseMark AddTurn(int aIndex, CourseMark aFrom, double aMeter, double aBearing)
        {
            CourseMark turn = new CourseMark(DateTime.UtcNow, "T" + NewMarkNumber("T"), aFrom.Lat, aFrom.Lon, "Orange", CourseMark.MarkType.Turn);
            turn.Lay(aFrom.Lat, aFrom.Lon, aMeter, aBearing);
            mCourse.Insert(aIndex, turn.Name);
            AddMark(turn, mMarks.FindLastIndex(m => !m.IsFinish) + 1);
            IsChanged = true;
            return turn;
        }

        // One more than the highest number of the marks named aPrefix and a number.
        private int NewMarkNumber(string aPrefix)
        {
            int highest = 0;
            foreach (string name in mCourse)
            {
                Match match = Regex.Match(name, "^" + aPrefix + @"(\d+)");
                if (match.Success)
                {
                    highest = Math.Max(highest, int.Parse(match.Groups[1].Value));
                }
            }
            return highest + 1;
        }

        /// <summary>
        /// The first mark of a kind, or null.
        /// </summary>
        private CourseMark MarkOfType(CourseMark.MarkType aType)
        {
            return mMarks.Find(m => m.Type == aType);
        }

        /// <summary>
        /// The marks from start to finish, each course entry in its place.
        /// </summary>
        private List<CourseMark> Route()
        {
            List<CourseMark> route = new List<CourseMark>();
            route.Add(Start);
            foreach (string name in mCourse)
            {
                route.Add(GetMark(name));
            }
            route.Add(Finish);
            return route;
        }

        /// <summary>
        /// Adds a mark at the end, or before a place of the mark list, and listens to its moves.
        /// </summary>
        private void AddMark(CourseMark aMark, int aIndex = -1)
        {
            mMarks.Insert(aIndex < 0 ? mMarks.Count : aIndex, aMark);
            aMark.CourseMarkDraggedEvent += HandleMarkMoved;
        }

        /// <summary>
        /// Adds a hazard and listens to its moves.
        /// </summary>
        private void AddHazard(CourseMark aHazard)
        {
            mHazards.Add(aHazard);
            aHazard.CourseMarkDraggedEvent += HandleMarkMoved;
        }

        /// <summary>
        /// Passes a move of one of the event's marks on.
        /// </summary>
        private void HandleMarkMoved(CourseMark aMark, double aOldLat, double aOldLon)
        {
            IsChanged = true;
            if (CourseMarkMovedEvent != null)
            {
                CourseMarkMovedEvent(aMark, aOldLat, aOldLon);
            }
        }

        /// <summary>
        /// Course type for the handicap numbers, as the Race Editor's combo lists them.
        /// </summary>
        public enum CourseType
        {
            /// <summary>Inshore: windward/leeward.</summary>
            Inshore,
            /// <summary>Offshore: coastal/long.</summary>
            Offshore,
        }

        /// <summary>
        /// Kind of event. The files name some kinds several ways; such spellings share a value:
        /// a yacht race (YachtRace, Regatta), a variable laps race (VariableLaps, Laps), a
        /// multi-purpose race without wind (GeneralRace, RegattaRace, Race), a navigation rally
        /// (Rally, NavRally, NAV_RALLY, Voyage, LogRallyRace, RC) and no event at all (None, Other).
        /// </summary>
        public enum EventType
        {
            /// <summary>No event.</summary>
            None = 0,
            /// <summary>No event, as the stats strip names it.</summary>
            Other = None,
            /// <summary>A yacht race round marks.</summary>
            YachtRace = 1,
            /// <summary>A yacht race, as the stats strip names it.</summary>
            Regatta = YachtRace,
            /// <summary>A race of laps of one course.</summary>
            VariableLaps = 2,
            /// <summary>A laps race, as the title names it.</summary>
            Laps = VariableLaps,
            /// <summary>A multi-purpose race, where wind plays no part.</summary>
            GeneralRace = 3,
            /// <summary>A multi-purpose race, as the stats strip names it.</summary>
            RegattaRace = GeneralRace,
            /// <summary>A multi-purpose race, as the compass names it.</summary>
            Race = GeneralRace,
            /// <summary>A navigation rally.</summary>
            Rally = 4,
            /// <summary>A navigation rally, as the Race Editor names it.</summary>
            NavRally = Rally,
            /// <summary>A navigation rally, as the new race dialog names it.</summary>
            NAV_RALLY = Rally,
            /// <summary>A navigation rally, as the main window names it.</summary>
            Voyage = Rally,
            /// <summary>A navigation rally, as the stats strip names it.</summary>
            LogRallyRace = Rally,
            /// <summary>A navigation rally, as the plot text combo names it.</summary>
            RC = Rally,
            /// <summary>A match race of two boats.</summary>
            Match = 5,
            /// <summary>A coaching session, exported without a record limit.</summary>
            Coaching = 6,
            /// <summary>A tacking duel.</summary>
            Sailing = 7,
            /// <summary>A race whose legs come from the track itself.</summary>
            WindyWayfarer = 8,
        }

        /// <summary>
        /// How the start of each boat is found.
        /// </summary>
        public enum StartMode
        {
            /// <summary>Each boat starts when it crosses the line, at any time.</summary>
            Free,
            /// <summary>Boats start at the start time.</summary>
            Normal,
            /// <summary>Starts of the boats the user picked are analysed.</summary>
            AnalyzeUserSelected,
            /// <summary>A pre-start is simulated.</summary>
            SimulatedPreStart,
            /// <summary>Every detected start is analysed.</summary>
            AnalyzeAllDetected,
        }
    }
}
