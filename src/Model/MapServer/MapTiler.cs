using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using SelnoRa.Framework;
using SelnoRa.Model;

namespace SelnoRa.Model.MapServer
{
    /// <summary>
    /// Map-tile cache/renderer (Google/Bing tiles): DrawTiles, copyright lookup.
    /// </summary>
    public class MapTiler<T>
    {
        /// <summary>
        /// Creates the MapTiler<T>.
        /// </summary>
        public MapTiler(int arg0, MapDefs.eTileSource googleTrafficMap, SecondaryCache arg2, WebMapServer<Bitmap>.ConvertBytes arg3, Action<object, Bitmap, float, float, float, float> drawTile)
        {
        }

        /// <summary>
        /// ClearSecondaryMapCache.
        /// </summary>
        public void ClearSecondaryMapCache()
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// DrawTiles.
        /// </summary>
        public void DrawTiles(Graphics graphics, TrackBounds drawTilesBounds, float x, float y, int width, int height, float saveRot)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// MapCopyright.
        /// </summary>
        public string MapCopyright(LatLon aLocation)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// PrimaryCache.
        /// </summary>
        public PrimaryCache PrimaryCache { get; set; }
    }
}
