using System;
using System.Drawing;
using System.Threading;

namespace SelnoRa.Model.MapServer
{
    /// <summary>
    /// Draws the map tiles of one source under the plot. For the area shown it picks the zoom level
    /// whose tiles come nearest to one screen pixel per tile pixel, and draws each tile it has
    /// (from memory, else from the disk cache) at the place of its corners. Missing tiles are
    /// fetched from the tile server in the background; NewTileEvent of PrimaryCache says when one
    /// has arrived.
    /// </summary>
    public class MapTiler<T>
    {
        private readonly MapDefs.eTileSource mSource;
        private readonly SecondaryCache mSecondaryCache;
        private readonly WebMapServer<Bitmap> mWebMapServer;
        private readonly WebMapServer<Bitmap>.ConvertBytes mConvertBytes;
        private readonly Action<object, Bitmap, float, float, float, float> mDrawTile;
        private readonly SynchronizationContext mContext;

        /// <summary>
        /// Creates the tiler of aSource, keeping up to aMemoryTiles tiles in memory and the rest in
        /// aSecondaryCache. aConvertBytes decodes a tile; aDrawTile draws one tile into a rectangle
        /// of the graphics object given to DrawTiles.
        /// </summary>
        public MapTiler(int aMemoryTiles, MapDefs.eTileSource aSource, SecondaryCache aSecondaryCache, WebMapServer<Bitmap>.ConvertBytes aConvertBytes, Action<object, Bitmap, float, float, float, float> aDrawTile)
        {
            mSource = aSource;
            mSecondaryCache = aSecondaryCache;
            mConvertBytes = aConvertBytes;
            mDrawTile = aDrawTile;
            mWebMapServer = new WebMapServer<Bitmap>(aSource, aSecondaryCache, aConvertBytes);
            PrimaryCache = new PrimaryCache(aMemoryTiles);
            // Tiles arrive on worker threads; the view hears of them on the thread that made the tiler.
            mContext = SynchronizationContext.Current;
        }

        /// <summary>
        /// Deletes the tiles stored on disk; they are fetched again when next shown.
        /// </summary>
        public void ClearSecondaryMapCache()
        {
            mSecondaryCache.Clear();
            mWebMapServer.Reset();
        }

        /// <summary>
        /// Draws the tiles covering aBounds, whose north-west corner is at (aX, aY) and which spans
        /// aWidth x aHeight pixels. With the view rotated by aRotation degrees the tiles reach out to
        /// the circle around the area, so that the corners of the rotated view are covered too.
        /// </summary>
        public void DrawTiles(Graphics aGraphics, TrackBounds aBounds, float aX, float aY, int aWidth, int aHeight, float aRotation)
        {
            double lonSpan = aBounds.MaxLon - aBounds.MinLon;
            double latSpan = aBounds.MaxLat - aBounds.MinLat;
            if (lonSpan <= 0 || latSpan <= 0 || aWidth <= 0 || aHeight <= 0)
                return;

            double xScale = aWidth / lonSpan;
            double yScale = aHeight / latSpan;
            double west = aBounds.MinLon, east = aBounds.MaxLon, north = aBounds.MaxLat, south = aBounds.MinLat;
            if (aRotation != 0.0F)
            {
                double diagonal = Math.Sqrt((double)aWidth * aWidth + (double)aHeight * aHeight);
                double lonMargin = (diagonal - aWidth) / 2.0 / xScale;
                double latMargin = (diagonal - aHeight) / 2.0 / yScale;
                west -= lonMargin;
                east += lonMargin;
                north += latMargin;
                south -= latMargin;
            }

            int zoom = (int)Math.Round(Math.Log(360.0 * aWidth / (TilePos.TileWidth * lonSpan), 2.0));
            zoom = Math.Max(0, Math.Min(MapDefs.MaxZoom, zoom));

            TilePos nw = TilePos.CreateFromLatLon(north, west, zoom);
            TilePos se = TilePos.CreateFromLatLon(south, east, zoom);
            for (int y = nw.YIndex; y <= se.YIndex; ++y)
            {
                for (int x = nw.XIndex; x <= se.XIndex; ++x)
                {
                    Bitmap tile = GetTile(zoom, x, y);
                    if (tile == null)
                        continue;

                    double left = aX + (TilePos.LonOfTileX(x, zoom) - aBounds.MinLon) * xScale;
                    double right = aX + (TilePos.LonOfTileX(x + 1, zoom) - aBounds.MinLon) * xScale;
                    double top = aY + (aBounds.MaxLat - TilePos.LatOfTileY(y, zoom)) * yScale;
                    double bottom = aY + (aBounds.MaxLat - TilePos.LatOfTileY(y + 1, zoom)) * yScale;
                    mDrawTile(aGraphics, tile, (float)left, (float)top, (float)(right - left), (float)(bottom - top));
                }
            }
        }

        /// <summary>
        /// A tile from memory, else from disk (then kept in memory), else null while it is fetched.
        /// </summary>
        private Bitmap GetTile(int aZoom, int aX, int aY)
        {
            string key = aZoom + "/" + aX + "/" + aY;
            Bitmap tile = PrimaryCache.Get(key);
            if (tile != null)
                return tile;

            byte[] bytes = mSecondaryCache.Read(aZoom, aX, aY);
            if (bytes != null)
            {
                tile = mConvertBytes(bytes);
                if (tile != null)
                {
                    PrimaryCache.Add(key, tile);
                    return tile;
                }
            }

            mWebMapServer.Request(aZoom, aX, aY, HandleTileFetched);
            return null;
        }

        private void HandleTileFetched(string aKey, Bitmap aTile)
        {
            if (mContext == null)
            {
                PrimaryCache.Add(aKey, aTile);
                PrimaryCache.OnNewTile();
                return;
            }
            mContext.Post(delegate
            {
                PrimaryCache.Add(aKey, aTile);
                PrimaryCache.OnNewTile();
            }, null);
        }

        /// <summary>
        /// The attribution of the tiles, shown beside the scale.
        /// </summary>
        public string MapCopyright(LatLon aLocation)
        {
            return MapDefs.Copyright(mSource);
        }

        /// <summary>
        /// The tiles kept in memory.
        /// </summary>
        public PrimaryCache PrimaryCache { get; private set; }
    }
}
