using System;
using System.Collections.Generic;
using SelnoRa.Framework;

namespace SelnoRa.Model
{
    /// <summary>
    /// A mark of a course: its name, kind, colour and position. A mark is laid once its position
    /// has been set; it may also carry drag positions, where the mark was moved during the race.
    /// </summary>
    public class CourseMark
    {
        private double mLat;
        private double mLon;
        private SortedList<DateTime, LatLon> mDragPositions = new SortedList<DateTime, LatLon>();

        /// <summary>
        /// Creates a mark laid at a position, stamped with the time of laying.
        /// </summary>
        public CourseMark(DateTime aLaidUtc, string aName, double aLat, double aLon, string aColor, CourseMark.MarkType aType)
        {
            LaidUtc = aLaidUtc;
            Name = aName;
            mLat = aLat;
            mLon = aLon;
            MarkColor = aColor;
            Type = aType;
            IsLaid = true;
            RallyRules = new RallyRule[0];
        }

        /// <summary>
        /// Forgets the drag positions.
        /// </summary>
        public void ClearDragPositions()
        {
            mDragPositions.Clear();
        }

        /// <summary>
        /// Raised when the mark is laid or dragged, with the position it had before.
        /// </summary>
        public event Action<CourseMark, double, double> CourseMarkDraggedEvent;

        /// <summary>
        /// Records that the mark was moved to a position at the given UTC time.
        /// </summary>
        public void Drag(DateTime aUtc, double aLat, double aLon)
        {
            mDragPositions[aUtc] = new LatLon(aLat, aLon);
            RaiseDragged(Lat, Lon);
        }

        /// <summary>
        /// The drag positions as offsets in degrees from the laid position, in time order; null
        /// when the mark has none.
        /// </summary>
        public List<LatLon> GetPositionOffsets()
        {
            if (mDragPositions.Count == 0)
            {
                return null;
            }
            List<LatLon> offsets = new List<LatLon>();
            foreach (LatLon position in mDragPositions.Values)
            {
                offsets.Add(new LatLon(position.lat - Lat, position.lon - Lon));
            }
            return offsets;
        }

        /// <summary>
        /// The drag positions in time order; null when the mark has none.
        /// </summary>
        public LatLon[] GetPositions()
        {
            if (mDragPositions.Count == 0)
            {
                return null;
            }
            LatLon[] positions = new LatLon[mDragPositions.Count];
            mDragPositions.Values.CopyTo(positions, 0);
            return positions;
        }

        /// <summary>
        /// True for the finish or its line ends.
        /// </summary>
        public bool IsFinish
        {
            get { return Type == MarkType.Finish || Type == MarkType.FinishBoat || Type == MarkType.FinishPin || Type == MarkType.End; }
        }

        /// <summary>
        /// True once the mark's position has been set.
        /// </summary>
        public virtual bool IsLaid { get; internal set; }

        /// <summary>
        /// True for the start or its line ends.
        /// </summary>
        public bool IsStart
        {
            get { return Type == MarkType.Start || Type == MarkType.StartBoat || Type == MarkType.StartPin; }
        }

        /// <summary>
        /// Latitude in degrees.
        /// </summary>
        public virtual double Lat
        {
            get { return mLat; }
        }

        /// <summary>
        /// Lays the mark at a position.
        /// </summary>
        public virtual void Lay(double aLat, double aLon)
        {
            double oldLat = Lat;
            double oldLon = Lon;
            mLat = aLat;
            mLon = aLon;
            IsLaid = true;
            LaidUtc = DateTime.UtcNow;
            RaiseDragged(oldLat, oldLon);
        }

        /// <summary>
        /// Lays the mark at a distance in meters and a true bearing from a position.
        /// </summary>
        public void Lay(double aLat, double aLon, double aMeter, double aBearing)
        {
            double newLat;
            double newLon;
            TtMath.ComputeLatLonPrecise(aLat, aLon, aMeter, aBearing, out newLat, out newLon);
            Lay(newLat, newLon);
        }

