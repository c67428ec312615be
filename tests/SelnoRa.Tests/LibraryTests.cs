/*
 * Drives the program's main window over a race library kept in a fresh temporary working folder,
 * and checks the library's static path, name, course and handicap rules directly. Races are built
 * with SaveRace from synthetic logs made by Track, and the window's private controls and handlers
 * are reached through reflection by Get, Invoke, Click and Find. Modal dialogs are answered by a
 * timer that hands each newly shown modal form the next queued action, so every test queues its
 * answers with Answer before the call that opens the dialog, in the order the dialogs will appear.
 * Texts of message boxes closed by CloseMessage collect in mMessages for the assertions.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using SelnoRa.Framework;
using SelnoRa.Model;
using SelnoRa.View;
using Xunit;

namespace SelnoRa.Tests
{
    /// <summary>
    /// The Library tab, its menus, notes, Create Races, the Race Editor, Track Tools and
    /// competitor schedules, driven through the main window as the program builds it, on a library
    /// in a temporary working folder; plus the library's path and name rules, course geometry and
    /// the handicap rules. Licence-gated parts are driven behind their checks.
    /// </summary>
    public class LibraryTests : IDisposable
    {
        /// <summary>
        /// Local midnight of the test day; every track time, race start and day prefix is derived
        /// from it, and ToUniversalTime converts it by the machine's own offset.
        /// </summary>
        static readonly DateTime Day = new DateTime(2024, 6, 8, 0, 0, 0, DateTimeKind.Local);
        /// <summary>
        /// Binding flags that match public and non-public, instance and static members; used for
        /// every reflective lookup of fields, methods and properties here.
        /// </summary>
        const BindingFlags Any = BindingFlags.Instance | BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public;

        /// <summary>
        /// Per-instance temporary folder, made the current directory, so relative paths used by the
        /// program (the client id file, the Races library, the schedules) resolve inside it.
        /// </summary>
        readonly string mRoot;
        /// <summary>
        /// A field initializer runs before the constructor body, so this captures the directory as
        /// it was before the constructor changes it; Dispose restores it.
        /// </summary>
        readonly string mOldDirectory = Directory.GetCurrentDirectory();
        /// <summary>
        /// First-in first-out answers: each is applied once to the next visible modal form the
        /// timer finds, so they must be queued in the order the dialogs open.
        /// </summary>
        readonly Queue<Action<Form>> mAnswers = new Queue<Action<Form>>();
        /// <summary>
        /// Forms already given an answer; HashSet.Add returns false for one seen before, so a
        /// dialog that stays open after a refused entry is not handed a second answer meant for a
        /// later dialog.
        /// </summary>
        readonly HashSet<Form> mAnswered = new HashSet<Form>();
        /// <summary>
        /// One entry per closed message box, formed as "title: text"; the tests check the last one.
        /// </summary>
        readonly List<string> mMessages = new List<string>();
        /// <summary>
        /// With System.Windows.Forms imported, this is the Forms timer, whose ticks arrive on the
        /// UI thread's message loop; that loop keeps running inside a modal ShowDialog, which is
        /// how an answer runs while the handler under test is blocked.
        /// </summary>
        readonly Timer mDialogTimer = new Timer { Interval = 50 };
        /// <summary>
        /// Every main window opened by OpenMain, kept so Dispose can release them.
        /// </summary>
        readonly List<Form> mMains = new List<Form>();

        public LibraryTests()
        {
            // The "N" format gives 32 hex digits with no hyphens, so each test instance gets a
            // folder of its own.
            mRoot = Path.Combine(Path.GetTempPath(), "selnora-library-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(mRoot);
            // Set before any program code runs, so files the program writes by relative path land
            // under mRoot.
            Directory.SetCurrentDirectory(mRoot);
            // Written under the name WebClientId supplies, in the temporary folder, before any
            // test builds a main window.
            File.WriteAllText(WebClientId.FileName, "<ClientId><Id>1001</Id><LicenseUpgradeAcknowledged>true</LicenseUpgradeAcknowledged></ClientId>");
            // The timer runs for the whole life of the test; it only acts when answers are queued.
            mDialogTimer.Tick += HandleDialogTimer;
            mDialogTimer.Start();
        }

        public void Dispose()
        {
            // Disposing the timer first stops its ticks before the windows they inspect are
            // released.
            mDialogTimer.Dispose();
            foreach (Form main in mMains)
                main.Dispose();
            // The previous directory is restored before the delete, because on Windows a folder in
            // use as the current directory cannot be removed.
            Directory.SetCurrentDirectory(mOldDirectory);
            // An IOException (a file still held open) is swallowed so cleanup never fails the
            // test; other exception types still propagate.
            try { Directory.Delete(mRoot, true); } catch (IOException) { }
        }

        [Fact]
        public void CreateRacesMakesTwoRacesThatTheLibraryShows()
        {
            MainForm main = OpenMain();
            // The window's own track list, into which the librarian loads the two logs below.
            TrackDataList tdl = Get<TrackDataList>(main, "mTrackDataList");
            // Two logs of the day, loaded as Load File loads them.
            foreach (TrackData track in new[] { Track("Alpha", "Red", 10, 120, 51.0), Track("Bravo", "Blue", 10, 120, 51.001) })
            {
                // Each log is written as a CSV in mRoot itself, outside the library, named after
                // its boat.
                string file = Path.Combine(mRoot, track.Trackee.Name + ".csv");
                new ConvertCsv(file).ConvertFromTrackData(track);
                // NoSplit keeps each log whole as it is loaded into the list.
                Get<TrackLibrarian>(main, "mTrackLibrarian").LoadFile(file, tdl, TrackSplitMode.NoSplit);
            }
            // Run once both tracks are loaded, before Create Races reads the list.
            tdl.AnalyseFull();

            // Opens Create Races inside the window's track loader, found below by searching its
            // child controls.
            Click(main, "btCreateRaces_Click");
            TrackLoader loader = Get<TrackLoader>(main, "mTrackLoader");
            CreateRaces create = Find<CreateRaces>(loader);
            DataGridView grid = Get<DataGridView>(create, "gridRaces");
            // Both logs start five minutes before 10:00 (see Track), so the first proposed race
            // starts at 09:55, shown as "yyyy-MM-dd HH:mm".
            Assert.Equal(Day.AddHours(10).AddMinutes(-5).ToString("yyyy-MM-dd HH:mm"), grid.Rows[0].Cells[1].Value);

            // An empty name is refused with the race dialog's message.
            grid.Rows[0].Cells[0].Value = "  ";
            // Queued before the click, since the refusal message is modal and blocks
            // btCreate_Click until the timer closes it.
            Answer(CloseMessage);
            Click(create, "btCreate_Click");
            Assert.Contains("Please try another race name.", mMessages.Last());

            grid.Rows[0].Cells[0].Value = "Heat 1";
            grid.Rows[0].Cells[2].Value = "50";
            // The added row is named from "Heat 1" by counting on, as EventData.NextEventName does
            // with a trailing number.
            Click(create, "btAddRace_Click");
            Assert.Equal("Heat 2", grid.Rows[1].Cells[0].Value);
            grid.Rows[1].Cells[1].Value = Day.AddHours(11).ToString("yyyy-MM-dd HH:mm");
            Click(create, "btCreate_Click");

            // After a successful Create the loader shows CreateRaces2, whose list holds one item
            // per race made.
            ListView races = Get<ListView>(Find<CreateRaces2>(loader), "lvRaces");
            Assert.Equal(2, races.Items.Count);
            // The prefix is the day's short name followed by its number, as
            // LibraryPathAndNameRules shows, and each race folder is that prefix, a space and the
            // race name.
            string prefix = TrackLibrary.EventPrefix(Day);
            Assert.Equal(new[] { prefix + " Heat 1", prefix + " Heat 2" }, TrackLibrary.EventFolders("2024", Day.ToString("MMM")));
            string[] heat2 = TrackLibrarian.GetTrackPaths("2024", Day.ToString("MMM"), prefix + " Heat 2");
            // The tracks copied into the race folder are named after their boats.
            Assert.Equal(new[] { "Alpha.csv", "Bravo.csv" }, heat2.Select(Path.GetFileName));
            TrackData alpha = new ConvertCsv(heat2[0]).ConvertToTrackData(TrackSplitMode.FullTrack);
            Assert.Equal("Alpha", alpha.Trackee.Name);
            // Heat 2 starts at 11:00; Alpha's copy begins five minutes before, at 10:55, and ends
            // at 11:55 although the log runs to 12:00.
            Assert.Equal(Day.AddHours(11).AddMinutes(-5), alpha.Records.First().utc.ToLocalTime());
            Assert.Equal(Day.AddHours(11).AddMinutes(55), alpha.Records.Last().utc.ToLocalTime());

            // The Library tree shows both races under their year and month.
            TreeNode month = Tree(main).Nodes["2024"].Nodes[Day.ToString("MMM")];
            // The tree is year, then month, then one node per race folder.
            Assert.Equal(new[] { prefix + " Heat 1", prefix + " Heat 2" }, month.Nodes.Cast<TreeNode>().Select(n => n.Text));
        }

        [Fact]
        public void ClickingAnEventOrATrackLoadsItAndClearEmptiesTheView()
        {
            MainForm main = OpenMain();
            TrackDataList tdl = Get<TrackDataList>(main, "mTrackDataList");
            // Heat 1 starts 10:00 and lasts 50 minutes, with two boats; Heat 2 at 11:00 has one.
            SaveRace(main, "Heat 1", 10, 50, Track("Alpha", "Red", 10, 60, 51.0), Track("Bravo", "Blue", 10, 60, 51.001));
            SaveRace(main, "Heat 2", 11, 50, Track("Alpha", "Red", 11, 60, 51.0));

            // EventNode matches by the name after the day prefix.
            TreeNode heat1 = EventNode(main, "Heat 1");
            ClickNode(main, heat1);
            // NameContext carries the race name without its day prefix, while the window title
            // below carries it with the prefix.
            Assert.Equal("Heat 1", tdl.EventData.NameContext);
            Assert.Equal(new[] { "Alpha", "Bravo" }, Enumerable.Range(0, tdl.Count).Select(i => tdl[i].Trackee.Name));
            Assert.Equal(2, heat1.Nodes.Count);
            Assert.Equal("SelnoRa: " + TrackLibrary.EventPrefix(Day) + " Heat 1", main.Title);

            // A track node loads only that track while the race's event data stays loaded.
            ClickNode(main, heat1.Nodes[1]);
            Assert.Equal(1, tdl.Count);
            Assert.Equal("Bravo", tdl.Current.Trackee.Name);
            Assert.Equal("Heat 1", tdl.EventData.NameContext);
            Assert.EndsWith("Bravo.csv", main.Title);

            // A click on a month clears the view, and so does the X button.
            ClickNode(main, heat1.Parent);
            Assert.Equal(0, tdl.Count);
            Assert.Null(tdl.EventData);
            ClickNode(main, EventNode(main, "Heat 2"));
            Assert.Equal(1, tdl.Count);
            Click(main, "btClear_Click");
            Assert.Equal(0, tdl.Count);
            // Once the view is empty the window text falls back to the bare program name.
            Assert.Equal("SelnoRa", main.Text);
        }

        [Fact]
        public void LibraryMenusRenameLockDeleteOverlayCopyAndAutoplay()
        {
            MainForm main = OpenMain();
            TrackDataList tdl = Get<TrackDataList>(main, "mTrackDataList");
            TrackLibrarian library = Get<TrackLibrarian>(main, "mTrackLibrarian");
            // The browse tab page's handlers are called on this object through Invoke and Menu.
            object browse = Get<object>(main, "mBrowseTabPage");
            string prefix = TrackLibrary.EventPrefix(Day);
            SaveRace(main, "Heat 1", 10, 50, Track("Alpha", "Red", 10, 60, 51.0));
            SaveRace(main, "Heat 2", 11, 50, Track("Alpha", "Red", 11, 60, 51.0), Track("Bravo", "Blue", 11, 60, 51.001));
            // A race with no tracks, used below for Delete.
            SaveRace(main, "Practice", 14, 30);

            // Rename: an empty name is refused, then the folder takes the new name and the tree shows it.
            bool closedOnRefusal = true;
            // The first queued action drives the rename dialog, the second (CloseMessage) closes
            // the refusal message; the refusal opens while the first OK click is still running, so
            // the nested timer in HandleDialogTimer answers it. closedOnRefusal records whether
            // the empty name closed the dialog or gave it a DialogResult.
            Answer(f =>
            {
                TextBox name = Find<TextBox>(f);
                name.Text = "";
                bool closed = false;
                f.FormClosing += (o, e) => closed = true;
                Find<Button>(f, b => b.Text == "OK").PerformClick();
                closedOnRefusal = closed || f.DialogResult != DialogResult.None;
                name.Text = "Final";
                Find<Button>(f, b => b.Text == "OK").PerformClick();
            }, CloseMessage);
            // Menu hands the handler a menu item whose Tag is the node's Tag, which is what these
            // handlers read.
            Menu(browse, "HandleRenameEvent", EventNode(main, "Heat 2"));
            Assert.Contains("Please try another race name.", mMessages.Last());
            Assert.False(closedOnRefusal);
            // The renamed folder keeps its day prefix and takes the new name after it.
            string final = Path.Combine(TrackLibrary.LocalTrackRoot, "2024", Day.ToString("MMM"), prefix + " Final");
            Assert.True(File.Exists(TrackLibrary.GetEventDataPath(final)));
            Assert.NotNull(EventNode(main, "Final"));

            // Lock and unlock: the icon changes and a locked race offers no Rename or Delete.
            Menu(browse, "HandleLockEvent", EventNode(main, "Final"));
            Assert.True(TrackLibrarian.IsEventLocked(final));
            // Image index 4 marks a locked race in the tree.
            Assert.Equal(4, EventNode(main, "Final").ImageIndex);
            ContextMenuStrip menu = EventNode(main, "Final").ContextMenuStrip;
            // The Opening handler is called directly on the node's menu, since no menu is shown;
            // it rebuilds the items for a locked race.
            Invoke(browse, "EventMenu_Opening", menu, new System.ComponentModel.CancelEventArgs());
            Assert.Contains("Unlock Race", menu.Items.Cast<ToolStripItem>().Select(i => i.Text));
            Assert.DoesNotContain(menu.Items.Cast<ToolStripItem>(), i => i.Text.StartsWith("Rename"));
            Menu(browse, "HandleUnlockEvent", EventNode(main, "Final"));
            Assert.False(TrackLibrarian.IsEventLocked(final));

            // Delete after the confirmation.
            Answer(f => Find<Button>(f, b => b.Text.Replace("&", "") == "Yes").PerformClick());
            Menu(browse, "HandleDeleteEvent", EventNode(main, "Practice"));
            Assert.False(Directory.Exists(TrackLibrary.GetEventPath("2024", Day.ToString("MMM"), prefix + " Practice")));
            Assert.Null(EventNode(main, "Practice"));

            // Overlay: Final's two boats join Heat 1, moved to start with it.
            ClickNode(main, EventNode(main, "Heat 1"));
            // Heat 1 (10:00, Alpha) is loaded and Final (11:00, Alpha and Bravo) is laid over it:
            // 1 + 2 = 3 tracks, names suffixed with the source race in brackets, and times moved
            // back one hour, so Bravo's first fix goes from 10:55 to 09:55.
            Menu(browse, "HandleOverlayEvent", EventNode(main, "Final"));
            Assert.Equal(3, tdl.Count);
            Assert.Equal("Bravo [" + prefix + " Final]", tdl[2].Trackee.Name);
            Assert.Equal(Day.AddHours(10).AddMinutes(-5), tdl[2].Records.First().utc.ToLocalTime());

            // Copy to new race: a new race on another day with Final's course and no tracks. A blank
            // name is refused and the dialog stays open.
            Answer(f =>
            {
                // Seven days on stays in the same month, so the copy's folder sits beside the
                // others under the same year and month.
                Find<DateTimePicker>(f).Value = Day.AddDays(7).AddHours(9);
                Find<TextBox>(f, t => t.Name == "tbEventName").Text = " ";
                // Queued from inside the answer, so the refusal message that the next click opens
                // is answered by the nested timer.
                Answer(CloseMessage);
                Find<Button>(f, b => b.Text == "Create Race").PerformClick();
                Assert.Equal(DialogResult.None, f.DialogResult);
                Find<TextBox>(f, t => t.Name == "tbEventName").Text = "Copy";
                Find<Button>(f, b => b.Text == "Create Race").PerformClick();
            });
            Menu(browse, "HandleCopyNewEvent", EventNode(main, "Final"));
            Assert.Equal("Copy", tdl.EventData.NameContext);
            Assert.Equal(Day.AddDays(7).AddHours(9), tdl.EventData.StartLocalTime);
            Assert.Equal(0, tdl.Count);
            // The copy's folder takes the new day's prefix and holds no track files.
            Assert.Empty(TrackLibrarian.GetTrackPaths("2024", Day.ToString("MMM"), TrackLibrary.EventPrefix(Day.AddDays(7)) + " Copy"));

            // Autoplay: listed events get the autoplay icon and play one after the other.
            Menu(browse, "HandleAddAutoPlay", EventNode(main, "Heat 1"));
            Menu(browse, "HandleAddAutoPlay", EventNode(main, "Final"));
            Assert.True(library.hasAutoPlayList);
            // Image index 6 marks a race in the autoplay list; 3 is the plain race icon, as after
            // removal below.
            Assert.Equal(6, EventNode(main, "Heat 1").ImageIndex);
            ClickNode(main, EventNode(main, "Heat 1"));
            // With Heat 1 playing, the next autoplay entry is Final, returned as its full folder
            // path rather than its name.
            string next = library.GetNextAutoPlayEventName(tdl);
            Assert.Equal(final, next);
            // The list is emptied before LoadEvent loads the next race into it.
            tdl.Clear(0, "");
            library.LoadEvent(tdl, next);
            Assert.Equal("Final", tdl.EventData.NameContext);
            Assert.Equal(2, tdl.Count);
            Menu(browse, "HandleRemoveAutoPlay", EventNode(main, "Heat 1"));
            Assert.Equal(3, EventNode(main, "Heat 1").ImageIndex);
            // Removing Heat 1 leaves Final as the next race whether or not Heat 1 is the one
            // playing.
            Assert.Equal(final, library.GetNextAutoPlayEventName(tdl));
        }

        [Fact]
        public void NotesNeedALicenceAndSavedNotesSurviveARestart()
        {
            MainForm main = OpenMain();
            SaveRace(main, "Heat 1", 10, 50, Track("Alpha", "Red", 10, 60, 51.0));
            ClickNode(main, EventNode(main, "Heat 1"));
            TrackDataList tdl = Get<TrackDataList>(main, "mTrackDataList");
            // The Notes tab is selected before the notes page is used.
            Get<TabControl>(main, "tabControlTop").SelectedTab = Get<TabPage>(main, "NotesTab");
            object notesPage = Get<object>(main, "mNotesTabPage");

            // Without a licence GetMine is null and a click on the notes says so.
            Answer(CloseMessage);
            // Called with a null sender, as a click with no licence.
            Invoke(notesPage, "HandleEventNotesClick", null, EventArgs.Empty);
            Assert.Contains("A license is required to author notes.", mMessages.Last());
            Assert.True(Get<RichTextBox>(notesPage, "mTbEventNotes").ReadOnly);

            // Behind the gate: the licensed author's note is written and saved with Save.
            Notes notes = tdl.EventData.EventNotes;
            // Add is reached through reflection with any visibility; the first argument is the
            // author id, and the new note is the first in the list.
            typeof(Notes).GetMethod("Add", Any).Invoke(notes, new object[] { "club-17", "" });
            Note note = ((IList<Note>)typeof(Notes).GetProperty("List", Any).GetValue(notes))[0];
            note.Text = "Wind backed 20 degrees after the first beat.";
            // Marked changed so the Save button writes the notes out.
            tdl.EventData.IsChanged = true;
            Get<Button>(main, "btSaveNotes").PerformClick();
            // Closing the window before opening another one means the notes below can only come
            // from the file.
            main.Close();

            MainForm again = OpenMain();
            ClickNode(again, EventNode(again, "Heat 1"));
            Get<TabControl>(again, "tabControlTop").SelectedTab = Get<TabPage>(again, "NotesTab");
            RichTextBox box = Get<RichTextBox>(Get<object>(again, "mNotesTabPage"), "mTbEventNotes");
            Assert.Equal("Wind backed 20 degrees after the first beat.", box.Text);
            int[,] ranges;
            // ToString fills one row of text ranges per note; the single note spans 0 to its own
            // length.
            Get<TrackDataList>(again, "mTrackDataList").EventData.EventNotes.ToString(out ranges);
            Assert.Equal(new[] { 0, note.Text.Length }, new[] { ranges[0, 0], ranges[0, 1] });
        }

        [Fact]
        public void RaceEditorKeepsStartsFinishCourseHazardAndCompetitors()
        {
            MainForm main = OpenMain();
            SaveRace(main, "Heat 1", 10, 50, Track("Alpha", "Red", 10, 60, 51.0), Track("Bravo", "Blue", 10, 60, 51.001));
            ClickNode(main, EventNode(main, "Heat 1"));
            Click(main, "btRaceEditor_Click");
            TrackLoader loader = Get<TrackLoader>(main, "mTrackLoader");
            EditRace edit = Find<EditRace>(loader);
            TrackDataList tdl = Get<TrackDataList>(main, "mTrackDataList");

            // The second of two starts chosen, then multiple starts turned off: Set Start sets the one start.
            Get<CheckBox>(edit, "cbMultipleStarts").Checked = true;
            Get<NumericUpDown>(edit, "nudNumStarts").Value = 2;
            Get<ComboBox>(edit, "cmbSelectStart").SelectedIndex = 1;
            Get<CheckBox>(edit, "cbMultipleStarts").Checked = false;
            Click(edit, "HandleSetEventStart");
            // Set Start takes the time of the current record of the current track.
            Assert.Equal(tdl.CurrentTrack.CurrentRecord.utc, tdl.EventData.StartTime);

            // Start tab: the start, a second start (gate 32, tried behind it), the lead-in and the finish.
            Get<Control>(edit, "tbStartTime").Text = "10:05:00";
            // The typed time is only read when the leave handler runs, which is why each text edit
            // here is followed by its leave handler.
            Invoke(edit, "HandleEventStartTextLeave", null, EventArgs.Empty);
            Get<CheckBox>(edit, "cbMultipleStarts").Checked = true;
            Get<NumericUpDown>(edit, "nudNumStarts").Value = 2;
            // Minutes of track kept before the start; saved as TrimMinutesPriorStart, which trims
            // Bolt's first fix to 10:02.
            Get<NumericUpDown>(edit, "nudSplitBeforeStart").Value = 8;
            Get<CheckBox>(edit, "cbFinishOnStationTime").Checked = true;
            Get<Control>(edit, "tbFinishOnStation").Text = "10:45:00";
            Invoke(edit, "HandleFinishOnStationTextLeave", null, EventArgs.Empty);

            // Course tab: a course with a gate, each mark laid by its position, and a hazard.
            Get<ComboBox>(edit, "cmbCourse").Text = "1 2A-2B";
            Get<Button>(edit, "btSetCourse").PerformClick();
            ListView marks = Get<ListView>(edit, "lvMarks");
            Assert.Equal(new[] { "Start Boat", "Start Pin", "1", "2A-2B", "Finish Boat", "Finish Pin", "Add Hazard" },
                marks.Items.Cast<ListViewItem>().Select(i => i.Text).Take(7));
            // Laid with the mouse from its pin, a line not yet laid takes the boat end first, then the pin.
            marks.Items.Cast<ListViewItem>().First(i => i.Text == "Start Pin").Selected = true;
            // Lay Mark followed by two left clicks at the same height on the plot; the click at x
            // 100 lays the boat, the one at x 140 the pin, so the boat ends up west of the pin.
            Invoke(edit, "HandleLayMark", null, EventArgs.Empty);
            foreach (int x in new[] { 100, 140 })
                Invoke(Get<TrackPlotter>(main, "trackPlot"), "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, x, 100, 0));
            Assert.True(tdl.EventData.StartLineLaid);
            Assert.True(tdl.EventData.StartBoat.Lon < tdl.EventData.StartPin.Lon);
            // The mouse-laid ends are then overwritten by typed positions, which are what the
            // saved file is checked against.
            LayByPosition(edit, "Start Boat", 51.0, -1.0);
            LayByPosition(edit, "Start Pin", 51.0, -0.998);
            LayByPosition(edit, "1", 51.02, -0.999);
            // The gate radio buttons choose which end of the gate the next typed position lays.
            Get<RadioButton>(edit, "rbGateA").Checked = true;
            LayByPosition(edit, "2A-2B", 51.005, -1.001);
            Get<RadioButton>(edit, "rbGateB").Checked = true;
            LayByPosition(edit, "2A-2B", 51.005, -0.997);
            // With the finish at the start the course needs no separate finish line to be
            // complete.
            Get<CheckBox>(edit, "cbFinishAtStart").Checked = true;
            // The hazard name dialog opens during the next HandleLayMark call, so its answer is
            // queued first.
            Answer(f => { Find<TextBox>(f).Text = "Rocks"; Find<Button>(f, b => b.Text == "OK").PerformClick(); });
            marks.Items.Cast<ListViewItem>().First(i => i.Text == "Add Hazard").Selected = true;
            Invoke(edit, "HandleLayMark", null, EventArgs.Empty);
            // Center lays the hazard, which is a single point, at the typed position.
            Get<RadioButton>(edit, "rbGateCenter").Checked = true;
            LayByPosition(edit, "Rocks", 51.01, -1.004);

            // Tracks and options tabs: the competitors' names and handicaps (gate 32), the class and
            // the wind, typed in knots.
            Settings.DefaultSpeedUnits = Settings.SpeedUnits.Knots;
            Get<NumericUpDown>(edit, "nudWindSpeed").Value = 12;
            // Index 1 is the Classic handicap, matching the enum values checked in
            // HandicapRulesOfTheRaceEditorAndTheSchedule.
            Get<ComboBox>(edit, "cmbHandicap").SelectedIndex = 1;
            foreach (string[] boat in new[] { new[] { "0", "Arrow", "1.05" }, new[] { "1", "Bolt", "0.95" } })
            {
                // Each boat is picked by its index in the tracks combo, then renamed and given a
                // TCC, each committed by its leave handler.
                Get<ComboBox>(edit, "cmbTracks").SelectedIndex = int.Parse(boat[0]);
                Get<TextBox>(edit, "tbTrkName").Text = boat[1];
                Invoke(edit, "tbTrkName_Leave", null, EventArgs.Empty);
                Get<TextBox>(edit, "tbTcc").Text = boat[2];
                Invoke(edit, "tbTcc_Leave", null, EventArgs.Empty);
            }
            Get<TextBox>(edit, "tbYachtClass").Text = "Laser";
            Invoke(edit, "tbYachtClass_Leave", null, EventArgs.Empty);

            // Save and Close (shown with licence 16 or 32).
            Click(edit, "btSaveEvent_Click");
            // Save and Close removes the loader from the window, so the field reads null.
            Assert.Null(Get<TrackLoader>(main, "mTrackLoader"));

            // The saved race is read back from its file with a new EventData rather than from the
            // window.
            string eventPath = TrackLibrary.GetEventPath("2024", Day.ToString("MMM"), TrackLibrary.EventPrefix(Day) + " Heat 1");
            EventData saved = new EventData(TrackLibrary.GetEventDataPath(eventPath));
            Assert.Equal(Day.AddHours(10).AddMinutes(5), saved.StartLocalTime);
            Assert.Equal(new[] { Day.AddHours(10).AddMinutes(10).ToUniversalTime() }, saved.AdditionalStartTimes);
            Assert.Equal(8, saved.TrimMinutesPriorStart);
            Assert.Equal(Day.AddHours(10).AddMinutes(45).ToUniversalTime(), saved.FinishTimeOnStation);
            Assert.Equal("1 2A-2B", saved.GetCourse());
            Assert.True(saved.IsComplete);
            Assert.True(saved.FinishAtStart);
            GateMark gate = (GateMark)saved.GetMark("2A-2B");
            Assert.Equal(-1.001, gate.GateA.Lon, 6);
            Assert.Equal(-0.997, gate.GateB.Lon, 6);
            Assert.Equal(51.01, saved.GetHazard("Rocks").Lat, 6);
            Assert.Equal("Laser", saved.YachtClass);
            Assert.Equal(22, saved.Wind.SpeedKmh);
            Assert.Equal(Settings.Handicap.Classic, saved.HandicapMode);
            string[] tracks = Directory.GetFiles(eventPath, "*.csv").Select(Path.GetFileName).OrderBy(n => n).ToArray();
            // Saving renamed the track files after the new boat names.
            Assert.Equal(new[] { "Arrow.csv", "Bolt.csv" }, tracks);
            TrackData bolt = new ConvertCsv(Path.Combine(eventPath, "Bolt.csv")).ConvertToTrackData(TrackSplitMode.FullTrack);
            // The TCC typed in the editor is kept for the inshore course type.
            Assert.Equal(0.95, bolt.Trackee.GetTcc(EventData.CourseType.Inshore));
            // Saving trimmed the track to the lead-in before the start and the race after it.
            Assert.Equal(Day.AddHours(10).AddMinutes(5 - 8), bolt.Records.First().utc.ToLocalTime());
        }

        [Fact]
        public void TrackToolsSmoothAndThinTheCurrentTrack()
        {
            MainForm main = OpenMain();
            SaveRace(main, "Heat 1", 10, 50, Track("Alpha", "Red", 10, 60, 51.0));
            ClickNode(main, EventNode(main, "Heat 1"));
            TrackDataList tdl = Get<TrackDataList>(main, "mTrackDataList");
            Click(main, "btRaceEditor_Click");
            EditRace edit = Find<EditRace>(Get<TrackLoader>(main, "mTrackLoader"));
            // A 60-minute track from Track has 2 × 65 + 1 = 131 fixes, from 09:55 to 11:00.
            int before = tdl.CurrentTrack.Count;
            // Fix 11 is odd, so its longitude is -1.0002, off the -1.0 centre line.
            double zigzag = tdl.CurrentTrack[11].lon;
            string afterSmooth = null, afterThin = null;
            Answer(f =>
            {
                Find<Button>(f, b => b.Name == "btSmoothTrack").PerformClick();
                afterSmooth = Find<Label>(f, l => l.Name == "lbTrackPoints").Text;
                Find<Button>(f, b => b.Name == "btThinTrack").PerformClick();
                afterThin = Find<Label>(f, l => l.Name == "lbTrackPoints").Text;
                f.Close();
            });
            // The Track Tools dialog opens modally from this handler; the queued answer smooths,
            // reads the point count, thins, reads it again and closes.
            Click(edit, "btTrkTools_Click");
            // Smoothing pulls the zig-zag in towards the line and keeps a fix each 30 s.
            Assert.Equal(before.ToString(), afterSmooth);
            Assert.True(Math.Abs(tdl.CurrentTrack[11].lon + 1.0) < Math.Abs(zigzag + 1.0));
            // Thinning keeps every other fix, so 131 fixes become (131 + 1) / 2 = 66, one each 60
            // s.
            Assert.Equal(((before + 1) / 2).ToString(), afterThin);
            // The last fix (index 130, even) survives thinning, so the track still ends at 11:00.
            Assert.Equal(Day.AddHours(11), tdl.CurrentTrack.LastRecord.utc.ToLocalTime());
        }

        [Fact]
        public void ScheduleEditedInTheCsvEditorIsSavedAndAppliedToTheRace()
        {
            // The schedule is written before the window opens, so the tree shows its node from the
            // start.
            Directory.CreateDirectory(TrackeeSchedule.SchedulePath);
            string file = Path.Combine(TrackeeSchedule.SchedulePath, TrackeeSchedule.PrimarySchedule);
            // One header row and two boats; TCC and OTCC are separate columns, and Alpha carries a
            // nickname.
            File.WriteAllLines(file, new[] { "NAME,NICKNAME,COLOR,CRAFT,METERS,TCC,OTCC", "Alpha,trk1,Red,SmallMono,4.2,1.01,1.02", "Bravo,,Blue,Board,2.5,0.9,0.91" });
            MainForm main = OpenMain();
            // Both tracks are saved white so that the schedule's colours visibly replace them.
            string eventPath = SaveRace(main, "Heat 1", 10, 50, Track("Alpha", "White", 10, 60, 51.0), Track("Bravo", "White", 10, 60, 51.001));
            // The schedule node sits at the top level of the tree with the name "Schedule".
            TreeNode node = Tree(main).Nodes.Cast<TreeNode>().First(n => n.Name == "Schedule");
            Assert.Equal("Competitor Schedule Primary", node.Text);

            bool closedOnRefusal = true;
            // The CSV editor opens as a modal dialog when the schedule node is clicked; its first
            // Save is refused because the new row has no NAME, and that message is answered by
            // CloseMessage through the nested timer.
            Answer(f =>
            {
                DataGridView grid = Find<DataGridView>(f);
                bool closed = false;
                f.FormClosing += (o, e) => closed = true;
                grid.Rows[0].Cells["COLOR"].Value = "Lime";
                grid.Rows[1].Cells["METERS"].Value = "3.1";
                // A new row: the user types a colour, the other columns take their defaults.
                int added = grid.Rows.Add();
                grid.CurrentCell = grid.Rows[added].Cells["COLOR"];
                grid.BeginEdit(false);
                grid.EditingControl.Text = "Gold";
                grid.EndEdit();
                Find<Button>(f, b => b.Text == "Save").PerformClick();
                closedOnRefusal = closed || f.DialogResult != DialogResult.None;
                grid.Rows[added].Cells["NAME"].Value = "Charlie";
                // Clear NICKNAME empties that column for every row, which removes Alpha's
                // nickname.
                Find<Button>(f, b => b.Text == "Clear NICKNAME").PerformClick();
                Find<Button>(f, b => b.Text == "Save").PerformClick();
            }, CloseMessage);
            ClickNode(main, node);
            Assert.Contains("has no NAME", mMessages.Last());
            Assert.False(closedOnRefusal);
            string[] lines = File.ReadAllLines(file);
            Assert.Equal("Alpha,,Lime,SmallMono,4.2,1.01,1.02", lines[1]);
            Assert.Equal("Bravo,,Blue,Board,3.1,0.9,0.91", lines[2]);
            // The new row's defaults are craft SmallMono, length 0, and 1 for both TCC columns.
            Assert.Equal("Charlie,,Gold,SmallMono,0,1,1", lines[3]);

            // Update Race from Competitor Schedule (gate 32), behind the gate with the primary schedule.
            Assert.True(new TrackeeSchedule("").UpdateEventFromSchedule(eventPath));
            ClickNode(main, EventNode(main, "Heat 1"));
            TrackDataList tdl = Get<TrackDataList>(main, "mTrackDataList");
            Assert.Equal("Lime", tdl[0].Trackee.LineColor);
            Assert.Equal(Trackee.Craft.Board, tdl[1].Trackee.CraftType);
            Assert.Equal(3.1, tdl[1].Trackee.LengthMeter);
            // For the offshore course type the TCC comes from the OTCC column, 0.91.
            Assert.Equal(0.91, tdl[1].Trackee.GetTcc(EventData.CourseType.Offshore));
        }

        [Fact]
        public void LibraryPathAndNameRules()
        {
            DateTime start = Day.AddHours(14);
            string prefix = TrackLibrary.EventPrefix(start);
            // The prefix is the day's short name from the current culture followed by the day
            // number, with no padding.
            Assert.Equal(start.ToString("ddd") + "8", prefix);
            // Race folders sit under Races, then year, then month name, inside the working folder.
            Assert.Equal(Path.Combine(mRoot, "Races", "2024", "Jun", prefix + " Heat 1"), TrackLibrary.GetEventPath("2024", "Jun", prefix + " Heat 1"));
            Assert.Equal(TrackLibrary.GetEventDataPath(TrackLibrary.GetEventPath("2024", "Jun", "x")), TrackLibrary.GetEventDataPath("2024", "Jun", "x"));

            // Names: trimmed, not empty, no file name character, not taken that day.
            Assert.Equal("Heat 1", TrackLibrary.ValidateCandidateEventName(start, "  Heat 1 "));
            // Every refused name returns an empty string: all blanks, or a character not allowed
            // in a file name such as ":".
            Assert.Equal("", TrackLibrary.ValidateCandidateEventName(start, "   "));
            Assert.Equal("", TrackLibrary.ValidateCandidateEventName(start, "Heat: 1"));
            Assert.True(TrackLibrary.HasInvalidChars("a/b") && TrackLibrary.HasInvalidChars("a?") && !TrackLibrary.HasInvalidChars("Heat 1 (red)"));
            Assert.Contains("*", TrackLibrary.ListInvalidChars());
            TrackLibrary.CreateEventPath(start, "Heat 1");
            // A name already used as a folder on the same day is refused; the same name on the
            // next day is accepted.
            Assert.Equal("", TrackLibrary.ValidateCandidateEventName(start, "Heat 1"));
            Assert.Equal("Heat 1", TrackLibrary.ValidateCandidateEventName(start.AddDays(1), "Heat 1"));

            // Folders in day, name and calendar order; the Schedules folder is no year.
            TrackLibrary.CreateEventPath(start, "Heat 10");
            TrackLibrary.CreateEventPath(start, "Heat 2");
            TrackLibrary.CreateEventPath(Day.AddDays(-4), "Early");
            TrackLibrary.CreateEventPath(new DateTime(2024, 1, 20), "Winter");
            TrackLibrary.CreateEventPath(new DateTime(2023, 12, 3), "Old");
            // The Schedules folder lives beside the year folders but is not listed among them.
            Directory.CreateDirectory(TrackeeSchedule.SchedulePath);
            Assert.Equal(new[] { "2023", "2024" }, TrackLibrary.RootFolders());
            Assert.Equal(new[] { new DateTime(2024, 1, 1).ToString("MMM"), Day.ToString("MMM") }, TrackLibrary.SecondaryFolders("2024"));
            // Folders sort by day prefix first (the 4th before the 8th), then by name with numbers
            // compared as numbers, so Heat 10 comes after Heat 2 rather than after Heat 1.
            Assert.Equal(new[] { TrackLibrary.EventPrefix(Day.AddDays(-4)) + " Early", prefix + " Heat 1", prefix + " Heat 2", prefix + " Heat 10" },
                TrackLibrary.EventFolders("2024", Day.ToString("MMM")));
            // A year folder that does not exist gives an empty list rather than an error.
            Assert.Empty(TrackLibrary.EventFolders("2022", "Jan"));
            // A trailing number is counted on; a name without one gets " 2" appended.
            Assert.Equal(prefix + " Heat 11", EventData.NextEventName(prefix + " Heat 10"));
            Assert.Equal(prefix + " Practice 2", EventData.NextEventName(prefix + " Practice"));

            // SetContext: a full folder name, a race name, or a race name carrying its day prefix.
            EventData eventData = new EventData(EventData.EventType.YachtRace, start, TimeSpan.FromHours(1), 0, 0);
            // With a full folder name the race name is the part after the day prefix.
            eventData.SetContext("2024", "Jun", prefix + " Heat 1");
            Assert.Equal("Heat 1", eventData.NameContext);
            // A bare race name takes its year and month from the event's start time and gains the
            // day prefix in FullNameContext.
            eventData.SetContext("Heat 3");
            Assert.Equal(new[] { "2024", Day.ToString("MMM"), "Heat 3", prefix + " Heat 3" },
                new[] { eventData.YearContext, eventData.MonthContext, eventData.NameContext, eventData.FullNameContext });
            // A name that already starts with the start day's prefix is kept as it is, not
            // prefixed twice.
            eventData.SetContext(prefix + " Heat 4");
            Assert.Equal(prefix + " Heat 4", eventData.FullNameContext);
            Assert.Equal(TrackLibrary.GetEventPath("2024", Day.ToString("MMM"), prefix + " Heat 4"), TrackLibrarian.GetEventPath(eventData));

            // Deleting a track, then an event in either form.
            string heat2 = TrackLibrary.GetEventPath("2024", Day.ToString("MMM"), prefix + " Heat 2");
            // An empty file stands in as a track, so the folder holds one file to delete.
            File.WriteAllText(Path.Combine(heat2, "Alpha.csv"), "");
            TrackLibrary.DeleteTrack(Path.Combine(heat2, "Alpha.csv"));
            Assert.Empty(Directory.GetFiles(heat2));
            TrackLibrary.DeleteEvent(heat2);
            TrackLibrary.DeleteEvent("2024", Day.ToString("MMM"), prefix + " Heat 10");
            // Of the four folders in the month, Heat 2 and Heat 10 are gone, leaving Early and
            // Heat 1.
            Assert.Equal(2, TrackLibrary.EventFolders("2024", Day.ToString("MMM")).Length);
        }

        [Fact]
        public void CourseGeometryMarksGatesDistancesAndTheEventFile()
        {
            EventData race = new EventData(EventData.EventType.YachtRace, Day.AddHours(10), TimeSpan.FromHours(1), 51.0, -1.0);
            // Landmarks are kept in an XML file inside the working folder; one named Buoy is added
            // for the course to use.
            SavedLandMarks landMarks = new SavedLandMarks(new SaveData(Path.Combine(mRoot, "marks.xml")));
            landMarks.Add(new LandMark("Buoy", 51.01, -1.0, "Red"), false);
            // Buoy appears twice in the course but is one mark; "3" is a new mark, not yet laid.
            race.SetCourse("Buoy 2A-2B 3 Buoy", landMarks);

            // Start line, course marks once each in order, finish line; a landmark's name lays the mark on it.
            Assert.Equal(new[] { "Start Boat", "Start Pin", "Buoy", "2A-2B", "3", "Finish Boat", "Finish Pin" }, race.ListMarks().Select(m => m.Name));
            // Four distinct course marks: Buoy, the gate, 3 and the second rounding of Buoy count
            // as course entries in this count.
            Assert.Equal(4, race.Course.Count);
            Assert.True(race.GetMark("Buoy").IsLaid);
            Assert.False(race.GetMark("3").IsLaid);
            Assert.False(race.IsComplete);
            GateMark gate = (GateMark)race.GetMark("2A-2B");
            // Either end of a gate can be looked up on its own by name.
            Assert.Same(gate.GateB, race.GetMark("2B"));
            gate.GateA.Lay(51.02, -1.001);
            gate.GateB.Lay(51.02, -0.999);
            // The gate's position is the midpoint of its ends: (-1.001 + -0.999) / 2 = -1.0.
            Assert.Equal(-1.0, gate.Lon, 9);
            // Laying the gate moves its centre and keeps each end's offset, so GateA stays at
            // -1.001 and both ends move from 51.02 to 51.03.
            gate.Lay(51.03, -1.0);
            Assert.Equal(-1.001, gate.GateA.Lon, 9);
            Assert.Equal(51.03, gate.GateB.Lat, 9);

            race.StartBoat.Lay(51.0, -1.001);
            race.StartPin.Lay(51.0, -0.999);
            race.GetMark("3").Lay(51.02, -1.0);
            race.FinishBoat.Lay(51.0, -1.001);
            race.FinishPin.Lay(51.0, -0.999);
            Assert.True(race.IsComplete);

            // Distance to the finish along start, Buoy, gate, 3, Buoy, finish: 1.11 + 2.22 + 1.11 + 1.11 + 1.11 km.
            double oneHundredth = TtMath.ComputeDistance(51.0, -1.0, 51.01, -1.0);
            // After leg 0 (the start) 6 remain, after leg 1 (Buoy) 5, after leg 4 (the second
            // Buoy) 1, and after leg 5 (the finish) none, compared to 0 decimal places.
            Assert.Equal(6 * oneHundredth, race.DistanceToFinishFromEndOfLeg(0, null), 0);
            Assert.Equal(5 * oneHundredth, race.DistanceToFinishFromEndOfLeg(1, null), 0);
            Assert.Equal(oneHundredth, race.DistanceToFinishFromEndOfLeg(4, null), 0);
            Assert.Equal(0, race.DistanceToFinishFromEndOfLeg(5, null));
            // GetMarkByLeg counts one lower than DistanceToFinishFromEndOfLeg: -1 is the start
            // boat, 1 the gate and 4 the finish.
            Assert.Same(race.StartBoat, race.GetMarkByLeg(null, -1));
            Assert.Same(gate, race.GetMarkByLeg(null, 1));
            Assert.Same(race.FinishBoat, race.GetMarkByLeg(null, 4));

            // The way round: next, previous and the previous rounding mark past a gate.
            Assert.Same(race.GetMark("3"), race.NextMark(race.GetMark("Buoy")));
            Assert.Same(race.GetMark("Buoy"), race.PreviousMark(gate));
            // Searching back from 3 passes over the gate to reach the last rounding mark, Buoy.
            Assert.Same(race.GetMark("Buoy"), race.FindPreviousRoundingMark(race.GetMark("3")));
            Assert.Same(race.StartBoat, race.PreviousMark(race.GetMark("Buoy")));
            // The start boat cannot be deleted; DeleteMark reports that with false.
            Assert.False(race.DeleteMark(race.StartBoat));

            // Finish at start: the finish line is the start line and leaves the list.
            race.FinishAtStart = true;
            // The finish pin becomes the same object as the start pin, and finish marks drop out
            // of ListMarks.
            Assert.Same(race.StartPin, race.FinishPin);
            Assert.DoesNotContain(race.ListMarks(), m => m.IsFinish);

            // The event file keeps all of it, and a copy keeps the course but not the context.
            race.SetHazard("Rocks", 51.015, -1.002, "DarkOrange");
            // One additional start plus the main start, read back as NumStarts 2.
            race.AdditionalStartTimes = new[] { race.StartTime.AddMinutes(10) };
            race.Wind.SetWind(race.StartTime.AddMinutes(20), 225, 18);
            // A context is needed so SaveEventData and GetEventPath know the folder.
            race.SetContext("Heat 1");
            TrackLibrarian.SaveEventData(race);
            EventData read = new EventData(TrackLibrary.GetEventDataPath(TrackLibrarian.GetEventPath(race)));
            Assert.Equal(race.GetCourse(), read.GetCourse());
            Assert.Equal(race.ListMarks().Select(m => m.Lat + "," + m.Lon + "," + m.Type), read.ListMarks().Select(m => m.Lat + "," + m.Lon + "," + m.Type));
            Assert.Equal(2, read.NumStarts);
            Assert.Equal(225, read.Wind.ListWindEntries()[0].Bearing);
            Assert.Equal(-1.002, read.GetHazard("Rocks").Lon, 9);
            // The copy constructor takes a new start time and duration; the course is kept and no
            // context is set.
            EventData copy = new EventData(read, Day.AddDays(1).AddHours(9), TimeSpan.FromMinutes(45));
            Assert.Equal(read.GetCourse(), copy.GetCourse());
            Assert.Null(copy.NameContext);
            Assert.True(race.DeleteMark(race.GetMark("3")));
            Assert.Equal("Buoy 2A-2B Buoy", race.GetCourse());

            // A rally has the single marks Start and Finish.
            race.FinishAtStart = false;
            race.ChangeEventType(EventData.EventType.NavRally);
            // NavRally and Rally are the same value, so Type reads back as Rally.
            Assert.Equal(EventData.EventType.Rally, race.Type);
            Assert.Equal(new[] { "Start", "Buoy", "2A-2B", "Finish" }, race.ListMarks().Select(m => m.Name));
            // The rally's single Start mark keeps the start boat's latitude, 51.0.
            Assert.Equal(51.0, race.Start.Lat, 9);
        }

        [Fact]
        public void HandicapRulesOfTheRaceEditorAndTheSchedule()
        {
            // The handicap combos list None, TCC, BSF, Performance Line and Triple Number by index.
            Assert.Equal(new[] { 0, 1, 2, 3, 4 }, new[] { Settings.Handicap.ELAPSED, Settings.Handicap.Classic, Settings.Handicap.YardstickOds,
                Settings.Handicap.Rup, Settings.Handicap.FixedWindOds }.Select(h => (int)h));

            MainForm main = OpenMain();
            SaveRace(main, "Heat 1", 10, 50, Track("Alpha", "Red", 10, 60, 51.0));
            ClickNode(main, EventNode(main, "Heat 1"));
            TrackDataList tdl = Get<TrackDataList>(main, "mTrackDataList");
            // The performance line is set for offshore and the time-on-distance for inshore, so
            // each appears only when its course type is chosen.
            tdl[0].Trackee.SetPlt(EventData.CourseType.Offshore, 1.07);
            tdl[0].Trackee.SetTod(EventData.CourseType.Inshore, 600);
            Click(main, "btRaceEditor_Click");
            EditRace edit = Find<EditRace>(Get<TrackLoader>(main, "mTrackLoader"));
            Get<TabControl>(edit, "tabControl").SelectedTab = Get<TabPage>(edit, "tracksTab");

            // Each system shows the numbers it needs, for the course type chosen.
            string[] shown(int aMode)
            {
                Get<ComboBox>(edit, "cmbHandicap").SelectedIndex = aMode;
                return new[] { "tbTcc", "tbToD", "tbPlt", "tbPld", "tbTccLow" }.Where(t => Get<TextBox>(edit, t).Visible).ToArray();
            }
            Assert.Empty(shown(0));
            Assert.Equal(new[] { "tbTcc" }, shown(1));
            Assert.Equal(new[] { "tbToD" }, shown(2));
            // Time on distance is shown with one decimal place.
            Assert.Equal("600.0", Get<TextBox>(edit, "tbToD").Text);
            // Index 1 is the offshore course type, as the group box text confirms below.
            Get<ComboBox>(edit, "cmbCourseType").SelectedIndex = 1;
            Assert.Equal(new[] { "tbPlt", "tbPld" }, shown(3));
            // The performance line is shown with four decimal places.
            Assert.Equal("1.0700", Get<TextBox>(edit, "tbPlt").Text);
            Assert.Contains("Performance Line, Offshore", Get<GroupBox>(edit, "gbHandicapData").Text);
            Assert.Equal(new[] { "tbTccLow" }, shown(4));
            // The last system chosen in the combo is written straight into the loaded race's event
            // data.
            Assert.Equal(Settings.Handicap.FixedWindOds, tdl.EventData.HandicapMode);

            // The spellings of one event type share its value: the title names laps and rallies.
            tdl.EventData.ChangeEventType(EventData.EventType.VariableLaps);
            // The title is only rebuilt when the list is told its event data changed.
            tdl.NotifyEventDataChanged();
            Assert.StartsWith("SelnoRa: Laps: ", main.Title);
            tdl.EventData.ChangeEventType(EventData.EventType.Rally);
            tdl.NotifyEventDataChanged();
            Assert.StartsWith("SelnoRa: NavRally: ", main.Title);
            // Marker and OrMarker are two spellings of one craft value.
            Assert.Equal(Trackee.Craft.Marker, Trackee.Craft.OrMarker);
        }

        // ---- the program as the user has it ----

        MainForm OpenMain()
        {
            // The next modal dialog, expected while the window is being built, is closed without
            // an answer.
            Answer(f => f.Close());
            // An empty argument list, so the window starts with nothing loaded.
            MainForm main = new MainForm(new string[0]);
            mMains.Add(main);
            // No map under the tracks: the tests reach no tile server.
            Get<TrackPlotter>(main, "trackPlot").MapMode = PlayerSettings.eMapMode.None;
            return main;
        }

        /// <summary>
        /// Saves a race through the window's librarian and returns its folder path; the race starts
        /// at aHour on the test day, lasts aMinutes, centres on 51.0, -1.0 and may hold no tracks
        /// at all.
        /// </summary>
        string SaveRace(MainForm aMain, string aName, int aHour, int aMinutes, params TrackData[] aTracks)
        {
            TrackDataList race = new TrackDataList();
            // Notifications are stopped on this private list before it is filled.
            race.StopNotifications();
            EventData eventData = new EventData(EventData.EventType.YachtRace, Day.AddHours(aHour), TimeSpan.FromMinutes(aMinutes), 51.0, -1.0);
            // The bare name gets its year, month and day prefix from the start time, which fixes
            // the folder.
            eventData.SetContext(aName);
            race.EventData = eventData;
            foreach (TrackData track in aTracks)
                race.Add(track);
            Get<TrackLibrarian>(aMain, "mTrackLibrarian").SaveEvent(race);
            return TrackLibrarian.GetEventPath(eventData);
        }

        /// <summary>
        /// A boat's track from aHour on the test day, a fix each 30 s heading north with a zig-zag.
        /// </summary>
        static TrackData Track(string aName, string aColor, int aHour, int aMinutes, double aLat)
        {
            List<LogRecord> records = new List<LogRecord>();
            // Fixes start five minutes before the hour, in UTC; for hour 10 the first is at 09:55
            // local.
            DateTime start = Day.AddHours(aHour).AddMinutes(-5).ToUniversalTime();
            // aMinutes + 5 minutes at two fixes a minute plus the closing fix: 60 minutes gives
            // 131 fixes. Latitude climbs 0.0001 a fix and longitude alternates between -0.9998 on
            // even fixes and -1.0002 on odd ones.
            for (int i = 0; i <= 2 * (aMinutes + 5); i++)
                records.Add(new LogRecord(start.AddSeconds(30 * i), aLat + i * 0.0001, -1.0 + (i % 2 == 0 ? 0.0002 : -0.0002), 9, 0));
            TrackData track = new TrackData(TrackData.GpsSource.File, aName + ".csv", records, TrackSplitMode.FullTrack);
            track.Trackee = new Trackee(aName, "", aColor);
            return track;
        }

        static TreeView Tree(MainForm aMain)
        {
            // The tree lives on the browse tab page, two reflective steps from the window.
            return Get<TreeView>(Get<object>(aMain, "mBrowseTabPage"), "mTreeView");
        }

        static TreeNode EventNode(MainForm aMain, string aName)
        {
            // Walks year, then month, then race nodes and compares the text after the first space,
            // which drops the day prefix; returns null when no race has that name.
            return Tree(aMain).Nodes.Cast<TreeNode>().SelectMany(y => y.Nodes.Cast<TreeNode>()).SelectMany(m => m.Nodes.Cast<TreeNode>())
                .FirstOrDefault(e => e.Text.Substring(e.Text.IndexOf(' ') + 1) == aName);
        }

        static void ClickNode(MainForm aMain, TreeNode aNode)
        {
            // A single left click at 0, 0 on the node, passed straight to the page's click
            // handler.
            Invoke(Get<object>(aMain, "mBrowseTabPage"), "HandleTreeNodeMouseClick", null, new TreeNodeMouseClickEventArgs(aNode, MouseButtons.Left, 1, 0, 0));
        }

        static void Menu(object aBrowse, string aHandler, TreeNode aEventNode)
        {
            // The handlers read the race from the sender's Tag, so a fresh menu item carrying the
            // node's Tag is enough.
            Invoke(aBrowse, aHandler, new ToolStripMenuItem { Tag = aEventNode.Tag }, EventArgs.Empty);
        }

        static void LayByPosition(EditRace aEdit, string aMark, double aLat, double aLon)
        {
            Get<ListView>(aEdit, "lvMarks").Items.Cast<ListViewItem>().First(i => i.Text == aMark).Selected = true;
            // Formatted with the invariant culture, so the decimal separator is a point whatever
            // the machine's culture.
            Get<TextBox>(aEdit, "tbMarkLat").Text = aLat.ToString(System.Globalization.CultureInfo.InvariantCulture);
            Get<TextBox>(aEdit, "tbMarkLon").Text = aLon.ToString(System.Globalization.CultureInfo.InvariantCulture);
            // Apply reads the two boxes and lays the mark selected in the list.
            Get<Button>(aEdit, "btApplyLatLon").PerformClick();
        }

        // ---- dialogs: each modal dialog that opens gets the next answer ----

        void Answer(params Action<Form>[] aAnswers)
        {
            // Answers are appended, so several can be queued for dialogs that open one inside
            // another.
            foreach (Action<Form> answer in aAnswers)
                mAnswers.Enqueue(answer);
        }

        void CloseMessage(Form aForm)
        {
            // The message text is read from a non-public field named msgbox_text when the form's
            // type has one; otherwise only the title is recorded.
            FieldInfo text = aForm.GetType().GetField("msgbox_text", Any);
            mMessages.Add(aForm.Text + ": " + (text == null ? "" : text.GetValue(aForm)));
            aForm.Close();
        }

        void HandleDialogTimer(object sender, EventArgs e)
        {
            // A snapshot, because an answer can open or close forms while the loop runs, and
            // OpenForms must not change under enumeration.
            foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
            {
                // Only a visible modal form not answered before takes an answer, and only while
                // one is queued.
                if (form.Visible && form.Modal && mAnswers.Count > 0 && mAnswered.Add(form))
                {
                    // A timer does not tick again inside its own tick, so a dialog that the answer
                    // opens is answered by another one.
                    using (Timer nested = new Timer { Interval = 50 })
                    {
                        nested.Tick += HandleDialogTimer;
                        nested.Start();
                        // Dequeued before it runs, so a dialog the answer opens finds the next
                        // answer waiting; the using block disposes the nested timer once the
                        // answer returns.
                        mAnswers.Dequeue()(form);
                    }
                }
            }
        }

        // ---- reflection on the program's own controls and handlers ----

        static T Get<T>(object aTarget, string aField)
        {
            // Walks up the base types, because GetField does not return private fields declared in
            // a base class.
            for (Type type = aTarget.GetType(); type != null; type = type.BaseType)
            {
                FieldInfo field = type.GetField(aField, Any);
                if (field != null)
                    return (T)field.GetValue(aTarget);
            }
            // No class in the chain has the field, so the failure names the target's type and the
            // field.
            throw new MissingFieldException(aTarget.GetType().Name, aField);
        }

        static void Invoke(object aTarget, string aMethod, params object[] aArgs)
        {
            // The method is found by name alone, with any visibility, and called with the given
            // arguments.
            aTarget.GetType().GetMethod(aMethod, Any).Invoke(aTarget, aArgs);
        }

        static void Click(object aTarget, string aHandler)
        {
            // Calls an event handler as a click would, with a null sender and empty event
            // arguments.
            Invoke(aTarget, aHandler, null, EventArgs.Empty);
        }

        /// <summary>
        /// Depth first: each child is tested before its own children, and the first match is
        /// returned, or null when none matches; with no predicate the first control of type T wins.
        /// </summary>
        static T Find<T>(Control aParent, Func<T, bool> aMatch = null) where T : Control
        {
            foreach (Control child in aParent.Controls)
            {
                if (child is T && (aMatch == null || aMatch((T)child)))
                    return (T)child;
                T found = Find(child, aMatch);
                if (found != null)
                    return found;
            }
            return null;
        }
    }
}
