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
    /// Course mark (position, type, name, colour, rally rules); Lay/Drag/GetPositions geometry.
    /// </summary>
    public class CourseMark
    {
        /// <summary>
        /// Creates the CourseMark.
        /// </summary>
        public CourseMark(DateTime utcNow, string name, double lat, double lon, string color, CourseMark.MarkType other)
        {
        }

        /// <summary>
        /// ClearDragPositions.
        /// </summary>
        public void ClearDragPositions()
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Raised: CourseMarkDraggedEvent.
        /// </summary>
        public event Action<CourseMark, double, double> CourseMarkDraggedEvent;

        /// <summary>
        /// Drag.
        /// </summary>
        public void Drag(DateTime arg0, double lat, double lon)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// GetPositionOffsets.
        /// </summary>
        public List<LatLon> GetPositionOffsets()
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// GetPositions.
        /// </summary>
        public LatLon[] GetPositions()
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// IsFinish.
        /// </summary>
        public bool IsFinish { get; set; }

        /// <summary>
        /// IsLaid.
        /// </summary>
        public bool IsLaid { get; set; }

        /// <summary>
        /// IsStart.
        /// </summary>
        public bool IsStart { get; set; }

        /// <summary>
        /// Lat.
        /// </summary>
        public double Lat { get; set; }

        /// <summary>
        /// Lay.
        /// </summary>
        public void Lay(double lat, double lon)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Lay.
        /// </summary>
        public void Lay(double lat, double lon, double dist, double brng)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Lon.
        /// </summary>
        public double Lon { get; set; }

        /// <summary>
        /// MarkColor.
        /// </summary>
        public string MarkColor { get; set; }

        /// <summary>
        /// Name.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// RallyRules.
        /// </summary>
        public RallyRule[] RallyRules { get; set; }

        /// <summary>
        /// TrackData.
        /// </summary>
        public TrackData TrackData { get; set; }

        /// <summary>
        /// Type.
        /// </summary>
        public CourseMark.MarkType Type { get; set; }

        /// <summary>
        /// CourseMarkMoved.
        /// </summary>
        public delegate void CourseMarkMoved(SelnoRa.Model.CourseMark arg0, double arg1, double arg2);

        /// <summary>
        /// MarkType.
        /// </summary>
        public enum MarkType
        {
            /// <summary>Other</summary>
            Other,
            /// <summary>RListLine</summary>
            RListLine,
            /// <summary>Gate</summary>
            Gate,
            /// <summary>Finish</summary>
            Finish,
            /// <summary>Start</summary>
            Start,
            /// <summary>Turn</summary>
            Turn,
            /// <summary>End</summary>
            End,
            /// <summary>Universal</summary>
            Universal,
            /// <summary>Rounding</summary>
            Rounding,
            /// <summary>Offset</summary>
            Offset,
            /// <summary>Waypoint</summary>
            Waypoint,
            /// <summary>Hazard</summary>
            Hazard,
            /// <summary>MarkMooring</summary>
            MarkMooring,
            /// <summary>StartBoat</summary>
            StartBoat,
            /// <summary>StartPin</summary>
            StartPin,
            /// <summary>FinishBoat</summary>
            FinishBoat,
            /// <summary>FinishPin</summary>
            FinishPin,
            /// <summary>CourseMark</summary>
            CourseMark,
            /// <summary>GateMark</summary>
            GateMark,
            /// <summary>StartGate</summary>
            StartGate,
            /// <summary>FinishGate</summary>
            FinishGate,
            /// <summary>LandMark</summary>
            LandMark,
        }
    }
}
