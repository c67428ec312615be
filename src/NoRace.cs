using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using SelnoRa.Framework;
using SelnoRa.Model;

namespace SelnoRa.View
{
    /// <summary>
    /// TrackLoader panel; must implement ITrackLoaderPanel.
    /// </summary>
    public partial class NoRace : UserControl, ITrackLoaderPanel
    {
        /// <summary>
        /// Creates the NoRace.
        /// </summary>
        public NoRace(RaceEditor raceEditor)
        {
        }

        /// <summary>
        /// Cleanup.
        /// </summary>
        public void Cleanup()
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Group.
        /// </summary>
        public TrackLoader.PanelGroup Group { get; set; }

        /// <summary>
        /// Type.
        /// </summary>
        public TrackLoader.PanelType Type { get; set; }
    }
}
