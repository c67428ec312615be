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
    /// Note.
    /// </summary>
    public class Note
    {
        /// <summary>
        /// Text.
        /// </summary>
        public string Text { get; set; }
    }
}
