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
    /// JSON DTO (lower-case field names) with nested RegattaInfo/RaceMeta/RegattaMeta.
    /// </summary>
    public class WebRegattaData
    {
        /// <summary>
        /// regattas.
        /// </summary>
        public WebRegattaData.RegattaInfo[] regattas { get; set; }

        /// <summary>
        /// RaceMeta.
        /// </summary>
        public class RaceMeta
        {
            /// <summary>
            /// name.
            /// </summary>
            public string name { get; set; }

            /// <summary>
            /// raceid.
            /// </summary>
            public int raceid { get; set; }

            /// <summary>
            /// seq.
            /// </summary>
            public int seq { get; set; }
        }

        /// <summary>
        /// RegattaInfo.
        /// </summary>
        public class RegattaInfo
        {
            /// <summary>
            /// races.
            /// </summary>
            public WebRegattaData.RaceMeta[] races { get; set; }

            /// <summary>
            /// rgmeta.
            /// </summary>
            public WebRegattaData.RegattaMeta rgmeta { get; set; }
        }

        /// <summary>
        /// Type name invented; only .name and .rgid are used on RegattaInfo.rgmeta.
        /// </summary>
        public class RegattaMeta
        {
            /// <summary>
            /// name.
            /// </summary>
            public string name { get; set; }

            /// <summary>
            /// rgid.
            /// </summary>
            public int rgid { get; set; }
        }
    }
}
