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
    /// Common base Form of the application (no members used beyond Form).
    /// </summary>
    public partial class TTForm : Form
    {
        /// <summary>
        /// Only reached as CloudServiceForm.Action.ViewRace; may instead be a fault.
        /// </summary>
        public enum Action
        {
            /// <summary>ViewRace</summary>
            ViewRace,
        }
    }
}
