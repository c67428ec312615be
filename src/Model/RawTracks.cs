using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using SelnoRa.Framework;
using SelnoRa.Model;

namespace SelnoRa.Model
{
    /// <summary>
    /// Collection of RawTrack with metadata persistence and splitting from TrackData.
    /// </summary>
    public class RawTracks
    {
        /// <summary>
        /// Creates the RawTracks.
        /// </summary>
        public RawTracks()
        {
        }

        /// <summary>
        /// AddTracksFromTrackData.
        /// </summary>
        public void AddTracksFromTrackData(TrackData current, TrackSplitMode none)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// AddTracksFromTrackDataList.
        /// </summary>
        public void AddTracksFromTrackDataList(TrackDataList trackDataList, TrackSplitMode none)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// DeleteTrack.
        /// </summary>
        public void DeleteTrack(string filePath)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// SaveMetadata.
        /// </summary>
        public void SaveMetadata()
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// SelectTracks.
        /// </summary>
        public IList<RawTrack> SelectTracks(bool filterJustLoaded, bool filterByDate, DateTime dateFilter, string search)
        {
            throw new NotImplementedException();
        }
    }
}
