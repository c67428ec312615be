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
    /// Per tack/leg/course statistics (computed elsewhere).
    /// </summary>
    public class LogTotals
    {
        /// <summary>
        /// Bearing.
        /// </summary>
        public double Bearing { get; set; }

        /// <summary>
        /// Distance.
        /// </summary>
        public double Distance { get; set; }

        /// <summary>
        /// GetCustomTotal.
        /// </summary>
        public double GetCustomTotal(string aKey)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// IsComplete.
        /// </summary>
        public bool IsComplete { get; set; }

        /// <summary>
        /// MaxSpeedKmh.
        /// </summary>
        public double MaxSpeedKmh { get; set; }

        /// <summary>
        /// MinSpeedKmh.
        /// </summary>
        public double MinSpeedKmh { get; set; }

        /// <summary>
        /// PortDeviation.
        /// </summary>
        public double PortDeviation { get; set; }

        /// <summary>
        /// SailingAspect.
        /// </summary>
        public LogTotals.Aspect SailingAspect { get; set; }

        /// <summary>
        /// SailingTack.
        /// </summary>
        public LogTotals.Tack SailingTack { get; set; }

        /// <summary>
        /// SpeedKmh.
        /// </summary>
        public double SpeedKmh { get; set; }

        /// <summary>
        /// StbdDeviation.
        /// </summary>
        public double StbdDeviation { get; set; }

        /// <summary>
        /// Time.
        /// </summary>
        public TimeSpan Time { get; set; }

        /// <summary>
        /// VmgKmh.
        /// </summary>
        public double VmgKmh { get; set; }

        /// <summary>
        /// Aspect.
        /// </summary>
        public enum Aspect
        {
            /// <summary>Close</summary>
            Close,
            /// <summary>Reach</summary>
            Reach,
            /// <summary>Broad</summary>
            Broad,
            /// <summary>Off</summary>
            Off,
            /// <summary>Upwind</summary>
            Upwind,
            /// <summary>Downwind</summary>
            Downwind,
        }

        /// <summary>
        /// Only Port is used; Starboard presumably exists.
        /// </summary>
        public enum Tack
        {
            /// <summary>Port</summary>
            Port,
        }
    }
}
