using System;
using SelnoRa.Framework;

namespace SelnoRa.Model
{
    /// <summary>
    /// A landmark at one position. Its name and position are given when it is made; an edit
    /// replaces it with a new one.
    /// </summary>
    public class LandMark : ILandMark
    {
        /// <summary>
        /// Creates a landmark named aName at aLat, aLon, drawn in the colour named aColor.
        /// </summary>
        public LandMark(string aName, double aLat, double aLon, string aColor)
        {
            Name = aName;
            Lat = aLat;
            Lon = aLon;
            Color = aColor;
        }

        /// <summary>
        /// The colour name it is drawn in.
        /// </summary>
        public string Color { get; private set; }

        /// <summary>
        /// The index of Color in LandMarks.Colors (0 when it is not listed).
        /// </summary>
        public int ColorIx
        {
            get { return Math.Max(0, Array.IndexOf(LandMarks.Colors, Color)); }
        }

        /// <summary>
        /// True when it has no name or no position.
        /// </summary>
        public bool IsEmpty
        {
            get { return string.IsNullOrEmpty(Name) || double.IsNaN(Lat) || double.IsNaN(Lon); }
        }

        /// <summary>
        /// Latitude in decimal degrees.
        /// </summary>
        public double Lat { get; private set; }

        /// <summary>
        /// Longitude in decimal degrees.
        /// </summary>
        public double Lon { get; private set; }

        /// <summary>
        /// The name shown on the map.
        /// </summary>
        public string Name { get; private set; }

        /// <summary>
        /// The cells of its row in the landmark grid.
        /// </summary>
        public object[] ToArray()
        {
            return new object[] { "Mark", Name, TtMath.FormatLatitude(Lat), TtMath.FormatLongitude(Lon), Color };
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
