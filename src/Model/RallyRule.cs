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
    /// RallyRule.
    /// </summary>
    public class RallyRule
    {
        /// <summary>
        /// Desc.
        /// </summary>
        public string Desc { get; set; }
    }
}
