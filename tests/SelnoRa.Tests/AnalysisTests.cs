using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using SelnoRa.Framework;
using SelnoRa.Model;
using SelnoRa.Model.Chart;
using SelnoRa.Reports;
using SelnoRa.View;
using Xunit;

namespace SelnoRa.Tests
{
    /// <summary>
    /// A made race: wind from the north, start line at (0,0), course "1 2" with mark 1 1000 m
    /// upwind and mark 2 at (500,500), finish back across the start line. Alpha sails 10 km/h
    /// throughout; Bravo 9 km/h upwind and 14 km/h after mark 1 (it passes Alpha on leg 2);
    /// Charlie 8 km/h. Upwind each boat tacks twice: port to (250,250), starboard to (-250,750),
    /// port to the mark; leg 2 is on port, leg 3 on starboard. A fix every 5 s.
    /// </summary>
    internal static class TestRace
    {
        public static readonly DateTime Start = new DateTime(2024, 6, 1, 10, 0, 0, DateTimeKind.Utc);
        const double Lat0 = 50.80;
        const double Lon0 = -1.30;
        static readonly double[] Path = { -100, -100, 0, 0, 250, 250, -250, 750, 0, 1000, 500, 500, 0, 0, -30, -30 };

        public static LatLon P(double aX, double aY)
        {
            return new LatLon(Lat0 + TtMath.ComputeLatOffset(aY), Lon0 + TtMath.ComputeLonOffset(Lat0, aX));
        }

        public static EventData Event(bool aWind)
        {
            EventData ev = new EventData(EventData.EventType.YachtRace, Start.ToLocalTime(), TimeSpan.FromHours(2), Lat0, Lon0);
            ev.NameContext = "Test Race";
            ev.SetCourse("1 2", null);
            Lay(ev.GetMark("1"), 0, 1000);
            Lay(ev.GetMark("2"), 500, 500);
            Lay(ev.StartBoat, 50, 0);
            Lay(ev.StartPin, -50, 0);
            Lay(ev.FinishBoat, 50, 0);
            Lay(ev.FinishPin, -50, 0);
            if (aWind)
            {
                ev.Wind.SetWind(Start, 0, 15);
            }
            return ev;
        }

        static void Lay(CourseMark aMark, double aX, double aY)
        {
            LatLon p = P(aX, aY);
            aMark.Lay(p.lat, p.lon);
        }

        /// <summary>Fixes every 5 s along Path at the speed of each segment (km/h), crossing (0,0) at Start.</summary>
        public static TrackData Boat(string aName, string aColor, double aUpwind, double aDownwind)
        {
            double[] speeds = { aUpwind, aUpwind, aUpwind, aUpwind, aDownwind, aDownwind, aDownwind };
            List<LogRecord> records = new List<LogRecord>();
            double first = Math.Sqrt(2 * 100 * 100) / (aUpwind / 3.6);
            DateTime t = Start - TimeSpan.FromSeconds(first);
            for (int s = 0; s + 1 < Path.Length / 2; s++)
            {
                LatLon a = P(Path[2 * s], Path[2 * s + 1]);
                LatLon b = P(Path[2 * s + 2], Path[2 * s + 3]);
                double length = TtMath.ComputeDistance(a.lat, a.lon, b.lat, b.lon);
                double bearing = TtMath.ComputeAngle(a.lat, a.lon, b.lat, b.lon);
                double seconds = length / (speeds[s] / 3.6);
                for (double d = 0; d < seconds; d += 5)
                {
                    double f = d / seconds;
                    records.Add(new LogRecord(t + TimeSpan.FromSeconds(d), a.lat + (b.lat - a.lat) * f, a.lon + (b.lon - a.lon) * f, speeds[s], bearing));
                }
                t += TimeSpan.FromSeconds(seconds);
            }
            TrackData td = new TrackData(TrackData.GpsSource.File, aName + ".gpx", records, TrackSplitMode.NoSplit);
            td.Trackee = new Trackee(aName, aName + " details", aColor);
            return td;
        }

        public static TrackDataList Race(bool aWind = true)
        {
            TrackDataList tdl = new TrackDataList();
            tdl.EventData = Event(aWind);
            tdl.Add(Boat("Alpha", "Red", 10, 10));
            tdl.Add(Boat("Bravo", "Blue", 9, 14));
            tdl.Add(Boat("Charlie", "Green", 8, 8));
            tdl.AnalyseFull();
            tdl.SelectFirst();
            return tdl;
        }
    }

    /// <summary>
    /// Replay, plot and analysis jobs and the analysis rules, on TestRace, through the views the main window joins.
    /// </summary>
    public class AnalysisTests : IDisposable
    {
        readonly Form mForm = new Form { Width = 900, Height = 700 };
        readonly TrackDataList mTdl = TestRace.Race();

