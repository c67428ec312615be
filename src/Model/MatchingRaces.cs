using System;

namespace SelnoRa.Model
{
    /// <summary>
    /// Answer of the cloud service to a matching-races search: the races that the sent tracks fit
    /// in time (an empty array when none do).
    /// </summary>
    public class MatchingRaces
    {
        /// <summary>
        /// The matching races.
        /// </summary>
        public MatchingRaces.RaceMeta[] races { get; set; } = new MatchingRaces.RaceMeta[0];

        /// <summary>
        /// One matching race: its id and name, the names of the sent tracks that fit it, and its
        /// area as tile indexes at WebServer.TileZoom.
        /// </summary>
        public class RaceMeta
        {
            /// <summary>Last tile column of the race area.</summary>
            public int maxtilex { get; set; }

            /// <summary>Last tile row of the race area.</summary>
            public int maxtiley { get; set; }

            /// <summary>First tile column of the race area.</summary>
            public int mintilex { get; set; }

            /// <summary>First tile row of the race area.</summary>
            public int mintiley { get; set; }

            /// <summary>Name of the race.</summary>
            public string name { get; set; }

            /// <summary>Id of the race on the service.</summary>
            public int raceid { get; set; }

            /// <summary>Names of the sent tracks that fit the race in time.</summary>
            public string[] tracks { get; set; }
        }
    }
}
