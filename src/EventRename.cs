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
    /// EventRename.
    /// </summary>
    public partial class EventRename : TTForm
    {
        /// <summary>
        /// Creates the EventRename.
        /// </summary>
        public EventRename(string arg0)
        {
        }

        /// <summary>
        /// Creates the EventRename.
        /// </summary>
        public EventRename(string empty, string arg1)
        {
        }

        /// <summary>
        /// Creates the EventRename.
        /// </summary>
        public EventRename(TrackLibrarian trackLibrarian, string year, string month, string eventName)
        {
        }

        /// <summary>
        /// NewName.
        /// </summary>
        public string NewName { get; set; }
    }
}
