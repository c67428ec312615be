using System;
using System.IO;

namespace SelnoRa.Model.MapServer
{
    /// <summary>
    /// The tiles of one source kept on disk, as the server sent them, under the user's local
    /// application data: SelnoRa/MapCache/source/zoom/x/y.png. A tile once fetched is read from
    /// here instead of the server, also after a restart.
    /// </summary>
    public class SecondaryCache
    {
        private readonly string mFolder;

        /// <summary>
        /// Creates the disk cache of a tile source.
        /// </summary>
        public SecondaryCache(MapDefs.eTileSource aSource)
        {
            mFolder = Path.Combine(MapDefs.CacheFolder, MapDefs.SourceName(aSource));
        }

        private string TilePath(int aZoom, int aX, int aY)
        {
            return Path.Combine(mFolder, aZoom.ToString(), aX.ToString(), aY + ".png");
        }

        /// <summary>
        /// The stored bytes of a tile, or null when it is not on disk.
        /// </summary>
        internal byte[] Read(int aZoom, int aX, int aY)
        {
            string path = TilePath(aZoom, aX, aY);
            return File.Exists(path) ? File.ReadAllBytes(path) : null;
        }

        /// <summary>
        /// Stores the bytes of a tile.
        /// </summary>
        internal void Write(int aZoom, int aX, int aY, byte[] aBytes)
        {
            string path = TilePath(aZoom, aX, aY);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllBytes(path, aBytes);
        }

        /// <summary>
        /// Deletes every stored tile of the source.
        /// </summary>
        internal void Clear()
        {
            if (Directory.Exists(mFolder))
                Directory.Delete(mFolder, true);
        }
    }
}
