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
    /// TrackLoader panel; must implement ITrackLoaderPanel (TrackLoader.SetPanel).
    /// </summary>
    public partial class CreateRaces : UserControl, ITrackLoaderPanel
    {
        /// <summary>
        /// Creates the CreateRaces.
        /// </summary>
        public CreateRaces(RaceEditor raceEditor, TrackLoader.PanelType nextPanel)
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
