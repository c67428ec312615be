using System;

namespace SelnoRa.Model
{
    /// <summary>
    /// Answer of the cloud service with the signed-in user's regattas and their races.
    /// </summary>
    public class WebRegattaData
    {
        /// <summary>
        /// The regattas.
        /// </summary>
        public WebRegattaData.RegattaInfo[] regattas { get; set; }

        /// <summary>
        /// A race of a regatta.
        /// </summary>
        public class RaceMeta
        {
            /// <summary>Name of the race.</summary>
            public string name { get; set; }

            /// <summary>Id of the race on the service.</summary>
            public int raceid { get; set; }

            /// <summary>Sequence number of the race in its regatta.</summary>
            public int seq { get; set; }

            /// <summary>
            /// The race's name, as lists show it.
            /// </summary>
            public override string ToString()
            {
                return name;
            }
        }

        /// <summary>
        /// A regatta with its races (an empty array when it has none).
        /// </summary>
        public class RegattaInfo
        {
            /// <summary>The races of the regatta.</summary>
            public WebRegattaData.RaceMeta[] races { get; set; } = new WebRegattaData.RaceMeta[0];

            /// <summary>Id and name of the regatta.</summary>
            public WebRegattaData.RegattaMeta rgmeta { get; set; }

            /// <summary>
            /// The regatta's name, as lists show it.
            /// </summary>
            public override string ToString()
            {
                return rgmeta.name;
            }
        }

        /// <summary>
        /// Id and name of a regatta.
        /// </summary>
        public class RegattaMeta
        {
            /// <summary>Name of the regatta.</summary>
            public string name { get; set; }

            /// <summary>Id of the regatta on the service.</summary>
            public int rgid { get; set; }
        }
    }
}
