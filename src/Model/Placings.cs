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
    /// Race ranking (elapsed and handicap-corrected).
    /// </summary>
    public class Placings
    {
        /// <summary>
        /// CorrectedRankings.
        /// </summary>
        public List<PlaceRank> CorrectedRankings { get; set; }

        /// <summary>
        /// Count.
        /// </summary>
        public int Count { get; set; }

        /// <summary>
        /// DistanceToFirst.
        /// </summary>
        public double DistanceToFirst(int index)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// HasHandicaps.
        /// </summary>
        public bool HasHandicaps { get; set; }

        /// <summary>
        /// Rankings.
        /// </summary>
        public IList<PlaceRank> Rankings { get; set; }
    }
}
