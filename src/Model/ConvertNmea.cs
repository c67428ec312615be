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
    /// NMEA export/sample.
    /// </summary>
    public class ConvertNmea
    {
        /// <summary>
        /// Creates the ConvertNmea.
        /// </summary>
        public ConvertNmea(string fileName)
        {
        }

        /// <summary>
        /// ConvertFromTrackData.
        /// </summary>
        public void ConvertFromTrackData(TrackData current)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// CreateSampleFile.
        /// </summary>
        public void CreateSampleFile()
        {
            throw new NotImplementedException();
        }
    }
}
