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
    /// Navigation-rally start list (indexer -> BoatData), start intervals, custom columns, validation Errors.
    /// </summary>
    public class RallySchedule
    {
        /// <summary>
        /// Creates the RallySchedule.
        /// </summary>
        public RallySchedule(RallySchedule rallySchedule)
        {
        }

        /// <summary>
        /// AdjustCustomStartOffsets.
        /// </summary>
        public void AdjustCustomStartOffsets(TimeSpan startTime)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Count.
        /// </summary>
        public int Count { get; set; }

        /// <summary>
        /// CustomCol1.
        /// </summary>
        public string CustomCol1 { get; set; }

        /// <summary>
        /// CustomCol2.
        /// </summary>
        public string CustomCol2 { get; set; }

        /// <summary>
        /// Errors.
        /// </summary>
        public string[] Errors { get; set; }

        /// <summary>
        /// GetStartIntervalChoices.
        /// </summary>
        public static object[] GetStartIntervalChoices()
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// GpsNameIsBoatName.
        /// </summary>
        public bool GpsNameIsBoatName { get; set; }

        /// <summary>
        /// Insert.
        /// </summary>
        public void Insert(int index)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// IsChanged.
        /// </summary>
        public bool IsChanged { get; set; }

        /// <summary>
        /// IsCustomCol1.
        /// </summary>
        public bool IsCustomCol1 { get; set; }

        /// <summary>
        /// IsCustomCol2.
        /// </summary>
        public bool IsCustomCol2 { get; set; }

        /// <summary>
        /// RemoveAt.
        /// </summary>
        public void RemoveAt(int index)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// StartIntervalIndex.
        /// </summary>
        public int StartIntervalIndex { get; set; }

        /// <summary>
        /// StartIntervalName.
        /// </summary>
        public string StartIntervalName { get; set; }

        /// <summary>
        /// StartIntervalSeconds.
        /// </summary>
        public int StartIntervalSeconds { get; set; }

        /// <summary>
        /// i0].
        /// </summary>
        public RallySchedule.BoatData this[int i0] { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }

        /// <summary>
        /// SpeedKnots/LengthMeter must be fields (passed as out arguments).
        /// </summary>
        public class BoatData
        {
            /// <summary>
            /// BoatName.
            /// </summary>
            public string BoatName { get; set; }

            /// <summary>
            /// CustomVal1.
            /// </summary>
            public string CustomVal1 { get; set; }

            /// <summary>
            /// CustomVal2.
            /// </summary>
            public string CustomVal2 { get; set; }

            /// <summary>
            /// GpsBoatName.
            /// </summary>
            public string GpsBoatName { get; set; }

            /// <summary>
            /// JudgedPenalty.
            /// </summary>
            public int JudgedPenalty { get; set; }

            /// <summary>
            /// LengthMeter.
            /// </summary>
            public double LengthMeter;

            /// <summary>
            /// SkipperName.
            /// </summary>
            public string SkipperName { get; set; }

            /// <summary>
            /// SpeedKnots.
            /// </summary>
            public double SpeedKnots;

            /// <summary>
            /// StartOffset.
            /// </summary>
            public int StartOffset { get; set; }
        }
    }
}
