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
    /// JSON DTO returned by GetMatchingRaces.
    /// </summary>
    public class MatchingRaces
    {
        /// <summary>
        /// races.
        /// </summary>
        public MatchingRaces.RaceMeta[] races { get; set; }

        /// <summary>
        /// RaceMeta.
        /// </summary>
        public class RaceMeta
        {
            /// <summary>
            /// maxtilex.
            /// </summary>
            public int maxtilex { get; set; }

            /// <summary>
            /// maxtiley.
            /// </summary>
            public int maxtiley { get; set; }

            /// <summary>
            /// mintilex.
            /// </summary>
            public int mintilex { get; set; }

            /// <summary>
            /// mintiley.
            /// </summary>
            public int mintiley { get; set; }

            /// <summary>
            /// name.
            /// </summary>
            public string name { get; set; }

            /// <summary>
            /// raceid.
            /// </summary>
            public int raceid { get; set; }

            /// <summary>
            /// tracks.
            /// </summary>
            public string[] tracks { get; set; }
        }
    }
}
