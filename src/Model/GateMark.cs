using System;
using System.Collections.Generic;
using SelnoRa.Framework;

namespace SelnoRa.Model
{
    /// <summary>
    /// A gate: two marks, GateA and GateB, passed between. The gate itself sits at their middle and
    /// is laid once both ends are laid.
    /// </summary>
    public class GateMark : CourseMark
    {
        /// <summary>
        /// Creates a gate of two marks, placed at their middle.
        /// </summary>
        public GateMark(string aName, CourseMark aGateA, CourseMark aGateB)
            : base(DateTime.UtcNow, aName, (aGateA.Lat + aGateB.Lat) / 2, (aGateA.Lon + aGateB.Lon) / 2, aGateA.MarkColor, CourseMark.MarkType.Gate)
        {
            GateA = aGateA;
            GateB = aGateB;
            GateA.CourseMarkDraggedEvent += HandleEndDragged;
            GateB.CourseMarkDraggedEvent += HandleEndDragged;
        }

        /// <summary>
        /// First end of the gate.
        /// </summary>
        public CourseMark GateA { get; private set; }

        /// <summary>
        /// Second end of the gate.
        /// </summary>
        public CourseMark GateB { get; private set; }

        /// <summary>
        /// True for a course entry naming a gate, such as "2A-2B".
        /// </summary>
        public static bool IsGateMark(string aLegMark)
        {
            return aLegMark.IndexOf('-') > 0;
        }

        /// <summary>
        /// True once both ends are laid.
        /// </summary>
        public override bool IsLaid
        {
            get { return GateA.IsLaid && GateB.IsLaid; }
        }

        /// <summary>
        /// Latitude of the middle of the gate.
        /// </summary>
        public override double Lat
        {
            get { return (GateA.Lat + GateB.Lat) / 2; }
        }

        /// <summary>
        /// Longitude of the middle of the gate.
        /// </summary>
        public override double Lon
        {
            get { return (GateA.Lon + GateB.Lon) / 2; }
        }

        /// <summary>
        /// Moves the whole gate so that its middle is at the position; the ends keep their offsets.
        /// </summary>
        public override void Lay(double aLat, double aLon)
        {
            double dLat = aLat - Lat;
            double dLon = aLon - Lon;
            GateA.Lay(GateA.Lat + dLat, GateA.Lon + dLon);
            GateB.Lay(GateB.Lat + dLat, GateB.Lon + dLon);
        }

        /// <summary>
        /// Passes a move of an end on as a move of the gate.
        /// </summary>
        private void HandleEndDragged(CourseMark aEnd, double aOldLat, double aOldLon)
        {
            double otherLat = aEnd == GateA ? GateB.Lat : GateA.Lat;
            double otherLon = aEnd == GateA ? GateB.Lon : GateA.Lon;
            RaiseDragged((aOldLat + otherLat) / 2, (aOldLon + otherLon) / 2);
        }
    }
}