        public void Dispose()
        {
            mForm.Dispose();
        }

        /// <summary>Shows the controls on the test form (tab pages and buttons need a shown window).</summary>
        T Show<T>(T aControl) where T : Control
        {
            mForm.Controls.Add(aControl);
            mForm.Show();
            Application.DoEvents();
            return aControl;
        }

        /// <summary>A shown tab control whose selected page is named aName, for a TabPageBase.</summary>
        TabControl Tabs(string aName, params Control[] aControls)
        {
            TabControl tabs = new TabControl { Dock = DockStyle.Fill };
            TabPage page = new TabPage(aName) { Name = aName };
            foreach (Control c in aControls)
            {
                page.Controls.Add(c);
            }
            tabs.TabPages.Add(page);
            return Show(tabs);
        }

        static DataGridView Grid(int aColumns)
        {
            DataGridView grid = new DataGridView { AllowUserToAddRows = false, Dock = DockStyle.Fill };
            for (int i = 0; i < aColumns; i++)
            {
                grid.Columns.Add("c" + i, "c" + i);
            }
            return grid;
        }

        static object Call(object aTarget, string aMethod, params object[] aArgs)
        {
            Type type = aTarget.GetType();
            System.Reflection.MethodInfo method = null;
            for (; method == null; type = type.BaseType)
            {
                method = type.GetMethod(aMethod, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public
                    | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.DeclaredOnly);
            }
            return method.Invoke(aTarget, aArgs);
        }

        static DateTime Now(Track aTrack)
        {
            return aTrack[aTrack.CurrentIndex].utc + aTrack.CurrentInterval;
        }

        /// <summary>Every boat is shown at the current boat's replay time (within one fix).</summary>
        void AssertTogether()
        {
            DateTime now = Now(mTdl.CurrentTrack);
            for (int i = 0; i < mTdl.Count; i++)
            {
                Track t = mTdl[i].CurrentTrack;
                if (now >= t.FirstRecord.utc && now <= t.LastRecord.utc)
                {
                    Assert.True(t[t.CurrentIndex].utc <= now && (t.CurrentIndex == t.LastIndex || t[t.CurrentIndex + 1].utc > now), mTdl[i].Trackee.Name);
                }
            }
        }

        Navigator Navigator(out Button[] aButtons, out Label aTime)
        {
            TrackPlotter plot = new TrackPlotter { Size = new Size(400, 300) };
            plot.Initialise(mTdl, null, null, new CustomSlider());
            aButtons = Enumerable.Range(0, 7).Select(i => new Button { Left = 40 * i, Width = 30 }).ToArray();
            aTime = new Label { Top = 40 };
            Panel panel = new Panel { Dock = DockStyle.Fill };
            panel.Controls.AddRange(aButtons);
            panel.Controls.Add(aTime);
            Show(panel);
            return new Navigator(mTdl, plot, new TrackLibrarian(), aButtons[0], aButtons[1], aButtons[2], aButtons[3], aButtons[4],
                aButtons[5], aButtons[6], new Label(), aTime);
        }

        [Fact]
        public void PlayPauseAndStepMoveEveryBoatAndTheTime()
        {
            Button[] b;
            Label time;
            Navigator nav = Navigator(out b, out time);
            Track alpha = mTdl.CurrentTrack;
            Assert.Equal("Alpha", mTdl.Current.Trackee.Name);
            string before = time.Text;
            Assert.StartsWith("-", before);

            b[0].PerformClick();                                   // play
            Assert.True(nav.Playing);
            DateTime start = Now(alpha);
            for (int i = 0; i < 4; i++)
            {
                Call(nav, "OnTick", EventArgs.Empty);
            }
            Assert.Equal(TimeSpan.FromMilliseconds(4 * nav.Interval * nav.Speed), Now(alpha) - start);
            AssertTogether();
            Assert.NotEqual(before, time.Text);
            b[0].PerformClick();                                   // pause
            Assert.False(nav.Playing);

            alpha.Navigate(alpha.Legs[0] + 1);                     // just after the start: leg 1, tack 1
            int index = alpha.CurrentIndex;
            b[2].PerformClick();                                   // next point
            Assert.Equal(index + 1, alpha.CurrentIndex);
            b[1].PerformClick();                                   // previous point
            Assert.Equal(index, alpha.CurrentIndex);
            b[4].PerformClick();                                   // next tack: the first fix of tack 2
            Assert.Equal(2, alpha.CurrentTack);
            Assert.Equal(1, alpha.CurrentLeg);
            b[4].PerformClick();
            Assert.Equal(3, alpha.CurrentTack);
            b[3].PerformClick();                                   // previous tack: back to the beginning of tack 2
            Assert.Equal(2, alpha.CurrentTack);
            b[6].PerformClick();                                   // next leg
            Assert.Equal(2, alpha.CurrentLeg);
            Assert.Equal(alpha.Legs[1] + 1, alpha.CurrentIndex);
            AssertTogether();
            Assert.Equal("8:34", time.Text);   // leg 1 took 8:29, one fix later
            b[5].PerformClick();                                   // previous leg: at the beginning of leg 2, so leg 1
            Assert.Equal(alpha.Legs[0] + 1, alpha.CurrentIndex);
            AssertTogether();
            b[5].PerformClick();                                   // then the pre-start
            Assert.Equal(alpha.FirstIndex, alpha.CurrentIndex);

            // With Bravo current and finished, the replay goes on for the others to the end.
            mTdl.CurrentIndex = 1;
            Track bravo = mTdl.CurrentTrack;
            bravo.Navigate(bravo.LastIndex);
            DateTime at = Now(alpha);
            Assert.True(mTdl.NextInterval(TimeSpan.FromSeconds(30)));
            Assert.Equal(at + TimeSpan.FromSeconds(30), Now(alpha));
            int ticks = 0;
            while (mTdl.NextInterval(TimeSpan.FromSeconds(30)))
            {
                ticks++;
            }
            Assert.Equal(11, ticks);                               // Charlie's last fix is 348 s after Bravo's: 12 steps
            Assert.Equal(mTdl[2].CurrentTrack.LastIndex, mTdl[2].CurrentTrack.CurrentIndex);
        }

