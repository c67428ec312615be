/*
 * Builds races from the tracks loaded in the shared RaceEditor. The constructor seeds one grid row
 * spanning all loaded records, and Add Race appends rows that follow on from the last one. Create
 * Races first checks every row, so one bad row stops it before anything is written. It then cuts
 * each track to each race's window, saves each race through the TrackLibrarian, stores the results
 * in RaceEditor.NewRaces and switches to CreateRaces2, handing on the panel to show afterwards.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using SelnoRa.Framework;
using SelnoRa.Model;

namespace SelnoRa.View
{
    /// <summary>
    /// Race Editor panel that makes races from the loaded tracks. Each row of its grid is a race:
    /// a name, a local start time and a length in minutes; the first row spans the tracks, and Add
    /// Race adds the next race after the last. Create Races saves each race into the library with
    /// the part of every track that falls in its time (with the lead-in and tail), then shows the
    /// races made (CreateRaces2).
    /// </summary>
    public class CreateRaces : UserControl, ITrackLoaderPanel
    {
        /// <summary>
        /// Format of a start time in the grid.
        /// </summary>
        private const string StartFormat = "yyyy-MM-dd HH:mm";

        /// <summary>
        /// Shared editor state: the loaded tracks, the librarian that saves races, the NewRaces
        /// list read by CreateRaces2, and panel switching.
        /// </summary>
        private RaceEditor mRaceEditor;
        /// <summary>
        /// Passed on to CreateRaces2 after creating, or shown directly on Cancel.
        /// </summary>
        private TrackLoader.PanelType mNextPanel;
        private TableLayoutPanel tlpMain;
        private Label lbTitle;
        private Label lbInstr;
        private ComboBox cmbEventType;
        private DataGridView gridRaces;
        private FlowLayoutPanel flpButtons;
        private Button btAddRace;
        private Button btCreate;
        private Button btCancel;

        /// <summary>
        /// Creates the panel; aNextPanel is shown when the user is done.
        /// </summary>
        public CreateRaces(RaceEditor aRaceEditor, TrackLoader.PanelType aNextPanel)
        {
            InitializeComponent();
            mRaceEditor = aRaceEditor;
            mNextPanel = aNextPanel;
            cmbEventType.SelectedIndex = 0;

            // The first race spans the loaded tracks; without tracks it starts now.
            TrackDataList tracks = mRaceEditor.TrackDataList;
            // Sentinels that any real record time replaces; first still at MaxValue afterwards
            // means no track had records.
            DateTime first = DateTime.MaxValue;
            DateTime last = DateTime.MinValue;
            for (int i = 0; i < tracks.Count; i++)
            {
                // Only each track's first and last record are read, as its earliest and latest
                // times.
                List<LogRecord> records = tracks[i].Records;
                if (records.Count > 0)
                {
                    first = records[0].utc < first ? records[0].utc : first;
                    last = records[records.Count - 1].utc > last ? records[records.Count - 1].utc : last;
                }
            }
            if (first == DateTime.MaxValue)
            {
                // With no records the race defaults to starting now and lasting about an hour.
                first = DateTime.UtcNow;
                last = first + TimeSpan.FromHours(1);
            }
            DateTime start = first.ToLocalTime();
            // Truncates to the whole minute so the start fits StartFormat, e.g. 14:07:42 becomes
            // 14:07.
            start = start.Date + TimeSpan.FromMinutes(Math.Floor(start.TimeOfDay.TotalMinutes));
            // Rounds up so the race still covers the last record: a last record at 15:32:10
            // against a 14:07 start gives 85.2 minutes, so 86. Never below 1, which ReadRow
            // requires.
            int minutes = (int)Math.Max(1, Math.Ceiling((last.ToLocalTime() - start).TotalMinutes));
            gridRaces.Rows.Add(SuggestName(start), start.ToString(StartFormat), minutes.ToString());
        }

        /// <summary>
        /// Disposes of the panel.
        /// </summary>
        public void Cleanup()
        {
            Dispose();
        }

        /// <summary>
        /// The Race Editor group.
        /// </summary>
        public TrackLoader.PanelGroup Group
        {
            get { return TrackLoader.PanelGroup.RaceEditor; }
        }

        /// <summary>
        /// The create races panel.
        /// </summary>
        public TrackLoader.PanelType Type
        {
            get { return TrackLoader.PanelType.CreateRaces; }
        }

        /// <summary>
        /// A name for a race starting at a local time: the next after the last race of that day in
        /// the library, else "Race 1".
        /// </summary>
        private static string SuggestName(DateTime aStartLocal)
        {
            // Folders for this start begin with this prefix and a space; EventFolders is asked for
            // the whole month.
            string prefix = TrackLibrary.EventPrefix(aStartLocal);
            string lastEvent = null;
            foreach (string folder in TrackLibrary.EventFolders(aStartLocal.ToString("yyyy"), aStartLocal.ToString("MMM")))
            {
                if (folder.StartsWith(prefix + " "))
                {
                    // Keeps the last matching folder in the order EventFolders returns them.
                    lastEvent = folder;
                }
            }
            // The next name is cut back to the part after the prefix and its space, since the grid
            // holds only the race name.
            return lastEvent == null ? "Race 1" : EventData.NextEventName(lastEvent).Substring(prefix.Length + 1);
        }

        /// <summary>
        /// Adds a race starting when the last one ends, of the same length.
        /// </summary>
        private void btAddRace_Click(object sender, EventArgs e)
        {
            // Builds on the last row only; if its start or minutes do not parse, nothing is added.
            // A row starting at 14:00 for 60 minutes yields one at 15:00 for 60 minutes, named by
            // NextEventName from the last row's name.
            DataGridViewRow last = gridRaces.Rows[gridRaces.Rows.Count - 1];
            DateTime start;
            int minutes;
            if (!ReadRow(last, out start, out minutes))
            {
                return;
            }
            gridRaces.Rows.Add(EventData.NextEventName(Cell(last, 0)), (start + TimeSpan.FromMinutes(minutes)).ToString(StartFormat), minutes.ToString());
        }

        /// <summary>
        /// Checks every race and saves them all into the library, then shows the races made.
        /// </summary>
        private void btCreate_Click(object sender, EventArgs e)
        {
            // Commits a cell still being edited so its typed text is read below.
            gridRaces.EndEdit();
            List<string> folders = new List<string>();
            foreach (DataGridViewRow row in gridRaces.Rows)
            {
                DateTime start;
                int minutes;
                if (!ReadRow(row, out start, out minutes))
                {
                    MessageBox.Show(this, "Please give each race a start time such as " + DateTime.Today.AddHours(14).ToString(StartFormat) + " and its length in minutes.",
                        "Invalid Race Time", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // An empty result means the name was refused; the duplicate test compares the full
                // prefixed folder name, so equal names with different prefixes both pass.
                string name = TrackLibrary.ValidateCandidateEventName(start, Cell(row, 0));
                string folder = TrackLibrary.EventPrefix(start) + " " + name;
                if (name.Length == 0 || folders.Contains(folder))
                {
                    MessageBox.Show(this, "Please try another race name.",
                        "Invalid or Duplicate Race", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                folders.Add(folder);
            }

            // Indices follow the item order set in InitializeComponent: 1 is Variable Laps Race, 2
            // is Multi-Purpose Race, anything else is Yacht Race.
            EventData.EventType type = cmbEventType.SelectedIndex == 1 ? EventData.EventType.VariableLaps
                : cmbEventType.SelectedIndex == 2 ? EventData.EventType.GeneralRace : EventData.EventType.YachtRace;
            List<NewRaceInfo> races = new List<NewRaceInfo>();
            foreach (DataGridViewRow row in gridRaces.Rows)
            {
                DateTime start;
                int minutes;
                // Every row passed ReadRow in the first loop, so its result is not checked again.
                ReadRow(row, out start, out minutes);
                races.Add(new NewRaceInfo(SaveRace(type, Cell(row, 0).Trim(), start, TimeSpan.FromMinutes(minutes))));
            }
            // CreateRaces2 lists these in its constructor, so they are set before the switch.
            mRaceEditor.NewRaces = races.ToArray();
            mRaceEditor.ShowPanel(TrackLoader.PanelType.CreateRaces2, mNextPanel);
        }

        /// <summary>
        /// Saves a race into the library with the part of each loaded track in its time.
        /// </summary>
        private EventData SaveRace(EventData.EventType aType, string aName, DateTime aStartLocal, TimeSpan aSpan)
        {
            TrackDataList tracks = mRaceEditor.TrackDataList;
            TrackDataList race = new TrackDataList();
            // Change notifications are stopped on this list, which is only filled and saved here.
            race.StopNotifications();
            EventData eventData = new EventData(aType, aStartLocal, aSpan, 0, 0);
            // The window adds the event's lead-in before the start and tail after the finish;
            // records match it inclusively at both ends.
            DateTime from = eventData.StartTime - TimeSpan.FromMinutes(eventData.TrimMinutesPriorStart);
            DateTime to = eventData.StartTime + aSpan + TimeSpan.FromMinutes(eventData.TrimMinutesAfterFinish);
            for (int i = 0; i < tracks.Count; i++)
            {
                List<LogRecord> records = tracks[i].Records.FindAll(r => r.utc >= from && r.utc <= to);
                if (records.Count > 0)
                {
                    // The default location comes from the first windowed record of the first track
                    // that has any.
                    if (race.Count == 0)
                    {
                        eventData.SetDefaultLocation(records[0].lat, records[0].lon);
                    }
                    // Tracks with no records in the window are left out; each kept one becomes a
                    // new TrackData over only those records, with a Trackee rebuilt from the
                    // original's string form.
                    TrackData trackData = new TrackData(tracks[i].Source, tracks[i].GpsFile, records, TrackSplitMode.FullTrack);
                    trackData.Trackee = new Trackee(tracks[i].Trackee.ToString());
                    race.Add(trackData);
                }
            }
            eventData.SetContext(aName);
            race.EventData = eventData;
            mRaceEditor.TrackLibrarian.SaveEvent(race);
            return eventData;
        }

        /// <summary>
        /// Reads the start and minutes of a race row; false when either is not valid.
        /// </summary>
        private static bool ReadRow(DataGridViewRow aRow, out DateTime aStart, out int aMinutes)
        {
            // Set first because a failed TryParseExact skips int.TryParse, and an out parameter
            // must be assigned on every path.
            aMinutes = 0;
            // Start must match StartFormat exactly and is taken as local time; minutes must be a
            // positive whole number, so 0 or -5 fail.
            return DateTime.TryParseExact(Cell(aRow, 1), StartFormat, CultureInfo.InvariantCulture, DateTimeStyles.AssumeLocal, out aStart)
                && int.TryParse(Cell(aRow, 2), out aMinutes) && aMinutes > 0;
        }

        /// <summary>
        /// The text of a cell of a row.
        /// </summary>
        private static string Cell(DataGridViewRow aRow, int aColumn)
        {
            object value = aRow.Cells[aColumn].Value;
            // A never-edited cell holds null, read as empty.
            return value == null ? string.Empty : value.ToString().Trim();
        }

        private void btCancel_Click(object sender, EventArgs e)
        {
            mRaceEditor.ShowPanel(mNextPanel);
        }

        /// <summary>
        /// The combo item order is what btCreate_Click maps to event types; users cannot add grid
        /// rows directly, so rows come only from the constructor and Add Race.
        /// </summary>
        private void InitializeComponent()
        {
            tlpMain = new TableLayoutPanel();
            lbTitle = new Label();
            lbInstr = new Label();
            cmbEventType = new ComboBox();
            gridRaces = new DataGridView();
            flpButtons = new FlowLayoutPanel();
            btAddRace = new Button();
            btCreate = new Button();
            btCancel = new Button();
            tlpMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(gridRaces)).BeginInit();
            flpButtons.SuspendLayout();
            SuspendLayout();

            // tlpMain
            tlpMain.ColumnCount = 1;
            tlpMain.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tlpMain.Controls.Add(lbTitle, 0, 0);
            tlpMain.Controls.Add(lbInstr, 0, 1);
            tlpMain.Controls.Add(cmbEventType, 0, 2);
            tlpMain.Controls.Add(gridRaces, 0, 3);
            tlpMain.Controls.Add(flpButtons, 0, 4);
            tlpMain.Dock = DockStyle.Fill;
            tlpMain.Padding = new Padding(6);
            tlpMain.RowCount = 5;
            tlpMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            tlpMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 70F));
            tlpMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            tlpMain.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tlpMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 70F));

            // lbTitle
            lbTitle.AutoSize = true;
            lbTitle.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold);
            lbTitle.Text = "Create Races";

            // lbInstr
            lbInstr.Dock = DockStyle.Fill;
            lbInstr.Text = "Give each race a name, its start time and its length in minutes.  Each race takes the part of every loaded track within its time.  Add Race adds the next race.";

            // cmbEventType
            cmbEventType.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbEventType.Items.AddRange(new object[] { "Yacht Race", "Variable Laps Race", "Multi-Purpose Race" });
            cmbEventType.Name = "cmbEventType";
            cmbEventType.Width = 200;

            // gridRaces
            gridRaces.AllowUserToAddRows = false;
            gridRaces.AllowUserToDeleteRows = true;
            gridRaces.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            gridRaces.BackgroundColor = Color.White;
            gridRaces.Columns.Add("Name", "Race Name");
            gridRaces.Columns.Add("Start", "Start");
            gridRaces.Columns.Add("Minutes", "Minutes");
            gridRaces.Dock = DockStyle.Fill;
            gridRaces.Name = "gridRaces";
            gridRaces.RowHeadersWidth = 24;

            // flpButtons
            flpButtons.Controls.Add(btAddRace);
            flpButtons.Controls.Add(btCreate);
            flpButtons.Controls.Add(btCancel);
            flpButtons.Dock = DockStyle.Fill;

            // btAddRace
            btAddRace.Name = "btAddRace";
            btAddRace.Size = new Size(100, 40);
            btAddRace.Text = "Add Race";
            btAddRace.UseVisualStyleBackColor = true;
            btAddRace.Click += new EventHandler(btAddRace_Click);

            // btCreate
            btCreate.Image = global::SelnoRa.View.Properties.Resources.createraces24;
            btCreate.ImageAlign = ContentAlignment.MiddleLeft;
            btCreate.Name = "btCreate";
            btCreate.Size = new Size(130, 40);
            btCreate.Text = "Create Races";
            btCreate.TextAlign = ContentAlignment.MiddleRight;
            btCreate.UseVisualStyleBackColor = true;
            btCreate.Click += new EventHandler(btCreate_Click);

            // btCancel
            btCancel.Name = "btCancel";
            btCancel.Size = new Size(80, 40);
            btCancel.Text = "Cancel";
            btCancel.UseVisualStyleBackColor = true;
            btCancel.Click += new EventHandler(btCancel_Click);

            // CreateRaces
            BackColor = Color.Transparent;
            Controls.Add(tlpMain);
            Font = new Font("Microsoft Sans Serif", 8.25F);
            Name = "CreateRaces";
            Size = new Size(380, 500);
            tlpMain.ResumeLayout(false);
            tlpMain.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(gridRaces)).EndInit();
            flpButtons.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
