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
    /// GPX export incl.
    /// </summary>
    public class ConvertGpx
    {
        /// <summary>
        /// Creates the ConvertGpx.
        /// </summary>
        public ConvertGpx(string fileName)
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

        /// <summary>
        /// WriteCourse.
        /// </summary>
        public void WriteCourse(EventData eventData)
        {
            throw new NotImplementedException();
        }
    }
}
