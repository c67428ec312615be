using System;
using SelnoRa.Framework;

namespace SelnoRa.Model
{
    /// <summary>
    /// An image file laid over the plot between a north, south, east and west edge, turned by a
    /// rotation (as a ground overlay of a KML file).
    /// </summary>
    public class LandMarkImage : ILandMark
    {
        /// <summary>
        /// Creates an overlay of the image file aImagePath between the edges given, turned
        /// anticlockwise by aRotation degrees.
        /// </summary>
        public LandMarkImage(string aName, string aImagePath, double aNorth, double aSouth, double aEast, double aWest, float aRotation)
        {
            Name = aName;
            ImagePath = aImagePath;
            North = aNorth;
            South = aSouth;
            East = aEast;
            West = aWest;
            Rotation = aRotation;
            Color = LandMarks.Colors[0];
        }

        /// <summary>
        /// The colour of its row in the lists (an image has no colour of its own).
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
        /// The east edge, in degrees of longitude.
        /// </summary>
        public double East { get; private set; }

        /// <summary>
        /// The image file.
        /// </summary>
        public string ImagePath { get; private set; }

        /// <summary>
        /// True when no image file is named.
        /// </summary>
        public bool IsEmpty
        {
            get { return string.IsNullOrEmpty(ImagePath); }
        }

        /// <summary>
        /// The latitude of the middle of the image.
        /// </summary>
        public double Lat
        {
            get { return (North + South) / 2.0; }
        }

        /// <summary>
        /// The longitude of the middle of the image.
        /// </summary>
        public double Lon
        {
            get { return (East + West) / 2.0; }
        }

        /// <summary>
        /// The name shown in the lists.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// The north edge, in degrees of latitude.
        /// </summary>
        public double North { get; private set; }

        /// <summary>
        /// The rotation of the image, in degrees anticlockwise.
        /// </summary>
        public float Rotation { get; private set; }

        /// <summary>
        /// The south edge, in degrees of latitude.
        /// </summary>
        public double South { get; private set; }

        /// <summary>
        /// The cells of its row in the landmark grid.
        /// </summary>
        public object[] ToArray()
        {
            return new object[] { "Image", Name, TtMath.FormatLatitude(Lat), TtMath.FormatLongitude(Lon), Color };
        }

        /// <summary>
        /// The west edge, in degrees of longitude.
        /// </summary>
        public double West { get; private set; }

        /// <summary>
        /// The name, as the landmark lists show it.
        /// </summary>
        public override string ToString()
        {
            return Name;
        }
    }
}
