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
    /// NewHazard.
    /// </summary>
    public partial class NewHazard : TTForm
    {
        /// <summary>
        /// Creates the NewHazard.
        /// </summary>
        public NewHazard(string arg0, string uniqueHazardName, bool arg2, string arg3, DialogResult cancel, string arg5, DialogResult oK)
        {
        }

        /// <summary>
        /// HazardName.
        /// </summary>
        public string HazardName { get; set; }
    }
}
