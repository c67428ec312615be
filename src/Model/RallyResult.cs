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
    /// RallyResult.
    /// </summary>
    public class RallyResult
    {
        /// <summary>
        /// GateResults.
        /// </summary>
        public IList<RallyGateResult> GateResults { get; set; }
    }
}
