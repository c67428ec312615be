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
    /// LandMarks.
    /// </summary>
    public class LandMarks
    {
        /// <summary>
        /// Colors.
        /// </summary>
        public static string[] Colors { get; set; }

        /// <summary>
        /// SortedLandmarks.
        /// </summary>
        public List<ILandMark> SortedLandmarks { get; set; }
    }
}
