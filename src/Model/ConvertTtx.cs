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
    /// Proprietary TTX export.
    /// </summary>
    public class ConvertTtx
    {
        /// <summary>
        /// Creates the ConvertTtx.
        /// </summary>
        public ConvertTtx(string fileName)
        {
        }

        /// <summary>
        /// ExportTtx.
        /// </summary>
        public void ExportTtx(TrackDataList trackDataList)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// MaxExportRecordCount.
        /// </summary>
        public int MaxExportRecordCount { get; set; }
    }
}
