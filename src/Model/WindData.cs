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
    /// Wind time series for an event.
    /// </summary>
    public class WindData
    {
        /// <summary>
        /// ClearWindEntry.
        /// </summary>
        public void ClearWindEntry(int index)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// EmptyWindEntry.
        /// </summary>
        public static WindData.WindEntry EmptyWindEntry { get; set; }

        /// <summary>
        /// ListWindEntries.
        /// </summary>
        public IList<WindData.WindEntry> ListWindEntries()
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// SetWind.
        /// </summary>
        public void SetWind(DateTime utc, int bearing, int kmh)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// SpeedKmh.
        /// </summary>
        public double SpeedKmh { get; set; }

        /// <summary>
        /// WindEntry.
        /// </summary>
        public class WindEntry
        {
            /// <summary>
            /// Bearing.
            /// </summary>
            public int Bearing { get; set; }

            /// <summary>
            /// Clone.
            /// </summary>
            public WindData.WindEntry Clone()
            {
                throw new NotImplementedException();
            }

            /// <summary>
            /// SpeedKmh.
            /// </summary>
            public int SpeedKmh { get; set; }

            /// <summary>
            /// TimeOffset.
            /// </summary>
            public TimeSpan TimeOffset { get; set; }
        }
    }
}
