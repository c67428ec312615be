using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using SelnoRa.Framework;
using SelnoRa.Model;

namespace SelnoRa.Reports
{
    /// <summary>
    /// Rally scoring: expected times, per-boat results.
    /// </summary>
    public class RallyResults
    {
        /// <summary>
        /// GetExpectedTime.
        /// </summary>
        public TimeSpan GetExpectedTime(CourseMark mark, double kmh)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// GetResult.
        /// </summary>
        public RallyResult GetResult(TrackData trackData)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// MagneticDeclination.
        /// </summary>
        public double MagneticDeclination { get; set; }
    }
}
