using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using SelnoRa.Framework;
using SelnoRa.Model;

namespace SelnoRa.Model.Chart
{
    /// <summary>
    /// ChartType.
    /// </summary>
    public enum ChartType
    {
        /// <summary>Current</summary>
        Current,
        /// <summary>Speed</summary>
        Speed,
        /// <summary>Empty</summary>
        Empty,
        /// <summary>Leader</summary>
        Leader,
    }
}
