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
    /// Lat/lon bounding box with AddLatLon/AddMargin/AddTdList.
    /// </summary>
    public class TrackBounds
    {
        /// <summary>
        /// Creates the TrackBounds.
        /// </summary>
        public TrackBounds()
        {
        }

        /// <summary>
        /// AddLatLon.
        /// </summary>
        public void AddLatLon(double lat, double lon)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// AddMargin.
        /// </summary>
        public void AddMargin(int arg0, int arg1)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// AddTdList.
        /// </summary>
        public void AddTdList(TrackDataList trackDataList)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// CenterLat.
        /// </summary>
        public double CenterLat { get; set; }

        /// <summary>
        /// CenterLon.
        /// </summary>
        public double CenterLon { get; set; }

        /// <summary>
        /// Initialize.
        /// </summary>
        public void Initialize()
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// IsEmpty.
        /// </summary>
        public bool IsEmpty { get; set; }

        /// <summary>
        /// MaxLat.
        /// </summary>
        public double MaxLat { get; set; }

        /// <summary>
        /// MaxLon.
        /// </summary>
        public double MaxLon { get; set; }

        /// <summary>
        /// MinLat.
        /// </summary>
        public double MinLat { get; set; }

        /// <summary>
        /// MinLon.
        /// </summary>
        public double MinLon { get; set; }
    }
}
