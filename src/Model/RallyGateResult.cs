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
    /// RallyGateResult.
    /// </summary>
    public class RallyGateResult
    {
        /// <summary>
        /// ActualUtc.
        /// </summary>
        public DateTime ActualUtc { get; set; }

        /// <summary>
        /// ExpectedUtc.
        /// </summary>
        public DateTime ExpectedUtc { get; set; }

        /// <summary>
        /// Gate.
        /// </summary>
        public GateMark Gate { get; set; }

        /// <summary>
        /// Score.
        /// </summary>
        public int Score { get; set; }
    }
}
