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
    /// ILandMark.
    /// </summary>
    public interface ILandMark
    {
        /// <summary>
        /// Color.
        /// </summary>
        string Color { get; }

        /// <summary>
        /// ColorIx.
        /// </summary>
        int ColorIx { get; }

        /// <summary>
        /// IsEmpty.
        /// </summary>
        bool IsEmpty { get; }

        /// <summary>
        /// Lat.
        /// </summary>
        double Lat { get; }

        /// <summary>
        /// Lon.
        /// </summary>
        double Lon { get; }

        /// <summary>
        /// Name.
        /// </summary>
        string Name { get; }

        /// <summary>
        /// ToArray.
        /// </summary>
        object ToArray();
    }
}
