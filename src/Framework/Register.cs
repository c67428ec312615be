using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using SelnoRa.Framework;
using SelnoRa.Model;

namespace SelnoRa.Framework
{
    /// <summary>
    /// Licence registration: AppCode bit mask (16 publisher, 32 analyst, 64 rally...) and Id.
    /// </summary>
    public static class Register
    {
        /// <summary>
        /// AppCode.
        /// </summary>
        public static int AppCode { get; set; }

        /// <summary>
        /// Id.
        /// </summary>
        public static string Id { get; set; }
    }
}
