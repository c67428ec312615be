using System;
using System.Collections.Generic;
using System.Windows.Forms;
using SelnoRa.Framework;
using SelnoRa.Framework.Modules;
using SelnoRa.Model;
using SelnoRa.Reports;

namespace SelnoRa.View
{
    /// <summary>
    /// The "Nav Rally Results" tab: the score of every loaded boat of a rally event (best first),
    /// the XTD part of it and the judged penalties, which the Penalties button edits; the links
    /// print the course and the results.
    /// </summary>
    public class RallyResultsTabPage : TabPageBase
    {
        private TrackDataList mTrackDataList;
        private DataGridView mGrid;
        private LinkLabel mLnkRptCourse;
        private LinkLabel mLnkRptResults;

        /// <summary>
        /// Creates the tab controller on the designer's grid and links.
        /// </summary>
        public RallyResultsTabPage(TabControl aTabControlBottom, TabPage aPage, TrackDataList aTrackDataList, TrackLibrarian aTrackLibrarian, DataGridView aRallyResultsDataGrid, LinkLabel aLnkRptCourse, LinkLabel aLnkRptResults)
            : base(aTabControlBottom, aPage)
        {
            mTrackDataList = aTrackDataList;
            mGrid = aRallyResultsDataGrid;
            mLnkRptCourse = aLnkRptCourse;
            mLnkRptResults = aLnkRptResults;
            mTrackDataList.EventDataChangedEvent += Populate;
            mTrackDataList.TrackDataChangedEvent += Populate;
            mGrid.CellContentClick += HandleCellContentClick;
            mLnkRptCourse.LinkClicked += HandlePrintCourse;
            mLnkRptResults.LinkClicked += HandlePrintResults;
        }

        /// <summary>
        /// Fills the grid with the results of the loaded tracks; empty when no rally event is loaded.
        /// </summary>
        public void Populate()
        {
            if (!IsVisible)
                return;
            mGrid.Rows.Clear();
            EventData lEventData = mTrackDataList.EventData;
            bool lRally = lEventData != null && lEventData.Type == EventData.EventType.Rally;
            mLnkRptCourse.Enabled = lRally;
            mLnkRptResults.Enabled = lRally;
            if (!lRally)
                return;
            foreach (RallyResult lResult in lEventData.RallyResults.GetResults(mTrackDataList))
            {
                DataGridViewRow lRow = mGrid.Rows[mGrid.Rows.Add()];
                lRow.Tag = lResult;
                lRow.Cells[0].Value = lResult.Boat != null ? lResult.Boat.BoatName : lResult.TrackData.Trackee.Name;
                lRow.Cells[1].Value = lResult.SpeedKnots;
                lRow.Cells[2].Value = lResult.Score;
                lRow.Cells[3].Value = lResult.XtdScore;
                lRow.Cells[4].Value = lResult.Boat != null ? lResult.JudgedPenalty.ToString() : "";
            }
        }

        /// <summary>
        /// Refreshes the grid when the tab is shown.
        /// </summary>
        public override void TabPageSelected()
        {
            Populate();
        }

        /// <summary>
        /// The tab needs the rally module.
        /// </summary>
        protected override Feature[] Feature()
        {
            return new Feature[] { SelnoRa.Framework.Modules.Feature.Rally, };
        }

        // The Penalties button: edit the boat's judged penalties, then save the event and rescore.
        private void HandleCellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex != 4 || e.RowIndex < 0)
                return;
            RallyResult lResult = mGrid.Rows[e.RowIndex].Tag as RallyResult;
            if (lResult == null || lResult.Boat == null)
                return;
            RallyJudgedPenaltiesDialog lDialog = new RallyJudgedPenaltiesDialog(lResult.Boat, mTrackDataList.ReadOnly);
            if (lDialog.ShowDialog(mGrid) == DialogResult.OK)
            {
                mTrackDataList.EventData.IsChanged = true;
                TrackLibrarian.SaveEventData(mTrackDataList.EventData);
                Populate();
            }
        }

        private void HandlePrintCourse(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Print("Rally Course");
        }

        private void HandlePrintResults(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Print("Rally Results");
        }

        private void Print(string aReport)
        {
            try
            {
                ReportWriter lWriter = ReportFactory.CreateRallyReporter(mTrackDataList.EventData, aReport);
                System.Diagnostics.Process.Start(lWriter.CreateHtmlReport());
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Unable to Create Report", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
