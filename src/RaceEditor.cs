using System;

using SelnoRa.Model;


namespace SelnoRa.View
{
    /// <summary>
    /// Delegate class for all operations on the event/tracks data / grid.
    /// </summary>
    public class RaceEditor
    {
        private TrackLoader mTrackLoader;

        public RaceEditor(TrackLoader aTrackLoader)
        {
            mTrackLoader = aTrackLoader;
        }

        /// <summary>
        /// With event data present the race-editing panel opens, and without it the no-race panel
        /// opens.
        /// </summary>
        public static TrackLoader.PanelType DefaultPanelType(EventData aEventData)
        {
            if (aEventData != null)
            {
                return TrackLoader.PanelType.EditRace;
            }

            return TrackLoader.PanelType.NoRace;
        }

        public TrackLoader TrackLoader
        {
            get { return mTrackLoader; }
        }

        public TrackDataList TrackDataList
        {
            get { return mTrackLoader.TrackDataList; }
        }

        public TrackLibrarian TrackLibrarian
        {
            get { return mTrackLoader.TrackLibrarian; }
        }

        public TrackeeSchedule TrackeeSchedule
        {
            get { return mTrackLoader.TrackeeSchedule; }
        }

        internal TrackPlotter TrackPlotter
        {
            get { return mTrackLoader.TrackPlotter; }
        }

        /// <summary>
        /// The value is kept only for callers to read, and this class never uses it.
        /// </summary>
        public NewRaceInfo[] NewRaces { get; set; }

        public void ShowPanel(TrackLoader.PanelType aPanel)
        {
            mTrackLoader.ShowPanel(aPanel);
        }

        public void ShowPanel(TrackLoader.PanelType aPanel, TrackLoader.PanelType aNextPanel)
        {
            mTrackLoader.ShowPanel(aPanel, aNextPanel);
        }

        /// <summary>
        /// Save a panel and show another. Restore the saved panel at some later time
        /// using PopPanel.
        /// </summary>
        /// <param name="aPanel">The panel to save for later display.</param>
        /// <param name="aPanelType">The panel type of the panel to display now.</param>
        internal void PushPanel(ITrackLoaderPanel aPanel, TrackLoader.PanelType aPanelType)
        {
            // The panel is saved first, so that PopPanel can return to it after the new panel is
            // shown.
            mTrackLoader.SavePanel(aPanel);
            mTrackLoader.ShowPanel(aPanelType);
        }

        /// <summary>
        /// Restore a saved panel and display it. Call this at the end of a "subroutine"
        /// to restore the calling panel. 
        /// </summary>
        internal void PopPanel()
        {
            mTrackLoader.RestoreSavedPanel();
        }

        /// <summary>
        /// This checks only panels saved under the race-editor group.
        /// </summary>
        internal bool HasSavedPanel
        {
            get { return mTrackLoader.HasSavedPanel(TrackLoader.PanelGroup.RaceEditor); }
        }
    }
}
