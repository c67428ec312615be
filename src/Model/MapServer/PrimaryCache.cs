using System;
using System.Collections.Generic;
using System.Drawing;

namespace SelnoRa.Model.MapServer
{
    /// <summary>
    /// The decoded tiles kept in memory, up to a number of tiles; the least recently used tile goes
    /// first. NewTileEvent tells the view that a fetched tile has arrived and the map can be
    /// painted again.
    /// </summary>
    public class PrimaryCache
    {
        private readonly int mCapacity;
        private readonly Dictionary<string, LinkedListNode<KeyValuePair<string, Bitmap>>> mTiles = new Dictionary<string, LinkedListNode<KeyValuePair<string, Bitmap>>>();
        private readonly LinkedList<KeyValuePair<string, Bitmap>> mUse = new LinkedList<KeyValuePair<string, Bitmap>>();

        /// <summary>
        /// Creates a cache holding up to aCapacity tiles.
        /// </summary>
        internal PrimaryCache(int aCapacity)
        {
            mCapacity = aCapacity;
        }

        /// <summary>
        /// Raised when a tile fetched in the background has been added.
        /// </summary>
        public event EventHandler NewTileEvent;

        /// <summary>
        /// The tile under aKey, or null; a found tile becomes the most recently used.
        /// </summary>
        internal Bitmap Get(string aKey)
        {
            lock (mTiles)
            {
                LinkedListNode<KeyValuePair<string, Bitmap>> node;
                if (!mTiles.TryGetValue(aKey, out node))
                    return null;
                mUse.Remove(node);
                mUse.AddFirst(node);
                return node.Value.Value;
            }
        }

        /// <summary>
        /// Adds or replaces a tile, dropping the least recently used tile when full.
        /// </summary>
        internal void Add(string aKey, Bitmap aTile)
        {
            lock (mTiles)
            {
                LinkedListNode<KeyValuePair<string, Bitmap>> node;
                if (mTiles.TryGetValue(aKey, out node))
                    mUse.Remove(node);
                node = mUse.AddFirst(new KeyValuePair<string, Bitmap>(aKey, aTile));
                mTiles[aKey] = node;
                if (mUse.Count > mCapacity)
                {
                    mTiles.Remove(mUse.Last.Value.Key);
                    mUse.RemoveLast();
                }
            }
        }

        /// <summary>
        /// Raises NewTileEvent.
        /// </summary>
        internal void OnNewTile()
        {
            EventHandler handler = NewTileEvent;
            if (handler != null)
                handler(this, EventArgs.Empty);
        }
    }
}
