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
    /// RaceListForm.
    /// </summary>
    public partial class RaceListForm : TTForm
    {
        /// <summary>
        /// Creates the RaceListForm.
        /// </summary>
        public RaceListForm(string arg0, string arg1, string[] arg2)
        {
        }

        /// <summary>
        /// ListScheduledRaces.
        /// </summary>
        public void ListScheduledRaces()
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// SelectedAction.
        /// </summary>
        public int SelectedAction { get; set; }

        /// <summary>
        /// SelectedRaceId.
        /// </summary>
        public int SelectedRaceId { get; set; }
    }
}
