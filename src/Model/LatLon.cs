using System;

namespace SelnoRa.Model
{
    /// <summary>
    /// A position in decimal degrees, north and east positive.
    /// </summary>
    public class LatLon
    {
        /// <summary>
        /// Creates a position from latitude and longitude in decimal degrees.
        /// </summary>
        public LatLon(double aLat, double aLon)
        {
            this.lat = aLat;
            this.lon = aLon;
        }

        /// <summary>
        /// Latitude in decimal degrees, north positive.
        /// </summary>
        public double lat { get; set; }

        /// <summary>
        /// Longitude in decimal degrees, east positive.
        /// </summary>
        public double lon { get; set; }
    }
}
