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
    /// Small CSV reader (Headers, Data).
    /// </summary>
    public class CsvReaderHelper
    {
        /// <summary>
        /// Creates the CsvReaderHelper.
        /// </summary>
        public CsvReaderHelper(string fileName)
        {
        }

        /// <summary>
        /// Data.
        /// </summary>
        public List<string>[] Data { get; set; }

        /// <summary>
        /// Headers.
        /// </summary>
        public List<string> Headers { get; set; }
    }
}
