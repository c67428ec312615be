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
    /// KML export.
    /// </summary>
    public class ConvertKml
    {
        /// <summary>
        /// Creates the ConvertKml.
        /// </summary>
        public ConvertKml(string kmlPath)
        {
        }

        /// <summary>
        /// ConvertFromTrackData.
        /// </summary>
        public string ConvertFromTrackData(string filename, TrackDataList trackDataList)
        {
            throw new NotImplementedException();
        }
    }
}
