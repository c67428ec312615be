using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Threading;

namespace SelnoRa.Model.MapServer
{
    /// <summary>
    /// Fetches tiles of one source from the tile server in the background. A fetched tile is stored
    /// in the disk cache, decoded with the ConvertBytes given, and handed to the caller. A tile is
    /// asked for once while its fetch runs; a tile the server could not give is not asked again.
    /// </summary>
    public class WebMapServer<T>
    {
        /// <summary>
        /// Decodes the bytes of a tile; returns null for bytes that are no image.
        /// </summary>
        public delegate T ConvertBytes(byte[] aBytes);

        private readonly MapDefs.eTileSource mSource;
        private readonly SecondaryCache mSecondaryCache;
        private readonly ConvertBytes mConvertBytes;
        private const int cWorkers = 2;
        private readonly HashSet<string> mRequested = new HashSet<string>();
        private readonly Queue<Action> mQueue = new Queue<Action>();
        private int mWorkers;

        /// <summary>
        /// Creates the fetcher of a source, storing into aSecondaryCache.
        /// </summary>
        internal WebMapServer(MapDefs.eTileSource aSource, SecondaryCache aSecondaryCache, ConvertBytes aConvertBytes)
        {
            mSource = aSource;
            mSecondaryCache = aSecondaryCache;
            mConvertBytes = aConvertBytes;
        }

        /// <summary>
        /// Starts fetching a tile unless it was asked for already. aDone gets the decoded tile
        /// on a worker thread; it is not called when the fetch or the decoding fails.
        /// </summary>
        internal void Request(int aZoom, int aX, int aY, Action<string, T> aDone)
        {
            string key = aZoom + "/" + aX + "/" + aY;
            string url = MapDefs.TileUrl(mSource, aZoom, aX, aY);
            lock (mRequested)
            {
                if (!mRequested.Add(key))
                    return;
                mQueue.Enqueue(delegate { Fetch(aZoom, aX, aY, key, url, aDone); });
                // Fetches block their thread, so they run on threads of their own (not the pool),
                // at most cWorkers at a time; a worker ends when the queue is empty.
                if (mWorkers < cWorkers)
                {
                    ++mWorkers;
                    new Thread(Work) { IsBackground = true }.Start();
                }
            }
        }

        private void Work()
        {
            while (true)
            {
                Action fetch;
                lock (mRequested)
                {
                    if (mQueue.Count == 0)
                    {
                        --mWorkers;
                        return;
                    }
                    fetch = mQueue.Dequeue();
                }
                fetch();
            }
        }

        private void Fetch(int aZoom, int aX, int aY, string aKey, string aUrl, Action<string, T> aDone)
        {
            byte[] bytes;
            try
            {
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(aUrl);
                request.Timeout = 15000;
                using (WebResponse response = request.GetResponse())
                using (Stream stream = response.GetResponseStream())
                using (MemoryStream memory = new MemoryStream())
                {
                    stream.CopyTo(memory);
                    bytes = memory.ToArray();
                }
            }
            catch (Exception)
            {
                return;     // no server, or no such tile: the map stays blank there
            }
            T tile = mConvertBytes(bytes);
            if (tile == null)
                return;
            mSecondaryCache.Write(aZoom, aX, aY, bytes);
            lock (mRequested)
            {
                mRequested.Remove(aKey);
            }
            aDone(aKey, tile);
        }

        /// <summary>
        /// Forgets the tiles that failed, so that they are asked for again.
        /// </summary>
        internal void Reset()
        {
            lock (mRequested)
            {
                mRequested.Clear();
            }
        }
    }
}
