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
    /// Namespace chosen among Framework/Model (both imported wherever used).
    /// </summary>
    public enum GpsSourceType
    {
        /// <summary>SelnoRaTTX</summary>
        SelnoRaTTX,
        /// <summary>SelnoRaTTZ</summary>
        SelnoRaTTZ,
        /// <summary>Unknown</summary>
        Unknown,
        /// <summary>SelnoRaRts</summary>
        SelnoRaRts,
        /// <summary>GRT</summary>
        GRT,
    }
}
