/*
 * Keeps a DataGridView of navigation statistics in step with a TrackDataList. The constructor
 * subscribes to the list's change and navigation events and to unit-setting changes, then builds
 * the columns and fills the rows. CreateHeaders chooses a NavStatsContent subclass from the event
 * type, and that content object fills and compares the rows. Populate shows one row for the
 * current track, or two rows in compare mode, and rebuilds the headers when there is nothing to
 * show.
 */
using System.Windows.Forms;
using SelnoRa.Framework;
using SelnoRa.Model;

namespace SelnoRa.View {
   class NavStats {
      private TrackDataList mTrackDataList;
      private DataGridView mGrid;
      private EventData.EventType mEventType;
      private NavStatsContent mContent;
      
      public NavStats(TrackDataList aTrackDataList, DataGridView aNavStatsDataGrid) {
         mTrackDataList = aTrackDataList;
         mTrackDataList.CurrentTrackDataChangedEvent += HandleTrackDataChanged;
         mTrackDataList.TrackDataChangedEvent += HandleTrackDataChanged;
         mTrackDataList.ActiveTrackDataChangedEvent += HandleTrackDataChanged;
         mTrackDataList.TrackNavigationEvent += HandleTrackNavigation;
         mGrid = aNavStatsDataGrid;
         Settings.SettingsUnitsChangedEvent += UpdateHeaders;
         CreateHeaders();
         Populate();
      }
      
      private void CreateHeaders() {
         mGrid.Rows.Clear();
         int i;
         // Walks down from the last column to index 1, so column 0 survives and its CellTemplate
         // can be reused below; removing from the end keeps the remaining indexes stable.
         for (i = mGrid.Columns.Count - 1; i > 0; i--) {
            mGrid.Columns.RemoveAt(i);
         }
         mEventType = mTrackDataList.EventType;
         // The content type depends on the event type; any type not listed is a sailing event.
         switch (mEventType) {
            // Regatta, Other and every unlisted event type share the yacht-race content.
            case EventData.EventType.Regatta:
            case EventData.EventType.Other:
            default:
               mContent = new NavStatsYachtRaceContent(mTrackDataList, mGrid);
               break;
            
            case EventData.EventType.RegattaRace:
               mContent = new NavStatsGeneralRaceContent(mTrackDataList, mGrid);
               break;
            
            case EventData.EventType.LogRallyRace:
               mContent = new NavStatsLogRallyContent(mTrackDataList, mGrid);
               break;
         }
         DataGridViewCell cell = mGrid.Columns[0].CellTemplate;
         // Appends a column with empty texts using column 0's template; setting the last column to
         // Fill then makes it take up the remaining grid width.
         mContent.AddColumn(mGrid, cell, "", "");
         mGrid.Columns[mGrid.Columns.Count - 1].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
      }
      
      private void UpdateHeaders() {
         mContent.UpdateHeaders();
      }
      
      private void Populate() {
         TrackData trackData = mTrackDataList.Current;
         // When there is no current track, the headers are rebuilt, which also clears every row,
         // so the grid is left empty.
         if (trackData == null || trackData.CurrentTrack == null) {
            CreateHeaders();
            return;
         }
         if (mTrackDataList.IsCompare) {
            // Guarantees at least two rows, so row 1 exists for the compare track or for the
            // RemoveAt below.
            while (mGrid.RowCount < 2) {
               mGrid.Rows.Add();
            }
            TrackData compareTrackData = mTrackDataList.GetCompareTrackData();
            if (compareTrackData != null) {
               // The compare track goes in row 0 and the current track in row 1, and CompareRows
               // runs only after both rows are filled.
               mContent.PopulateRow(0, compareTrackData);
               mContent.PopulateRow(1, trackData);
               mContent.CompareRows();
            } else {
               mGrid.Rows.RemoveAt(1);
               mContent.PopulateRow(0, trackData);
            }
         } else {
            // On leaving compare mode, the two rows are cleared and a single row is then added.
            if (mGrid.RowCount == 2) {
               mGrid.Rows.Clear();
            }
            if (mGrid.RowCount == 0) {
               mGrid.Rows.Add();
            }
            mContent.PopulateRow(0, trackData);
         }
      }
      
      private void HandleTrackDataChanged() {
         // Columns are rebuilt when the event type differs from the one used at the last build,
         // and on every change while any custom stats exist.
         if (mTrackDataList.EventType != mEventType || mTrackDataList.CustomStats.Count != 0) {
            CreateHeaders();
         }
         Populate();
      }
      
      private void HandleTrackNavigation(TrackData aTrackData, int aOldIndex, int aOldLeg, int aOldTack,
         int aNewLeg, int aNewTack)
      {
         // Only a change of the track's current index causes a repopulate; leg or tack changes at
         // the same index do not.
         if (aOldIndex != aTrackData.CurrentTrack.CurrentIndex) {
            Populate();
         }
      }
   }
}
