using System;
using System.Diagnostics;
using System.Windows.Forms;
using SelnoRa.Model;
using SelnoRa.Reports;

namespace SelnoRa.View
{
    /// <summary>
    /// The Reports tab: Create writes the results report of the loaded race in the format picked
    /// in the combo (HTML, XML or CSV), adds the file to the list and opens it; double-clicking a
    /// listed report opens it again.
    /// </summary>
    public class ReportsTabPage : TabPageBase
    {
        private TrackDataList mTrackDataList;
        private ListBox mListBoxReports;
        private ComboBox mCmbReportType;

        /// <summary>
        /// Takes the page and its controls; HTML is the format first picked.
        /// </summary>
        public ReportsTabPage(TabControl tabControlBottom, TabPage page, TrackDataList trackDataList, ListBox listBoxReports, ComboBox cmbReportType, Button btCreateReport)
            : base(tabControlBottom, page)
        {
            mTrackDataList = trackDataList;
            mListBoxReports = listBoxReports;
            mCmbReportType = cmbReportType;
            mCmbReportType.SelectedIndex = 0;
            btCreateReport.Click += new EventHandler(HandleCreateClick);
            mListBoxReports.DoubleClick += new EventHandler(HandleReportDoubleClick);
        }

        private void HandleCreateClick(object sender, EventArgs e)
        {
            if (mTrackDataList.Count == 0)
            {
                MessageBox.Show("Load a race or tracks before creating a report.", "Create Report", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            ReportWriter lWriter = ReportFactory.CreateRaceReporter(mTrackDataList);
            string lFile;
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
            mListBoxReports.Items.Insert(0, lFile);
            mListBoxReports.SelectedIndex = 0;
            Open(lFile);
        }

        private void HandleReportDoubleClick(object sender, EventArgs e)
        {
            if (mListBoxReports.SelectedItem != null)
            {
                Open((string)mListBoxReports.SelectedItem);
            }
        }

        /// <summary>
        /// Opens a report file with the program the system uses for its kind.
        /// </summary>
        private void Open(string aFile)
        {
            try
            {
                Process.Start(aFile);
            }
            catch (Exception ex)
            {
                MessageBox.Show("The report was written to " + aFile + " but could not be opened: " + ex.Message,
                    "Create Report", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
    }
}
