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
    /// Cursor over a track: current record/index/leg/tack, leg table, Goto*, Navigate, interpolation, bounds.
    /// </summary>
    public class Track
    {
        /// <summary>
        /// BackDateTrack.
        /// </summary>
        public void BackDateTrack(DateTime toUniversalTime)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Count.
        /// </summary>
        public int Count { get; set; }

        /// <summary>
        /// CurrentIndex.
        /// </summary>
        public int CurrentIndex { get; set; }

        /// <summary>
        /// CurrentInterval.
        /// </summary>
        public TimeSpan CurrentInterval { get; set; }

        /// <summary>
        /// CurrentLat.
        /// </summary>
        public double CurrentLat { get; set; }

        /// <summary>
        /// CurrentLeg.
        /// </summary>
        public int CurrentLeg { get; set; }

        /// <summary>
        /// CurrentLon.
        /// </summary>
        public double CurrentLon { get; set; }

        /// <summary>
        /// CurrentRecord.
        /// </summary>
        public LogRecord CurrentRecord { get; set; }

        /// <summary>
        /// CurrentTack.
        /// </summary>
        public int CurrentTack { get; set; }

        /// <summary>
        /// CurrentUtc.
        /// </summary>
        public DateTime CurrentUtc { get; set; }

        /// <summary>
        /// FirstIndex.
        /// </summary>
        public int FirstIndex { get; set; }

        /// <summary>
        /// FirstRecord.
        /// </summary>
        public LogRecord FirstRecord { get; set; }

        /// <summary>
        /// GetTrackBounds.
        /// </summary>
        public TrackBounds GetTrackBounds()
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// GotoLeg.
        /// </summary>
        public void GotoLeg(int leg)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// GotoTack.
        /// </summary>
        public void GotoTack(int tack)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// GotoTime.
        /// </summary>
        public void GotoTime(DateTime toUniversalTime)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// InCourse.
        /// </summary>
        public bool InCourse { get; set; }

        /// <summary>
        /// InterpolatedLocationAtTime.
        /// </summary>
        public LatLon InterpolatedLocationAtTime(DateTime aUtc)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// LastIndex.
        /// </summary>
        public int LastIndex { get; set; }

        /// <summary>
        /// LastLeg.
        /// </summary>
        public int LastLeg { get; set; }

        /// <summary>
        /// LastRecord.
        /// </summary>
        public LogRecord LastRecord { get; set; }

        /// <summary>
        /// LegEnd.
        /// </summary>
        public int LegEnd { get; set; }

        /// <summary>
        /// LegName.
        /// </summary>
        public string LegName { get; set; }

        /// <summary>
        /// LegStart.
        /// </summary>
        public int LegStart { get; set; }

        /// <summary>
        /// Legs.
        /// </summary>
        public List<int> Legs { get; set; }

        /// <summary>
        /// Navigate.
        /// </summary>
        public void Navigate(int firstIndex)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// StartTimeUtc.
        /// </summary>
        public DateTime StartTimeUtc { get; set; }

        /// <summary>
        /// TackEnd.
        /// </summary>
        public int TackEnd { get; set; }

        /// <summary>
        /// i0].
        /// </summary>
        public LogRecord this[int i0] { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
    }
}
