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
    /// Unit localisation.
    /// </summary>
    public static class TtUtils
    {
        /// <summary>
        /// LocalizedDistance.
        /// </summary>
        public static double LocalizedDistance(double distanceToLead)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// LocalizedSpeed.
        /// </summary>
        public static double LocalizedSpeed(double aSpeedKmh)
        {
            throw new NotImplementedException();
        }
    }
}
