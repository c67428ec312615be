/*
 * Connects the Reports tab's list, format combo and Create button to ReportFactory and
 * ReportWriter. A click checks that a report is selected and tracks are loaded, builds the chosen
 * report from the shared track list as it stands then, writes it in the chosen format and asks the
 * shell to open the file; each refusal or open failure is shown in a message box.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;
using SelnoRa.Model;
using SelnoRa.Reports;

namespace SelnoRa.View
{
    /// <summary>
    /// The Reports tab: the list offers the reports of the loaded race (results, legs); Create
    /// writes the selected one in the format picked in the combo (HTML, XML or CSV) and opens the
    /// file.
    /// </summary>
    public class ReportsTabPage : TabPageBase
    {
        private TrackDataList mTrackDataList;
        private ListBox mListBoxReports;
        private ComboBox mCmbReportType;

        /// <summary>
        /// Takes the page and its controls, lists the reports and picks HTML.
        /// </summary>
        public ReportsTabPage(TabControl aTabControlBottom, TabPage aPage, TrackDataList aTrackDataList, ListBox aListBoxReports, ComboBox aCmbReportType, Button aBtCreateReport)
            : base(aTabControlBottom, aPage)
        {
            mTrackDataList = aTrackDataList;
            mListBoxReports = aListBoxReports;
            // HandleCreateClick treats index 0 as the race results and any other index as the legs
            // report.
            mListBoxReports.Items.AddRange(new object[] { "Race Results", "Legs" });
            mCmbReportType = aCmbReportType;
            // Index 0 falls to HTML in HandleCreateClick's switch.
            mCmbReportType.SelectedIndex = 0;
            aBtCreateReport.Click += new EventHandler(HandleCreateClick);
        }

        private void HandleCreateClick(object sender, EventArgs e)
        {
            if (mListBoxReports.SelectedIndex == -1)
            {
                MessageBox.Show("Select a report in the list, then click Create.", "Create Report", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            // A list holding only non-competitors still passes and gives a report with a header
            // and no rows.
            if (mTrackDataList.Count == 0)
            {
                MessageBox.Show("Load a race or tracks before creating a report.", "Create Report", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            ReportWriter lWriter = mListBoxReports.SelectedIndex == 0
                ? ReportFactory.CreateRaceReporter(mTrackDataList) : ReportFactory.CreateLegsReporter(mTrackDataList);
            string lFile;
            // Index 1 writes XML and 2 CSV; 0 and any other index, including -1, fall to HTML.
            switch (mCmbReportType.SelectedIndex)
            {
                case 1:
                    lFile = lWriter.CreateXmlReport();
                    break;
                case 2:
                    lFile = lWriter.CreateCsvReport();
                    break;
                default:
                    lFile = lWriter.CreateHtmlReport();
                    break;
            }
            // The file is already written, so a failure to open it only warns and quotes the path
            // for opening by hand.
            try
            {
                Process.Start(lFile);
            }
            catch (Exception ex)
            {
                MessageBox.Show("The report was written to " + lFile + " but could not be opened: " + ex.Message,
                    "Create Report", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
    }
}
