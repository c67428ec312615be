using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using SelnoRa.Framework;
using SelnoRa.Model;

namespace SelnoRa.Device
{
    /// <summary>
    /// Only its nested delegate is referenced.
    /// </summary>
    public class LogData
    {
        /// <summary>
        /// LogPercentLoaded.
        /// </summary>
        public delegate void LogPercentLoaded(int aPercent);
    }
}
