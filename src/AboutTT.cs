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
    /// AboutTT.
    /// </summary>
    public partial class AboutTT : TTForm
    {
        /// <summary>
        /// Creates the AboutTT.
        /// </summary>
        public AboutTT(bool disableClose)
        {
        }
    }
}
