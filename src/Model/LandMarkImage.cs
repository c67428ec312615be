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
    /// Implements ILandMark (inferred).
    /// </summary>
    public class LandMarkImage : ILandMark
    {
        /// <summary>
        /// Color.
        /// </summary>
        public string Color { get; set; }

        /// <summary>
        /// ColorIx.
        /// </summary>
        public int ColorIx { get; set; }

        /// <summary>
        /// East.
        /// </summary>
        public double East { get; set; }

        /// <summary>
        /// ImagePath.
        /// </summary>
        public string ImagePath { get; set; }

        /// <summary>
        /// IsEmpty.
        /// </summary>
        public bool IsEmpty { get; set; }

        /// <summary>
        /// Lat.
        /// </summary>
        public double Lat { get; set; }

        /// <summary>
        /// Lon.
        /// </summary>
        public double Lon { get; set; }

        /// <summary>
        /// Name.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// North.
        /// </summary>
        public double North { get; set; }

        /// <summary>
        /// Rotation.
        /// </summary>
        public float Rotation { get; set; }

        /// <summary>
        /// South.
        /// </summary>
        public double South { get; set; }

        /// <summary>
        /// ToArray.
        /// </summary>
        public object ToArray()
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// West.
        /// </summary>
        public double West { get; set; }
    }
}
