using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using SelnoRa.Framework;
using SelnoRa.Model;

namespace SelnoRa.View.Cloud
{
    /// <summary>
    /// Cloud wizard panel (must be internal or the controller public: GetTracksController is internal).
    /// </summary>
    internal partial class CloudServicePanelGetTracks2 : UserControl
    {
        /// <summary>
        /// Creates the CloudServicePanelGetTracks2.
        /// </summary>
        public CloudServicePanelGetTracks2(GetTracksController arg0, TrackDataList tdList, double lat, double lon)
        {
        }

        /// <summary>
        /// Lat.
        /// </summary>
        public double Lat { get; set; }

        /// <summary>
        /// Lon.
        /// </summary>
        public double Lon { get; set; }
    }
}
