/*
 * Windows Forms tests that open the track loader the way the main window does and drive it through
 * reflection on private fields and handlers, then check the grid rows, the files written and the
 * captions of the message boxes. Each test instance works in its own temporary current folder, so
 * relative store paths land there; static driver maps and settings are reset in the constructor.
 * The serial and drive loggers are scripted python3 child processes, and the serial one is reached
 * by mapping COM7 to its pseudo-terminal link. Dialogs are answered from a Forms timer while the
 * call that opened them blocks, and background work is awaited by pumping the message loop.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using SelnoRa.Device;
using SelnoRa.Framework;
using SelnoRa.Model;
using SelnoRa.View;
using Xunit;

namespace SelnoRa.Tests
{
    /// <summary>
    /// The Track Loader jobs, tried behind its licence gate: the loader window is created
    /// as MainForm creates it and driven like the user, with the MTK logger stand-in
    /// (stubs/MtkLogger, started here as a child process on a pseudo-terminal) and an AMOD drive
    /// folder (stubs/AmodLogger); then the MTK log decoding and the rules of the raw track store.
    /// </summary>
    [Collection("Loader")]
    public class LoaderTests : IDisposable
    {
        /// <summary>
        /// Local start time that most fabricated tracks and races are built from; the tests give
        /// times as offsets from it so that durations and race windows are easy to trace.
        /// </summary>
        static readonly DateTime Day = new DateTime(2024, 3, 9, 10, 0, 0, DateTimeKind.Local);

        readonly string mOldDirectory = Directory.GetCurrentDirectory();
        /// <summary>
        /// A unique folder per test instance, made current in the constructor and deleted
        /// recursively in Dispose.
        /// </summary>
        readonly string mRoot = Path.Combine(Path.GetTempPath(), "selnora-loader-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Receives the tracks the loader plots when grid rows are selected; tests count it to see
        /// what a selection loaded.
        /// </summary>
        readonly TrackDataList mTdl = new TrackDataList();
        /// <summary>
        /// Captions of the message boxes that were answered, in order, plus "left open:" entries
        /// for dialogs cancelled on timeout; tests compare it with the exact list they expect.
        /// </summary>
        readonly List<string> mCaptions = new List<string>();
        readonly List<Process> mStandIns = new List<Process>();
        /// <summary>
        /// Set by Open; Dispose closes it only if a test opened one.
        /// </summary>
        TrackLoader mLoader;

        public LoaderTests()
        {
            // Once this folder is current, the relative paths used by the raw track store and the
            // libraries resolve inside it.
            Directory.CreateDirectory(mRoot);
            Directory.SetCurrentDirectory(mRoot);
            // The Forms synchronization context on the test thread makes posted continuations come
            // back to this thread, where they run whenever PumpUntil or a modal loop pumps
            // messages.
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            // These statics outlive a test instance, so they are blanked here to keep an earlier
            // test's port map, drive folder or port from leaking in. The Collection attribute puts
            // all tests in one xUnit collection, so they run one at a time and do not race on
            // these statics or on the current directory.
            SerialGpsDriver.PortMap = string.Empty;
            UsbDiskGpsDriver.DriveFolders = string.Empty;
            Settings.ComPort = string.Empty;
            Settings.TimeInterval = 1;
        }

        public void Dispose()
        {
            if (mLoader != null)
            {
                mLoader.Resetting = false;
                mLoader.Close();
            }
            // Scripted loggers still running are killed and waited for, so they have exited before
            // their folder is removed.
            foreach (Process p in mStandIns)
            {
                p.Kill();
                p.WaitForExit();
            }
            // The old directory is restored first, so the recursive delete never removes the
            // process's current directory.
            Directory.SetCurrentDirectory(mOldDirectory);
            Directory.Delete(mRoot, true);
        }

        #region Helpers

        static string DataFile(string aName)
        {
            // Test data is read from Data/loader beneath the test assembly's base directory.
            return Path.Combine(AppContext.BaseDirectory, "Data", "loader", aName);
        }

        static string Stub(string aFolder, string aScript)
        {
            // Walks up from the base directory through each parent until stubs/aFolder/aScript
            // exists, so the script is found from any build output depth; if no ancestor holds it,
            // GetDirectoryName eventually yields null and Path.Combine throws.
            string dir = AppContext.BaseDirectory;
            while (!File.Exists(Path.Combine(dir, "stubs", aFolder, aScript))) dir = Path.GetDirectoryName(dir);
            return Path.Combine(dir, "stubs", aFolder, aScript);
        }

        /// <summary>Starts the MTK stand-in on a pseudo-terminal linked in the test folder, mapped to COM7.</summary>
        string StartMtk(string aName)
        {
            // The link is where the script exposes its pseudo-terminal; the log holds its traffic,
            // which tests search for "<- " and "-> " lines, and the word "ready" once it listens.
            string link = Path.Combine(mRoot, "mtk.tty"), log = Path.Combine(mRoot, "mtk.log");
            // Each argument is wrapped in double quotes so that paths with spaces pass as single
            // arguments; the GPX file is the data the logger serves, and aName is the identity it
            // reports, empty for none.
            Process p = Process.Start(new ProcessStartInfo("python3", "\"" + Stub("MtkLogger", "mtk_logger.py") + "\" \"" + DataFile("two-sails.gpx")
                + "\" -p \"" + link + "\" -l \"" + log + "\" -n \"" + aName + "\"") { UseShellExecute = false });
            mStandIns.Add(p);
            // Pumps messages until the script reports ready, so the link exists before any port is
            // opened through it.
            PumpUntil(() => File.Exists(log) && File.ReadAllText(log).Contains("ready"));
            // The serial driver resolves COM7 through this map to the pseudo-terminal link.
            SerialGpsDriver.PortMap = "COM7=" + link;
            return log;
        }

        /// <summary>Creates the loader as MainForm.btTrackLoader_Click does, on a raw track store.</summary>
        TrackLoader Open(RawTracks aRawTracks)
        {
            // SaveData is pointed at a file inside the test folder; the panel group is set before
            // Show so that Panel() finds the LoadedTracks control, and Show is non-modal, so the
            // test thread keeps control.
            mLoader = new TrackLoader(mTdl, new TrackLibrarian(), aRawTracks, null, new TrackPlotter(),
                new SaveData(Path.Combine(mRoot, "SaveData.xml")), delegate { });
            mLoader.SetGroup(TrackLoader.PanelGroup.TrackLoader);
            mLoader.Show();
            return mLoader;
        }

        Control Panel()
        {
            // The active panel is the first UserControl in the loader's layout table, or null if
            // there is none; tests test or cast its type to tell which panel is showing.
            return F<TableLayoutPanel>(mLoader, "tlpTrackLoader").Controls.OfType<UserControl>().FirstOrDefault();
        }

        static T F<T>(object aObject, string aField)
        {
            // Reads a private instance field declared on the runtime type; private fields of base
            // classes are not found, and for an unknown name GetField returns null, so GetValue
            // throws.
            return (T)aObject.GetType().GetField(aField, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(aObject);
        }

        static void Call(object aObject, string aMethod, params object[] aArgs)
        {
            // Invokes a private instance method by name; exceptions thrown inside arrive wrapped
            // in TargetInvocationException.
            aObject.GetType().GetMethod(aMethod, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(aObject, aArgs);
        }

        static void Click(object aObject, string aHandler)
        {
            // Calls an event handler the way a control would, with a null sender and empty event
            // args.
            Call(aObject, aHandler, null, EventArgs.Empty);
        }

        static void PumpUntil(Func<bool> aDone, int aMs = 20000)
        {
            // Polls aDone every 20 ms and runs Application.DoEvents between polls so that timers,
            // posted continuations and control updates proceed on this thread; the final assert
            // fails the test if aDone is still false after aMs, 20 seconds by default.
            Stopwatch sw = Stopwatch.StartNew();
            while (!aDone() && sw.ElapsedMilliseconds < aMs)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
            Assert.True(aDone(), "timed out");
        }

        /// <summary>
        /// Runs aAction while each modal dialog that opens is handed to aAnswer (after it is shown,
        /// from the message loop); message boxes are answered OK/Yes and their captions kept.
        /// </summary>
        void WithDialogs(Action aAction, Action<Form> aAnswer = null)
        {
            // Forms already handed on, so that each dialog is answered once even though the timer
            // fires every 100 ms while it stays open.
            HashSet<Form> seen = new HashSet<Form>();
            Stopwatch sw = Stopwatch.StartNew();
            // A Forms timer ticks on this thread from inside the modal loop that a shown dialog
            // runs, which is why answers can arrive while aAction is still blocked.
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 };
            timer.Tick += delegate
            {
                foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                {
                    // The timeout test comes first, so after 30 seconds every visible modal form
                    // is cancelled on each tick, whether or not it was handled before.
                    if (form.Modal && form.Visible && sw.ElapsedMilliseconds > 30000)
                    {
                        // A dialog that never finishes fails the test instead of hanging it.
                        mCaptions.Add("left open: " + form.Text);
                        form.DialogResult = DialogResult.Cancel;
                    }
                    else if (form.Modal && form.Visible && seen.Add(form))
                    {
                        // Message boxes are told apart from other dialogs by the name of their
                        // form type.
                        if (form.GetType().Name == "MessageBoxForm")
                        {
                            mCaptions.Add(form.Text);
                            // A box with a Yes button gets Yes and any other box gets OK; "&" is
                            // stripped because button text may carry mnemonic markers.
                            form.DialogResult = form.Controls.OfType<Button>().Any(b => b.Text.Replace("&", "") == "Yes") ? DialogResult.Yes : DialogResult.OK;
                        }
                        else if (aAnswer != null)
                        {
                            // BeginInvoke queues aAnswer behind the current tick, so it runs on
                            // the UI thread once the dialog is shown and its controls exist.
                            form.BeginInvoke(aAnswer, form);
                        }
                    }
                }
            };
            timer.Start();
            try
            {
                aAction();
            }
            finally
            {
                // The timer is stopped and disposed even when aAction throws, so it cannot answer
                // dialogs opened by later steps.
                timer.Stop();
                timer.Dispose();
            }
        }

        static TrackData Track(string aName, string aDetails, DateTime aStart, int aMinutes)
        {
            List<LogRecord> records = new List<LogRecord>();
            // Records every 20 seconds from aStart through aStart plus aMinutes inclusive, giving
            // aMinutes * 3 + 1 records; for 40 minutes that is 2400 / 20 + 1 = 121. Latitude and
            // longitude both grow by 1e-5 degrees a second, so the points move.
            for (int s = 0; s <= aMinutes * 60; s += 20)
            {
                records.Add(new LogRecord(aStart.ToUniversalTime().AddSeconds(s), -33.85 + s * 1e-5, 151.25 + s * 1e-5, 10, 45));
            }
            TrackData td = new TrackData(TrackData.GpsSource.Hardware, "test", records, TrackSplitMode.FullTrack);
            // The trackee supplies the name in grid column 3 and the details that the search
            // filter matches.
            td.Trackee = new Trackee(aName, aDetails, "Red");
            return td;
        }

        DataGridView Grid()
        {
            return F<DataGridView>(Panel(), "trackGrid");
        }

        List<string> RowNames()
        {
            // Column 3 holds the trackee name; column 2 shows the duration, as the first test
            // checks.
            return Grid().Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells[3].Value).ToList();
        }

        #endregion

        /// <summary>
        /// Three tracks: Kestrel at Day for 20 minutes, Osprey a day later for 30, and Kestrel a
        /// day later at 03:00 for 40; the grid lists them in start order.
        /// </summary>
        [Fact]
        public void LoaderListsRawTracks_FiltersNarrowTheList_SelectedRowIsPlotted()
        {
            RawTracks raw = new RawTracks();
            raw.AddTracksFromTrackData(Track("Kestrel", "Laser", Day, 20), TrackSplitMode.LoadedFile);
            raw.AddTracksFromTrackData(Track("Osprey", "470", Day.AddDays(1), 30), TrackSplitMode.LoadedFile);
            raw.AddTracksFromTrackData(Track("Kestrel", "Laser", Day.AddDays(1).AddHours(3), 40), TrackSplitMode.LoadedFile);
            Open(raw);
            LoadedTracks lt = (LoadedTracks)Panel();
            Assert.Equal(new[] { "Kestrel", "Osprey", "Kestrel" }, RowNames());
            Assert.Equal("00:20:00", Grid().Rows[0].Cells[2].Value);

            // The date filter keeps the two tracks from the following day.
            F<CheckBox>(lt, "cbFilterByDate").Checked = true;
            F<DateTimePicker>(lt, "dtDateFilter").Value = Day.AddDays(1).Date;
            Assert.Equal(new[] { "Osprey", "Kestrel" }, RowNames());
            // "47" matches only Osprey, through its details "470".
            F<TextBox>(lt, "tbSearch").Text = "47";
            Assert.Equal(new[] { "Osprey" }, RowNames());
            // With just-loaded on, the expected row is the last-added track, even though the
            // search text is still set.
            F<CheckBox>(lt, "cbJustLoaded").Checked = true;
            Assert.Equal(new[] { "Kestrel" }, RowNames());
            F<CheckBox>(lt, "cbJustLoaded").Checked = false;
            F<TextBox>(lt, "tbSearch").Text = "";

            // Selecting row 1, the 40-minute Kestrel, loads it into mTdl with 40 * 3 + 1 = 121
            // records.
            Grid().Rows[1].Selected = true;
            Assert.Equal(1, mTdl.Count);
            Assert.Equal("Kestrel", mTdl[0].Trackee.Name);
            Assert.Equal(121, mTdl[0].Records.Count);

            // The store comes back from its folder and RawTracks.xml.
            raw.SaveMetadata();
            // A fresh RawTracks reads the saved metadata back, and the durations and details match
            // what was added.
            IList<RawTrack> again = new RawTracks().SelectTracks(false, false, Day, "");
            Assert.Equal(new[] { 20, 30, 40 }, again.Select(rt => (int)rt.Duration.TotalMinutes));
            Assert.Equal("Laser", again[2].Trackee.Details);
        }

        [Fact]
        public void FileDroppedOnTheLoader_IsAddedAsJustLoadedSessions_BadFileWarns()
        {
            Open(new RawTracks());
            // The truncated GPX file should raise the one expected warning box; the valid file
            // raises none.
            string bad = Path.Combine(mRoot, "broken.gpx");
            File.WriteAllText(bad, "<gpx><trk><trkseg><trkpt lat=");
            foreach (string file in new[] { bad, DataFile("two-sails.gpx") })
            {
                DragEventArgs drop = new DragEventArgs(new DataObject(DataFormats.FileDrop, new[] { file }), 0, 0, 0, DragDropEffects.Copy, DragDropEffects.None);
                mLoader.HandleDragEnter(null, drop);
                Assert.Equal(DragDropEffects.Copy, drop.Effect);
                // Each drop is handled inside WithDialogs so that the warning box is answered
                // instead of blocking the test.
                WithDialogs(() => mLoader.HandleDragDrop(null, drop));
            }
            Assert.Equal(new[] { "Invalid GPS XML Data - Cannot Load" }, mCaptions);

            // One track of two sailing sessions an hour apart: two raw tracks, just loaded.
            Assert.True(mLoader.FilterJustLoaded);
            Assert.Equal(new[] { "Two sails", "Two sails" }, RowNames());
            // The two sessions last 12 minutes each, and each has its own file on disk.
            Assert.Equal(new[] { 12, 12 }, mLoader.FilteredRawTracks.Select(rt => (int)rt.Duration.TotalMinutes));
            Assert.All(mLoader.FilteredRawTracks, rt => Assert.True(File.Exists(rt.FilePath)));
        }

        [Fact]
        public void EditTrack_NameColourCraftAndStartTime_InvalidNameIsRefused()
        {
            RawTracks raw = new RawTracks();
            raw.AddTracksFromTrackData(Track("Kestrel", "Laser", Day, 20), TrackSplitMode.LoadedFile);
            Open(raw);
            RawTrack rt = (RawTrack)Grid().Rows[0].Tag;
            string oldPath = rt.FilePath;

            // A double-click on column 1, row 0 opens the edit dialog. The answer first types a
            // name containing '/', which brings up the invalid-characters box, then replaces it
            // with a valid name.
            WithDialogs(() => Call(Panel(), "trackGrid_CellContentDoubleClick", null, new DataGridViewCellEventArgs(1, 0)), form =>
            {
                F<TextBox>(form, "tbName").Text = "Kes/trel";
                F<TextBox>(form, "tbName").Text = "Kestrel II";
                F<TextBox>(form, "tbDetails").Text = "Laser Radial";
                F<ColorListBox>(form, "clbColor").SelectColor("Blue");
                F<CraftButton>(form, "btCraftButton").CraftType = Trackee.Craft.Board;
                // Backdate moves the start five minutes earlier, as the FirstTime and first-record
                // asserts expect.
                Click(form, "btBackdate_Click");
                Click(form, "btOK_Click");
            });

            Assert.Equal(new[] { "Invalid Filename Characters" }, mCaptions);
            Assert.Equal(new[] { "Kestrel II" }, RowNames());
            rt = (RawTrack)Grid().Rows[0].Tag;
            Assert.Equal(Day.AddMinutes(-5), rt.FirstTime);
            // The rename writes a new file and removes the old one, so the track is read again
            // from its new path.
            Assert.False(File.Exists(oldPath));
            TrackData td = new ConvertCsv(rt.FilePath).ConvertToTrackData(TrackSplitMode.FullTrack);
            Assert.Equal("Laser Radial", td.Trackee.Details);
            Assert.Equal("Blue", td.Trackee.LineColor);
            Assert.Equal(Trackee.Craft.Board, td.Trackee.CraftType);
            Assert.Equal(Day.AddMinutes(-5).ToUniversalTime(), td.Records[0].utc);
        }

        [Fact]
        public void JoinTwoAdjacentTracks_DeleteDuplicateShortAndOldTracks()
        {
            // Two Kestrel tracks with a 20-minute gap, two identical Osprey tracks, a 5-minute
            // Tern, and a Gull started yesterday by the run clock.
            RawTracks raw = new RawTracks();
            raw.AddTracksFromTrackData(Track("Kestrel", "Laser", Day, 20), TrackSplitMode.LoadedFile);
            raw.AddTracksFromTrackData(Track("Kestrel", "Laser", Day.AddMinutes(40), 20), TrackSplitMode.LoadedFile);
            raw.AddTracksFromTrackData(Track("Osprey", "470", Day.AddHours(2), 30), TrackSplitMode.LoadedFile);
            raw.AddTracksFromTrackData(Track("Osprey", "470", Day.AddHours(2), 30), TrackSplitMode.LoadedFile);
            raw.AddTracksFromTrackData(Track("Tern", "", Day.AddHours(4), 5), TrackSplitMode.LoadedFile);
            raw.AddTracksFromTrackData(Track("Gull", "", DateTime.Today.AddDays(-1).AddHours(9), 30), TrackSplitMode.LoadedFile);
            Open(raw);
            LoadedTracks lt = (LoadedTracks)Panel();

            // Tracks of two names do not join.
            Grid().Rows[1].Selected = true;
            Grid().Rows[2].Selected = true;
            WithDialogs(() => Call(lt, "HandleJoinTracks", null, EventArgs.Empty));
            Assert.Equal(new[] { "Join" }, mCaptions);

            Grid().ClearSelection();
            Grid().Rows[0].Selected = true;
            Grid().Rows[1].Selected = true;
            // Selecting two rows loads both tracks into mTdl.
            Assert.Equal(2, mTdl.Count);
            Call(lt, "HandleJoinTracks", null, EventArgs.Empty);
            Assert.Equal(new[] { "Kestrel", "Osprey", "Osprey", "Tern", "Gull" }, RowNames());
            RawTrack joined = (RawTrack)Grid().Rows[0].Tag;
            // Kestrel tracks from 0 to 20 and from 40 to 60 minutes join into one 60-minute span
            // of 61 + 61 = 122 records, and only one Kestrel file remains.
            Assert.Equal(TimeSpan.FromMinutes(60), joined.Duration);
            Assert.Equal(122, new ConvertCsv(joined.FilePath).ConvertToTrackData(TrackSplitMode.FullTrack).Records.Count);
            Assert.Single(Directory.GetFiles(RawTracks.Folder, "*Kestrel*"));

            mCaptions.Clear();
            // Deleting short and duplicate tracks removes the second, identical Osprey and the
            // 5-minute Tern.
            WithDialogs(() => Call(lt, "HandleDeleteShort", null, EventArgs.Empty));
            Assert.Equal(new[] { "Kestrel", "Osprey", "Gull" }, RowNames());
            // Gull, started yesterday by the run clock, is the only track the age rule keeps.
            WithDialogs(() => Call(lt, "HandleDeleteOlder60Days", null, EventArgs.Empty));
            Assert.Equal(new[] { "Gull" }, RowNames());
            Assert.Equal(new[] { "Delete Duplicate and Short Tracks", "Delete Old Tracks" }, mCaptions);
            Assert.Single(Directory.GetFiles(RawTracks.Folder, "*.csv"));

            Grid().Rows[0].Selected = true;
            WithDialogs(() => Call(lt, "HandleDeleteSelected", null, EventArgs.Empty));
            Assert.Empty(RowNames());
            // Once the last row is deleted, the store reloaded from disk is empty.
            Assert.Empty(new RawTracks().SelectTracks(false, false, Day, null));
        }

        static EventData SaveRace(EventData.EventType aType, string aName, DateTime aStart, int aMinutes)
        {
            // The event starts at aStart, lasts aMinutes at a fixed position, is named through
            // SetContext and is written to the library, so later lookups read it from disk.
            EventData ed = new EventData(aType, aStart, TimeSpan.FromMinutes(aMinutes), -33.85, 151.25);
            ed.SetContext(aName);
            TrackLibrarian.SaveEventData(ed);
            return ed;
        }

        [Fact]
        public void SavePutsTheSelectedTrackIntoTheRacesItMatches()
        {
            // The 90-minute track covers Heat 1, from 10 to 40 minutes after Day, but not Heat 2
            // three hours later, so only Heat 1 is listed and preselected.
            EventData heat1 = SaveRace(EventData.EventType.YachtRace, "Heat 1", Day.AddMinutes(10), 30);
            SaveRace(EventData.EventType.YachtRace, "Heat 2", Day.AddHours(3), 30);
            RawTracks raw = new RawTracks();
            raw.AddTracksFromTrackData(Track("Kestrel", "Laser", Day, 90), TrackSplitMode.LoadedFile);
            Open(raw);
            LoadedTracks lt = (LoadedTracks)Panel();
            Grid().Rows[0].Selected = true;
            EventListBox races = F<EventListBox>(lt, "listBoxEvent");
            Assert.Equal(new[] { "Heat 1" }, races.Items.Cast<EventItem>().Select(i => i.EventData.NameContext));
            Assert.Single(races.SelectedItems);

            // Saving writes the selected track into the race folder as a file named after the
            // trackee.
            WithDialogs(() => Click(lt, "btSaveTo_Click"));
            Assert.Equal("1 track saved", F<Label>(lt, "lbSaveResult").Text);
            string saved = Path.Combine(TrackLibrarian.GetEventPath(heat1), "Kestrel.csv");
            TrackData td = new ConvertCsv(saved).ConvertToTrackData(TrackSplitMode.FullTrack);
            // The race window: 5 minutes before the start to 5 minutes after the finish.
            Assert.Equal(Day.AddMinutes(5).ToUniversalTime(), td.Records[0].utc);
            // Worked example: Heat 1 runs from 10 to 40 minutes after Day, so the saved records
            // run from 5 to 45 minutes and the rest of the 90-minute track is cut.
            Assert.Equal(Day.AddMinutes(45).ToUniversalTime(), td.Records[td.Records.Count - 1].utc);
            Assert.Equal("Laser", td.Trackee.Details);
        }

        [Fact]
        public void MatchingRules_TimeOverlapLockedRacesAndRallyBoats()
        {
            // With the lead-in and tail, the race matches tracks that touch the span from 5
            // minutes before Day to 65 minutes after it.
            EventData race = SaveRace(EventData.EventType.YachtRace, "Race", Day, 60);
            EventData rally = SaveRace(EventData.EventType.Rally, "Rally", Day.AddHours(4), 120);
            rally.RallySchedule.Insert(0);
            rally.RallySchedule[0].BoatName = "Blue Bird";
            rally.RallySchedule[0].GpsBoatName = "Kestrel";
            rally.RallySchedule[0].SpeedKnots = 5;
            // The rally is saved again after its schedule is edited, because matching reads events
            // from the library.
            TrackLibrarian.SaveEventData(rally);
            Func<DateTime, int, RawTrack> rt = (start, minutes) => new RawTrack { FirstTime = start, Duration = TimeSpan.FromMinutes(minutes) };

            // Lead-in and tail of 5 minutes count; a track ending before them does not match.
            Assert.True(race.MatchCandidateRawTrack(rt(Day.AddMinutes(-20), 16)));
            // Starting 20 minutes before Day, 16 minutes ends 4 minutes before the start, inside
            // the lead-in; 14 minutes ends 6 minutes before, outside it.
            Assert.False(race.MatchCandidateRawTrack(rt(Day.AddMinutes(-20), 14)));
            // A start at +64 minutes falls inside the tail that ends at +65; a start at +66 falls
            // after it.
            Assert.True(race.MatchCandidateRawTrack(rt(Day.AddMinutes(64), 30)));
            Assert.False(race.MatchCandidateRawTrack(rt(Day.AddMinutes(66), 30)));

            // A track spanning both races lists both; a locked race only when locked races are shown.
            List<RawTrack> day = new List<RawTrack> { rt(Day.AddHours(-1), 600) };
            // A ten-hour track from an hour before Day overlaps both events; the names are sorted
            // so their order does not matter.
            Assert.Equal(new[] { "Race", "Rally" }, RawTrackLibrarian.ListEventsMatchingRawTracks(day, false).Select(e => e.NameContext).OrderBy(n => n));
            TrackLibrarian.LockEvent(TrackLibrarian.GetEventPath(race));
            Assert.Equal(new[] { "Rally" }, RawTrackLibrarian.ListEventsMatchingRawTracks(day, false).Select(e => e.NameContext));
            Assert.Equal(2, RawTrackLibrarian.ListEventsMatchingRawTracks(day, true).Count());
            // A track a day later matches nothing, even with locked races shown.
            Assert.Empty(RawTrackLibrarian.ListEventsMatchingRawTracks(new List<RawTrack> { rt(Day.AddDays(1), 60) }, true));

            // In a rally the GPS name maps to the boat; an unknown boat joins the schedule and its
            // missing speed shows among the schedule's errors.
            RawTracks raw = new RawTracks();
            raw.AddTracksFromTrackData(Track("Kestrel", "", Day.AddHours(4), 30), TrackSplitMode.LoadedFile);
            raw.AddTracksFromTrackData(Track("Osprey", "", Day.AddHours(4), 30), TrackSplitMode.LoadedFile);
            // The rally is taken from the library list, so it carries the saved schedule.
            EventData loaded = RawTrackLibrarian.ListEventsMatchingRawTracks(day, true).Single(e => e.NameContext == "Rally");
            foreach (RawTrack track in raw.SelectTracks(false, false, Day, null))
            {
                RawTrackLibrarian.SaveRawTrackToEvent(track, loaded);
            }
            string folder = TrackLibrarian.GetEventPath(loaded);
            // Kestrel's track is saved under its scheduled boat's name, while the unscheduled
            // Osprey keeps its own.
            Assert.True(File.Exists(Path.Combine(folder, "Blue Bird.csv")));
            Assert.True(File.Exists(Path.Combine(folder, "Osprey.csv")));
            Assert.Contains(new EventData(TrackLibrary.GetEventDataPath(folder)).RallySchedule.Errors, e => e.Contains("Osprey has no speed"));
        }

        [Fact]
        public void LoadTracksFromMtkLogger_ConnectsShowsDeviceDownloadsWithProgress()
        {
            // The logger reports the identity "Spray/Sloop/12"; the panel shows the first part as
            // the name, and the second part becomes the downloaded tracks' details.
            string log = StartMtk("Spray/Sloop/12");
            Open(new RawTracks());
            Click(mLoader, "btGps_Click");
            PumpUntil(() => Panel() is ManageGPS);
            ManageGPS mg = (ManageGPS)Panel();
            Assert.Equal("BT-Q1000X", F<Label>(mg, "lbConnectState").Text);
            Assert.Equal("98 records @ 1 Sec.", F<Label>(mg, "lbCount").Text);
            Assert.Equal("Spray", F<TextBox>(mg, "tbName").Text);

            // The upload dialog is answered by subscribing to its status label; each status change
            // records the highest bar value seen, which must reach 100.
            int progress = 0;
            WithDialogs(() => Click(mg, "btUpload_Click"), form =>
            {
                ProgressBar bar = F<ProgressBar>(form, "pbUpload");
                F<Label>(form, "lbStatus").TextChanged += delegate { progress = Math.Max(progress, bar.Value); };
            });
            Assert.Equal(100, progress);
            // The traffic log must show the read command the download sent to the logger.
            Assert.Contains("<- $PMTK182,7,00000000,00000800", File.ReadAllText(log));
            Assert.IsType<LoadedTracks>(Panel());
            Assert.Equal(new[] { "Spray", "Spray" }, RowNames());
            // The two sessions from the served GPX file start one hour apart in UTC.
            Assert.Equal(new[] { new DateTime(2024, 3, 9, 1, 0, 0), new DateTime(2024, 3, 9, 2, 0, 0) }, mLoader.FilteredRawTracks.Select(rt => rt.FirstTime.ToUniversalTime()));
            Assert.Equal("Sloop", mLoader.FilteredRawTracks[0].Trackee.Details);
        }

        [Fact]
        public void LoadTracksFromAmodDrive_LocationPickedNamedAndDownloaded()
        {
            string drive = Path.Combine(mRoot, "AMOD");
            // The drive script fills the folder and is waited for before the loader opens.
            Process.Start(new ProcessStartInfo("python3", "\"" + Stub("AmodLogger", "amod_drive.py") + "\" \"" + DataFile("two-sails.gpx") + "\" -d \"" + drive + "\"")
            { UseShellExecute = false }).WaitForExit();
            UsbDiskGpsDriver.DriveFolders = drive;
            Open(new RawTracks());
            Click(mLoader, "btGps_Click");
            // Waits for the connect panel to list the single drive folder; clicking that entry
            // switches to ManageGPS.
            PumpUntil(() => Panel() is ManageGPSConnect && F<ListBox>(Panel(), "lbLocation").Items.Count == 1);
            F<ListBox>(Panel(), "lbLocation").SelectedItem = drive;
            Click(Panel(), "lbLocation_Click");
            ManageGPS mg = (ManageGPS)Panel();
            Assert.Equal("AMOD AGL3080", F<Label>(mg, "lbConnectState").Text);
            Assert.Equal("98 records", F<Label>(mg, "lbCount").Text);

            WithDialogs(() => Click(mg, "btUpload_Click"), form =>
            {
                // Here the upload opens a new-trackee dialog, and the name given, Moth, goes to
                // both sessions.
                if (form is NewTrackee)
                {
                    F<TextBox>(form, "tbName").Text = "Moth";
                    Click(form, "btOK_Click");
                }
            });
            Assert.Equal(new[] { "Moth", "Moth" }, RowNames());
        }

        [Fact]
        public void IntervalAndStopOnFullSet_LogErased_ResetNextGps()
        {
            // This logger is started with no identity.
            string log = StartMtk("");
            Open(new RawTracks());
            Click(mLoader, "btGps_Click");
            PumpUntil(() => Panel() is ManageGPS);
            ManageGPS mg = (ManageGPS)Panel();
            F<RadioButton>(mg, "rb4sec").Checked = true;
            // Clicking the already-checked stop-on-full button twice must leave it checked and the
            // overwrite option off, since a radio button does not uncheck itself on click.
            F<RadioButton>(mg, "rbStopOnFull").PerformClick();
            F<RadioButton>(mg, "rbStopOnFull").PerformClick();
            Assert.True(F<RadioButton>(mg, "rbStopOnFull").Checked);
            Assert.False(F<RadioButton>(mg, "rbOverwriteOnFull").Checked);
            // Reset first asks for confirmation, which the box handler answers with Yes.
            WithDialogs(() => Click(mg, "btReset_Click"));
            Assert.Equal(new[] { "Confirm Reset" }, mCaptions);
            PumpUntil(() => Panel() is ManageGPSReset && F<Button>(Panel(), "btResetNext").Enabled);
            Assert.False(mLoader.Resetting);
            string text = File.ReadAllText(log);
            // IndexOf positions in the traffic log give the send order: the first command must be
            // sent before the second.
            Assert.True(text.IndexOf("<- $PMTK182,1,3,40*") < text.IndexOf("<- $PMTK182,6,1*"));
            Assert.Contains("<- $PMTK182,1,6,2*", text);

            // A second reset through the next button sends the command again, so it appears twice
            // in the log.
            Click(Panel(), "btResetNext_Click");
            PumpUntil(() => Panel() is ManageGPSReset && F<Button>(Panel(), "btResetNext").Enabled);
            Assert.Equal(2, File.ReadAllLines(log).Count(l => l.StartsWith("<- $PMTK182,6,1*")));
            Assert.Contains("-> PMTK182,3,10,00000000", File.ReadAllText(log));
        }

        [Fact]
        public void SaveIdToGps_WritesTheName_InvalidNameIsRefused()
        {
            string log = StartMtk("");
            Open(new RawTracks());
            Click(mLoader, "btGps_Click");
            PumpUntil(() => Panel() is ManageGPS);
            ManageGPS mg = (ManageGPS)Panel();
            // The name with '*' is refused before anything is sent; the log check below confirms
            // it never reached the logger.
            F<TextBox>(mg, "tbName").Text = "Spr*y";
            WithDialogs(() => Click(mg, "btSaveId_Click"));
            Assert.Equal(new[] { "Invalid Filename Characters" }, mCaptions);

            F<TextBox>(mg, "tbName").Text = "Spray";
            F<TextBox>(mg, "tbDetails").Text = "Sloop";
            F<TextBox>(mg, "tbLength").Text = "12";
            // Name, details and length are joined with '/' in the command, as the log assert
            // shows.
            Click(mg, "btSaveId_Click");
            Assert.Equal("Saved", F<Label>(mg, "lbIdSaved").Text);
            PumpUntil(() => File.ReadAllText(log).Contains("-> PQNAME,OK"));
            Assert.Contains("<- $PQNAME,Spray/Sloop/12*", File.ReadAllText(log));
            Assert.DoesNotContain("Spr*y", File.ReadAllText(log));

            // Connected again, the logger gives the name back.
            Click(mLoader, "btGps_Click");
            Click(mLoader, "btGps_Click");
            PumpUntil(() => Panel() is ManageGPS && F<TextBox>(Panel(), "tbName").Text == "Spray");
        }

        [Fact]
        public void MtkLogDecoding_FormatMarksChecksumsNoFixAndSectors()
        {
            // Two sectors of 0x10000 bytes each, all 0xFF at first; each sector starts with a
            // ushort and the format word, and its records start 0x200 bytes in.
            byte[] memory = Enumerable.Repeat((byte)0xFF, 0x20000).ToArray();
            // Sector 0: UTC, VALID, LAT, LON, SPEED (format 0x2F); a mark then adds HEIGHT and HEADING.
            BitConverter.GetBytes((ushort)4).CopyTo(memory, 0);
            BitConverter.GetBytes(0x2F).CopyTo(memory, 2);
            int pos = 0x200;
            // A record is a uint time, a ushort valid flag, a double latitude, a fixed double
            // longitude of 151.5, then the floats; the checksum is the XOR of all these bytes,
            // appended after '*'. With one float a record takes 4 + 2 + 8 + 8 + 4 + 2 = 28 bytes.
            Func<uint, ushort, double, float[], byte[]> rec = (utc, valid, lat, floats) =>
            {
                List<byte> b = new List<byte>();
                b.AddRange(BitConverter.GetBytes(utc));
                b.AddRange(BitConverter.GetBytes(valid));
                b.AddRange(BitConverter.GetBytes(lat));
                b.AddRange(BitConverter.GetBytes(151.5));
                foreach (float f in floats) b.AddRange(BitConverter.GetBytes(f));
                byte cs = 0;
                foreach (byte x in b) cs ^= x;
                b.Add((byte)'*');
                b.Add(cs);
                return b.ToArray();
            };
            Action<byte[]> put = bytes => { bytes.CopyTo(memory, pos); pos += bytes.Length; };
            uint t0 = 1710000000;
            put(rec(t0, 2, -33.5, new[] { 18.5f }));
            put(rec(t0 + 1, 1, -33.6, new[] { 0f }));                 // no fix: left out
            byte[] broken = rec(t0 + 2, 2, -33.7, new[] { 1f });
            broken[broken.Length - 1] ^= 0x55;                        // checksum fails
            put(broken);
            // Mark: the log format changes to add HEIGHT and HEADING.
            put(new byte[] { 0xAA, 0xAA, 0xAA, 0xAA, 0xAA, 0xAA, 0xAA, 2, 0x7F, 0, 0, 0, 0xBB, 0xBB, 0xBB, 0xBB });
            put(rec(t0 + 3, 2, -33.8, new[] { 3f, 9f, 270f }));
            BitConverter.GetBytes((ushort)1).CopyTo(memory, 0x10000);
            BitConverter.GetBytes(0x2F).CopyTo(memory, 0x10002);
            pos = 0x10200;
            put(rec(t0 + 4, 2, -33.9, new[] { 7f }));

            // The second argument is where writing stopped, so decoding covers both sectors up to
            // the last record written.
            LogData data = new LogData(memory, pos);
            // Ok is false because of the corrupted record; only the three fixes with good
            // checksums are kept.
            Assert.False(data.Ok);
            Assert.Equal(new[] { -33.5, -33.8, -33.9 }, data.Records.Select(r => r.lat));
            Assert.Equal(new DateTime(2024, 3, 9, 16, 0, 0, DateTimeKind.Utc), data.Records[0].utc);
            Assert.Equal(18.5, data.Records[0].speed);
            Assert.Equal(151.5, data.Records[1].lon);
            // After the mark each record carries three floats, and the asserts read the second as
            // speed and the third as bearing.
            Assert.Equal(9.0, data.Records[1].speed);
            Assert.Equal(270.0, data.Records[1].Bearing);
            // Stopping at 0x200 + 2 * 28 covers just the first two 28-byte records, before the
            // broken one, so decoding reports Ok.
            Assert.True(new LogData(memory, 0x200 + 2 * 28).Ok);
        }

        [Fact]
        public void RawTrackStore_SplitsSessions_UniqueFileNames_NoPortWhenNoLogger()
        {
            RawTracks raw = new RawTracks();
            TrackData two = Track("Kestrel", "", Day, 100);
            // Removing the records strictly between 20 and 60 minutes leaves two runs, 0 to 20 and
            // 60 to 100, which the store keeps as sessions of 20 and 40 minutes.
            two.Records.RemoveAll(r => r.utc > Day.AddMinutes(20).ToUniversalTime() && r.utc < Day.AddMinutes(60).ToUniversalTime());
            // Adding an empty list is expected to add nothing, as the next assert shows.
            raw.AddTracksFromTrackDataList(new TrackDataList(), TrackSplitMode.None);
            raw.AddTracksFromTrackData(two, TrackSplitMode.None);
            Assert.Equal(new[] { 20, 40 }, raw.SelectTracks(true, false, Day, null).Select(rt => (int)rt.Duration.TotalMinutes));
            // The 5-minute Kestrel added with SplitTracks becomes the only just-loaded track; it
            // shares its start and name with the first session, and its file is expected to carry
            // a "(2)" suffix.
            raw.AddTracksFromTrackData(Track("Kestrel", "", Day, 5), TrackSplitMode.SplitTracks);
            RawTrack again = raw.SelectTracks(true, false, Day, null).Single();
            Assert.True(again.Downloaded);
            Assert.EndsWith(" Kestrel (2).csv", again.FilePath);

            // A mapped port whose logger is not there is neither listed nor opened.
            SerialGpsDriver.PortMap = "COM8=" + Path.Combine(mRoot, "none.tty");
            // The mapped path does not exist, so COM8 is neither listed nor opened.
            Assert.Empty(SerialGpsDriver.ListPorts());
            Assert.False(new SerialGpsDriver("COM8", 1000).IsOpen);
        }
    }
}
