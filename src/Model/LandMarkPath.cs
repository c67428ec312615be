using System;
using System.Collections.Generic;
using System.Linq;
using SelnoRa.Framework;

namespace SelnoRa.Model
{
    /// <summary>
    /// A line through several points, such as a shore or a channel, drawn on the plot.
    /// </summary>
    public class LandMarkPath : ILandMark
    {
        /// <summary>
        /// Creates a path named aName through aPoints, drawn in the colour named aColor.
        /// </summary>
        public LandMarkPath(string aName, List<LatLon> aPoints, string aColor)
        {
            Name = aName;
            Points = aPoints;
            Color = aColor;
        }

        /// <summary>
        /// The colour name it is drawn in.
        /// </summary>
        public string Color { get; set; }

        /// <summary>
        /// The index of Color in LandMarks.Colors (0 when it is not listed).
        /// </summary>
        public int ColorIx
        {
            get { return Math.Max(0, Array.IndexOf(LandMarks.Colors, Color)); }
        }

        /// <summary>
        /// True when the path has no point.
        /// </summary>
        public bool IsEmpty
        {
            get { return Points.Count == 0; }
        }

        /// <summary>
        /// The latitude of the middle of the path's extent.
        /// </summary>
        public double Lat
        {
            get { return IsEmpty ? double.NaN : (Points.Min(p => p.lat) + Points.Max(p => p.lat)) / 2.0; }
        }

        /// <summary>
        /// The longitude of the middle of the path's extent.
        /// </summary>
        public double Lon
        {
            get { return IsEmpty ? double.NaN : (Points.Min(p => p.lon) + Points.Max(p => p.lon)) / 2.0; }
        }

        /// <summary>
        /// The name shown in the lists.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// The points of the line, in order.
        /// </summary>
        public List<LatLon> Points { get; private set; }

        /// <summary>
        /// The cells of its row in the landmark grid.
        /// </summary>
        public object[] ToArray()
        {
            return new object[] { "Path", Name, TtMath.FormatLatitude(Lat), TtMath.FormatLongitude(Lon), Color };
        }

        /// <summary>
        /// The name, as the landmark lists show it.
        /// </summary>
        public override string ToString()
        {
            return Name;
        }
    }
}
