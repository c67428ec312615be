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
    /// RallyJudgedPenaltiesDialog.
    /// </summary>
    public partial class RallyJudgedPenaltiesDialog : TTForm
    {
        /// <summary>
        /// Creates the RallyJudgedPenaltiesDialog.
        /// </summary>
        public RallyJudgedPenaltiesDialog(RallySchedule.BoatData boatData, bool arg1)
        {
        }
    }
}
