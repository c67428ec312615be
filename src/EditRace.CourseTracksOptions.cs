/*
 * Fills the course, tracks and options pages of the race editor and writes the operator's edits
 * back into the model. The Populate methods copy values from mEventData and
 * mRaceEditor.TrackDataList into controls, and the Leave, Changed and Click handlers write each
 * edited field back. The shared flag mInOperation is set while code changes controls itself, so
 * that handlers which check it neither write back nor re-enter. mCurrentMark holds the mark chosen
 * in lvMarks: PopulateMarks clears it, SelectMarkForLay sets it, and the apply handlers act on it.
 * Laying marks and the lay and drag tools are handed to mRaceEditor.TrackPlotter.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using SelnoRa.Framework;
using SelnoRa.Model;


namespace SelnoRa.View
{
  public partial class EditRace : UserControl, ITrackLoaderPanel
  {
    /// <summary>
    /// Colours the course controls for one of three states. With an empty course text the combo
    /// turns yellow. With text that differs from the event's stored course, the Set button turns
    /// yellow to prompt applying it. When the text matches the stored course, neither is
    /// highlighted.
    /// </summary>
    private void HighLightCourseTab()
    {
      if (cmbCourse.Text.Length == 0)
      {
        cmbCourse.BackColor = Color.Yellow;
        btSetCourse.BackColor = Color.Transparent;
      }
      else 
      if (cmbCourse.Text != mEventData.GetCourse())
      {
        cmbCourse.BackColor = Color.White;
        btSetCourse.BackColor = Color.Yellow;
      }
      else
      {
        cmbCourse.BackColor = Color.White;
        btSetCourse.BackColor = Color.Transparent;
      }
    }

    /// <summary>
    /// Rebuilds lvMarks from the event's marks and hazards, then appends the command items. Each
    /// item's Tag is later cast back to a MarkType by HandleLayMark and SelectMarkForLay, and a
    /// null Tag marks a tool item.
    /// </summary>
    private void PopulateMarks()
    {
      if (mEventData == null)
      {
        return;
      }
      // When the checkbox disagrees with the event, only the checkbox is updated and the list is
      // not rebuilt on this call. The list is built only on a call where the checkbox already
      // matches.
      if (cbFinishAtStart.Checked != mEventData.FinishAtStart)
      {
        cbFinishAtStart.Checked = mEventData.FinishAtStart;
        return;
      }

      // Copy is enabled only if there is at least one course entry or hazard, for example 0 course
      // entries plus 2 hazards gives 2, which is greater than 0.
      btCopy.Enabled = mEventData.Course.Count + mEventData.ListHazards().Count > 0;

      lvMarks.Items.Clear();
      // Rebuilding invalidates any selection, so the current mark is dropped and the editor is
      // cleared further down.
      mCurrentMark = null;

      foreach (CourseMark cm in mEventData.ListMarks())
      {
        switch (cm.Type)
        {
          case CourseMark.MarkType.Start:
          case CourseMark.MarkType.Finish:
          case CourseMark.MarkType.End:
            // With finish-at-start, Start, Finish and End entries are left out of the list.
            // Universal marks are left out in every case.
            if (mEventData.FinishAtStart)     // these marks are filtered
            {
              continue;
            }
            break;
          case CourseMark.MarkType.Universal:
            continue;       // not yet supported - no plot, no icon
        }
        ListViewItem lvi = lvMarks.Items.Add(cm.Name);
        lvi.Tag = cm.Type;
        // Marks that are not laid yet are shown in red. SelectMarkForLay and HandleCourseMarkMoved
        // switch them to black once laid.
        if (!cm.IsLaid)
        {
          lvi.ForeColor = Color.Red;
        }
        switch (cm.Type)
        {
          case CourseMark.MarkType.Rounding:
            lvi.ImageIndex = 0;
            break;
          case CourseMark.MarkType.Offset:
            lvi.ImageIndex = 1;
            break;
          case CourseMark.MarkType.Start:
            lvi.ImageIndex = 2;
            break;
          case CourseMark.MarkType.Finish:
            lvi.ImageIndex = 3;
            break;
          case CourseMark.MarkType.Waypoint:
            lvi.ImageIndex = 4;
            break;
          case CourseMark.MarkType.Gate:
            lvi.ImageIndex = 5;
            break;
          default:
            lvi.ImageIndex = 4;
            break;
        }
      }

      // add hazards
      foreach (CourseMark hz in mEventData.ListHazards())
      {
        ListViewItem lvi = lvMarks.Items.Add(hz.Name);
        // Hazards share the Hazard tag with the add-hazard item, so handlers tell them apart by
        // the item text.
        lvi.Tag = CourseMark.MarkType.Hazard;
        if (!hz.IsLaid)
        {
          lvi.ForeColor = Color.Red;
        }
        lvi.ImageIndex = 6;
      }

      // add special choices at the end
      ListViewItem lviAdd = lvMarks.Items.Add(mAddHazardString);
      // The add-hazard entry is tagged Hazard like real hazards. Its text, mAddHazardString, is
      // what HandleLayMark checks to open the new-hazard dialog.
      lviAdd.Tag = CourseMark.MarkType.Hazard;
      lviAdd.ImageIndex = 7;
      lviAdd.ForeColor = Color.Blue;

      ListViewItem lviLayer = lvMarks.Items.Add(mMarkLayToolString);
      // The tool items carry a null Tag, and HandleLayMark and SelectMarkForLay recognise them by
      // text alone.
      lviLayer.Tag = null;
      lviLayer.ImageIndex = 8;
      lviLayer.ForeColor = Color.Blue;

      // The drag tool is offered only when a current track exists.
      if (mRaceEditor.TrackDataList.Current != null)
      {
        ListViewItem lviDrag = lvMarks.Items.Add(mMarkDragToolString);
        lviDrag.Tag = null;
        lviDrag.ImageIndex = 9;
        lviDrag.ForeColor = Color.Blue;
      }

      // clear lat/lon values until operator chooses one to edit
      tbMarkLat.Text = String.Empty;
      tbMarkLon.Text = String.Empty;

      // change course tab highlight if needed
      HighLightCourseTab();

      // clear mark settings until a mark is selected
      PopulateMarkEditor(null);
    }

    /// <summary>
    /// Shows the selected mark's position and, for rally events, its distance and bearing from the
    /// previous rounding mark. A null mark or missing event data clears the position boxes. The
    /// distance and bearing controls are hidden whenever the mark is not a rally rounding mark,
    /// including the null case.
    /// </summary>
    private void PopulateMarkEditor(CourseMark aMark)
    {
      bool IsRally = aMark != null && mEventData != null && mEventData.Type == EventData.EventType.Rally;
      // Rounding means a rally event and any mark type except MarkMooring.
      bool IsRounding = IsRally && !(aMark.Type == CourseMark.MarkType.MarkMooring);

      if (!IsRounding)
      {
        lbDistTurn.Hide();
        lbBrngTurn.Hide();
        tbDistTurn.Hide();
        tbBrngTurn.Hide();
        btApplyDistBrng.Hide();
      }

      if ((mEventData == null) || (aMark == null))
      {
        tbMarkLat.Text = String.Empty;
        tbMarkLon.Text = String.Empty;
        return;
      }

      // For a gate, the radio buttons choose which point is shown: GateA, GateB, or the gate
      // itself when the centre option is checked.
      if (aMark is GateMark)
      {
        rbGateA.Show();
        rbGateCenter.Show();
        rbGateB.Show();
        if (rbGateA.Checked)
        {
          aMark = (aMark as GateMark).GateA;
        }
        else if (rbGateB.Checked)
        {
          aMark = (aMark as GateMark).GateB;
        }
      }
      else
      {
        rbGateA.Hide();
        rbGateCenter.Hide();
        rbGateB.Hide();
      }

      tbMarkLat.Text = TtMath.FormatLatitude(aMark.Lat);
      tbMarkLon.Text = TtMath.FormatLongitude(aMark.Lon);

      if (IsRounding)
      {
        lbDistTurn.Show();
        lbBrngTurn.Show();
        tbDistTurn.Show();
        tbBrngTurn.Show();
        btApplyDistBrng.Show();

        // The distance and bearing run from the previous rounding mark to the shown mark. For a
        // gate, this is the chosen gate end.
        CourseMark prev = mEventData.FindPreviousRoundingMark(aMark);
        double dist = TtMath.ComputeDistance(prev.Lat, prev.Lon, aMark.Lat, aMark.Lon);
        lbDistTurn.Text = "Distance (" + Settings.RallyLengthUnitsName + ")";
        // The distance is converted from metres. It becomes nautical miles unless rally uses the
        // default length units, in which case it becomes feet when the default is feet and stays
        // in metres otherwise. HandleApplyDistBrng reverses these same choices.
        if (!Settings.RallyUseDefaultLengthUnits)
        {
          dist = TtMath.LengthNMFromMeter(dist);
        }
        else if (Settings.DefaultLengthUnits == Settings.LengthUnits.Feet)
        {
          dist = TtMath.LengthFeet(dist);
        }
        double brg = TtMath.ComputeAngle(prev.Lat, prev.Lon, aMark.Lat, aMark.Lon);
        tbDistTurn.Text = dist.ToString("F3", TtMath.NumberFormat);
        tbBrngTurn.Text = brg.ToString("F1", TtMath.NumberFormat);
      }
    }

    /// <summary>
    /// Any lay in progress on the plotter is cancelled before the typed coordinates are applied.
    /// </summary>
    private void HandleApplyLatLon(object sender, EventArgs e)
    {
      mRaceEditor.TrackPlotter.CancelLayMark();
      if (mCurrentMark != null)
      {
        double lat = TtMath.ParseLat(tbMarkLat.Text);
        double lon = TtMath.ParseLon(tbMarkLon.Text);
        // If either coordinate parses to NaN, nothing is laid and the mark keeps its position.
        if (!(Double.IsNaN(lat) || Double.IsNaN(lon)))
        {
          CourseMark cm = mCurrentMark;
          // For a gate, the typed position goes to the end chosen by the radio buttons. With the
          // centre option, the gate mark itself is laid.
          if (cm.Type == CourseMark.MarkType.Gate)
          {
            if (rbGateA.Checked)
            {
              cm = (cm as GateMark).GateA;
            }
            else if (rbGateB.Checked)
            {
              cm = (cm as GateMark).GateB;
            }
          }
          cm.Lay(lat, lon);
        }
      }
    }

    /// <summary>
    /// Places the current mark at the typed distance and bearing from the previous rounding mark.
    /// Before computing the position, the distance is converted back to metres from the units that
    /// PopulateMarkEditor displayed.
    /// </summary>
    private void HandleApplyDistBrng(object sender, EventArgs e)
    {
      mRaceEditor.TrackPlotter.CancelLayMark();
      if (mCurrentMark != null)
      {
        double dist = TtMath.ParseDouble(tbDistTurn.Text);
        if (Settings.RallyUseDefaultLengthUnits)
        {
          if (Settings.DefaultLengthUnits == Settings.LengthUnits.Feet)
          {
            dist = TtMath.LengthMeter(dist);
          }
        }
        else
        {
          dist = TtMath.LengthMeterFromNM(dist);
        }
        double brg = TtMath.ParseDouble(tbBrngTurn.Text);

        CourseMark prev = mEventData.FindPreviousRoundingMark(mCurrentMark);
        double lat;
        double lon;
        TtMath.ComputeLatLonPrecise(prev.Lat, prev.Lon, dist, brg, out lat, out lon);
        mCurrentMark.Lay(lat, lon);
      }
    }

    /// <summary>
    /// Acts on the single selected list item. A tool item starts the lay or drag tool on the
    /// plotter. The add-hazard item creates a hazard. An existing hazard opens a dialog to delete
    /// or lay it. Any other item lays the named course mark.
    /// </summary>
    private void HandleLayMark(object sender, EventArgs e)
    {
      // make sure we have data, as there's a race condition upon event close
      if ((mEventData != null) && (lvMarks.SelectedItems.Count == 1))
      {
        ListViewItem lvi = lvMarks.SelectedItems[0];
        string name = lvi.Text;
        if (lvi.Tag == null)
        {
          // the mark lay tool is start relative.
          if (name == mMarkLayToolString)
          {
            mRaceEditor.TrackPlotter.StartMarkLayTool();
            return;
          }

          // the mark drag tool is track relative.
          if (name == mMarkDragToolString)
          {
            mRaceEditor.TrackPlotter.StartMarkDragTool();
          }
          return;
        }

        CourseMark.MarkType type = (CourseMark.MarkType)lvi.Tag;
        CourseMark mark = null;
        if (type == CourseMark.MarkType.Hazard)
        {
          if (name == mAddHazardString)
          {
            // The new hazard is named by UniqueHazardName and is placed at the plotter's current
            // map centre. It is then laid like any other mark.
            NewHazard dlg = new NewHazard("New Hazard", UniqueHazardName(), false, "Cancel", DialogResult.Cancel, "OK", DialogResult.OK);
            DialogResult result = dlg.ShowDialog(this);
            if (result == DialogResult.OK)
            {
              // redundant check and else in case something changed while showing dialog
              mark = mEventData.GetHazard(dlg.HazardName);
              if (mark == null)
              {
                LatLon ll = mRaceEditor.TrackPlotter.GetCenterLatLon();
                mark = mEventData.SetHazard(dlg.HazardName, ll.lat, ll.lon, "DarkOrange");
                // The list is rebuilt so the new hazard appears. This also clears mCurrentMark.
                PopulateMarks();
              }
            }
          }
          else
          {
            mark = mEventData.GetHazard(name);
            if (mark != null)
            {
              NewHazard dlg = new NewHazard("Hazard", mark.Name, true, "Delete", DialogResult.No, "Lay", DialogResult.OK);
              DialogResult result = dlg.ShowDialog(this);
              // In the hazard dialog, No means delete, OK means lay, and Cancel does nothing.
              if (result == DialogResult.No)
              {
                mEventData.DeleteHazard(mark);
                PopulateMarks();
                mark = null;
                mRaceEditor.TrackPlotter.Refresh();
              }
              else if (result == DialogResult.Cancel)
              {
                mark = null;      // no laying if the operator cancels out.
              }
            }
          }
        }
        else
        {
          mark = mEventData.GetMark(name);
        }
        if (mark != null)
        {
          mRaceEditor.TrackPlotter.LayMark(mark);
        }
      }
    }

    /// <summary>
    /// Returns the first name "hazard" plus a number that the event doesn't already use, counting
    /// from 1. For example, if hazard1 and hazard2 exist, the loop tests hazard1, then hazard2,
    /// then hazard3, and returns "hazard3".
    /// </summary>
    private string UniqueHazardName()
    {
      int cnt = 0;
      string name = "hazard";
      while (mEventData.GetHazard(name + (++cnt)) != null)
      {
        ;
      }
      return name + cnt;
    }

    private void HandleCourseTextChanged(object sender, EventArgs e)
    {
      // The guard stops this handler from re-entering while other code is changing the course
      // text.
      if (!mInOperation)
      {
        mInOperation = true;
        btSetCourse.Visible = true;
        HighLightCourseTab();
        mInOperation = false;
      }
    }

    private void HandleSelectEventType(object sender, EventArgs e)
    {
      if (mInOperation)
      {
        return;
      }

      int i = cmbEventType.SelectedIndex;
      if (i < 0)
      {
        return;
      }

      mInOperation = true;
      // The combo index is mapped to an event type by IndexToEventType.
      EventData.EventType eType = IndexToEventType(i);
      // Selecting the current type changes nothing, so mInOperation is cleared before this return.
      if (eType == mEventData.Type)
      {
        mInOperation = false;
        return;
      }

      // Changing the type rebuilds the whole course tab, because it depends on the event type.
      mEventData.ChangeEventType(eType);
      PopulateCourseTab();
      mInOperation = false;
    }

    private void HandleSelectedMarkChanged(object sender, ListViewItemSelectionChangedEventArgs e)
    {
      // ListView raises this event for deselection as well as selection. Only the newly selected
      // item is handled.
      if (mInOperation || !e.IsSelected)
      {
        return;
      }

      mInOperation = true;
      SelectMarkForLay(e.Item);
      mInOperation = false;
    }

    /// <summary>
    /// Makes the item's mark the current one and shows it in the editor. Items that have no mark,
    /// such as the add-hazard entry or a name the event doesn't have, turn gray. The tool items
    /// keep their colour. Laid marks turn black and unlaid marks turn red. This method clears
    /// mInOperation itself before returning.
    /// </summary>
    private void SelectMarkForLay(ListViewItem aItem)
    {
      CourseMark mark = null;
      if (aItem.Tag != null)
      {
        CourseMark.MarkType type = (CourseMark.MarkType)aItem.Tag;
        if (type == CourseMark.MarkType.Hazard)
        {
          if (aItem.Text != mAddHazardString)
          {
            mark = mEventData.GetHazard(aItem.Text);
          }
        }
        else
        {
          mark = mEventData.GetMark(aItem.Text);
        }
      }

      if (mark == null)
      {
        if ((aItem.Text != mMarkLayToolString) && (aItem.Text != mMarkDragToolString))
        {
          aItem.ForeColor = Color.Gray;
        }
      }
      else if (mark.IsLaid)
      {
        aItem.ForeColor = Color.Black;

      }
      else
      {
        aItem.ForeColor = Color.Red;
      }
      mCurrentMark = mark;
      PopulateMarkEditor(mark);
      mInOperation = false;
    }

    private void HandleSetCourse(object sender, EventArgs e)
    {
      if (!mInOperation)
      {
        mInOperation = true;
        // The course text is stored with the track list's landmarks. The text is then read back
        // from the event, so the combo shows the course as the event holds it.
        mEventData.SetCourse(cmbCourse.Text, mRaceEditor.TrackDataList.LandMarks);
        cmbCourse.Text = mEventData.GetCourse();
        // The combo's items are reloaded only when AddUnique reports that the course was new to
        // the saved list.
        if (mRaceEditor.TrackDataList.PlayerSettings.Courses.AddUnique(cmbCourse.Text))
        {
          cmbCourse.Items.Clear();
          cmbCourse.Items.AddRange(mRaceEditor.TrackDataList.PlayerSettings.Courses.Entries);
        }
        HighLightCourseTab();
        PopulateMarks();
        mInOperation = false;
      }
    }

    /// <summary>
    /// Re-shows the current mark so that the editor follows the gate end chosen by the radio
    /// buttons.
    /// </summary>
    private void HandleRadioButtonClick(object sender, EventArgs e)
    {
      PopulateMarkEditor(mCurrentMark);
    }

    /// <summary>
    /// Called when a course mark moves. The list entry with the same name is recoloured by its laid
    /// state, and the editor is refreshed if that entry is the one selected.
    /// </summary>
    private void HandleCourseMarkMoved(CourseMark aMark, double aOldLat, double aOldLon)
    {
      if (!mInOperation)
      {
        mInOperation = true;

        foreach (ListViewItem lvi in lvMarks.Items)
        {
          if (lvi.Text == aMark.Name)
          {
            lvi.ForeColor = aMark.IsLaid ? Color.Black : Color.Red ;
            if ((lvMarks.SelectedItems.Count == 1) && (lvi == lvMarks.SelectedItems[0]))
            {
              PopulateMarkEditor(aMark);
            }
          }
        }

        HighLightCourseTab();

        mInOperation = false;
      }
    }

    /// <summary>
    /// Shows the current track's settings. With no current track, the whole tracks table is
    /// disabled and nothing else changes.
    /// </summary>
    private void PopulateTracksTab()
    {
      TrackData td = mRaceEditor.TrackDataList.Current;
      if (td == null)
      {
        tlpTracks.Enabled = false;
        return;
      }
      tlpTracks.Enabled = true;

      cmbTracks.Items.Clear();
      // The items are added in list order, so a combo index equals a TrackDataList index.
      // cmbTracks_SelectedIndexChanged relies on this.
      for (int i = 0; i < mRaceEditor.TrackDataList.Count; i++)
      {
        cmbTracks.Items.Add(mRaceEditor.TrackDataList[i].Trackee.Moniker);
      }
      cmbTracks.SelectedIndex = mRaceEditor.TrackDataList.CurrentIndex;

      Trackee t = mRaceEditor.TrackDataList.Current.Trackee;
      tbTrkName.Text = t.Name;
      tbTrkDetails.Text = t.Details;
      cmbColorSelect.SelectColor(t.LineColor);
      btTrkCraft.ShowText = true;
      btTrkCraft.SetImage(t);
      // A length of zero counts as unset and shows as an empty box. Otherwise the length is shown
      // in metres with 2 decimals or in feet with 1 decimal, following the default units.
      if (t.LengthMeter == 0)
      {
        tbTrkLength.Text = String.Empty;
      }
      else if (Settings.DefaultLengthUnits == Settings.LengthUnits.Meter)
      {
        tbTrkLength.Text = t.LengthMeter.ToString("F2");
      }
      else if (Settings.DefaultLengthUnits == Settings.LengthUnits.Feet)
      {
        tbTrkLength.Text = t.LengthFeet.ToString("F1");
      }
      lbTrkLengthUnits.Text = Settings.DefaultLengthUnitsName;

      // rally option?
      if (mRaceEditor.TrackDataList.EventType == EventData.EventType.Rally)
      {
        lbTrkOptionLabel.Show();
        lbTrkOptionUnits.Show();
        tbTrkOption.Show();
        lbTrkOptionLabel.Text = "Speed:";
        lbTrkOptionUnits.Text = Settings.DefaultSpeedUnitsName;
        mTtOption.SetToolTip(tbTrkOption, "Rally speed");
        if (t.IsSpeedSet)
        {
          tbTrkOption.Text = TtUtils.LocalizedSpeed(t.SpeedKmh).ToString("F1");
        }
        else
        {
          tbTrkOption.Text = String.Empty;
        }
      }
      else
      {
        lbTrkOptionLabel.Hide();
        tbTrkOption.Hide();
        lbTrkOptionUnits.Hide();
      }

      bool IsHandicapEnabled = false;
      // Handicap editing is enabled only when Register.AppCode has the 32 bit set and the event is
      // not a rally.
      if ((Register.AppCode & 32) != 0)
      {
        IsHandicapEnabled = !(mRaceEditor.TrackDataList.EventType == EventData.EventType.Rally);
      }

      // start with a fresh slate and show things selectively
      lbTcc.Hide();
      tbTcc.Hide();
      lbTod.Hide();
      tbToD.Hide();
      lbPlt.Hide();
      tbPlt.Hide();
      lbPld.Hide();
      tbPld.Hide();
      lbTccLow.Hide();
      tbTccLow.Hide();
      lbTccMed.Hide();
      tbTccMed.Hide();
      lbTccHigh.Hide();
      tbTccHigh.Hide();

      EventData.CourseType cType = mEventData.HandicapCourseType;
      gbHandicapData.Enabled = IsHandicapEnabled;
      gbHandicapData.Text = "Using: " + Settings.GetHandicapModeName(mEventData.HandicapMode) + ", " + cType.ToString();
      switch (mEventData.HandicapMode)
      {
        case Settings.Handicap.Classic:
          tbTcc.Text = t.GetTcc(cType).ToString("F4");
          lbTcc.Show();
          tbTcc.Show();
          break;
        case Settings.Handicap.YardstickOds:
          tbToD.Text = t.GetTod(cType).ToString("F1");
          lbTod.Show();
          tbToD.Show();
          break;
        case Settings.Handicap.Rup:
          tbPlt.Text = t.GetPlt(cType).ToString("F4");
          tbPld.Text = t.GetPld(cType).ToString("F1");
          lbPlt.Show();
          tbPlt.Show();
          lbPld.Show();
          tbPld.Show();
          break;
        case Settings.Handicap.FixedWindOds:
          tbTccLow.Text = t.GetTccLow(cType).ToString("F4");
          tbTccMed.Text = t.GetTccMed(cType).ToString("F4");
          tbTccHigh.Text = t.GetTccHigh(cType).ToString("F4");
          lbTccLow.Show();
          tbTccLow.Show();
          lbTccMed.Show();
          tbTccMed.Show();
          lbTccHigh.Show();
          tbTccHigh.Show();
          break;
      }

      // ORC reference found here
      if (IsHandicapEnabled)
      {
        lbOrcRef.Show();
        tbOrcRef.Show();
        btOrcFind.Show();
        tbOrcRef.Text = t.OrcReference;
        // Here Find is enabled for any non-empty reference. tbOrcRef_TextChanged applies its
        // stricter length rule only once the text is edited.
        btOrcFind.Enabled = tbOrcRef.Text.Length != 0;
      }
      else
      {
        lbOrcRef.Hide();
        tbOrcRef.Hide();
        btOrcFind.Hide();
      }
    }

    /// <summary>
    /// This relies on the combo and the track list sharing index order, as set up in
    /// PopulateTracksTab.
    /// </summary>
    private void cmbTracks_SelectedIndexChanged(object aSender, EventArgs aEvent)
    {
      mRaceEditor.TrackDataList.CurrentIndex = cmbTracks.SelectedIndex;
    }

    private void cmbColorSelect_SelectedIndexChanged(object aSender, EventArgs aEvent)
    {
      mRaceEditor.TrackDataList.Current.Trackee.LineColor = cmbColorSelect.SelectedColorName;
    }

    private void btTrkCraft_Click(object sender, EventArgs e)
    {
      mRaceEditor.TrackDataList.Current.Trackee.CraftType = btTrkCraft.CraftType;
    }

    /// <summary>
    /// Gives every track the craft type currently shown on the craft button.
    /// </summary>
    private void btApplyCraftAllTracks_Click(object sender, EventArgs e)
    {
      TrackDataList data = mRaceEditor.TrackDataList;
      for (int i = 0; i < data.Count; i++)
      {
        data[i].Trackee.CraftType = btTrkCraft.CraftType;
      }
    }

    /// <summary>
    /// Copies the current track's length in metres to every track in the list.
    /// </summary>
    private void btApplyLengthAllTracks_Click(object sender, EventArgs e)
    {
      TrackDataList data = mRaceEditor.TrackDataList;
      double length = data.Current.Trackee.LengthMeter;
      for (int i = 0; i < data.Count; i++)
      {
        data[i].Trackee.LengthMeter = length;
      }
    }

    private void tbTrkName_Leave(object sender, EventArgs e)
    {
      if (mRaceEditor.TrackDataList.Current != null)
      {
        // The name is read back after setting it, so the comparison uses the value the Trackee
        // actually kept. The previous name is recorded by track index only when that value
        // changed. HandleEventDataChanged clears these records.
        string oldName = mRaceEditor.TrackDataList.Current.Trackee.Name;
        mRaceEditor.TrackDataList.Current.Trackee.Name = tbTrkName.Text;
        string newName = mRaceEditor.TrackDataList.Current.Trackee.Name;
        if (oldName != newName)
        {
          mTrackRenameData[mRaceEditor.TrackDataList.CurrentIndex] = oldName;
        }
      }
    }

    private void tbTrkDetails_Leave(object sender, EventArgs e)
    {
      if (mRaceEditor.TrackDataList.Current != null)
      {
        mRaceEditor.TrackDataList.Current.Trackee.Details = tbTrkDetails.Text;
      }
    }

    private void tbTrkLength_Leave(object sender, EventArgs e)
    {
      if (mRaceEditor.TrackDataList.Current != null)
      {
        double val = TtMath.ParseDouble(tbTrkLength.Text);
        // The typed value is read in the default length units and stored through the matching
        // setter.
        if (Settings.DefaultLengthUnits == Settings.LengthUnits.Feet)
        {
          mRaceEditor.TrackDataList.Current.Trackee.LengthFeet = val;
        }
        else
        {
          mRaceEditor.TrackDataList.Current.Trackee.LengthMeter = val;
        }
      }
    }

    private void tbTrkOption_Leave(object sender, EventArgs e)
    {
      // rally only right now
      if ((mRaceEditor.TrackDataList.Current != null) &&
          (mRaceEditor.TrackDataList.EventType == EventData.EventType.Rally))
      {
        double val = TtMath.ParseDouble(tbTrkOption.Text);
        // The value is converted from mph when that is the default speed unit. In any other case
        // it is stored as given in km/h.
        if (Settings.DefaultSpeedUnits == Settings.SpeedUnits.Mph)
        {
          mRaceEditor.TrackDataList.Current.Trackee.SpeedKmh = TtMath.SpeedKmh(val);
        }
        else
        {
          mRaceEditor.TrackDataList.Current.Trackee.SpeedKmh = val;
        }
      }
    }

    /// <summary>
    /// Each handicap box stores its value for the event's handicap course type. A value that parses
    /// to zero is never stored, so the track keeps its previous value.
    /// </summary>
    private void tbTcc_Leave(object sender, EventArgs e)
    {
      double val = TtMath.ParseDouble(tbTcc.Text);
      if ((mRaceEditor.TrackDataList.Current != null) && (val != 0))
      {
        mRaceEditor.TrackDataList.Current.Trackee.SetTcc(mEventData.HandicapCourseType, val);
      }
    }

    private void tbToD_Leave(object sender, EventArgs e)
    {
      double val = TtMath.ParseDouble(tbToD.Text);
      if ((mRaceEditor.TrackDataList.Current != null) && (val != 0))
      {
        mRaceEditor.TrackDataList.Current.Trackee.SetTod(mEventData.HandicapCourseType, val);
      }
    }

    private void tbPlt_Leave(object sender, EventArgs e)
    {
      double val = TtMath.ParseDouble(tbPlt.Text);
      if ((mRaceEditor.TrackDataList.Current != null) && (val != 0))
      {
        mRaceEditor.TrackDataList.Current.Trackee.SetPlt(mEventData.HandicapCourseType, val);
      }
    }

    private void tbPld_Leave(object sender, EventArgs e)
    {
      double val = TtMath.ParseDouble(tbPld.Text);
      if ((mRaceEditor.TrackDataList.Current != null) && (val != 0))
      {
        mRaceEditor.TrackDataList.Current.Trackee.SetPld(mEventData.HandicapCourseType, val);
      }
    }

    private void tbTccLow_Leave(object sender, EventArgs e)
    {
      double val = TtMath.ParseDouble(tbTccLow.Text);
      if ((mRaceEditor.TrackDataList.Current != null) && (val != 0))
      {
        mRaceEditor.TrackDataList.Current.Trackee.SetTccLow(mEventData.HandicapCourseType, val);
      }
    }

    private void tbTccMed_Leave(object sender, EventArgs e)
    {
      double val = TtMath.ParseDouble(tbTccMed.Text);
      if ((mRaceEditor.TrackDataList.Current != null) && (val != 0))
      {
        mRaceEditor.TrackDataList.Current.Trackee.SetTccMed(mEventData.HandicapCourseType, val);
      }
    }

    private void tbTccHigh_Leave(object sender, EventArgs e)
    {
      double val = TtMath.ParseDouble(tbTccHigh.Text);
      if ((mRaceEditor.TrackDataList.Current != null) && (val != 0))
      {
        mRaceEditor.TrackDataList.Current.Trackee.SetTccHigh(mEventData.HandicapCourseType, val);
      }
    }

    private void tbOrcRef_TextChanged(object sender, EventArgs e)
    {
      // Find is enabled only when the trimmed reference is exactly 11 characters long.
      btOrcFind.Enabled = (tbOrcRef.Text.Trim().Length == 11);
    }

    private void tbOrcRef_Leave(object sender, EventArgs e)
    {
      if (mRaceEditor.TrackDataList.Current != null)
      {
        mRaceEditor.TrackDataList.Current.Trackee.OrcReference = tbOrcRef.Text.Trim();
      }
    }

    /// <summary>
    /// A single ORC service is created on first use and subscribed once. Its result arrives later
    /// in HandleOrcComplete.
    /// </summary>
    private void btOrcFind_Click(object sender, EventArgs e)
    {
      string reference = tbOrcRef.Text.Trim();
      if (reference.Length != 0)
      {
        // assuming that this won't happen concurrently, use the existing service if available
        if (mOrcService == null)
        {
          mOrcService = new WebOrcService();
          mOrcService.RequestCompleteEvent += HandleOrcComplete;
        }
        mOrcService.GetDataByRefNumber(reference);
      }
    }

    /// <summary>
    /// Handles ORC lookups by reference number only. A string context carries an error message. A
    /// TrackeeOrcData context carries the records found, and the first of them is applied to the
    /// current track, after which the tracks tab is rebuilt to show the new values.
    /// </summary>
    private void HandleOrcComplete(WebCloudConnection aWcc, object aContext)
    {
      if (aWcc.ServiceType == WebServer.ServiceType.OrcByRefNumber)
      {
        if (aContext is string)
        {
          MessageBox.Show(this, "Unable to fetch ORC handicap data.  Error: " + (string)aContext, "Unable to Get ORC Data", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
        else if (aContext is TrackeeOrcData)
        {
          TrackeeOrcData tod = aContext as TrackeeOrcData;
          if (tod.Count == 0)
          {
            MessageBox.Show(this, "No ORC data found matching your supplied reference number", "No Data Found", MessageBoxButtons.OK, MessageBoxIcon.Information);
          }
          else
          {
            TrackeeOrcRecord tor = tod.FirstRecord;
            if (mRaceEditor.TrackDataList.Current != null)
            {
              Trackee utt = mRaceEditor.TrackDataList.Current.Trackee;
              utt.ApplyOrcRecord(tor);
              PopulateTracksTab();
            }
          }
        }
      }


    }

    /// <summary>
    /// Fills the options page. mInOperation is set first so that the options handlers which check
    /// it don't write these values back to the event.
    /// </summary>
    private void PopulateOptionsTab()
    {
      mInOperation = true;
      cbRotateAutoPlay.Checked = mEventData.RotateAutoReplay;

      lbWindSpeedUnits.Text = Settings.DefaultSpeedUnitsName;
      nudWindSpeed.Value = 0;
      // A stored wind speed of -1 km/h is shown as 0. Any other speed is converted to the display
      // units and rounded to a whole number.
      if (mEventData.Wind.SpeedKmh == -1)
      {
        nudWindSpeed.Value = 0;
      }
      else
      {
        nudWindSpeed.Value = (int)Math.Round(TtUtils.LocalizedSpeed((double)mEventData.Wind.SpeedKmh));
      }

      tbYachtClass.Text = mEventData.YachtClass;

      // The handicap and course-type combos are indexed by the enum values, so the order of their
      // items must match the enum order.
      cmbHandicap.SelectedIndex = (int)mEventData.HandicapMode; 
      mInOperation = false;
      // mInOperation is already cleared here, and cmbCourseType_SelectedIndexChanged doesn't check
      // it anyway. Setting this index can therefore write the course type back and rebuild the
      // tracks tab.
      cmbCourseType.SelectedIndex = (int)mEventData.HandicapCourseType;

      if ((Register.AppCode & 32) == 0)
      {
        cmbHandicap.Enabled = false;
        cmbCourseType.Enabled = false;
      }

      cbDetectStart.Checked = (mEventData.StartAnalysisMode == EventData.StartMode.AnalyzeUserSelected);
      // In simulated pre-start mode the checkbox is disabled, and its handler leaves the mode
      // unchanged.
      cbDetectStart.Enabled = (mEventData.StartAnalysisMode != EventData.StartMode.SimulatedPreStart);
    }

    private void cbRotateAutoPlay_CheckedChanged(object sender, EventArgs e)
    {
      if (!mInOperation && (mEventData != null))
      {
        mEventData.RotateAutoReplay = cbRotateAutoPlay.Checked;
      }
    }

    private void tbYachtClass_Leave(object sender, EventArgs e)
    {
      if (!mInOperation && (mEventData != null))
      {
        mEventData.YachtClass = tbYachtClass.Text;
      }
    }

    /// <summary>
    /// Converts the displayed speed back to km/h by dividing by the size of 1 km/h in display
    /// units. For example, if LocalizedSpeed(1.0) were 0.5, a shown value of 7 would be stored as
    /// 14.
    /// </summary>
    private void nudWindSpeed_ValueChanged(object sender, EventArgs e)
    {
      if (!mInOperation && (mEventData != null))
      {
        double val = (double)nudWindSpeed.Value;
        // Wind speed is stored as whole km/h. A value in the chosen speed units is converted and
        // then rounded before the cast.
        val = Math.Round(val / TtUtils.LocalizedSpeed(1.0));
        mEventData.Wind.SpeedKmh = (int)val;
      }
    }

    /// <summary>
    /// Changing the handicap mode rebuilds the tracks tab, because the handicap fields shown there
    /// depend on the mode.
    /// </summary>
    private void cmbHandicap_SelectedIndexChanged(object aSender, EventArgs aEvent)
    {
      if (!mInOperation && (mEventData != null) && (cmbHandicap.SelectedIndex != -1))
      {
        mEventData.HandicapMode = (SelnoRa.Framework.Settings.Handicap)cmbHandicap.SelectedIndex;
        PopulateTracksTab();
      }
    }

    private void cmbCourseType_SelectedIndexChanged(object aSender, EventArgs aEvent)
    {
      if ((mEventData != null) && (cmbCourseType.SelectedIndex != -1))
      {
        mEventData.HandicapCourseType = (EventData.CourseType)cmbCourseType.SelectedIndex;
        PopulateTracksTab();
      }
    }

    /// <summary>
    /// Checked stores AnalyzeUserSelected and unchecked stores AnalyzeAllDetected. A
    /// SimulatedPreStart mode is never replaced from here.
    /// </summary>
    private void cbDetectStart_CheckedChanged(object sender, EventArgs e)
    {
      if (!mInOperation && (mEventData.StartAnalysisMode != EventData.StartMode.SimulatedPreStart))
      {
        mEventData.StartAnalysisMode = cbDetectStart.Checked ? EventData.StartMode.AnalyzeUserSelected : EventData.StartMode.AnalyzeAllDetected;
      }
    }

    /// <summary>
    /// Responds to new event data on the track list. Recorded renames are cleared first. With no
    /// event, the NoRace panel is shown. Otherwise the new event is adopted and every tab is
    /// repopulated.
    /// </summary>
    private void HandleEventDataChanged()
    {
      mTrackRenameData.Clear();

      if (mRaceEditor.TrackDataList.EventData == null)
      {
        mRaceEditor.ShowPanel(TrackLoader.PanelType.NoRace);
        return;
      }

      mEventData = mRaceEditor.TrackDataList.EventData;
      Populate();
    }
  }
}
