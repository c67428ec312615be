using System;

namespace SelnoRa.Model.MapServer
{
    /// <summary>
    /// A position in the Web Mercator tile grid at one zoom level: the world is 2^zoom tiles wide and
    /// high, counted from the north-west corner, each tile TileWidth x TileHeight pixels.
    /// </summary>
    public class TilePos
    {
        /// <summary>
        /// Latitudes beyond this are outside the square Web Mercator world.
        /// </summary>
        private const double cMaxLat = 85.0511287798;

        private TilePos(double aX, double aY, int aZoom)
        {
            int count = 1 << aZoom;
            X = aX;
            Y = aY;
            XIndex = Math.Min(count - 1, Math.Max(0, (int)Math.Floor(aX)));
            YIndex = Math.Min(count - 1, Math.Max(0, (int)Math.Floor(aY)));
        }

        /// <summary>
        /// The tile position of a latitude and longitude at a zoom level. Latitudes are clamped to
        /// the Web Mercator limits.
        /// </summary>
        public static TilePos CreateFromLatLon(double aLat, double aLon, int aZoom)
        {
            int count = 1 << aZoom;
            double lat = Math.Max(-cMaxLat, Math.Min(cMaxLat, aLat)) * Math.PI / 180.0;
            double x = (aLon + 180.0) / 360.0 * count;
            double y = (1.0 - Math.Log(Math.Tan(lat) + 1.0 / Math.Cos(lat)) / Math.PI) / 2.0 * count;
            return new TilePos(x, y, aZoom);
        }

        /// <summary>
        /// The longitude of the west edge of tile column aX.
        /// </summary>
        internal static double LonOfTileX(int aX, int aZoom)
        {
            return aX * 360.0 / (1 << aZoom) - 180.0;
        }

        /// <summary>
        /// The latitude of the north edge of tile row aY.
        /// </summary>
        internal static double LatOfTileY(int aY, int aZoom)
        {
            return Math.Atan(Math.Sinh(Math.PI * (1.0 - 2.0 * aY / (1 << aZoom)))) * 180.0 / Math.PI;
        }

        /// <summary>
        /// The height of a tile in pixels.
        /// </summary>
        public static int TileHeight { get { return 256; } }

        /// <summary>
        /// The width of a tile in pixels.
        /// </summary>
        public static int TileWidth { get { return 256; } }

        /// <summary>
        /// The position east of the west edge of the world, in tiles (the fraction is the place
        /// inside the tile).
        /// </summary>
        public double X { get; private set; }

        /// <summary>
        /// The tile column, 0 at 180 degrees west.
        /// </summary>
        public int XIndex { get; private set; }

        /// <summary>
        /// The position south of the north edge of the world, in tiles (the fraction is the place
        /// inside the tile).
        /// </summary>
        public double Y { get; private set; }

        /// <summary>
        /// The tile row, 0 at the northern limit.
        /// </summary>
        public int YIndex { get; private set; }
    }
}
