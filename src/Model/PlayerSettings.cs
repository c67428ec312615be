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
    /// Replay/display options persisted per event.
    /// </summary>
    public class PlayerSettings
    {
        /// <summary>
        /// AvatarScale.
        /// </summary>
        public PlayerSettings.eAvatarScale AvatarScale { get; set; }

        /// <summary>
        /// Courses.
        /// </summary>
        public PlayerSettings.CourseList Courses { get; set; }

        /// <summary>
        /// DrawCourse.
        /// </summary>
        public bool DrawCourse { get; set; }

        /// <summary>
        /// JuryMode.
        /// </summary>
        public bool JuryMode { get; set; }

        /// <summary>
        /// LoadEventPath.
        /// </summary>
        public void LoadEventPath(string eventPath)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// MapMode.
        /// </summary>
        public PlayerSettings.eMapMode MapMode { get; set; }

        /// <summary>
        /// NameMode.
        /// </summary>
        public PlayerSettings.eNameMode NameMode { get; set; }

        /// <summary>
        /// PlotMode.
        /// </summary>
        public PlayerSettings.ePlotMode PlotMode { get; set; }

        /// <summary>
        /// PlotText.
        /// </summary>
        public PlayerSettings.ePlotText PlotText { get; set; }

        /// <summary>
        /// Rotation.
        /// </summary>
        public float Rotation { get; set; }

        /// <summary>
        /// ShowRallyGateLabels.
        /// </summary>
        public bool ShowRallyGateLabels { get; set; }

        /// <summary>
        /// ShowRallyGates.
        /// </summary>
        public bool ShowRallyGates { get; set; }

        /// <summary>
        /// Type name invented; only AddUnique(string) and Entries (object[]) are used.
        /// </summary>
        public class CourseList
        {
            /// <summary>
            /// AddUnique.
            /// </summary>
            public bool AddUnique(string arg0)
            {
                throw new NotImplementedException();
            }

            /// <summary>
            /// Entries.
            /// </summary>
            public object[] Entries { get; set; }
        }

        /// <summary>
        /// **OWN**, ?.
        /// </summary>
        public enum eAvatarScale
        {
            /// <summary>Large</summary>
            Large,
            /// <summary>Normal</summary>
            Normal,
        }

        /// <summary>
        /// **OWN**, ?.
        /// </summary>
        public enum eMapMode
        {
            /// <summary>TT</summary>
            TT,
            /// <summary>Static</summary>
            Static,
            /// <summary>Satellite</summary>
            Satellite,
            /// <summary>Classic</summary>
            Classic,
            /// <summary>Enc</summary>
            Enc,
            /// <summary>None</summary>
            None,
            /// <summary>GoogleMap</summary>
            GoogleMap,
            /// <summary>BingMap</summary>
            BingMap,
        }

        /// <summary>
        /// **OWN**, ?.
        /// </summary>
        public enum eNameMode
        {
            /// <summary>Name</summary>
            Name,
            /// <summary>Details</summary>
            Details,
        }

        /// <summary>
        /// **OWN**, ?.
        /// </summary>
        public enum ePlotMode
        {
            /// <summary>IndexOnly</summary>
            IndexOnly,
            /// <summary>All</summary>
            All,
            /// <summary>TrackLeg</summary>
            TrackLeg,
            /// <summary>TrackSoFar</summary>
            TrackSoFar,
            /// <summary>Lead</summary>
            Lead,
        }

        /// <summary>
        /// **OWN**, ?.
        /// </summary>
        public enum ePlotText
        {
            /// <summary>Trackee</summary>
            Trackee,
            /// <summary>SpeedOgain</summary>
            SpeedOgain,
            /// <summary>VmgOverGround</summary>
            VmgOverGround,
            /// <summary>VmgOverWater</summary>
            VmgOverWater,
            /// <summary>Bearing</summary>
            Bearing,
            /// <summary>All</summary>
            All,
            /// <summary>Name</summary>
            Name,
            /// <summary>Verbose</summary>
            Verbose,
            /// <summary>VMG</summary>
            VMG,
            /// <summary>VMGW</summary>
            VMGW,
            /// <summary>Speed</summary>
            Speed,
        }
    }
}
