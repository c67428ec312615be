/*
 * Two combo boxes that edit the PlayerSettings of a TrackDataList and then repaint a track plot
 * control. Each needs Initialize before use; until then the null list makes OnSelectedIndexChanged
 * skip setting changes. PlotTextCombo rebuilds its items on the list's data-changed event, adding
 * rally-gate toggles only for RC events, while PlotModeCombo maps its fixed item order straight
 * onto ePlotMode values.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using SelnoRa.Model;

namespace SelnoRa.View
{
    class PlotTextCombo : ComboBox
    {
        TrackDataList mTdList;
        Control mTrackPlot;
        public PlotTextCombo()
        {
        }
        public void Initialize(TrackDataList aTrackDataList, Control aTrackPlot)
        {
            mTdList = aTrackDataList;
            mTrackPlot = aTrackPlot;
            // Rebuilds the items whenever event data changes, so the gate entries appear or vanish
            // as the event type switches to or from RC.
            mTdList.EventDataChangedEvent += new TrackDataList.TrackDataChanged(Populate);

            Populate();
        }
        private void Populate()
        {
            this.Items.Clear();
            Items.AddRange(new string[] { "Name", "Details", "Speed", "VMG Course", "VMG Wind", "Bearing", "All" });
            if (mTdList.EventType == EventData.EventType.RC)
            {
                if (mTdList.PlayerSettings.ShowRallyGates)
                {
                    Items.Add("No Gates");
                    if (mTdList.PlayerSettings.ShowRallyGateLabels)
                    {
                        Items.Add("No Labels");
                    }
                    else
                    {
                        Items.Add("Labels");
                    }
                }
                else
                {
                    // Forces labels on while gates are hidden, so turning gates back on starts
                    // with labels shown; in this state item 7 reads "Show Gates" and there is no
                    // item 8.
                    mTdList.PlayerSettings.ShowRallyGateLabels = true;
                    Items.Add("Show Gates");
                }
            }
            // Setting SelectedIndex raises OnSelectedIndexChanged. After a toggle this reselects
            // the current PlotText, so the toggle entry does not stay selected. The Name and Details
            // items both plot the trackee, so the name mode tells them apart.
            bool lDetails = mTdList.PlayerSettings.PlotText == PlayerSettings.ePlotText.Trackee
                && mTdList.PlayerSettings.NameMode == PlayerSettings.eNameMode.Details;
            // Other indices come straight from the numeric PlotText value, clamped to 0 if
            // negative, so the item order must follow ePlotText.
            this.SelectedIndex = lDetails ? 1 : Math.Max(0, (int)mTdList.PlayerSettings.PlotText);
        }
        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);

            // Don't fire when first constructed
            if (mTdList == null) return;

            // Any index without a case, such as -1, changes no setting but still repaints.
            switch (this.SelectedIndex)
            {
                case 0:
                    mTdList.PlayerSettings.PlotText = PlayerSettings.ePlotText.Trackee;
                    mTdList.PlayerSettings.NameMode = PlayerSettings.eNameMode.Name;
                    break;
                case 1:
                    mTdList.PlayerSettings.PlotText = PlayerSettings.ePlotText.Trackee;
                    mTdList.PlayerSettings.NameMode = PlayerSettings.eNameMode.Details;
                    break;
                case 2:
                    mTdList.PlayerSettings.PlotText = PlayerSettings.ePlotText.SpeedOgain;
                    break;
                case 3:
                    mTdList.PlayerSettings.PlotText = PlayerSettings.ePlotText.VmgOverGround;
                    break;
                case 4:
                    mTdList.PlayerSettings.PlotText = PlayerSettings.ePlotText.VmgOverWater;
                    break;
                case 5:
                    mTdList.PlayerSettings.PlotText = PlayerSettings.ePlotText.Bearing;
                    break;
                case 6:
                    mTdList.PlayerSettings.PlotText = PlayerSettings.ePlotText.All;
                    break;
                case 7:
                    // Populate then relabels item 7 ("Show Gates" or "No Gates") and adds or drops
                    // item 8 to match the new flag.
                    mTdList.PlayerSettings.ShowRallyGates = !mTdList.PlayerSettings.ShowRallyGates;
                    Populate();
                    break;
                case 8:
                    mTdList.PlayerSettings.ShowRallyGateLabels = !mTdList.PlayerSettings.ShowRallyGateLabels;
                    Populate();
                    break;
            }
            mTrackPlot.Invalidate();
        }
    }
    class PlotModeCombo : ComboBox
    {
        TrackDataList mTdList;
        Control mTrackPlot;
        public PlotModeCombo()
        {
        }
        public void Initialize(TrackDataList aTrackDataList, Control aTrackPlot)
        {
            this.Items.Clear();
            // The item order must follow the numeric ePlotMode values, because the handler casts
            // the index directly.
            Items.AddRange(new string[] { "None", "Short", "Leader", "Long", "Full Path"});
            // Set while mTdList is still null on a first call, so the handler ignores it.
            SelectedIndex = 3;
            mTdList = aTrackDataList;
            mTrackPlot = aTrackPlot;

            // Selects the stored mode, which writes the same value back and repaints.
            this.SelectedIndex = (int)mTdList.PlayerSettings.PlotMode;
        }
        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);

            // Don't fire when first constructed
            if (this.SelectedIndex != -1 && mTdList != null)
            {
                mTdList.PlayerSettings.PlotMode = (PlayerSettings.ePlotMode)this.SelectedIndex;
                mTrackPlot.Invalidate();
            }
        }
    }
}