        [Fact]
        public void ThrottleTimelineDragAndSync()
        {
            Button[] b;
            Label time;
            Navigator nav = Navigator(out b, out time);
            TimeLine line = new TimeLine { Width = 530, Height = 30 };
            Throttle throttle = new Throttle { Width = 100, Height = 30, Left = 600 };
            mForm.Controls.Add(line);
            mForm.Controls.Add(throttle);
            line.BringToFront();
            throttle.BringToFront();
            line.Initialise(mTdl, nav);
            throttle.Initialise(mTdl, nav);
            Track alpha = mTdl.CurrentTrack;

            // Dragging on the timeline moves the current boat along its track, and the others with it.
            Call(line, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 150, 10, 0));
            int first = alpha.CurrentIndex;
            Assert.InRange(first, alpha.FirstIndex + 1, alpha.LastIndex - 1);
            AssertTogether();
            Call(line, "OnMouseMove", new MouseEventArgs(MouseButtons.Left, 1, 300, 10, 0));
            Call(line, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, 300, 10, 0));
            Assert.True(alpha.CurrentIndex > first);
            AssertTogether();

            // Holding the throttle left of its centre plays backwards until released.
            DateTime before = Now(alpha);
            Call(throttle, "OnMouseEnter", EventArgs.Empty);
            Call(throttle, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 10, 10, 0));
            Assert.True(nav.Speed < 0);
            Call(nav, "OnTick", EventArgs.Empty);
            Assert.Equal(TimeSpan.FromMilliseconds(nav.Interval * -nav.Speed), before - Now(alpha));
            Call(throttle, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, 10, 10, 0));
            Assert.False(nav.Enabled);
            AssertTogether();

            // Sync: every boat is shown the same time after it began the current boat's leg.
            alpha.Navigate(alpha.Legs[1] + 20);
            mTdl.SynchroniseTracks = true;
            Assert.Equal(2, mTdl.SyncLeg);
            b[2].PerformClick();
            TimeSpan sinceMark = Now(alpha) - alpha[alpha.Legs[1]].utc;
            for (int i = 1; i < 3; i++)
            {
                Track t = mTdl[i].CurrentTrack;
                Assert.InRange((Now(t) - t[t.Legs[1]].utc - sinceMark).TotalSeconds, -5, 0);
            }
            mTdl.SynchroniseTracks = false;
            AssertTogether();
        }

        TrackPlotter Plot()
        {
            TrackPlotter plot = Show(new TrackPlotter { Size = new Size(400, 300) });
            plot.Initialise(mTdl, null, null, new CustomSlider());
            mTdl.LandMarks = new SavedLandMarks(new SaveData(System.IO.Path.Combine(System.IO.Path.GetTempPath(), "analysis-" + Guid.NewGuid() + ".xml")));
            mTdl.AnalyseFull();                                    // as the main window does after Initialise: the plot fits the race
            return plot;
        }

        static Bitmap Paint(Control aControl)
        {
            Bitmap bitmap = new Bitmap(aControl.Width, aControl.Height);
            aControl.DrawToBitmap(bitmap, new Rectangle(0, 0, aControl.Width, aControl.Height));
            return bitmap;
        }

        /// <summary>Number of pixels that differ between two paintings of the same size.</summary>
        static int Diff(Bitmap aLeft, Bitmap aRight)
        {
            int n = 0;
            for (int x = 0; x < aLeft.Width; x++)
            {
                for (int y = 0; y < aLeft.Height; y++)
                {
                    n += aLeft.GetPixel(x, y) != aRight.GetPixel(x, y) ? 1 : 0;
                }
            }
            return n;
        }

        [Fact]
        public void TrackCameraFollowsTheCurrentBoat()
        {
            TrackPlotter plot = Plot();
            for (int i = 0; i < 5; i++)
            {
                plot.ZoomIn();
            }
            Track alpha = mTdl.CurrentTrack;
            alpha.Navigate(alpha.Legs[1] + 25);                    // mid leg 2, no mark in view
            Func<double> off = () =>
            {
                LatLon c = plot.GetCenterLatLon();
                return TtMath.ComputeDistance(c.lat, c.lon, alpha.CurrentLat, alpha.CurrentLon);
            };
            double before = off();
            plot.AutoPlayMode = TrackPlotter.PlayMode.Track;
            for (int i = 0; i < 8; i++)
            {
                Paint(plot).Dispose();
            }
            Assert.True(before > 200, before.ToString());
            Assert.True(off() < 10, off().ToString());
            mTdl.NextPoint();
            for (int i = 0; i < 8; i++)
            {
                Paint(plot).Dispose();
            }
            Assert.True(off() < 10, off().ToString());
        }

        [Fact]
        public void ZoomTailAndTextChangeThePlot()
        {
            TrackPlotter plot = Plot();
            Track alpha = mTdl.CurrentTrack;
            alpha.Navigate(alpha.Legs[2]);
            mTdl.PlayerSettings.PlotText = PlayerSettings.ePlotText.Name;
            mTdl.PlayerSettings.PlotMode = PlayerSettings.ePlotMode.IndexOnly;
            Bitmap boats = Paint(plot);
            mTdl.PlayerSettings.PlotMode = PlayerSettings.ePlotMode.All;
            Bitmap paths = Paint(plot);
            Assert.True(Diff(boats, paths) > 500);                 // the tail "Full Path" draws the whole tracks
            mTdl.PlayerSettings.PlotText = PlayerSettings.ePlotText.Speed;
            Bitmap speeds = Paint(plot);
            Assert.InRange(Diff(paths, speeds), 20, 5000);         // only the labels change
            plot.ZoomIn();
            Assert.True(Diff(speeds, Paint(plot)) > 500);

            // Wind history: a reading picked from the list and retyped is not changed until applied.
            mTdl.EventData.Wind.SetWind(TestRace.Start.AddMinutes(10), 45, 20);
            Call(plot, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 370, 80, 0));
            plot.Controls.OfType<ListBox>().Single().SelectedIndex = 1;
            TextBox bearing = plot.Controls.OfType<TextBox>().Single();
            Assert.Equal("45", bearing.Text);
            bearing.Text = "90";
            Assert.Equal(45, mTdl.EventData.Wind.ListWindEntries()[1].Bearing);
        }

        static string[] Row(DataGridView aGrid, int aRow)
        {
            return aGrid.Rows[aRow].Cells.Cast<DataGridViewCell>().Select(c => Convert.ToString(c.Value)).ToArray();
        }

        [Fact]
        public void StatsStripShowsTheCurrentBoat()
        {
            DataGridView grid = Show(Grid(1));
            new NavStats(mTdl, grid);
            Track alpha = mTdl.CurrentTrack;
            alpha.Navigate(alpha.Legs[1]);                         // Alpha at mark 1
            // By hand: leg 1 is 250,250 then -250,750 then 0,1000 = 1414.2 m at 10 km/h = 509.1 s,
            // its third tack 353.55 m = 127.27 s; at the mark Alpha heads 135 for mark 2 (deviation
            // 0); VMG wind 5.40 kn x cos 45 = 3.82.
            string[] row = Row(grid, 0);
            Assert.Equal(new[] { "Leg 1, Tack 3", "353.5" }, row.Take(2));
            Assert.StartsWith("00:02:07.2", row[2]);
            Assert.Equal("1414.1", row[3]);
            Assert.StartsWith("00:08:29.09", row[4]);
            Assert.Equal(new[] { "0", "135", "3.82", "5.40", "5.40" }, row.Skip(5).Take(5));

            mTdl.StartCompare();                                   // row 0: the best placed other boat
            Assert.True(mTdl.IsCompare);
            Assert.Equal("Bravo Leg 1, Tack 3", Row(grid, 0)[0]);
            Assert.Equal("Alpha Leg 1, Tack 3", Row(grid, 1)[0]);
            Assert.Equal(new[] { "0", "45", "3.44", "4.86", "4.86" }, Row(grid, 0).Skip(5).Take(5));
            mTdl.EndCompare();
            Assert.Equal(1, grid.RowCount);

            mTdl.EventData.ChangeEventType(EventData.EventType.Sailing);   // a tacking duel: the sailing columns
            mTdl.AnalyseFull();
            Assert.Equal(11, grid.ColumnCount);
            Assert.Equal("Leg 1, Tack 3", Row(grid, 0)[0]);
        }

        [Fact]
        public void SelectGridSortsByPlaceAndPicksTheClickedBoat()
        {
            SelectGrid grid = new SelectGrid { Dock = DockStyle.Fill, AllowUserToAddRows = false, SelectionMode = DataGridViewSelectionMode.CellSelect, MultiSelect = false };
            grid.Columns.Add(new DataGridViewCheckBoxColumn());
            grid.Columns.Add(new DataGridViewImageColumn());
            for (int i = 2; i < 10; i++)
            {
                grid.Columns.Add("c" + i, "c" + i);
            }
            CheckBox all = new CheckBox(), board = new CheckBox(), compare = new CheckBox();
            TabControl tabs = Tabs("SelectTab", grid, all, board, compare);
            Track alpha = mTdl.CurrentTrack;
            alpha.Navigate(alpha.Legs[3]);                         // Alpha finishing
            SelectTabPage page = new SelectTabPage(tabs, tabs.TabPages[0], mTdl, all, board, compare, grid);
            Assert.Equal(new[] { "Alpha", "Bravo", "Charlie" }, grid.Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells[2].Value));
            Assert.Equal(0, grid.SelectedRow);

            board.Checked = true;                                  // Sort Place: Bravo finished first, Charlie still racing
            Assert.Equal(new[] { "Bravo", "Alpha", "Charlie" }, grid.Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells[2].Value));
            Assert.Equal(new[] { "1", "2", "3" }, grid.Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells[4].Value));
            // Charlie has sailed 1018 s at 8 km/h = 2263 m of the 2828 m course: 566 m to go, counted
            // from its last fix (up to 5 s = 11 m earlier).
            Assert.InRange((double)grid.Rows[2].Cells[7].Value, 566, 577);
            Assert.Equal(grid.Rows[2].Cells[7].Value, grid.Rows[2].Cells[8].Value);
            Assert.Equal(0, grid.SelectedRow);                     // still Alpha, now in the second row

            grid.CurrentCell = grid.Rows[2].Cells[2];              // a click on Charlie's row
            Assert.Equal("Charlie", mTdl.Current.Trackee.Name);
            grid.CurrentCell = grid.Rows[0].Cells[3];
            Assert.Equal("Bravo", mTdl.Current.Trackee.Name);

            compare.Checked = true;
            Assert.True(mTdl.IsCompare);
            Assert.Equal("Alpha", mTdl.GetCompareTrackData().Trackee.Name);   // the best placed other boat
            Call(page, "Grid_CellClick", grid, new DataGridViewCellEventArgs(0, 1));   // untick Alpha
            Assert.False(mTdl.IsActive(0));
            Assert.Equal(CheckState.Indeterminate, all.CheckState);
            Assert.Equal("Charlie", mTdl.GetCompareTrackData().Trackee.Name);
            // The page's timer outlives this test's form, whose disposal empties the grid: stop it,
            // or a later test's message pump ticks it.
            ((Timer)typeof(SelectTabPage).GetField("mTimer", System.Reflection.BindingFlags.NonPublic
                | System.Reflection.BindingFlags.Instance).GetValue(page)).Stop();
        }

        [Fact]
        public void TacksTabListsTheTacksOfTheLeg()
        {
            ComboBox boats = new ComboBox();
            DataGridView grid = Grid(10);
            grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            TabControl tabs = Tabs("TackTab", boats, grid);
            Track alpha = mTdl.CurrentTrack;
            alpha.Navigate(alpha.Legs[0] + 40);                    // leg 1, second tack (starboard)
            TackTabPage page = new TackTabPage(tabs, tabs.TabPages[0], mTdl, boats, grid);
            page.Populate();
            Assert.Equal(new object[] { "Alpha", "Bravo", "Charlie" }, boats.Items.Cast<object>());
            Assert.Equal("Leg 1", grid.Columns[0].HeaderText);
            // By hand: 353.6 m, 707.1 m, 353.6 m at 10 km/h; upwind at 45 degrees off the wind:
            // VMG wind 5.40 kn x cos 45 = 3.82 kn.
            Assert.Equal(new[] { "01 Port", "02 Stbd", "03 Port" }, grid.Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells[0].Value));
            Assert.Equal(new[] { "354", "707", "354" }, grid.Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells[1].Value));
            Assert.Equal(new[] { "3.82", "3.82", "3.82" }, grid.Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells[5].Value));
            Assert.True(grid.Rows[1].Selected);

            grid.ClearSelection();
            grid.Rows[2].Selected = true;                          // jump to tack 3
            Assert.Equal(3, alpha.CurrentTack);
            Assert.Equal(alpha.TackBounds[2] + 1, alpha.CurrentIndex);

            boats.SelectedIndex = 1;                               // Bravo's tacks
            Assert.Equal("Bravo", mTdl.Current.Trackee.Name);
            Assert.Equal(3, grid.RowCount);
        }

        static string[][] Rows(DataGridView aGrid)
        {
            return Enumerable.Range(0, aGrid.RowCount).Select(r => Row(aGrid, r)).ToArray();
        }

        [Fact]
        public void LegsTabShowsTheLegsSailedSoFar()
        {
            DataGridView grid = Grid(11);
            CheckBox current = new CheckBox();
            TabControl tabs = Tabs("LegsTab", grid, current);
            LegsTabPage page = new LegsTabPage(tabs, tabs.TabPages[0], mTdl, grid, current);
            Track alpha = mTdl.CurrentTrack;
            alpha.Navigate(alpha.Legs[2] + 10);                    // Alpha on leg 3; Bravo finished; Charlie on leg 2
            string[][] rows = Rows(grid);
            Assert.Equal(new[] { "01 Alpha", "02 Alpha", "03 Alpha", "01 Bravo", "02 Bravo", "03 Bravo", "01 Charlie", "02 Charlie" },
                rows.Select(r => r[0] + " " + r[1]));
            // By hand, Alpha at 10 km/h: leg 1 1414 m in 8:29, leg 2 707 m in 4:14.6, leg 3 ten fixes
            // = 50 s = 139 m so far; no deviation on the reach, VMG = speed = 5.40 kn.
            Assert.Equal(new[] { "1414", "8:29", "8:29" }, rows[0].Skip(2).Take(3));
            Assert.Equal(new[] { "707", "4:14", "4:14", "0", "0", "5.40", "5.40", "5.40", "5.40" }, rows[1].Skip(2));
            Assert.Equal(new[] { "139", "0:50" }, rows[2].Skip(2).Take(2));
            // Bravo's leg 2 at 14 km/h: 707 m in 3:01.8.
            Assert.Equal(new[] { "707", "3:01" }, rows[4].Skip(2).Take(2));
            // Leg 1 on port: tack 1 points 45 to 63 degrees off the mark, tack 3 straight at it, for
            // as long each: about 27; VMG: 1000 m nearer the mark in 509 s = 3.82 kn (3.85 fix by fix).
            Assert.Equal(new[] { "27", "49", "3.85" }, rows[0].Skip(5).Take(3));

            current.Checked = true;                                // only Alpha's current leg, for every boat
            Assert.Equal(new[] { "03 Alpha", "03 Bravo" }, Rows(grid).Select(r => r[0] + " " + r[1]));
        }

        [Fact]
        public void ChartsPlotEachBoatAgainstTime()
        {
            ComboBox chart1 = new ComboBox(), chart2 = new ComboBox();
            ChartAxisPanel axis = new ChartAxisPanel { Dock = DockStyle.Left, Width = 24 };
            ChartPanel panel = new ChartPanel { Dock = DockStyle.Fill };
            TabControl tabs = Tabs("ChartTab", panel, axis, chart1, chart2);
            new ChartTabPage(tabs, tabs.TabPages[0], mTdl, chart1, chart2, axis, panel);
            Assert.Equal(new[] { "None", "Behind Current Boat", "Distance to Leader" }, chart1.Items.Cast<object>().Select(o => o.ToString()));
            Assert.Equal(new[] { "None", "Speed", "Distance to Leader" }, chart2.Items.Cast<object>().Select(o => o.ToString()));
            Assert.Equal("Behind Current Boat", chart1.SelectedItem.ToString());
            Assert.Equal("Speed", chart2.SelectedItem.ToString());

            Bitmap bitmap = Paint(panel);
            Assert.True(Diff(bitmap, new Bitmap(bitmap.Width, bitmap.Height)) > 500);
            // Speeds in tenths of a knot: Bravo's 14 km/h = 7.56 kn is the highest; the dotted
            // line is Alpha's mean speed, 5.40 kn.
            Chart speed = (Chart)Call(panel, "get_Chart2");
            Assert.Equal(76, speed.Values[1].Max());
            Assert.Equal(new[] { 54 }, speed.ReferenceLines);

            chart2.SelectedIndex = 2;                              // Distance to Leader
            Chart leader = (Chart)Call(panel, "get_Chart2");
            // When Alpha rounds mark 1 (509 s), Bravo is 56.6 s of 9 km/h = 141 m behind on leg 1.
            DateTime atMark = TestRace.Start + TimeSpan.FromSeconds(509.1);
            int sample = leader.PlotDataList[0].mRecords.FindIndex(r => r.utc >= atMark);
            Assert.Equal(0, leader.Values[0][sample]);
            Assert.InRange(leader.Values[1][sample], 131, 151);
            Chart behind = (Chart)Call(panel, "get_Chart1");       // Behind Current Boat: Alpha is the line at 0
            Assert.All(behind.Values[0], v => Assert.Equal(0, v));
            Assert.InRange(behind.Values[1][sample], 131, 151);
        }

        [Fact]
        public void ReportsTabWritesAndOpensTheResults()
        {
            // With no program for .html files on this machine the tab says where the report is;
            // the box is closed here as the user would.
            List<string> boxes = new List<string>();
            Timer closer = new Timer { Interval = 200 };
            closer.Tick += delegate
            {
                foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Text == "Create Report").ToArray())
                {
                    boxes.Add(form.Text);
                    form.Close();
                }
            };
            closer.Start();
            ListBox list = new ListBox();
            ComboBox type = new ComboBox();
            type.Items.AddRange(new object[] { "HTML Report", "XML Report", "CSV Report" });
            Button create = new Button();
            TabControl tabs = Tabs("ReportTab", list, type, create);
            new ReportsTabPage(tabs, tabs.TabPages[0], mTdl, list, type, create);
            Assert.Equal(new object[] { "Race Results", "Legs" }, list.Items.Cast<object>());
            Directory.CreateDirectory(ReportWriter.ReportFolder);
            Func<FileInfo[]> reports = () => new DirectoryInfo(ReportWriter.ReportFolder).GetFiles("Test Race *");
            Func<string> newest = () => reports().OrderBy(f => f.LastWriteTimeUtc).Last().FullName;
            int before = reports().Length;
            create.PerformClick();                                 // nothing selected: only the box
            Assert.Equal(before, reports().Length);

            // Charlie's class starts 2 s after the gun, between two of its fixes: its elapsed time
            // runs from its own start, not from its next fix.
            mTdl[2].Trackee.StartOffsetSeconds = 2;
            mTdl.AnalyseFull();
            list.SelectedIndex = 0;
            create.PerformClick();
            string text = File.ReadAllText(newest());
            Assert.Contains("<h1>Test Race Results</h1>", text);
            // By hand: Bravo 1414 m at 9 km/h + 1414 m at 14 km/h = 565.7 + 363.7 s = 15:29; Alpha
            // 2828 m at 10 km/h = 16:58; Charlie at 8 km/h = 21:12.
            int bravo = text.IndexOf("<td>1</td><td>Bravo</td><td>Bravo details</td><td>15:29</td><td>15:29</td><td>2828</td>");
            int alpha = text.IndexOf("<td>2</td><td>Alpha</td><td>Alpha details</td><td>16:58</td>");
            int charlie = text.IndexOf("<td>3</td><td>Charlie</td><td>Charlie details</td><td>21:10</td>");
            Assert.True(bravo > 0 && alpha > bravo && charlie > alpha, text);
            Assert.Contains("<td>8:29</td><td>4:14</td><td>4:14</td>", text);   // Alpha's legs
            type.SelectedIndex = 1;
            create.PerformClick();
            Assert.Equal("Bravo", System.Xml.Linq.XDocument.Load(newest()).Root.Element("row").Elements("cell").ElementAt(1).Value);

            list.SelectedIndex = 1;
            type.SelectedIndex = 2;
            create.PerformClick();
            string[] csv = File.ReadAllLines(newest());
            Assert.Equal("Boat,Leg,Distance (m),Time,Adj Time,Port Deviation,Starboard Deviation,VMG (Knots),Speed (Knots),Min (Knots),Max (Knots)", csv[0]);
            Assert.Equal("Alpha,2,707,4:14,4:14,0,0,5.40,5.40,5.40,5.40", csv[2]);
            Assert.Equal(10, csv.Length);
            closer.Stop();
            Assert.Equal(4, boxes.Count);
        }

        [Fact]
        public void Rules_TackLegBoundaryPlaceChangeAndVmgAgainstTheWind()
        {
            Track alpha = mTdl.CurrentTrack;
            // A leg ends at the fix at its mark; a tack at the fix where the course turns.
            Assert.Equal(4, alpha.Legs.Count);                     // start, mark 1, mark 2, finish
            LatLon mark1 = TestRace.P(0, 1000);
            Assert.True(TtMath.ComputeDistance(alpha[alpha.Legs[1]].lat, alpha[alpha.Legs[1]].lon, mark1.lat, mark1.lon) < 0.5);
            LatLon turn = TestRace.P(250, 250);
            int tack = alpha.TackBounds[1];
            Assert.True(TtMath.ComputeDistance(alpha[tack].lat, alpha[tack].lon, turn.lat, turn.lon) < 0.5);
            // Wind from 0: heading 45 has it over the port bow, 315 over starboard, and the run to
            // the finish (225) over the starboard quarter. The gybe at mark 2 is the leg boundary.
            Func<int, LogTotals> at = i => alpha[i].GetTotals(LogRecord.Total.TACK);
            Assert.Equal(LogTotals.Tack.Port, at(tack).SailingTack);
            Assert.Equal(LogTotals.Aspect.Upwind, at(tack).SailingAspect);
            Assert.Equal(LogTotals.Tack.Starboard, at(tack + 2).SailingTack);
            Assert.Equal(LogTotals.Tack.Starboard, at(alpha.Legs[2] + 2).SailingTack);
            Assert.Equal(LogTotals.Aspect.Downwind, at(alpha.Legs[2] + 2).SailingAspect);
            Assert.Equal(new[] { alpha.Legs[0], tack, alpha.TackBounds[2], alpha.Legs[1], alpha.Legs[2], alpha.Legs[3] }, alpha.TackBounds);
            Assert.Same(alpha[5].GetTotals(LogRecord.Total.Tack), alpha[5].GetTotals(LogRecord.Total.TACK));
            Assert.Same(alpha[5].GetTotals(LogRecord.Total.CourseDistanceTotal), alpha[5].GetTotals(LogRecord.Total.COURSE));
            // VMG against the wind: 10 km/h at 45 degrees off it makes 7.07 km/h upwind.
            LogTotals tack2 = at(alpha.TackBounds[2]);
            Assert.Equal(7.07, Math.Abs(TtMath.Vmg(tack2.SpeedKmh, TtMath.Veer(tack2.Bearing, mTdl.CurrentWind.Bearing))), 2);
            Assert.True(tack2.IsComplete);

            // A place change: Bravo trails Alpha at mark 1 and leads once Alpha finishes.
            alpha.Navigate(alpha.Legs[1]);
            Assert.Equal(new[] { 0, 1, 2 }, mTdl.Placings.Rankings.Select(r => r.Index));
            alpha.Navigate(alpha.Legs[3]);
            Assert.Equal(new[] { 1, 0, 2 }, mTdl.Placings.Rankings.Select(r => r.Index));
            Assert.Equal(929, (int)mTdl.Placings.Rankings[0].Score);

            // Without wind the side is taken from the bearing to the next mark; a wiggle shorter
            // than 10 s is no tack; a boat that misses mark 2 has no further legs and is placed last.
            TrackDataList calm = TestRace.Race(false);
            Track calmAlpha = calm[0].CurrentTrack;
            calmAlpha[alpha.Legs[0] + 10].Bearing = 315;
            TrackData delta = TestRace.Boat("Delta", "Black", 12, 12);
            delta.Records.RemoveAll(r => TtMath.ComputeDistance(r.lat, r.lon, TestRace.P(500, 500).lat, TestRace.P(500, 500).lon) < 150);
            delta.CurrentTrack.LastIndex = delta.Records.Count - 1;
            calm.Add(delta);
            calm.AnalyseFull();
            Assert.Equal(alpha.TackBounds, calmAlpha.TackBounds);
            Assert.Equal(LogTotals.Tack.Port, calmAlpha[alpha.Legs[0] + 5].GetTotals(LogRecord.Total.TACK).SailingTack);
            Assert.Equal(LogTotals.Aspect.Off, calmAlpha[alpha.Legs[0] + 5].GetTotals(LogRecord.Total.TACK).SailingAspect);
            Assert.Equal(2, delta.CurrentTrack.Legs.Count);
            delta.CurrentTrack.Navigate(delta.CurrentTrack.LastIndex);
            Assert.Equal(3, calm.Placings.Rankings.Last().Index);
        }

        [Fact]
        public void EmptyListStartsTheViews()
        {
            TrackDataList empty = new TrackDataList();
            Assert.Equal(EventData.EventType.Other, empty.EventType);
            DataGridView grid = Show(Grid(1));
            new NavStats(empty, grid);                             // the yacht race columns, no row
            Assert.Equal("Knots", grid.Columns[9].HeaderText);
            Assert.Equal(0, grid.RowCount);
            Assert.Equal(-1, WindData.EmptyWindEntry.Bearing);
            Assert.Equal(-1, empty.CurrentWind.Bearing);
            Assert.False(empty.NextInterval(TimeSpan.FromSeconds(1)));
            Assert.Equal(TrackDataList.LiveStatus.Waiting, TrackDataList.LiveStatus.NotStarted);
            Assert.Equal(TrackDataList.LiveStatus.Replay, empty.Status);

            mTdl.Clear(0, "");
            Assert.Equal(0, mTdl.Count);
            Assert.Null(mTdl.EventData);
            Assert.Null(mTdl.CurrentTrack);
            Assert.Equal(0, mTdl.Placings.Count);
        }
    }
}
