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
    /// Matches raw tracks to events; saves raw track into event.
    /// </summary>
    public static class RawTrackLibrarian
    {
        /// <summary>
        /// ListEventsMatchingRawTracks.
        /// </summary>
        public static IEnumerable<EventData> ListEventsMatchingRawTracks(List<RawTrack> selectedRawTracks, bool arg1)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// SaveRawTrackToEvent.
        /// </summary>
        public static void SaveRawTrackToEvent(RawTrack rt, EventData ed)
        {
            throw new NotImplementedException();
        }
    }
}
