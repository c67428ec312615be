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
    /// One GPS fix (utc, lat, lon, speed, bearing...) plus GetTotals/value computed statistics.
    /// </summary>
    public class LogRecord
    {
        /// <summary>
        /// Bearing.
        /// </summary>
        public double Bearing { get; set; }

        /// <summary>
        /// Deviation.
        /// </summary>
        public double Deviation { get; set; }

        /// <summary>
        /// DistanceToFinish.
        /// </summary>
        public double DistanceToFinish { get; set; }

        /// <summary>
        /// GetTotals.
        /// </summary>
        public LogTotals GetTotals(LogRecord.Total courseDistanceTotal)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Poi.
        /// </summary>
        public int Poi { get; set; }

        /// <summary>
        /// VmgKmh.
        /// </summary>
        public double VmgKmh { get; set; }

        /// <summary>
        /// lat.
        /// </summary>
        public double lat { get; set; }

        /// <summary>
        /// lon.
        /// </summary>
        public double lon { get; set; }

        /// <summary>
        /// speed.
        /// </summary>
        public double speed { get; set; }

        /// <summary>
        /// utc.
        /// </summary>
        public DateTime utc { get; set; }

        /// <summary>
        /// value.
        /// </summary>
        public double value(string aKey)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// TACK vs Tack and COURSE vs CourseDistanceTotal variants are suspicious.
        /// </summary>
        public enum Total
        {
            /// <summary>CourseDistanceTotal</summary>
            CourseDistanceTotal,
            /// <summary>TACK</summary>
            TACK,
            /// <summary>LEG</summary>
            LEG,
            /// <summary>Tack</summary>
            Tack,
            /// <summary>COURSE</summary>
            COURSE,
        }
    }
}
