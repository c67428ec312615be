/*
 * Collects the options for fetching this race's tracks from the cloud: whether existing tracks are
 * replaced and whether track names are remapped through a CSV. Turning on name mapping shows an
 * optional archive link for the race and a CSV load button, and resets any earlier column choice.
 * A successful load fills both column lists from the CSV headers and shows them. Next checks that
 * a CSV is loaded and the two columns differ, then calls the controller's ReportResponse(true).
 * The public properties expose the checkbox states, the loaded reader and the chosen column
 * indexes.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using SelnoRa.Framework;
using SelnoRa.Model;
using SelnoRa.View.Cloud;

namespace SelnoRa.View.Cloud
{
    public partial class CloudServicePanelGetRaceTracks : UserControl
    {
        /// <summary>
        /// Only told when Next passes validation; a failed check shows a message and leaves it
        /// untouched.
        /// </summary>
        ICloudServiceController mController;
        /// <summary>
        /// Null until a CSV with at least two header columns loads; a rejected load sets it back to
        /// null.
        /// </summary>
        CsvReaderHelper mCsvReader;
        /// <summary>
        /// Stays null when the race id is 0, which keeps the archive link hidden and makes clicking
        /// it do nothing.
        /// </summary>
        String mArchiveUrl;

        public CloudServicePanelGetRaceTracks(ICloudServiceController aController, int aRaceId)
        {
            InitializeComponent();
            mController = aController;
            mCsvReader = null;

            // Race id 0 offers no archive download, so the load button drops its "2." step number.
            if (aRaceId != 0)
            {
                mArchiveUrl = WebServer.CloudUrl + "service/schedule/archive/" + aRaceId;
                llArchive.Text = "1. Download archive CSV file for race: " + aRaceId;
            }
            else
            {
                btLoadCsv.Text = "Load CSV";
            }

            // Applies the initial checkbox state (unchecked in the designer), so the link, load
            // button and column group start hidden.
            cbMapNames_CheckedChanged();
        }

        public bool ReplaceExisting {  get { return cbReplaceExisting.Checked; } }
        public bool MapNames { get { return cbMapNames.Checked; } }
        public CsvReaderHelper CsvReader { get { return mCsvReader; } }
        /// <summary>
        /// -1 when no column is selected.
        /// </summary>
        public int SourceColumn { get { return cmbSource.SelectedIndex; } }
        public int TargetColumn { get { return cmbTarget.SelectedIndex; } }

        private void btNext_Click(object sender, EventArgs e)
        {
            if (MapNames)
            {
                // Toggling mapping on clears both lists, so an empty list means no CSV has loaded
                // since then.
                if (cmbSource.Items.Count == 0 || cmbTarget.Items.Count == 0)
                {
                    MessageBox.Show(this, "Please load a CSV file to map track names",
                        "No CSV schedule loaded", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                // Mapping a column onto itself would change nothing, so identical indexes are
                // rejected.
                if (this.SourceColumn == this.TargetColumn)
                {
                    MessageBox.Show(this, 
                        "Please select a different column for source track name and target track name",
                        "Same target as source", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
            }
            mController.ReportResponse(true);
        }

        private void cbMapNames_CheckedChanged(object sender, EventArgs e)
        {
            cbMapNames_CheckedChanged();
        }

        /// <summary>
        /// Shared by the constructor and the checkbox event. The column group is hidden in both
        /// branches and only reappears after a successful load. mCsvReader is not cleared here, but
        /// the emptied lists still block Next.
        /// </summary>
        private void cbMapNames_CheckedChanged()
        {
            if (cbMapNames.Checked)
            {
                if (mArchiveUrl != null)
                    llArchive.Show();
                else
                    llArchive.Hide();
                btLoadCsv.Show();
                cmbSource.Items.Clear();
                cmbTarget.Items.Clear();
            }
            else
            {
                llArchive.Hide();
                btLoadCsv.Hide();
            }
            gbLoadCsv.Hide();
        }

        private void btLoadCsv_Click(object sender, EventArgs e)
        {
            String  filename = GetCsvFile();
            if (filename != null)
            {
                mCsvReader = new CsvReaderHelper(filename);
                // A file with fewer than two columns cannot give a distinct source and target, so
                // the reader and lists are reset.
                if (mCsvReader.Headers.Count < 2)
                {
                    MessageBox.Show(this, "CSV file needs at least two columns",
                        "Invalid CSV file", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    mCsvReader = null;
                    cmbSource.Items.Clear();
                    cmbTarget.Items.Clear();
                    gbLoadCsv.Hide();
                    return;
                }
                cmbSource.Enabled = true;
                cmbSource.Items.Clear();
                cmbSource.Items.AddRange(mCsvReader.Headers.ToArray());
                // Defaults to the first two columns. With four or more headers they shift one
                // place: headers A,B,C,D give source B and target C, while A,B,C gives A and B.
                cmbSource.SelectedIndex = 0;
                cmbTarget.Enabled = true;
                cmbTarget.Items.Clear();
                cmbTarget.Items.AddRange(mCsvReader.Headers.ToArray());
                cmbTarget.SelectedIndex = 1;
                if (mCsvReader.Headers.Count >= 4)
                {
                    cmbSource.SelectedIndex = 1;
                    cmbTarget.SelectedIndex = 2;
                }
                gbLoadCsv.Show();
            }
        }

        /// <summary>
        /// Returns null when the dialog is cancelled; starts in Settings.FilePath, or the user's
        /// Personal folder when that is empty.
        /// </summary>
        private String GetCsvFile()
        {
            OpenFileDialog openFileDialog = new OpenFileDialog();
            String filePath = Settings.FilePath;
            if (String.IsNullOrEmpty(filePath))
            {
                filePath = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            }
            openFileDialog.InitialDirectory = filePath;
            openFileDialog.Filter = "CSV Files|*.csv";
            openFileDialog.Title = "Select a CSV spreadsheet with source and target name columns";
            openFileDialog.CheckPathExists = true;
            if (openFileDialog.ShowDialog(this) != DialogResult.OK)
                return null;
            return openFileDialog.FileName;
        }

        private void llArchive_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (!String.IsNullOrEmpty(mArchiveUrl))
            {
                // Hands the URL to the shell, which opens it in the default handler.
                System.Diagnostics.Process.Start(mArchiveUrl);
            }
        }
    }
}
