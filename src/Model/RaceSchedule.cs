using System;

namespace SelnoRa.Model
{
    /// <summary>
    /// The competitor schedule of a race as the cloud service reports it, read from its JSON: the
    /// number of trackers scheduled (NewRaceInfo.Scheduled adds these up).
    /// </summary>
    public class RaceSchedule
    {
        /// <summary>
        /// Number of trackers scheduled for the race.
        /// </summary>
        public int scheduled;
    }
}
