using System;
using System.Configuration;
using System.IO;

namespace SelnoRa.Model.MapServer
{
    /// <summary>
    /// The tile sources the plot can draw under the tracks, and where their tiles come from: the
    /// tile server named by the "MapDefs.TileServerUrl" setting of the application's configuration.
    /// </summary>
    public class MapDefs
    {
        /// <summary>
        /// A kind of map tile. Each kind has its own folder on the tile server and in the disk cache.
        /// </summary>
        public enum eTileSource
        {
            /// <summary>Street map tiles.</summary>
            GoogleTrafficMap,
            /// <summary>Satellite (aerial) tiles.</summary>
            BingTrafficMap,
        }

        /// <summary>
        /// The highest zoom level the tile server offers.
        /// </summary>
        internal const int MaxZoom = 18;

        /// <summary>
        /// The base address of the tile server, from the configuration.
        /// </summary>
        internal static string TileServerUrl { get; set; } = ConfigurationManager.AppSettings["MapDefs.TileServerUrl"];

        /// <summary>
        /// The folder of the disk caches: SelnoRa/MapCache in the user's local application data.
        /// </summary>
        internal static string CacheFolder { get; set; } = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "SelnoRa", "MapCache");

        /// <summary>
        /// The folder name of a source on the tile server and in the disk cache.
        /// </summary>
        internal static string SourceName(eTileSource aSource)
        {
            return aSource == eTileSource.BingTrafficMap ? "satellite" : "street";
        }

        /// <summary>
        /// The attribution shown beside the scale for a source.
        /// </summary>
        internal static string Copyright(eTileSource aSource)
        {
            return aSource == eTileSource.BingTrafficMap ? "Satellite tiles (c) tile server" : "Street map (c) tile server";
        }

        /// <summary>
        /// The address of one tile: base/source/zoom/x/y.png.
        /// </summary>
        internal static string TileUrl(eTileSource aSource, int aZoom, int aX, int aY)
        {
            return string.Format("{0}/{1}/{2}/{3}/{4}.png", TileServerUrl.TrimEnd('/'), SourceName(aSource), aZoom, aX, aY);
        }
    }
}
