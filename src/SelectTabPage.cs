/*
 * Keeps a grid of competing boats in step with a TrackDataList. Populate rebuilds one row per
 * competitor and stores the track index in each row's Tag so rows can be found after sorting.
 * Checkbox clicks, the select-all box and grid selection write back to the list, and list events
 * write back to the grid. UpdateValues fills the placing, score and distance columns after each
 * rebuild, and again on a 2-second timer when navigation has happened; it may also resort the grid
 * as a leader board. The handlers share the mbInOperation flag to stop these two-way updates from
 * re-entering each other.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

using SelnoRa.Framework;
using static SelnoRa.Framework.Settings;
using SelnoRa.Framework.Modules;

using SelnoRa.Model;

namespace SelnoRa.View
{
  class SelectTabPage : TabPageBase
  {
    private TrackDataList mTrackDataList;
    CheckBox mCbSelectAll;
    CheckBox mCbLeaderBoard;
    CheckBox mCbCompare;
    SelectGrid mGrid;
    /// <summary>
    /// Set while this page writes to the grid, checkboxes or list. Most handlers check it and
    /// return, so changes made here are not handled again as user actions.
    /// </summary>
    bool mbInOperation;
    Timer mTimer = new Timer();    
    ToolTip mTtLeaderBoard = new ToolTip();
    ToolTip mTtCompare = new ToolTip();

    public SelectTabPage(TabControl aTabControl, TabPage aTabPage, TrackDataList aTrackDataList, CheckBox aCbSelectAll, CheckBox aCbLeaderBoard, CheckBox aCbCompare, SelectGrid aSelectGrid)
      : base(aTabControl, aTabPage)
    {
      mTrackDataList = aTrackDataList;
      mTrackDataList.TrackDataChangedEvent += new TrackDataList.TrackDataChanged(this.Populate);
      mTrackDataList.ActiveTrackDataChangedEvent += new TrackDataList.TrackDataChanged(HandleActiveTrackDataChanged);
      mTrackDataList.CurrentTrackDataChangedEvent += new TrackDataList.TrackDataChanged(HandleCurrentTrackDataChanged);
      mTrackDataList.EventDataChangedEvent += new TrackDataList.TrackDataChanged(HandleEventDataChanged);
      mTrackDataList.TrackNavigationEvent += new TrackData.TrackNavigation(HandleTrackNavigation);

      mCbSelectAll = aCbSelectAll;
      mCbSelectAll.CheckedChanged += new EventHandler(this.SelectAllCheckedChanged);

      mCbLeaderBoard = aCbLeaderBoard;
      mCbLeaderBoard.CheckedChanged += new EventHandler(this.LeaderBoardCheckedChanged);
      mTtLeaderBoard.SetToolTip(mCbLeaderBoard, "Make a leader board by automatically sorting competitors by current place.");

      mCbCompare = aCbCompare;
      mCbCompare.CheckedChanged += new EventHandler(CompareCheckChanged);
      mTtCompare.SetToolTip(mCbCompare, "Compare highlighted boat with best and worst performers for this leg");

      mGrid = aSelectGrid;
      mGrid.CellClick += new DataGridViewCellEventHandler(Grid_CellClick);
      mGrid.SelectionChanged += new EventHandler(Grid_SelectionChanged);

      // The timer runs from construction. Each 2-second tick refreshes the placing columns only if
      // a navigation event arrived since the last refresh.
      mTimer.Tick += new EventHandler(HandleTimerTick);
      mTimer.Interval = 2000;
      mTimer.Start();

      Populate();
    }

    public override void TabPageSelected()
    {
      Populate();
    }

    
    protected override Feature[] Feature()
    {
      Feature[] lFeatures = new Feature[1];
      return (lFeatures);
    }
    

    /// <summary>
    /// Skipped while hidden; TabPageSelected calls it again when the page is shown. Rows are built
    /// only for competitors, so a row's position need not match its track index, which is why the
    /// index is kept in Tag. The flag is held during the rebuild, so Grid_SelectionChanged ignores
    /// selection changes caused by clearing and adding rows and does not overwrite the list's
    /// current index.
    /// </summary>
    public void Populate()
    {
      if (mbInOperation || !IsVisible) return;
      mbInOperation = true;

      SetupEventType();

      // All boats active gives Checked, none gives Unchecked, and anything between gives
      // Indeterminate. The flag makes SelectAllCheckedChanged ignore this write.
      if (mTrackDataList.ActiveCount == mTrackDataList.Count)
      {
        mCbSelectAll.CheckState = CheckState.Checked;
      }
      else if (mTrackDataList.ActiveCount == 0)
      {
        mCbSelectAll.CheckState = CheckState.Unchecked;
      }
      else
      {
        mCbSelectAll.CheckState = CheckState.Indeterminate;
      }

      mGrid.Rows.Clear();
      for (int i = 0; i < mTrackDataList.Count; i++)
      {
        Trackee lTrackee = mTrackDataList[i].Trackee;
        if (!lTrackee.IsCompetitor) continue;

        // Create the row
        DataGridViewRow lRow = new DataGridViewRow();
        lRow.Resizable = DataGridViewTriState.False;

        // Active cell
        DataGridViewCheckBoxCell lCbCell = new DataGridViewCheckBoxCell(false);
        lCbCell.Value = mTrackDataList.IsActive(i);
        lRow.Cells.Add(lCbCell);

        // Line colour cell
        DataGridViewImageCell lColourCell = new DataGridViewImageCell();
        int lWidth = 26;
        int lHeight = 20;
        // A 26×20 bitmap with a 24×12 bar starting 4 pixels down shows the boat's line colour.
        Image lImage = new Bitmap(lWidth, lHeight);
        Graphics lGraphics = Graphics.FromImage(lImage);
        using (Brush lBrush = new SolidBrush(Color.FromName(lTrackee.LineColor)))
        {
          lGraphics.FillRectangle(lBrush, 0, 4, lWidth - 2, lHeight - 8);
        }
        lColourCell.Value = lImage;
        lColourCell.ImageLayout = DataGridViewImageCellLayout.Normal;
        lRow.Cells.Add(lColourCell);

        // Boat name
        DataGridViewTextBoxCell lCellName = new DataGridViewTextBoxCell();
        lCellName.Value = lTrackee.Name;
        lRow.Cells.Add(lCellName);

        // Description
        DataGridViewTextBoxCell lCellDescription = new DataGridViewTextBoxCell();
        lCellDescription.Value = lTrackee.Details;
        lRow.Cells.Add(lCellDescription);

        // Rank
        DataGridViewTextBoxCell lCellRank = new DataGridViewTextBoxCell();
        // Place, score and distance cells start at 0 and are filled by UpdateValues.
        lCellRank.Value = 0;
        lRow.Cells.Add(lCellRank);

        // HandicapRank
        DataGridViewTextBoxCell lCellHcRank = new DataGridViewTextBoxCell();
        lCellHcRank.Value = 0;
        lRow.Cells.Add(lCellHcRank);

        // Score
        DataGridViewTextBoxCell lCell = new DataGridViewTextBoxCell();
        lCell.Value = 0;
        lRow.Cells.Add(lCell);

        // Distance to Lead
        lCell = new DataGridViewTextBoxCell();
        lCell.Value = 0;
        lRow.Cells.Add(lCell);

        // Distance to Finish
        lCell = new DataGridViewTextBoxCell();
        lCell.Value = 0;
        lRow.Cells.Add(lCell);

        // Score difference
        lCell = new DataGridViewTextBoxCell();
        lCell.Value = 0;
        lRow.Cells.Add(lCell);

        // Store the index of the trackee in the row tag so it can be matched after re-ordering
        lRow.Tag = i;

        mGrid.Rows.Add(lRow);
      }
      // SelectedRow is the track index of the selected boat, whatever its row position.
      mGrid.SelectedRow = mTrackDataList.CurrentIndex;

      HandleEventDataChanged();

      mbInOperation = false;

      // Called after the flag is cleared, so the columns are filled straight away instead of
      // waiting for the timer.
      UpdateValues();
    }

    /// <summary>
    /// If StartCompare leaves IsCompare false, unchecking the box raises CheckedChanged again,
    /// which takes the else branch and calls EndCompare.
    /// </summary>
    void CompareCheckChanged(object sender, EventArgs e)
    {
      if (mCbCompare.Checked)
      {
        mTrackDataList.StartCompare();
        if (!mTrackDataList.IsCompare)
        {
          // Could not start because e.g. HandiCap not set 
          mCbCompare.Checked = false;
        }
      }
      else
      {
        mTrackDataList.EndCompare();
      }
    }

    void SelectAllCheckedChanged(object sender, EventArgs e)
    {
      if (mbInOperation || !IsVisible) return;
      mbInOperation = true;

      // Changing the selection ends any comparison, because unchecking the box runs
      // CompareCheckChanged and so EndCompare.
      if (mCbCompare.Checked)
      {
        mCbCompare.Checked = false;
      }

      // Any state other than Unchecked, including Indeterminate, makes every boat active.
      if (mCbSelectAll.CheckState == CheckState.Unchecked)
      {
        mTrackDataList.SetAllActive(false);
        foreach (DataGridViewRow lRow in mGrid.Rows)
        {
          lRow.Cells[0].Value = false;
        }
      }
      else
      {
        mTrackDataList.SetAllActive(true);
        foreach (DataGridViewRow lRow in mGrid.Rows)
        {
          lRow.Cells[0].Value = true;
        }
      }

      mbInOperation = false;
    }

    /// <summary>
    /// Unchecking leaves the current row order as it is. Checking sorts once by the overall place
    /// column, and UpdateValues resorts on later refreshes while the box stays checked.
    /// </summary>
    void LeaderBoardCheckedChanged(object sender, EventArgs e)
    {
      if (mCbLeaderBoard.Checked)
      {
        mTimer.Start();
        mGrid.Sort(mGrid.Columns[4], System.ComponentModel.ListSortDirection.Ascending);
      }
    }

    void Grid_CellClick(object sender, DataGridViewCellEventArgs e)
    { 
      if (mbInOperation || !IsVisible) return;

      // A click on either place column, header included, chooses the column the leader board sorts
      // by. This runs before the return below, so header clicks count.
      if (e.ColumnIndex == 4)
      {
        mSortPlaceCol = 4;
      }
      else if (e.ColumnIndex == 5)
      {
        mSortPlaceCol = 5;
      }

      // Only body cells of the checkbox column toggle a boat's active state.
      if (e.RowIndex == -1 || e.ColumnIndex != 0) return;
      
      mbInOperation = true;
      DataGridViewRow lRow = mGrid.Rows[e.RowIndex];
      int lIndex = (int)lRow.Tag;
      DataGridViewCheckBoxCell lCell = lRow.Cells[0] as DataGridViewCheckBoxCell;
      bool lValue = (bool)lCell.Value;
      // boat selected, indicator will be set to true
      if (lValue == false)
      {
        lCell.Value = true;
        mTrackDataList.SetActive(lIndex, true);
        // Select-all is updated from counts without a rebuild: after a check it is Checked only if
        // every boat is active, and after an uncheck it is Unchecked only if none are. The flag
        // keeps SelectAllCheckedChanged from acting on this change.
        if (mTrackDataList.ActiveCount == mTrackDataList.Count)
        {
          mCbSelectAll.CheckState = CheckState.Checked;
        }
        else
        {
          mCbSelectAll.CheckState = CheckState.Indeterminate;
        }
      }
      // boat unselected, indicator will be false
      else
      {
        lCell.Value = false;
        mTrackDataList.SetActive(lIndex, false);
        if (mTrackDataList.ActiveCount == 0)
        {
          mCbSelectAll.CheckState = CheckState.Unchecked;
        }
        else
        {
          mCbSelectAll.CheckState = CheckState.Indeterminate;
        }
      }
      mbInOperation = false;
    }

    void Grid_SelectionChanged(object sender, EventArgs e)
    {
      if (!mbInOperation)
      {
        mbInOperation = true;
        // SelectedRow yields a track index, so it goes straight to CurrentIndex. The flag makes
        // HandleCurrentTrackDataChanged ignore any resulting current-index event.
        int lIndex = mGrid.SelectedRow;
        mTrackDataList.CurrentIndex = lIndex;
        mbInOperation = false;
      }
    }

    /// <summary>
    /// Resets every checkbox from the list's active flags, using the index in each row's Tag, then
    /// recomputes the select-all state.
    /// </summary>
    private void HandleActiveTrackDataChanged()
    {
      if (mbInOperation || !IsVisible) return;
      mbInOperation = true;

      foreach (DataGridViewRow lRow in mGrid.Rows)
      {
        int lIndex = (int)lRow.Tag;
        DataGridViewCheckBoxCell lCell = lRow.Cells[0] as DataGridViewCheckBoxCell;
        if (mTrackDataList.IsActive(lIndex))
        {
          lCell.Value = true;
        }
        else
        {
          lCell.Value = false;
        }
      }
      if (mTrackDataList.ActiveCount == mTrackDataList.Count)
      {
        mCbSelectAll.CheckState = CheckState.Checked;
      }
      else if (mTrackDataList.ActiveCount == 0)
      {
        mCbSelectAll.CheckState = CheckState.Unchecked;
      }
      else
      {
        mCbSelectAll.CheckState = CheckState.Indeterminate;
      }
      mbInOperation = false;
    }

    private void HandleEventDataChanged()
    {
      SetupEventType();
    }

    private void SetupEventType()
    {
      EventData.EventType lEventType = EventData.EventType.None;
      if (mTrackDataList != null)
      {
        lEventType = mTrackDataList.EventType;
      }

      // Match events show place, score and distance to finish. Other events show place, distance
      // to lead and distance to finish, plus corrected place when handicaps exist and score
      // difference only with handicaps in ELAPSED mode; the compare box also follows IsCompare.
      if (lEventType == EventData.EventType.Match)
      {
        mGrid.Columns[4].Visible = true;
        mGrid.Columns[5].Visible = false;
        mGrid.Columns[6].Visible = true;
        mGrid.Columns[7].Visible = false;
        mGrid.Columns[8].Visible = true;
        mGrid.Columns[9].Visible = false;
      }
      else
      {
        mCbCompare.Checked = mTrackDataList.IsCompare;

        mGrid.Columns[4].Visible = true;
        mGrid.Columns[5].Visible = mTrackDataList.Placings.HasHandicaps;
        mGrid.Columns[6].Visible = false;
        mGrid.Columns[7].Visible = true;
        mGrid.Columns[8].Visible = true;
        mGrid.Columns[9].Visible = mTrackDataList.Placings.HasHandicaps && mTrackDataList.HandicapMode == Handicap.ELAPSED;
      }
    }

    private void HandleCurrentTrackDataChanged()
    {
      if (mbInOperation || !IsVisible) return;
      mGrid.SelectedRow = mTrackDataList.CurrentIndex;
    }

    bool mTrackNavigationReceived = false;
    /// <summary>
    /// Navigation only sets a flag, so however many events arrive between ticks, the grid is
    /// refreshed at most once per tick.
    /// </summary>
    void HandleTrackNavigation(TrackData aTrackData, int aOldIndex, int aOldLeg, int aOldTack, int aNewLeg, int aNewTack)
    {
      mTrackNavigationReceived = true;
    }

    void HandleTimerTick(object sender, EventArgs e)
    {
      if (mTrackNavigationReceived)
      {
        UpdateValues();
        mTrackNavigationReceived = false;
      }
    }

    /// <summary>
    /// Works in two passes: Rankings fill column 4, then CorrectedRankings fill column 5 when
    /// handicaps exist. Each ranking is matched to its row by Tag because the grid may be sorted. A
    /// place is counted only when a row is found, so rankings with no row do not use up a place
    /// number.
    /// </summary>
    private void UpdateValues()
    {
      Placings lPlacings = mTrackDataList.Placings;
      if (mTrackDataList.EventData == null || lPlacings.Count == 0) return;
      bool lIsMatch = mTrackDataList.EventType == EventData.EventType.Match;

      mGrid.Columns[5].Visible = lPlacings.HasHandicaps;
      int lPlace = 0;
      foreach (PlaceRank lRank in lPlacings.Rankings)
      {
        // Put the value in the right place. The grid may have been sorted already
        foreach (DataGridViewRow lRow in mGrid.Rows)
        {
          int lIndex = (int)lRow.Tag;
          if (lIndex == lRank.Index)
          {
            lPlace++;
            lRow.Cells[4].Value = lPlace.ToString();

            if (!lPlacings.HasHandicaps)
            {
              // Percentage behind the first ranking's score, relative to this boat's own score.
              // With a first score of 200 and this score 250, 100 × 50 / 250 gives "20%"; a zero
              // score shows 0%.
              double lScoreDifference = 0;
              double lLowestScore = lPlacings.Rankings[0].Score;
              if (lRank.Score != 0)
              {
                lScoreDifference = 100 * (lRank.Score - lLowestScore) / lRank.Score;
              }
              lRow.Cells[9].Value = String.Format("{0:F0}%", lScoreDifference);
            }

            Track lTrack = mTrackDataList[lRank.Index].CurrentTrack;
            // Without a current track, the distance cells keep their previous values.
            if (lTrack == null) break;
            // Score OR Distance to Leader
            if (lIsMatch)
            {
              lRow.Cells[6].Value = lRank.Score;
            }
            else
            {
              double lDistanceToLead = lPlacings.DistanceToFirst(lRank.Index);
              lRow.Cells[7].Value = Math.Round(TtUtils.LocalizedDistance(lDistanceToLead));
            }
            double lDistanceToFinish = lTrack.CurrentRecord.DistanceToFinish;
            lRow.Cells[8].Value = Math.Round(TtUtils.LocalizedDistance(lDistanceToFinish));

            break;
          }
        }
      }

      if (lPlacings.HasHandicaps)
      {
        lPlace = 0;
        foreach (PlaceRank lRank in lPlacings.CorrectedRankings)
        {
          // Put the value in the right place. The grid may have been sorted already
          foreach (DataGridViewRow lRow in mGrid.Rows)
          {
            int lIndex = (int)lRow.Tag;
            if (lIndex == lRank.Index)
            {
              lPlace++;
              lRow.Cells[5].Value = lPlace.ToString();

              // In ELAPSED mode column 9 is overwritten with the same percentage, computed from
              // corrected scores.
              if (mTrackDataList.HandicapMode == Handicap.ELAPSED)
              {
                double lScoreDifference = 0;
                double lLowestScore = lPlacings.CorrectedRankings[0].Score;
                if (lRank.Score != 0)
                {
                  lScoreDifference = 100 * (lRank.Score - lLowestScore) / lRank.Score;
                }
                lRow.Cells[9].Value = String.Format("{0:F0}%", lScoreDifference);
              }

              break;
            }
          }
        }
      }
      // lPlace holds the count from the last pass that ran, and sorting happens only when at least
      // two rows were placed.
      if (lPlace > 1 && mCbLeaderBoard.Checked)
      {
        mGrid.Sort(mGrid.Columns[mSortPlaceCol], System.ComponentModel.ListSortDirection.Ascending);
      }
    }
    /// <summary>
    /// The column the leader board sorts by: 4 (overall place) by default, or 5 (corrected place)
    /// after the user clicks that column.
    /// </summary>
    int mSortPlaceCol = 4;
  }
}
