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
    /// WebProfile.
    /// </summary>
    public class WebProfile
    {
        /// <summary>
        /// Photo.
        /// </summary>
        public Image Photo { get; set; }

        /// <summary>
        /// UserName.
        /// </summary>
        public string UserName { get; set; }
    }
}
