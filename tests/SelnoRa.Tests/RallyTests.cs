/*
 * Tests the navigation rally pages, dialogs, reports and scoring. xUnit makes a new instance for
 * each test, so the constructor builds a fresh shown form with two tab controls holding the rally
 * controls, sets the licence bit, the rally Settings and a temporary current directory, and
 * Dispose undoes the bit, the form and the directory. Tests build events with NewRally or
 * GateRally, give them boats with Schedule or Boat, and build tracks with EastTrack. A modal
 * dialog is driven by calling OnNextDialog before the click that opens it, because the click
 * blocks until the dialog closes. The last three tests call RallyResults directly and need no tab.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using SelnoRa.Framework;
using SelnoRa.Model;
using SelnoRa.Reports;
using SelnoRa.View;
using Xunit;

namespace SelnoRa.Tests
{
    /// <summary>
    /// The navigation rally jobs, tried behind the licence gate (the test's own call gives
    /// the process bit 64): the rally tab, the schedule, rules and penalty dialogs and the results
    /// tab are created as MainForm creates them and driven like the user; then the gate itself,
    /// the scoring and gate-crossing rules.
    /// </summary>
    [CollectionDefinition("Rally", DisableParallelization = true)]
    public class RallyCollection
    {
    }

    /// <summary>
    /// The constructor and Dispose run around every test, so no test sees another's form, folder or
    /// licence bit. The Settings values are set again by each constructor.
    /// </summary>
    [Collection("Rally")]
    public class RallyTests : IDisposable
    {
        /// <summary>
        /// Every scheduled start and track time is an offset in seconds from this local time.
        /// EastTrack converts it to UTC, and NewRally takes the year and abbreviated month name
        /// from it for the event's library context.
        /// </summary>
        static readonly DateTime Start = new DateTime(2026, 6, 6, 10, 0, 0, DateTimeKind.Local);
        /// <summary>
        /// Start of every rally; EastTrack tracks run along a latitude near Lat0 and pass Lon0 at
        /// their start time.
        /// </summary>
        const double Lat0 = 37.8, Lon0 = -122.4;

        /// <summary>
        /// Stands in for the main window, so the tab pages and their controls have a visible
        /// parent.
        /// </summary>
        readonly Form mForm = new Form();
        /// <summary>
        /// Top tabs: index 0 "Library", index 1 "Nav Rally", which holds the rally controls.
        /// </summary>
        readonly TabControl mTop = new TabControl();
        /// <summary>
        /// Bottom tabs: index 1 "Nav Rally Results", which holds mResultsGrid and the two links.
        /// </summary>
        readonly TabControl mBottom = new TabControl();
        /// <summary>
        /// The one track and event list shared by the tab pages a test creates; tests assign its
        /// EventData before building a page.
        /// </summary>
        readonly TrackDataList mTdl = new TrackDataList();
        /// <summary>
        /// Per-test folder that is the current directory while the test runs; Dispose deletes it.
        /// </summary>
        readonly string mRoot;
        /// <summary>
        /// Read when the instance is built, before the constructor changes directory, so Dispose
        /// can go back to it.
        /// </summary>
        readonly string mOldDirectory = Directory.GetCurrentDirectory();

        // The rally tab's controls, as MainForm's designer names them.
        readonly Label lbName = new Label();
        /// <summary>
        /// These controls are passed to RallyEventTabPage in the order its constructor takes them.
        /// </summary>
        readonly Button btRename = new Button(), btAddTurn = new Button(), btAddGate = new Button(), btDelete = new Button();
        /// <summary>
        /// The format shows seconds, so a test can set a time with seconds and check the event
        /// drops them.
        /// </summary>
        readonly DateTimePicker dtStart = new DateTimePicker { Format = DateTimePickerFormat.Custom, CustomFormat = "yyyy-MM-dd HH:mm:ss" };
        readonly ComboBox cmbInterval = new ComboBox();
        readonly ListBox lbCourse = new ListBox();
        readonly CheckBox cbFinishAtStart = new CheckBox();
        readonly Label lbTask = new Label(), lbLat = new Label(), lbLon = new Label(), lbDist = new Label(), lbBrng = new Label(), lbDistTurn = new Label();
        readonly Button btApplyLatLon = new Button(), btApplyDistBrng = new Button(), btApplyDistTurn = new Button();
        readonly RadioButton rbTrue = new RadioButton(), rbMagnetic = new RadioButton();
        readonly TextBox tbLat = new TextBox(), tbLon = new TextBox(), tbDist = new TextBox(), tbBearing = new TextBox(), tbDistTurn = new TextBox();
        readonly Button btLay = new Button(), btSchedule = new Button(), btRules = new Button(), btSave = new Button();
        /// <summary>
        /// Its columns are built in the constructor: Boat, Speed, Score, XTD, then the Penalties
        /// button column at index 4.
        /// </summary>
        readonly DataGridView mResultsGrid = new DataGridView();
        readonly LinkLabel lnkCourse = new LinkLabel(), lnkResults = new LinkLabel();

        /// <summary>
        /// Builds the controls as the rally pages expect them; everything here is undone or
        /// replaced for the next test.
        /// </summary>
        public RallyTests()
        {
            // Gives the process the rally licence bit;
            // RallyPagesOfferNothingWithoutTheRallyLicence sets it back to 0.
            SetAppCode(64);
            mRoot = Path.Combine(Path.GetTempPath(), "selnora-rally-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(mRoot);
            // Each test starts in an empty folder, so files from one test are never seen by
            // another.
            Directory.SetCurrentDirectory(mRoot);
            // The asserts depend on these values. Legs show three decimals, so the course report
            // gives "1.000". A gate score is capped at 100, so 500 s late scores 100. A missed
            // gate costs 200 and a missed start gate 300. The cross-track penalty starts off, and
            // at 0.1 a metre a track 20 m off the line adds 2 points once it is turned on.
            Settings.RallyUseDefaultLengthUnits = false;
            Settings.RallyLegNmDecPlaces = 3;
            Settings.RallyMinScoreSeconds = 1;
            Settings.GateMaxPenalty = 100;
            Settings.GateMissPenalty = 200;
            Settings.StartMissPenalty = 300;
            Settings.RallyApplyXTDPenalty = false;
            Settings.RallyXTDPenaltyPerMeter = 0.1;
            Settings.RallyShowMagneticBearings = false;
            // A real size gives the docked tabs and the flow panel room to lay out the controls.
            mForm.ClientSize = new System.Drawing.Size(900, 700);
            mTop.TabPages.Add(new TabPage("Library"));
            mTop.TabPages.Add(new TabPage("Nav Rally"));
            mBottom.TabPages.Add(new TabPage("Select"));
            mBottom.TabPages.Add(new TabPage("Nav Rally Results"));
            mTop.Dock = DockStyle.Top;
            mTop.Height = 400;
            mBottom.Dock = DockStyle.Bottom;
            // All rally controls go into one flow panel on the "Nav Rally" page, so each has a
            // parent on the shown form and its Visible property can be true.
            Control[] lControls = { lbName, btRename, dtStart, cmbInterval, btAddTurn, btAddGate, btDelete, lbCourse, cbFinishAtStart, lbTask, lbLat, lbLon,
                lbDist, lbBrng, lbDistTurn, btApplyLatLon, btApplyDistBrng, btApplyDistTurn, rbTrue, rbMagnetic, tbLat, tbLon, tbDist, tbBearing, tbDistTurn,
                btLay, btSchedule, btRules, btSave };
            FlowLayoutPanel lPanel = new FlowLayoutPanel { Dock = DockStyle.Fill };
            lPanel.Controls.AddRange(lControls);
            // Wide enough for the course lines the tab writes into the list.
            lbCourse.Width = 500;
            mTop.TabPages[1].Controls.Add(lPanel);
            // Column names become "BoatCol", "SpeedCol", "ScoreCol" and "XTDCol".
            foreach (string lHeader in new[] { "Boat", "Speed", "Score", "XTD" })
                mResultsGrid.Columns.Add(lHeader + "Col", lHeader);
            // The button column at index 4 is the cell the judged-penalty test clicks.
            mResultsGrid.Columns.Add(new DataGridViewButtonColumn { HeaderText = "Penalties" });
            // Without the empty new-row line, Rows holds only boats, so Rows[0] is the first boat
            // and an empty grid has no rows.
            mResultsGrid.AllowUserToAddRows = false;
            mResultsGrid.Dock = DockStyle.Fill;
            mBottom.TabPages[1].Controls.Add(mResultsGrid);
            mBottom.TabPages[1].Controls.Add(lnkCourse);
            mBottom.TabPages[1].Controls.Add(lnkResults);
            mForm.Controls.Add(mTop);
            mForm.Controls.Add(mBottom);
            // The form must be shown for child Visible checks, such as those on rbTrue and
            // rbMagnetic, to return true.
            mForm.Show();
        }

        public void Dispose()
        {
            // Clears the licence bit before the next test class runs.
            SetAppCode(0);
            mForm.Dispose();
            Directory.SetCurrentDirectory(mOldDirectory);
            // A folder that cannot be deleted, for example because a file in it is still open,
            // stays behind instead of failing the test.
            try { Directory.Delete(mRoot, true); } catch (IOException) { }
        }

        /// <summary>
        /// Sets the licence bits the rally pages read; internal so other test classes in the
        /// assembly can call it.
        /// </summary>
        internal static void SetAppCode(int aAppCode)
        {
            // The null target is used because the property is static.
            typeof(Register).GetProperty("AppCode").SetValue(null, aAppCode);
        }

        // The rally tab as MainForm builds it, on the tab page the user opened.
        RallyEventTabPage CreateRallyTab()
        {
            // The rally page is made the open tab before the page object is built, as it is when
            // the user clicks it.
            mTop.SelectedIndex = 1;
            // The event to show comes from mTdl, so tests assign mTdl.EventData before this call
            // when they want a rally loaded.
            return new RallyEventTabPage(mTop, mTop.TabPages[1], mTdl, new TrackLibrarian(), null, new TrackPlotter(),
                lbName, btRename, dtStart, cmbInterval, btAddTurn, btAddGate, btDelete, lbCourse, cbFinishAtStart, lbTask,
                lbLat, lbLon, lbDist, lbBrng, lbDistTurn, btApplyLatLon, btApplyDistBrng, btApplyDistTurn, rbTrue, rbMagnetic,
                tbLat, tbLon, tbDist, tbBearing, tbDistTurn, btLay, btSchedule, btRules, btSave);
        }

        // A rally event as the tab makes it once the New Event dialog is filled in.
        EventData NewRally(string aName)
        {
            // A Rally event starting at Start, with its start mark at Lat0, Lon0 and no course
            // marks yet.
            EventData lEvent = new EventData(EventData.EventType.Rally, Start, TimeSpan.Zero, Lat0, Lon0);
            // The full name is the library prefix for Start followed by aName; the tab shows only
            // aName, so "Bay" gives lbName "Bay".
            lEvent.SetContext(Start.Year.ToString(), Start.ToString("MMM"), TrackLibrary.EventPrefix(Start) + " " + aName);
            return lEvent;
        }

        // Runs aDriver on the next modal dialog that opens, once it is shown.
        static void OnNextDialog(Action<Form> aDriver)
        {
            // Forms open before the call are counted, so the timer waits for one more. It must be
            // armed before the click, since ShowDialog does not return until the dialog closes.
            int lOpen = Application.OpenForms.Count;
            // A WinForms timer ticks on the UI thread, and the modal dialog's own message loop
            // keeps it ticking.
            Timer lTimer = new Timer { Interval = 50 };
            lTimer.Tick += (s, e) =>
            {
                if (Application.OpenForms.Count > lOpen)
                {
                    // Stopping first lets the driver arm its own OnNextDialog for a message box;
                    // that nested call then counts the dialog already open.
                    lTimer.Stop();
                    lTimer.Dispose();
                    // The newest open form is the last one in OpenForms.
                    aDriver(Application.OpenForms[Application.OpenForms.Count - 1]);
                }
            };
            lTimer.Start();
        }

        /// <summary>
        /// Depth-first over the control tree in Controls order: the first match found at any depth
        /// wins, and the result is null when nothing matches. aMatch is only tried on controls of
        /// type T.
        /// </summary>
        static T Find<T>(Control aParent, Func<T, bool> aMatch = null) where T : Control
        {
            foreach (Control lChild in aParent.Controls)
            {
                if (lChild is T && (aMatch == null || aMatch((T)lChild)))
                    return (T)lChild;
                T lFound = Find(lChild, aMatch);
                if (lFound != null)
                    return lFound;
            }
            return null;
        }

        void Select(string aLabelStart)
        {
            // Picks the first course line starting with aLabelStart; with no match FindIndex gives
            // -1, which clears the selection. Setting SelectedIndex raises the change handlers, as
            // a user's click does.
            lbCourse.SelectedIndex = lbCourse.Items.Cast<string>().ToList().FindIndex(s => s.StartsWith(aLabelStart));
        }

        // A track of a boat sailing east along latitude aLat, aOffsetSeconds after it should.
        static TrackData EastTrack(string aName, double aKnots, double aLat, double aStartSeconds, double aOffsetSeconds)
        {
            // Knots to metres per second: 6 kn gives 6 × 1852 / 3600 ≈ 3.087 m/s.
            double lMps = aKnots * 1852 / 3600;
            List<LogRecord> lRecords = new List<LogRecord>();
            // The boat is due at the start aStartSeconds after Start and is aOffsetSeconds late; a
            // negative offset means early.
            DateTime lStartUtc = Start.ToUniversalTime().AddSeconds(aStartSeconds + aOffsetSeconds);
            // 210 fixes 10 s apart, from 100 s before the due time to 1990 s after it; at 6 kn
            // that is about 6.1 km east, past a turn 1852 m out.
            for (int ii = -10; ii < 200; ii++)
            {
                double lEast = ii * 10 * lMps;
                // Metres east become degrees of longitude: 111194.9 m per degree of latitude,
                // scaled by the cosine of the latitude.
                double lLon = Lon0 + lEast / (111194.9 * Math.Cos(aLat * Math.PI / 180));
                // Speed is stored in km/h (knots × 1.852) and the heading is due east.
                lRecords.Add(new LogRecord(lStartUtc.AddSeconds(ii * 10), aLat, lLon, aKnots * 1.852, 90));
            }
            TrackData lTrack = new TrackData(TrackData.GpsSource.File, aName + ".gpx", lRecords, TrackSplitMode.NoSplit);
            // The trackee's name is what the schedule is matched against.
            lTrack.Trackee = new Trackee(aName, "", "Red");
            return lTrack;
        }

        // A rally with one turn 1 NM east of the start and a gate across the first leg 1000 m out.
        EventData GateRally()
        {
            // One leg of 1852 m on a bearing of 90°, so the course runs due east along Lat0.
            EventData lEvent = NewRally("Gates");
            lEvent.AddTurnByOffset(1852, 90);
            // A gate on the leg from the start, 1000 m out and 100 m long; GateCrossing shows its
            // ends 50 m north and south of its middle.
            lEvent.InsertGate(lEvent.Start, 1000, 100);
            return lEvent;
        }

        static RallySchedule.BoatData Boat(RallySchedule aSchedule, int aIndex, string aName, double aKnots)
        {
            // Changes the existing schedule row in place, so the schedule's Count must already
            // exceed aIndex.
            RallySchedule.BoatData lBoat = aSchedule[aIndex];
            lBoat.BoatName = aName;
            lBoat.SpeedKnots = aKnots;
            return lBoat;
        }

        /// <summary>
        /// The tab shows the loaded event's name; renaming, moving the start and choosing the
        /// interval all change the event.
        /// </summary>
        [Fact]
        public void CreateRenameStartTimeAndInterval()
        {
            // The event is set before the tab is built, so the tab fills from it.
            mTdl.EventData = NewRally("Bay");
            CreateRallyTab();
            Assert.Equal("Bay", lbName.Text);
            Assert.StartsWith("Start Lat=", (string)lbCourse.Items[0]);

            // Armed before the click, because Rename opens a modal dialog; its first text box
            // holds the new name.
            OnNextDialog(f =>
            {
                Find<TextBox>(f).Text = "Bay Rally";
                Find<Button>(f, b => b.Text == "OK").PerformClick();
            });
            btRename.PerformClick();
            Assert.Equal("Bay Rally", mTdl.EventData.NameContext);
            Assert.Equal("Bay Rally", lbName.Text);

            // Seconds are dropped from the start time.
            dtStart.Value = Start.AddMinutes(30).AddSeconds(42);
            // 10:30:42 becomes 10:30:00.
            Assert.Equal(Start.AddMinutes(30), mTdl.EventData.StartLocalTime);

            RallySchedule lSchedule = mTdl.EventData.RallySchedule;
            // Three boats, so the interval sets three start offsets.
            lSchedule.Count = 3;
            cmbInterval.SelectedItem = "2 min";
            Assert.Equal(120, lSchedule.StartIntervalSeconds);
            // The first boat starts one interval after the rally start: 120, 240 and 360 s.
            Assert.Equal(new[] { 120, 240, 360 }, Enumerable.Range(0, 3).Select(i => lSchedule[i].StartOffset));

            // Custom start times stay where they are when the rally start moves.
            cmbInterval.SelectedItem = "Custom";
            // With "Custom" chosen, the second boat gets its own offset of 600 s.
            lSchedule[1].StartOffset = 600;
            // The rally start moves from 10:30 to 10:40, 600 s later, so each offset drops by 600:
            // 600 becomes 0 and 120 becomes -480.
            dtStart.Value = Start.AddMinutes(40);
            Assert.Equal(0, lSchedule[1].StartOffset);
            Assert.Equal(-480, lSchedule[0].StartOffset);
        }

        /// <summary>
        /// Builds a course through the tab's buttons and text boxes, then saves it and checks the
        /// file read back.
        /// </summary>
        [Fact]
        public void CourseOfTurnsAndGatesSavedAndReloaded()
        {
            EventData lEvent = NewRally("Course");
            mTdl.EventData = lEvent;
            CreateRallyTab();
            double lDeclination = lEvent.RallyResults.MagneticDeclination;
            // The magnetic declination for the rally's position; later asserts add it to a
            // magnetic bearing.
            Assert.InRange(lDeclination, 10, 16);

            // Turn 1 by latitude and longitude; a latitude past 90 is not applied.
            btAddTurn.PerformClick();
            CourseMark lT1 = lEvent.GetMark("T1");
            Assert.StartsWith("Turn T1", (string)lbCourse.SelectedItem);
            tbLat.Text = "37.81";
            tbLon.Text = "-122.38";
            btApplyLatLon.PerformClick();
            Assert.Equal(37.81, lT1.Lat, 6);
            Assert.Equal(-122.38, lT1.Lon, 6);
            tbLat.Text = "95";
            // 95 is past 90, so T1 keeps its latitude of 37.81.
            btApplyLatLon.PerformClick();
            Assert.Equal(37.81, lT1.Lat, 6);

            // Turn 2 by distance (NM) and bearing, true then magnetic.
            btAddTurn.PerformClick();
            CourseMark lT2 = lEvent.GetMark("T2");
            Select("Turn T2");
            Assert.True(rbTrue.Visible && rbMagnetic.Visible);
            rbTrue.Checked = true;
            tbDist.Text = "2";
            tbBearing.Text = "90";
            // 2 NM is 3704 m; the bearing is taken from T1.
            btApplyDistBrng.PerformClick();
            Assert.Equal(3704, TtMath.ComputeDistance(lT1.Lat, lT1.Lon, lT2.Lat, lT2.Lon), 0);
            Assert.Equal(90, TtMath.ComputeAngle(lT1.Lat, lT1.Lon, lT2.Lat, lT2.Lon), 1);
            double lTrueLat = lT2.Lat, lTrueLon = lT2.Lon;
            rbMagnetic.Checked = true;
            tbBearing.Text = "90";
            // A magnetic bearing of 90 is turned into a true bearing of 90 plus the declination,
            // so T2 moves off due east.
            btApplyDistBrng.PerformClick();
            Assert.NotEqual(lTrueLat, lT2.Lat);
            Assert.Equal(TtMath.AddAngles(90, lDeclination), TtMath.ComputeAngle(lT1.Lat, lT1.Lon, lT2.Lat, lT2.Lon), 1);
            Assert.Contains("deg. = ", lbCourse.Items.Cast<string>().First(l => l.StartsWith("Turn T2")));

            // A gate on the leg T1-T2, then moved to 0.5 NM from the turn.
            Select("Turn T1");
            // With T1 selected, the new gate is put on the leg after T1, between T1 and T2.
            btAddGate.PerformClick();
            GateMark lGate = (GateMark)lEvent.GetMark("G1a-G1b");
            Assert.Equal(new[] { "T1", "G1a-G1b", "T2" }, lEvent.Course);
            // A new gate crosses its leg 200 m from the turn it follows.
            Assert.Equal(200, Bisection(lT1, lT2, lGate), 0);
            Select("Gate G1a-G1b");
            // The gate length is in NM: 0.1 NM gives 185.2 m, and 0.5 NM from the turn gives 926
            // m.
            tbDist.Text = "0.1";
            tbDistTurn.Text = "0.5";
            btApplyDistTurn.PerformClick();
            Assert.Equal(926, Bisection(lT1, lT2, lGate), 0);
            Assert.Equal(185.2, TtMath.ComputeDistance(lGate.GateA.Lat, lGate.GateA.Lon, lGate.GateB.Lat, lGate.GateB.Lon), 0);

            // Finish at start drops the finish from the list and closes the course at the start.
            Assert.Contains(lbCourse.Items.Cast<string>(), l => l.StartsWith("Finish"));
            cbFinishAtStart.Checked = true;
            Assert.DoesNotContain(lbCourse.Items.Cast<string>(), l => l.StartsWith("Finish"));
            // With the finish at the start, the finish is the start mark itself.
            Assert.Same(lEvent.Start, lEvent.Finish);
            // A gate added with the start selected lies across the start.
            Select("Start");
            // With the start selected, the gate is put first in the course and crosses the first
            // leg at the start, 0 m along it.
            btAddGate.PerformClick();
            Assert.Equal(new[] { "G2a-G2b", "T1", "G1a-G1b", "T2" }, lEvent.Course);
            Assert.Equal(0, Bisection(lEvent.Start, lT1, (GateMark)lEvent.GetMark("G2a-G2b")), 3);

            // Save opens a dialog; it is closed at once so the click returns.
            OnNextDialog(f => f.Close());
            btSave.PerformClick();
            // The saved file is read into a new EventData, so the checks below compare the saved
            // course and not the objects in memory.
            EventData lLoaded = new EventData(TrackLibrary.GetEventDataPath(TrackLibrarian.GetEventPath(lEvent)));
            Assert.Equal(lEvent.Course, lLoaded.Course);
            Assert.True(lLoaded.FinishAtStart);
            Assert.Equal(lT2.Lat, lLoaded.GetMark("T2").Lat, 9);
            Assert.Equal(lGate.GateB.Lon, ((GateMark)lLoaded.GetMark("G1a-G1b")).GateB.Lon, 9);
        }

        static double Bisection(CourseMark aFrom, CourseMark aTo, GateMark aGate)
        {
            // The asserts use the result as the distance in metres from aFrom at which the gate
            // crosses the leg from aFrom to aTo.
            return TtMath.ComputeBisection(aFrom.Lat, aFrom.Lon, aTo.Lat, aTo.Lon, aGate.GateA.Lat, aGate.GateA.Lon, aGate.GateB.Lat, aGate.GateB.Lon);
        }

        /// <summary>
        /// The schedule dialog edits the boats, shows their expected times at each mark, saves the
        /// event, and feeds the printed schedule.
        /// </summary>
        [Fact]
        public void ScheduleEditedAppliedAndPrinted()
        {
            EventData lEvent = GateRally();
            mTdl.EventData = lEvent;
            CreateRallyTab();
            RallyScheduleDialog lDialog = null;
            OnNextDialog(f =>
            {
                lDialog = (RallyScheduleDialog)f;
                DataGridView lGrid = Find<DataGridView>(f);
                // A new schedule shows ten rows.
                Assert.Equal(10, lGrid.Rows.Count);
                // Column 2 holds the key that FindBoat looks up, column 3 the boat name and column
                // 5 the speed in knots.
                lGrid.Rows[0].Cells[2].Value = "gps-a";
                lGrid.Rows[0].Cells[3].Value = "Alpha";
                lGrid.Rows[0].Cells[5].Value = "6";
                lGrid.Rows[1].Cells[3].Value = "Bravo";
                lGrid.Rows[1].Cells[5].Value = "";
                // The up-down whose maximum is over 60 is set to 2, and the schedule ends with two
                // boats.
                Find<NumericUpDown>(f, n => n.Maximum > 60).Value = 2;
                Find<Button>(f, b => b.Text == "Apply").PerformClick();
                // Alpha at 6 kn starts a minute after 10:00 and needs 1000 m / 3.087 m/s = 324 s
                // to the gate; Bravo has no speed and so no expected times.
                Assert.Equal("10:06:24", lGrid.Rows[0].Cells["G1a-G1bCol"].Value);
                Assert.Equal("", lGrid.Rows[1].Cells["G1a-G1bCol"].Value);
                Find<Button>(f, b => b.Text == "OK").PerformClick();
            });
            // OK must raise the event-changed event exactly once.
            int lChanges = 0;
            mTdl.EventDataChangedEvent += () => lChanges++;
            btSchedule.PerformClick();
            Assert.Equal(DialogResult.OK, lDialog.DialogResult);
            Assert.Equal(1, lChanges);
            RallySchedule lSchedule = lEvent.RallySchedule;
            Assert.Equal(2, lSchedule.Count);
            Assert.Equal("Alpha", lSchedule.FindBoat("gps-a").BoatName);
            // Bravo's empty speed is kept as an error rather than dropping the row.
            Assert.Equal(new[] { "Row 2: boat Bravo has no speed." }, lSchedule.Errors);
            // OK also writes the event file to the library.
            Assert.True(File.Exists(TrackLibrary.GetEventDataPath(TrackLibrarian.GetEventPath(lEvent))));

            string lReport = File.ReadAllText(ReportFactory.CreateRallyReporter(lEvent, "Rally Schedule").CreateHtmlReport());
            Assert.Contains("<td>10:01:00</td><td>Alpha</td>", lReport);
            Assert.Contains("<td>10:06:24</td>", lReport);

            // Moving Bravo up takes Alpha's judged penalty down with Alpha.
            lSchedule[0].Penalties.Add(new RallySchedule.BoatData.Penalty(5, "late"));
            // Moving Bravo up swaps the two rows, and Alpha's judged penalty of 5 goes to row 1
            // with Alpha.
            OnNextDialog(f =>
            {
                DataGridView lGrid = Find<DataGridView>(f);
                lGrid.CurrentCell = lGrid.Rows[1].Cells[3];
                Find<Button>(f, b => b.Name == "btMoveUp").PerformClick();
                Find<Button>(f, b => b.Text == "OK").PerformClick();
            });
            btSchedule.PerformClick();
            Assert.Equal("Bravo", lEvent.RallySchedule[0].BoatName);
            Assert.Equal(0, lEvent.RallySchedule[0].JudgedPenalty);
            Assert.Equal(5, lEvent.RallySchedule[1].JudgedPenalty);
        }

        /// <summary>
        /// The rules dialog lists each gate; ticking a rule stores it on the gate and shows it on
        /// the gate's course line.
        /// </summary>
        [Fact]
        public void RulesSetOnAGate()
        {
            EventData lEvent = GateRally();
            mTdl.EventData = lEvent;
            CreateRallyTab();
            OnNextDialog(f =>
            {
                DataGridView lGrid = Find<DataGridView>(f);
                Assert.Equal("G1a-G1b", lGrid.Rows[0].Cells[0].Value);
                // The cell named TimeNotScoredCol is ticked on the row for G1a-G1b.
                lGrid.Rows[0].Cells["TimeNotScoredCol"].Value = true;
                Find<Button>(f, b => b.Text == "OK").PerformClick();
            });
            btRules.PerformClick();
            GateMark lGate = (GateMark)lEvent.GetMark("G1a-G1b");
            Assert.Equal(new[] { RallyRule.RuleType.TimeNotScored }, lGate.RallyRules.Select(r => r.Type).ToArray());
            Assert.EndsWith(", Time Not Scored", lbCourse.Items.Cast<string>().First(l => l.StartsWith("Gate")));
        }

        // A schedule of boats at 6 knots a minute apart, matched to tracks by name.
        static void Schedule(EventData aEvent, params string[] aNames)
        {
            // The start offsets come from the schedule's interval; the tests give Alpha 60 s and
            // Bravo 120 s, a minute apart.
            RallySchedule lSchedule = aEvent.RallySchedule;
            lSchedule.Count = aNames.Length;
            for (int ii = 0; ii < aNames.Length; ii++)
                Boat(lSchedule, ii, aNames[ii], 6);
        }

        /// <summary>
        /// Scores saved and loaded tracks on the results tab, then changes Alpha's score through
        /// the judged-penalty dialog and checks the saved file and reports.
        /// </summary>
        [Fact]
        public void ResultsTabScoresTracksAndJudgedPenaltyChangesScore()
        {
            EventData lEvent = GateRally();
            Schedule(lEvent, "Alpha", "Bravo");
            mTdl.EventData = lEvent;
            // The results page is made the open tab before it is built, as for the rally tab.
            mBottom.SelectedIndex = 1;
            new RallyResultsTabPage(mBottom, mBottom.TabPages[1], mTdl, new TrackLibrarian(), mResultsGrid, lnkCourse, lnkResults);
            // Alpha crosses the gate 20 s late; Bravo sails 330 m north of it and misses it. The
            // Track Loader's Save keeps each track to the boat's expected finish: its start in the
            // schedule plus 20 min for the 2 NM course at 6 kn.
            TrackLibrarian.SaveEventData(lEvent);
            // Bravo's track is 0.003° north, about 333 m, well beyond the gate's 50 m half length.
            RawTracks lRaw = new RawTracks();
            lRaw.AddTracksFromTrackData(EastTrack("Bravo", 6, Lat0 + 0.003, 120, 0), TrackSplitMode.LoadedFile);
            lRaw.AddTracksFromTrackData(EastTrack("Alpha", 6, Lat0, 60, 20), TrackSplitMode.LoadedFile);
            // Each selected track must match the event before it is saved into the event's folder;
            // the saved files are then loaded into mTdl.
            foreach (RawTrack lTrack in lRaw.SelectTracks(false, false, Start, null))
            {
                Assert.True(lEvent.MatchCandidateRawTrack(lTrack));
                RawTrackLibrarian.SaveRawTrackToEvent(lTrack, lEvent);
            }
            foreach (string lFile in TrackLibrarian.GetTrackPaths(lEvent.YearContext, lEvent.MonthContext, lEvent.FullNameContext))
                new TrackLibrarian().LoadFile(lFile, mTdl, TrackSplitMode.FullTrack);
            // 2 NM at 6 kn takes 1200 s.
            Assert.Equal(1200, lEvent.RallyResults.GetExpectedTime(lEvent.Finish, TtMath.SpeedKmh(6)).TotalSeconds, 0);
            // The saved track still runs at least to 120 s plus 1200 s after Start, so trimming to
            // the expected finish keeps the whole course.
            Assert.True(mTdl[1].Records.Last().utc >= Start.ToUniversalTime().AddSeconds(120 + 1200));
            // Alpha is 20 s late at the gate and scores 20; Bravo misses it and scores 200.
            Assert.Equal(new object[] { "Alpha", 20, "Bravo", 200 }, new object[] { mResultsGrid.Rows[0].Cells[0].Value, mResultsGrid.Rows[0].Cells[2].Value,
                mResultsGrid.Rows[1].Cells[0].Value, mResultsGrid.Rows[1].Cells[2].Value });

            // The judge gives Alpha 10 points; "ten" is refused first.
            OnNextDialog(f =>
            {
                // "ten" is not a number, so OK shows a message, closed by the nested OnNextDialog,
                // and the dialog stays open; "10" is then accepted.
                DataGridView lGrid = Find<DataGridView>(f);
                lGrid.Rows.Add("ten", "Collision");
                OnNextDialog(m => m.Close());
                Find<Button>(f, b => b.Text == "OK").PerformClick();
                Assert.True(f.Visible);
                lGrid.Rows[0].Cells[0].Value = "10";
                Find<Button>(f, b => b.Text == "OK").PerformClick();
            });
            // The grid's protected click handler is called as if row 0's Penalties cell were
            // clicked, which opens the dialog armed above.
            typeof(DataGridView).GetMethod("OnCellContentClick", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                .Invoke(mResultsGrid, new object[] { new DataGridViewCellEventArgs(4, 0) });
            // 20 for the gate plus 10 judged gives 30.
            Assert.Equal(30, mResultsGrid.Rows[0].Cells[2].Value);
            Assert.Equal("10", mResultsGrid.Rows[0].Cells[4].Value);
            // The judged penalty is saved to the event file, not only to the grid.
            Assert.Equal(10, new EventData(TrackLibrary.GetEventDataPath(TrackLibrarian.GetEventPath(lEvent))).RallySchedule[0].JudgedPenalty);

            string lResults = File.ReadAllText(ReportFactory.CreateRallyReporter(lEvent, "Rally Results").CreateHtmlReport());
            Assert.Contains("<td>1</td><td>Alpha</td><td>6.0</td><td>20</td><td>0</td><td>10</td><td>30</td>", lResults);
            Assert.Contains("<td>2</td><td>Bravo</td><td>6.0</td><td>missed 200</td>", lResults);
            string lCourse = File.ReadAllText(ReportFactory.CreateRallyReporter(lEvent, "Rally Course").CreateHtmlReport());
            Assert.Contains("<td>Gate G1a-G1b</td>", lCourse);
            // The leg shows 1.000 NM, 90.0 true, and the magnetic bearing 90 minus the
            // declination, with one decimal.
            Assert.Contains("<td>1.000</td><td>90.0</td><td>" + (90 - lEvent.RallyResults.MagneticDeclination).ToString("F1") + "</td><td>1.000</td>", lCourse);
        }

        /// <summary>
        /// Nav rally settings changed in the dialog are written by OK and read back by
        /// SaveData.Restore.
        /// </summary>
        [Fact]
        public void NavRallySettingsPersist()
        {
            SaveData lSaveData = new SaveData(Path.Combine(mRoot, "SaveData.xml"));
            // Built only so the settings are tied to lSaveData for saving and restoring.
            new SavedSettings(lSaveData);
            mTdl.LandMarks = new SavedLandMarks(lSaveData);
            SettingsDialog lDialog = new SettingsDialog(mTdl, new TrackLibrarian(), null, new TrackPlotter(), lSaveData);
            System.Reflection.BindingFlags lFlags = System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance;
            Func<string, object> lField = n => typeof(SettingsDialog).GetField(n, lFlags).GetValue(lDialog);
            // Leave handlers are called directly, because focus never moves in the test.
            Action<string> lLeave = n => typeof(SettingsDialog).GetMethod(n, lFlags).Invoke(lDialog, new object[] { null, EventArgs.Empty });
            // Behind the licence gate: the Nav Rally tab the dialog removed is put back and filled.
            ((TabControl)lField("tcSettings")).TabPages.Add((TabPage)lField("NavRallyTab"));
            // Fills the re-added tab's controls from the current Settings.
            typeof(SettingsDialog).GetMethod("PopulateNavRally", lFlags).Invoke(lDialog, null);
            lDialog.Show();

            ((CheckBox)lField("cbRallyShowMagneticBearing")).Checked = true;
            ((CheckBox)lField("cbApplyXTD")).Checked = true;
            ((TextBox)lField("tbXTDPenalty")).Text = "0.25";
            // Each text box's Leave handler applies its value before OK.
            lLeave("tbXTDPenalty_Leave");
            ((TextBox)lField("tbMaxGateScore")).Text = "50";
            lLeave("tbMaxGateScore_Leave");
            ((TextBox)lField("tbMinScoreSeconds")).Text = "2.5";
            lLeave("tbMinScoreSeconds_Leave");
            ((NumericUpDown)lField("nudRallyLegNmDecPlaces")).Value = 4;
            ((Button)lField("btOK")).PerformClick();

            // The settings are put back to the constructor's values, so each assert below must
            // come from the restored file.
            Settings.RallyShowMagneticBearings = false;
            Settings.RallyApplyXTDPenalty = false;
            Settings.RallyXTDPenaltyPerMeter = 0.1;
            Settings.GateMaxPenalty = 100;
            Settings.RallyMinScoreSeconds = 1;
            Settings.RallyLegNmDecPlaces = 3;
            lSaveData.Restore();
            Assert.True(Settings.RallyShowMagneticBearings);
            Assert.True(Settings.RallyApplyXTDPenalty);
            Assert.Equal(0.25, Settings.RallyXTDPenaltyPerMeter);
            Assert.Equal(50, Settings.GateMaxPenalty);
            Assert.Equal(2.5, Settings.RallyMinScoreSeconds);
            Assert.Equal(4, Settings.RallyLegNmDecPlaces);
        }

        // Score of one Alpha track, sailing east along aLat aLateSeconds after it should.
        static RallyGateResult Score(EventData aEvent, double aLat, double aLateSeconds)
        {
            // Alpha is due 60 s after Start; only the first gate's result is returned.
            return aEvent.RallyResults.GetResult(EastTrack("Alpha", 6, aLat, 60, aLateSeconds)).GateResults[0];
        }

        /// <summary>
        /// Without bit 64 the rally pages must open no dialog, show and save nothing, and fill no
        /// results.
        /// </summary>
        [Fact]
        public void RallyPagesOfferNothingWithoutTheRallyLicence()
        {
            // Without bit 64 the tab opens no New Event dialog, a rally loaded from the library
            // fills neither page, and the rally can't be saved from the page.
            SetAppCode(0);
            // The timer closes any New Event dialog that opens and counts it; the test expects
            // none.
            int lDialogs = 0;
            Timer lCloser = new Timer { Interval = 50 };
            lCloser.Tick += (s, e) => { foreach (Form f in Application.OpenForms.OfType<NewEvent>().ToList()) { lDialogs++; f.Close(); } };
            lCloser.Start();
            RallyEventTabPage lTab = CreateRallyTab();
            mBottom.SelectedIndex = 1;
            new RallyResultsTabPage(mBottom, mBottom.TabPages[1], mTdl, new TrackLibrarian(), mResultsGrid, lnkCourse, lnkResults);
            // Called as the main window does when the tab is selected.
            lTab.TabPageSelected();
            mTdl.EventData = GateRally();
            Schedule(mTdl.EventData, "Alpha");
            mTdl.Add(EastTrack("Alpha", 6, Lat0, 60, 0));
            btSave.PerformClick();
            // Lets a pending timer tick run before the timer stops.
            Application.DoEvents();
            lCloser.Stop();
            Assert.Equal(0, lDialogs);
            Assert.Equal("", lbName.Text);
            Assert.False(btSave.Enabled);
            // Nothing was saved, so no event folder exists.
            Assert.False(Directory.Exists(TrackLibrarian.GetEventPath(mTdl.EventData)));
            Assert.Empty(mResultsGrid.Rows);
        }

        /// <summary>
        /// Gate scoring against the Settings values from the constructor, then the rules, the start
        /// gate and boats not in the schedule.
        /// </summary>
        [Fact]
        public void ScoringRules()
        {
            EventData lEvent = GateRally();
            Schedule(lEvent, "Alpha");
            // A point a second, nothing under the minimum, at most the maximum, the miss penalty.
            Assert.Equal(20, Score(lEvent, Lat0, 20).Score);
            // Early counts like late: 20 s early scores 20.
            Assert.Equal(20, Score(lEvent, Lat0, -20).Score);
            // 0.5 s is under the 1 s minimum, so it scores 0.
            Assert.Equal(0, Score(lEvent, Lat0, 0.5).Score);
            // 500 s late is capped at the 100 maximum.
            Assert.Equal(100, Score(lEvent, Lat0, 500).Score);
            // 0.003° north, about 333 m, passes outside the gate, so the gate is missed and costs
            // 200.
            RallyGateResult lMissed = Score(lEvent, Lat0 + 0.003, 0);
            Assert.True(lMissed.IsMissed);
            Assert.Equal(200, lMissed.Score);

            // The cross-track penalty: 20 m off the course line at 0.1 a meter.
            Assert.Equal(0, Score(lEvent, Lat0 + 20 / 111194.9, 0).Score);
            // 20 / 111194.9 degrees north is 20 m off the line, still inside the gate; at 0.1 a
            // metre it adds 2 points.
            Settings.RallyApplyXTDPenalty = true;
            RallyGateResult lOff = Score(lEvent, Lat0 + 20 / 111194.9, 0);
            Assert.Equal(20, lOff.XtdMeter, 0);
            Assert.Equal(2, lOff.Score);

            // Rules on the gate.
            GateMark lGate = (GateMark)lEvent.GetMark("G1a-G1b");
            // With NoXtd and TimeNotScored, being 20 m off and 30 s late costs nothing, but a miss
            // still costs 200.
            lGate.RallyRules = new[] { new RallyRule(RallyRule.RuleType.NoXtd), new RallyRule(RallyRule.RuleType.TimeNotScored) };
            Assert.Equal(0, Score(lEvent, Lat0 + 20 / 111194.9, 30).Score);
            Assert.Equal(200, Score(lEvent, Lat0 + 0.003, 0).Score);
            lGate.RallyRules = new[] { new RallyRule(RallyRule.RuleType.NotScored) };
            // NotScored gives 0 even for a miss.
            Assert.Equal(0, Score(lEvent, Lat0 + 0.003, 0).Score);

            // A gate at the start is the start gate, and missing it costs the start penalty.
            lEvent.InsertGate(lEvent.Start, 0, 100);
            // The start gate is scored first: missing it costs 300, and the course gate still has
            // NotScored, so it gives 0.
            Assert.Equal(new[] { 300, 0 }, lEvent.RallyResults.GetResult(EastTrack("Alpha", 6, Lat0 + 0.003, 60, 0)).GateResults.Select(g => g.Score).ToArray());
            // A track of a boat not in the schedule is scored at its trackee's speed.
            TrackData lOther = EastTrack("Other", 6, Lat0, 0, 0);
            // "Other" is not in the schedule and its trackee has no speed, so no gate is scored.
            Assert.Equal(0, lEvent.RallyResults.GetResult(lOther).GateResults.Count);
            lOther.Trackee.SpeedKmh = 6 * 1.852;
            // With a trackee speed of 6 kn the boat is on time and scores 0.
            Assert.Equal(0, lEvent.RallyResults.GetResult(lOther).GateResults[0].Score);
        }

        /// <summary>
        /// Crossing tests a segment between two fixes against the 100 m gate; lT is the fraction
        /// along the segment and lU the fraction along the gate.
        /// </summary>
        [Fact]
        public void GateCrossing()
        {
            GateMark lGate = (GateMark)GateRally().GetMark("G1a-G1b");
            double lT, lU;
            // A fix n metres north and e metres east of the gate's middle.
            Func<double, double, LogRecord> lAt = (n, e) => new LogRecord(Start, lGate.Lat + n / 111194.9, lGate.Lon + e / (111194.9 * Math.Cos(Lat0 * Math.PI / 180)), 0, 0);
            // Across the middle, either way.
            Assert.True(RallyResults.Crossing(lGate, lAt(0, -30), lAt(0, 10), out lT, out lU));
            // From 30 m west to 10 m east, the gate line is 30 of the 40 m, so lT is 0.75; the
            // middle of the gate gives lU 0.5.
            Assert.Equal(0.75, lT, 2);
            Assert.Equal(0.5, lU, 2);
            Assert.True(RallyResults.Crossing(lGate, lAt(40, 10), lAt(40, -10), out lT, out lU));
            // Crossing westward 40 m north of the middle gives lU 0.1, so lU is counted from the
            // gate's north end.
            Assert.Equal(0.1, lU, 2);
            // Short of the gate, and past its end.
            Assert.False(RallyResults.Crossing(lGate, lAt(0, -30), lAt(0, -5), out lT, out lU));
            // 60 m north is past the gate's end at 50 m.
            Assert.False(RallyResults.Crossing(lGate, lAt(60, -30), lAt(60, 10), out lT, out lU));
            // Along the gate line.
            Assert.False(RallyResults.Crossing(lGate, lAt(-60, 0), lAt(60, 0), out lT, out lU));
        }
    }
}
