using System;
using System.Collections.Generic;

namespace SelnoRa.Model
{
    /// <summary>
    /// The rally result of one boat: its gate results and totals.
    /// </summary>
    public class RallyResult
    {
        /// <summary>
        /// Creates an empty result for a track.
        /// </summary>
        public RallyResult(TrackData aTrackData)
        {
            TrackData = aTrackData;
            GateResults = new List<RallyGateResult>();
        }

        /// <summary>
        /// The boat's line in the schedule; null when the track matches none.
        /// </summary>
        public RallySchedule.BoatData Boat { get; set; }

        /// <summary>
        /// The result at each gate, in course order.
        /// </summary>
        public IList<RallyGateResult> GateResults { get; private set; }

        /// <summary>
        /// Judge-imposed penalty points.
        /// </summary>
        public int JudgedPenalty
        {
            get { return Boat == null ? 0 : Boat.JudgedPenalty; }
        }

        /// <summary>
        /// Total score: gate points plus judged penalties. Lowest wins.
        /// </summary>
        public int Score
        {
            get
            {
                int lScore = JudgedPenalty;
                foreach (RallyGateResult lGate in GateResults)
                {
                    lScore += lGate.Score;
                }
                return lScore;
            }
        }

        /// <summary>
        /// The declared speed used for the expected times, in knots (0 when none).
        /// </summary>
        public double SpeedKnots { get; set; }

        /// <summary>
        /// The boat start (UTC).
        /// </summary>
        public DateTime StartUtc { get; set; }

        /// <summary>
        /// The track scored.
        /// </summary>
        public TrackData TrackData { get; private set; }

        /// <summary>
        /// The part of Score that comes from XTD penalties.
        /// </summary>
        public int XtdScore
        {
            get
            {
                int lScore = 0;
                foreach (RallyGateResult lGate in GateResults)
                {
                    lScore += lGate.XtdScore;
                }
                return lScore;
            }
        }
    }
}