        /// <summary>
        /// Longitude in degrees.
        /// </summary>
        public virtual double Lon
        {
            get { return mLon; }
        }

        /// <summary>
        /// Colour name of the mark.
        /// </summary>
        public string MarkColor { get; set; }

        /// <summary>
        /// Name of the mark, as the course names it.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Rules of a rally mark.
        /// </summary>
        public RallyRule[] RallyRules { get; set; }

        /// <summary>
        /// Track of a marker boat that gives the mark's position, when there is one.
        /// </summary>
        public TrackData TrackData { get; set; }

        /// <summary>
        /// Kind of the mark.
        /// </summary>
        public CourseMark.MarkType Type { get; internal set; }

        /// <summary>
        /// Time the mark was last laid.
        /// </summary>
        internal DateTime LaidUtc { get; set; }

        /// <summary>
        /// The drag positions with their times, for saving.
        /// </summary>
        internal IList<KeyValuePair<DateTime, LatLon>> DragPositions
        {
            get { return new List<KeyValuePair<DateTime, LatLon>>(mDragPositions); }
        }

        /// <summary>
        /// Sets the position without laying the mark, for a mark that waits to be laid.
        /// </summary>
        internal void Place(double aLat, double aLon)
        {
            mLat = aLat;
            mLon = aLon;
        }

        /// <summary>
        /// Tells the listeners that the mark moved from the given position.
        /// </summary>
        protected void RaiseDragged(double aOldLat, double aOldLon)
        {
            if (CourseMarkDraggedEvent != null)
            {
                CourseMarkDraggedEvent(this, aOldLat, aOldLon);
            }
        }

        /// <summary>
        /// Signature of a mark-moved notification: the mark and its former position.
        /// </summary>
        public delegate void CourseMarkMoved(SelnoRa.Model.CourseMark aMark, double aOldLat, double aOldLon);

        /// <summary>
        /// Kind of a course mark. Spellings that callers use for the same kind share a value:
        /// a plain rounding mark (Rounding, Turn of a rally, CourseMark), a gate (Gate, GateMark),
        /// the start and finish of a course taken as one mark (Start, StartGate; Finish, FinishGate)
        /// and a landmark laid on the plot (Other, LandMark).
        /// </summary>
        public enum MarkType
        {
            /// <summary>A mark rounded on the course.</summary>
            Rounding = 0,
            /// <summary>A rally turn: a rounding mark.</summary>
            Turn = Rounding,
            /// <summary>A rounding mark as the plot lays it.</summary>
            CourseMark = Rounding,
            /// <summary>A gate of two marks.</summary>
            Gate = 1,
            /// <summary>A gate as the plot lays it.</summary>
            GateMark = Gate,
            /// <summary>The start of a course as one mark or gate.</summary>
            Start = 2,
            /// <summary>The start as the plot draws it.</summary>
            StartGate = Start,
            /// <summary>The finish of a course as one mark or gate.</summary>
            Finish = 3,
            /// <summary>The finish as the plot draws it.</summary>
            FinishGate = Finish,
            /// <summary>A landmark laid through the plot.</summary>
            Other = 4,
            /// <summary>A landmark.</summary>
            LandMark = Other,
            /// <summary>Committee boat end of the start line.</summary>
            StartBoat = 5,
            /// <summary>Pin end of the start line.</summary>
            StartPin = 6,
            /// <summary>Committee boat end of the finish line.</summary>
            FinishBoat = 7,
            /// <summary>Pin end of the finish line.</summary>
            FinishPin = 8,
            /// <summary>An offset mark.</summary>
            Offset = 9,
            /// <summary>A waypoint passed on the way.</summary>
            Waypoint = 10,
            /// <summary>A hazard to keep clear of.</summary>
            Hazard = 11,
            /// <summary>End of the course.</summary>
            End = 12,
            /// <summary>A mark of no course, not shown.</summary>
            Universal = 13,
            /// <summary>A rally mooring.</summary>
            MarkMooring = 14,
            /// <summary>A rally line of a list of marks.</summary>
            RListLine = 15,
        }
    }
}
