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
    /// RallyRulesDialog.
    /// </summary>
    public partial class RallyRulesDialog : TTForm
    {
        /// <summary>
        /// Creates the RallyRulesDialog.
        /// </summary>
        public RallyRulesDialog(EventData arg0)
        {
        }

        /// <summary>
        /// IsUpdated.
        /// </summary>
        public bool IsUpdated { get; set; }
    }
}
