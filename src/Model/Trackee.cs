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
    /// Boat/person being tracked: name, craft, colour, length, speed, ORC handicap values per course type (Get/Set Tcc/Tod/Plt/Pld...).
    /// </summary>
    public class Trackee
    {
        /// <summary>
        /// Creates the Trackee.
        /// </summary>
        public Trackee(string toString)
        {
        }

        /// <summary>
        /// Creates the Trackee.
        /// </summary>
        public Trackee(string arg0, string arg1, string arg2)
        {
        }

        /// <summary>
        /// ApplyOrcRecord.
        /// </summary>
        public void ApplyOrcRecord(TrackeeOrcRecord tor)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Colors.
        /// </summary>
        public static string[] Colors { get; set; }

        /// <summary>
        /// CraftType.
        /// </summary>
        public Trackee.Craft CraftType { get; set; }

        /// <summary>
        /// Details.
        /// </summary>
        public string Details { get; set; }

        /// <summary>
        /// GetPld.
        /// </summary>
        public double GetPld(EventData.CourseType cType)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// GetPlt.
        /// </summary>
        public double GetPlt(EventData.CourseType cType)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// GetTcc.
        /// </summary>
        public double GetTcc(EventData.CourseType cType)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// GetTccHigh.
        /// </summary>
        public double GetTccHigh(EventData.CourseType cType)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// GetTccLow.
        /// </summary>
        public double GetTccLow(EventData.CourseType cType)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// GetTccMed.
        /// </summary>
        public double GetTccMed(EventData.CourseType cType)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// GetTod.
        /// </summary>
        public double GetTod(EventData.CourseType cType)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// IsCompetitor.
        /// </summary>
        public bool IsCompetitor { get; set; }

        /// <summary>
        /// IsSpeedSet.
        /// </summary>
        public bool IsSpeedSet { get; set; }

        /// <summary>
        /// LengthFeet.
        /// </summary>
        public double LengthFeet { get; set; }

        /// <summary>
        /// LengthMeter.
        /// </summary>
        public double LengthMeter { get; set; }

        /// <summary>
        /// LineColor.
        /// </summary>
        public string LineColor { get; set; }

        /// <summary>
        /// Moniker.
        /// </summary>
        public string Moniker { get; set; }

        /// <summary>
        /// Name.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// OrcReference.
        /// </summary>
        public string OrcReference { get; set; }

        /// <summary>
        /// SetLineColor.
        /// </summary>
        public void SetLineColor(string aColor)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// SetPld.
        /// </summary>
        public void SetPld(EventData.CourseType handicapCourseType, double val)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// SetPlt.
        /// </summary>
        public void SetPlt(EventData.CourseType handicapCourseType, double val)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// SetTcc.
        /// </summary>
        public void SetTcc(EventData.CourseType handicapCourseType, double val)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// SetTccHigh.
        /// </summary>
        public void SetTccHigh(EventData.CourseType handicapCourseType, double val)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// SetTccLow.
        /// </summary>
        public void SetTccLow(EventData.CourseType handicapCourseType, double val)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// SetTccMed.
        /// </summary>
        public void SetTccMed(EventData.CourseType handicapCourseType, double val)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// SetTod.
        /// </summary>
        public void SetTod(EventData.CourseType handicapCourseType, double val)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// SpeedKmh.
        /// </summary>
        public double SpeedKmh { get; set; }

        /// <summary>
        /// StartOffsetSeconds.
        /// </summary>
        public double StartOffsetSeconds { get; set; }

        /// <summary>
        /// UnknownTrackee.
        /// </summary>
        public static string UnknownTrackee { get; set; }

        /// <summary>
        /// Update.
        /// </summary>
        public void Update(string arg0, string arg1, string s, Trackee.Craft craftType)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// [Flags] (designer ORs values).
        /// </summary>
        public enum Craft
        {
            /// <summary>CRAFT_BOAT_KEELBOAT</summary>
            CRAFT_BOAT_KEELBOAT,
            /// <summary>CRAFT_BOAT_DINGHY</summary>
            CRAFT_BOAT_DINGHY,
            /// <summary>CRAFT_NAV_MARK_BUOY_1</summary>
            CRAFT_NAV_MARK_BUOY_1,
            /// <summary>SailingYachtOnly</summary>
            SailingYachtOnly,
            /// <summary>SmallMono</summary>
            SmallMono,
            /// <summary>LargeMono</summary>
            LargeMono,
            /// <summary>Board</summary>
            Board,
            /// <summary>Cat</summary>
            Cat,
            /// <summary>MotorBoat</summary>
            MotorBoat,
            /// <summary>Vehicle</summary>
            Vehicle,
            /// <summary>Bike</summary>
            Bike,
            /// <summary>Marker</summary>
            Marker,
            /// <summary>Spectator</summary>
            Spectator,
            /// <summary>OrMarker</summary>
            OrMarker,
            /// <summary>Yawl</summary>
            Yawl,
        }
    }
}
