using System;

namespace SelnoRa.Model
{
    /// <summary>
    /// The score of one boat at one gate: when it should have crossed, when it did, and the
    /// points it got there.
    /// </summary>
    public class RallyGateResult
    {
        /// <summary>
        /// When the track crossed the gate (UTC); DateTime.MinValue when it missed the gate.
        /// </summary>
        public DateTime ActualUtc { get; set; }

        /// <summary>
        /// When the boat should have crossed the gate at its declared speed (UTC).
        /// </summary>
        public DateTime ExpectedUtc { get; set; }

        /// <summary>
        /// The gate.
        /// </summary>
        public GateMark Gate { get; set; }

        /// <summary>
        /// True when the track did not cross the gate.
        /// </summary>
        public bool IsMissed
        {
            get { return ActualUtc == DateTime.MinValue; }
        }

        /// <summary>
        /// Points of the gate: time (or miss) points plus XTD points.
        /// </summary>
        public int Score { get; set; }

        /// <summary>
        /// Distance in meters between the crossing and the point where the course line crosses the gate.
        /// </summary>
        public double XtdMeter { get; set; }

        /// <summary>
        /// The part of Score that comes from the XTD penalty.
        /// </summary>
        public int XtdScore { get; set; }
    }
}
