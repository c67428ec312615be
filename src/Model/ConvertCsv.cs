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
    /// CSV track import/export (parsing).
    /// </summary>
    public class ConvertCsv
    {
        /// <summary>
        /// Creates the ConvertCsv.
        /// </summary>
        public ConvertCsv(string fileName)
        {
        }

        /// <summary>
        /// ConvertFromTrackData.
        /// </summary>
        public void ConvertFromTrackData(TrackData td)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// ConvertToTrackData.
        /// </summary>
        public TrackData ConvertToTrackData(TrackSplitMode fullTrack)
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
