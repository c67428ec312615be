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
    /// Used like a smart-enum: static instances Initial/Hidden/Postponed/RaceInProgress.
    /// </summary>
    public class PublishState
    {
        /// <summary>
        /// Hidden.
        /// </summary>
        public static PublishState Hidden { get; set; }

        /// <summary>
        /// Initial.
        /// </summary>
        public static PublishState Initial { get; set; }

        /// <summary>
        /// Postponed.
        /// </summary>
        public static PublishState Postponed { get; set; }

        /// <summary>
        /// RaceInProgress.
        /// </summary>
        public static PublishState RaceInProgress { get; set; }
    }
}
