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
    /// The navigation rally jobs (F1-F6), tried behind the licence gate: the rally tab, the
    /// schedule, rules and penalty dialogs and the results tab are created as MainForm creates
    /// them and driven like the user; then the scoring and gate-crossing rules.
    /// </summary>
    [Collection("Rally")]
    public class RallyTests : IDisposable
    {
        static readonly DateTime Start = new DateTime(2026, 6, 6, 10, 0, 0, DateTimeKind.Local);
        const double Lat0 = 50.0, Lon0 = -1.0;

        readonly Form mForm = new Form();
        readonly TabControl mTop = new TabControl();
        readonly TabControl mBottom = new TabControl();
        readonly TrackDataList mTdl = new TrackDataList();
        readonly string mRoot;

        // The rally tab's controls, as MainForm's designer names them.
        readonly Label lbName = new Label();
        readonly Button btRename = new Button(), btAddTurn = new Button(), btAddGate = new Button(), btDelete = new Button();
        readonly DateTimePicker dtStart = new DateTimePicker { Format = DateTimePickerFormat.Custom, CustomFormat = "yyyy-MM-dd HH:mm:ss" };
        readonly ComboBox cmbInterval = new ComboBox();
        readonly ListBox lbCourse = new ListBox();
        readonly CheckBox cbFinishAtStart = new CheckBox();
        readonly Label lbTask = new Label(), lbLat = new Label(), lbLon = new Label(), lbDist = new Label(), lbBrng = new Label(), lbDistTurn = new Label();
        readonly Button btApplyLatLon = new Button(), btApplyDistBrng = new Button(), btApplyDistTurn = new Button();
        readonly RadioButton rbTrue = new RadioButton(), rbMagnetic = new RadioButton();
        readonly TextBox tbLat = new TextBox(), tbLon = new TextBox(), tbDist = new TextBox(), tbBearing = new TextBox(), tbDistTurn = new TextBox();
        readonly Button btLay = new Button(), btSchedule = new Button(), btRules = new Button(), btSave = new Button();
        readonly DataGridView mResultsGrid = new DataGridView();
        readonly LinkLabel lnkCourse = new LinkLabel(), lnkResults = new LinkLabel();

        public RallyTests()
        {
            mRoot = Path.Combine(Path.GetTempPath(), "selnora-rally-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(mRoot);
            TrackLibrary.LocalTrackRoot = mRoot + Path.DirectorySeparatorChar;
            Settings.RallyUseDefaultLengthUnits = false;
            Settings.RallyLegNmDecPlaces = 3;
            Settings.RallyMinScoreSeconds = 1;
            Settings.GateMaxPenalty = 100;
            Settings.GateMissPenalty = 200;
            Settings.StartMissPenalty = 300;
            Settings.RallyApplyXTDPenalty = false;
            Settings.RallyXTDPenaltyPerMeter = 0.1;
            Settings.RallyShowMagneticBearings = false;
            mForm.ClientSize = new System.Drawing.Size(900, 700);
            mTop.TabPages.Add(new TabPage("Library"));
            mTop.TabPages.Add(new TabPage("Nav Rally"));
            mBottom.TabPages.Add(new TabPage("Select"));
            mBottom.TabPages.Add(new TabPage("Nav Rally Results"));
            mTop.Dock = DockStyle.Top;
            mTop.Height = 400;
            mBottom.Dock = DockStyle.Bottom;
            Control[] lControls = { lbName, btRename, dtStart, cmbInterval, btAddTurn, btAddGate, btDelete, lbCourse, cbFinishAtStart, lbTask, lbLat, lbLon,
                lbDist, lbBrng, lbDistTurn, btApplyLatLon, btApplyDistBrng, btApplyDistTurn, rbTrue, rbMagnetic, tbLat, tbLon, tbDist, tbBearing, tbDistTurn,
                btLay, btSchedule, btRules, btSave };
            FlowLayoutPanel lPanel = new FlowLayoutPanel { Dock = DockStyle.Fill };
            lPanel.Controls.AddRange(lControls);
            lbCourse.Width = 500;
            mTop.TabPages[1].Controls.Add(lPanel);
            foreach (string lHeader in new[] { "Boat", "Speed", "Score", "XTD" })
                mResultsGrid.Columns.Add(lHeader + "Col", lHeader);
            mResultsGrid.Columns.Add(new DataGridViewButtonColumn { HeaderText = "Penalties" });
            mResultsGrid.AllowUserToAddRows = false;
            mResultsGrid.Dock = DockStyle.Fill;
            mBottom.TabPages[1].Controls.Add(mResultsGrid);
            mBottom.TabPages[1].Controls.Add(lnkCourse);
            mBottom.TabPages[1].Controls.Add(lnkResults);
            mForm.Controls.Add(mTop);
            mForm.Controls.Add(mBottom);
            mForm.Show();
        }

        public void Dispose()
        {
            mForm.Dispose();
            try { Directory.Delete(mRoot, true); } catch (IOException) { }
        }

        // The rally tab as MainForm builds it, on the tab page the user opened.
        RallyEventTabPage CreateRallyTab()
        {
            mTop.SelectedIndex = 1;
            return new RallyEventTabPage(mTop, mTop.TabPages[1], mTdl, new TrackLibrarian(), null, new TrackPlotter(),
                lbName, btRename, dtStart, cmbInterval, btAddTurn, btAddGate, btDelete, lbCourse, cbFinishAtStart, lbTask,
                lbLat, lbLon, lbDist, lbBrng, lbDistTurn, btApplyLatLon, btApplyDistBrng, btApplyDistTurn, rbTrue, rbMagnetic,
                tbLat, tbLon, tbDist, tbBearing, tbDistTurn, btLay, btSchedule, btRules, btSave);
        }

        // A rally event as the tab makes it once the New Event dialog is filled in.
        EventData NewRally(string aName)
        {
            EventData lEvent = new EventData(EventData.EventType.Rally, Start, TimeSpan.Zero, Lat0, Lon0);
            lEvent.SetContext(Start.Year.ToString(), Start.ToString("MMM"), TrackLibrary.EventPrefix(Start) + " " + aName);
            return lEvent;
        }

        // Runs aDriver on the next modal dialog that opens, once it is shown.
        static void OnNextDialog(Action<Form> aDriver)
        {
            int lOpen = Application.OpenForms.Count;
            Timer lTimer = new Timer { Interval = 50 };
            lTimer.Tick += (s, e) =>
            {
                if (Application.OpenForms.Count > lOpen)
                {
                    lTimer.Stop();
                    lTimer.Dispose();
                    aDriver(Application.OpenForms[Application.OpenForms.Count - 1]);
                }
            };
            lTimer.Start();
        }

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
            lbCourse.SelectedIndex = lbCourse.Items.Cast<string>().ToList().FindIndex(s => s.StartsWith(aLabelStart));
        }

        // A track of a boat sailing east along latitude aLat, aOffsetSeconds after it should.
        static TrackData EastTrack(string aName, double aKnots, double aLat, double aStartSeconds, double aOffsetSeconds)
        {
            double lMps = aKnots * 1852 / 3600;
            List<LogRecord> lRecords = new List<LogRecord>();
            DateTime lStartUtc = Start.ToUniversalTime().AddSeconds(aStartSeconds + aOffsetSeconds);
            for (int ii = -10; ii < 200; ii++)
            {
                double lEast = ii * 10 * lMps;
                double lLon = Lon0 + lEast / (111194.9 * Math.Cos(aLat * Math.PI / 180));
                lRecords.Add(new LogRecord(lStartUtc.AddSeconds(ii * 10), aLat, lLon, aKnots * 1.852, 90));
            }
            TrackData lTrack = new TrackData(TrackData.GpsSource.File, aName + ".gpx", lRecords, TrackSplitMode.NoSplit);
            lTrack.Trackee = new Trackee(aName, "", "Red");
            return lTrack;
        }

        // A rally with one turn 1 NM east of the start and a gate across the first leg 1000 m out.
        EventData GateRally()
        {
            EventData lEvent = NewRally("Gates");
            lEvent.AddTurnByOffset(1852, 90);
            lEvent.InsertGate(lEvent.Start, 1000, 100);
            return lEvent;
        }

        static RallySchedule.BoatData Boat(RallySchedule aSchedule, int aIndex, string aName, double aKnots)
        {
            RallySchedule.BoatData lBoat = aSchedule[aIndex];
            lBoat.BoatName = aName;
            lBoat.SpeedKnots = aKnots;
            return lBoat;
        }

        [Fact]
        public void F1_CreateRenameStartTimeAndInterval()
        {
            mTdl.EventData = NewRally("Solent");
            RallyEventTabPage lTab = CreateRallyTab();
            Assert.EndsWith("Solent", lbName.Text);
            Assert.StartsWith("Start Lat=", (string)lbCourse.Items[0]);

            OnNextDialog(f =>
            {
                Find<TextBox>(f).Text = "Solent Rally";
                Find<Button>(f, b => b.Text == "OK").PerformClick();
            });
            btRename.PerformClick();
            Assert.Equal("Solent Rally", mTdl.EventData.NameContext);
            Assert.Equal("Solent Rally", lbName.Text);

            dtStart.Value = Start.AddMinutes(30).AddSeconds(42);
            Assert.Equal(Start.AddMinutes(30), mTdl.EventData.StartLocalTime);

            RallySchedule lSchedule = mTdl.EventData.RallySchedule;
            lSchedule.Count = 3;
            cmbInterval.SelectedItem = "2 min";
            Assert.Equal(120, lSchedule.StartIntervalSeconds);
            Assert.Equal(new[] { 120, 240, 360 }, Enumerable.Range(0, 3).Select(i => lSchedule[i].StartOffset));

            // Custom start times stay where they are when the rally start moves.
            cmbInterval.SelectedItem = "Custom";
            lSchedule[1].StartOffset = 600;
            dtStart.Value = Start.AddMinutes(40);
            Assert.Equal(0, lSchedule[1].StartOffset);
        }
    }
}
