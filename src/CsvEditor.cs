using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using SelnoRa.Framework;
using SelnoRa.Model;

namespace SelnoRa.View
{
    /// <summary>
    /// CsvEditor.
    /// </summary>
    public partial class CsvEditor : TTForm
    {
        /// <summary>
        /// Creates the CsvEditor.
        /// </summary>
        public CsvEditor(string fullSchedule, string arg1, string arg2, string arg3)
        {
        }

        /// <summary>
        /// SetClearColumn.
        /// </summary>
        public void SetClearColumn(string arg0)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// SetRowValueGenerator.
        /// </summary>
        public void SetRowValueGenerator(string arg0, Func<string> nextColor)
        {
            throw new NotImplementedException();
        }
    }
}
