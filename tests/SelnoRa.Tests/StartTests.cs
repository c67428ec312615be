/*
 * Drives the main window end to end in a throwaway working folder, and checks the geodesy,
 * parsing, unit and settings code it relies on. Each instance makes a unique temp folder, makes it
 * the current directory, writes a client id file there and swaps the static client id instance by
 * reflection. It also snapshots the static Settings to a separate XML file so that Dispose can put
 * them back. A WinForms timer polls for modal forms, records them and closes them, so that
 * starting the window or clicking a button that opens a dialog does not block. Window tests call
 * Pump after each step, and logic tests call ResetUnits before and after, because Settings is
 * static.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Linq;
using SelnoRa.Framework;
using SelnoRa.Model;
using SelnoRa.View;
using Xunit;

// The tests share process-wide state (the working folder that SaveData.xml, the library and the
// error reports live in, the static Settings, the client id), so they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SelnoRa.Tests
{
    /// <summary>
    /// The start and shell jobs through MainForm as Program creates it, in a scratch
    /// working folder, and the rules they rest on: geodesy, parsing and formatting, units, the
    /// settings' round trip through SaveData.xml and the player settings per event.
    /// </summary>
    public class StartTests : IDisposable
    {
        /// <summary>
        /// Captured at construction and put back in Dispose, so later tests and the runner see
        /// their own directory again.
        /// </summary>
        readonly string mOldDir = Environment.CurrentDirectory;
        /// <summary>
        /// The "N" format gives 32 hex digits with no hyphens, and xUnit builds one instance per
        /// test, so each test gets its own folder.
        /// </summary>
        readonly string mDir = Path.Combine(Path.GetTempPath(), "selnora-start-" + Guid.NewGuid().ToString("N"));
        readonly string mSettingsCopy;
        /// <summary>
        /// A WinForms timer ticks on the UI thread, including inside the message loop of a modal
        /// ShowDialog, which is what lets it close dialogs that a click opened.
        /// </summary>
        readonly System.Windows.Forms.Timer mCloser = new System.Windows.Forms.Timer { Interval = 100 };
        /// <summary>
        /// Entries have the form "TypeName: text", for example "AboutTT: About SelnoRa", and tests
        /// assert on them directly.
        /// </summary>
        readonly List<string> mClosed = new List<string>();

        public StartTests()
        {
            Directory.CreateDirectory(mDir);
            // From here on, relative names such as "SaveData.xml", "Races" and "EventA" resolve
            // inside the scratch folder.
            Environment.CurrentDirectory = mDir;
            // A registered installation: the About box at start can be closed.
            File.WriteAllText(WebClientId.FileName, "<ClientId><Id>4242</Id></ClientId>");
            // Web calls are pointed at a loopback address instead of a real cloud service.
            WebServer.CloudUrl = "http://127.0.0.1:9/cloud/";
            // The private static instance is replaced with one built from the file just written in
            // this folder.
            typeof(WebClientId).GetField("sInstance", BindingFlags.NonPublic | BindingFlags.Static)
                .SetValue(null, new WebClientId(WebClientId.FileName));
            // The settings of the process are put back at the end.
            mSettingsCopy = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".xml");
            // This must run before any test changes Settings, because Dispose restores exactly
            // this snapshot.
            NewSettingsStore(mSettingsCopy).Save();
            UnhookClosedForms();
            // Modal dialogs (About, message boxes) are recorded and closed as the user would.
            mCloser.Tick += delegate
            {
                // The open forms are copied with ToList first, because closing a modal form
                // changes Application.OpenForms during the loop.
                foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                {
                    // Message box forms keep their text in this private field; for any form
                    // without the field, its caption is recorded instead.
                    FieldInfo text = form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                    mClosed.Add(form.GetType().Name + ": " + (text == null ? form.Text : text.GetValue(form)));
                    // Setting DialogResult on a modal form ends its ShowDialog with OK.
                    form.DialogResult = DialogResult.OK;
                }
            };
            mCloser.Start();
        }

        public void Dispose()
        {
            // This returns to the unlicensed code 0, which FullscreenCollapsePaneAndShowResults
            // changes.
            RallyTests.SetAppCode(0);
            // The timer stops first, and the forms that are still open are then closed and
            // disposed directly.
            mCloser.Stop();
            // The forms are copied with ToList because Close removes each one from
            // Application.OpenForms.
            foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
            {
                form.Close();
                form.Dispose();
            }
            UnhookClosedForms();
            // The old directory is restored before the recursive delete, since Windows will not
            // delete a process's current directory.
            Environment.CurrentDirectory = mOldDir;
            // Restore reads the snapshot taken in the constructor back into the static Settings.
            NewSettingsStore(mSettingsCopy).Restore();
            File.Delete(mSettingsCopy);
            Directory.Delete(mDir, true);
        }

        /// <summary>
        /// The stats grid of a main window listens to unit changes for the life of the process;
        /// the listeners of windows that earlier tests closed are dropped.
        /// </summary>
        static void UnhookClosedForms()
        {
            // Setting the static backing field of the event to null drops every subscriber at
            // once.
            typeof(Settings).GetField("SettingsUnitsChangedEvent", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        }

        static SaveData NewSettingsStore(string aFile)
        {
            // The SavedSettings object is built only for its effect on saveData and is not kept;
            // after this, Save and Restore on the returned store cover the Settings element of the
            // file.
            SaveData saveData = new SaveData(aFile);
            new SavedSettings(saveData);
            return saveData;
        }

        /// <summary>Starts the main window as Program.Main does and lets it settle.</summary>
        static MainForm Start()
        {
            // The window starts with no command-line arguments.
            MainForm form = new MainForm(new string[0]);
            // Pumping lets queued messages run, such as showing and loading the window and the
            // About box, before the caller inspects the form.
            Pump();
            return form;
        }

        static void Pump()
        {
            // Twenty rounds of 5 ms give about 100 ms of sleep, about one tick of mCloser.
            for (int i = 0; i < 20; i++)
            {
                Application.DoEvents();
                Thread.Sleep(5);
            }
        }

        static T Find<T>(Control aRoot, string aName) where T : Control
        {
            // Find searches all descendants; Single throws if the name matches no control or more
            // than one, and the cast throws if the control has another type.
            return (T)aRoot.Controls.Find(aName, true).Single();
        }

        static TrackDataList Tracks(MainForm aForm)
        {
            // The loaded tracks are only reachable through this private field of MainForm.
            return (TrackDataList)typeof(MainForm).GetField("mTrackDataList", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(aForm);
        }

        static void ResetUnits()
        {
            // These are the units that the expected numbers in the tests are written in; without
            // the reset, values left in the static Settings by an earlier test would leak in.
            Settings.DefaultLengthUnits = Settings.LengthUnits.Meters;
            Settings.DefaultSpeedUnits = Settings.SpeedUnits.Knots;
            Settings.DefaultLatLonFormat = Settings.LatLonFormat.DecimalDegrees;
            Settings.WGS84FactorLat = 1.0;
            Settings.WGS84FactorLon = 1.0;
            Settings.RallyUseDefaultLengthUnits = false;
        }

        [Fact]
        public void StartOpensTheMainWindowWithLibraryAndSelectTabsAndAnEmptyPlot()
        {
            // The year/month/event folder makes "2024" the first node of the library tree.
            Directory.CreateDirectory(Path.Combine("Races", "2024", "Jun", "Sat1 Heat A"));
            MainForm form = Start();

            // The About box appears at start, and the closer's record of it proves that.
            Assert.Contains("AboutTT: About SelnoRa", mClosed);
            Assert.True(form.Visible);
            Assert.Equal("Library", Find<TabControl>(form, "tabControlTop").SelectedTab.Text);
            Assert.Equal("Select", Find<TabControl>(form, "tabControlBottom").SelectedTab.Text);
            Assert.Equal("2024", Find<TabPage>(form, "BrowseTab").Controls.OfType<TreeView>().Single().Nodes[0].Text);
            // Nothing was opened, so no track is loaded.
            Assert.Equal(0, Tracks(form).Count);
            // Without a licence (AppCode 0) the single-file loader is offered, not the Track Loader.
            Assert.True(Find<Button>(form, "btLoadFile").Visible);
            Assert.False(Find<Button>(form, "btTrackLoader").Visible);
            form.Close();
        }

        [Fact]
        public void GuideWithoutHelpFileSaysSo()
        {
            MainForm form = Start();
            // Dialogs recorded during start are cleared so that only the Help click's dialog
            // remains; the scratch folder holds no help file.
            mClosed.Clear();
            Find<Button>(form, "btHelp").PerformClick();
            Assert.Equal(new[] { "MessageBoxForm: Unable to find Help file" }, mClosed);
            form.Close();
        }

        [Fact]
        public void SettingsGeneralTabIsSavedByOkAndRestoredAtTheNextStart()
        {
            MainForm form = Start();
            Find<Button>(form, "btSettings").PerformClick();
            SettingsDialog dialog = Application.OpenForms.OfType<SettingsDialog>().Single();
            // Index 1 is Feet and index 2 of the speed combo is Mph, as the assertions below read
            // back.
            Find<ComboBox>(dialog, "cmbLengthUnits").SelectedIndex = 1;
            Find<ComboBox>(dialog, "cmbSpeedUnits").SelectedIndex = 2;
            Find<ComboBox>(dialog, "cmbAutoNormalSpeed").SelectedItem = "16 x";
            Find<CheckBox>(dialog, "cbJuryMode").Checked = true;
            // The colour is set on Settings directly rather than through the dialog, yet OK still
            // saves it and the next start restores it.
            Settings.BackGroundColor = "Navy";
            Assert.Equal("ft", Find<Label>(dialog, "lbLengthUnits").Text);
            Find<Button>(dialog, "btOK").PerformClick();

            // Pressing OK writes SaveData.xml at once, without closing the window.
            XElement saved = XElement.Load("SaveData.xml").Element("Settings");
            // The name is parsed with Enum.Parse rather than compared as a string, because Feet,
            // Ft and LenthUnitsFeet are one value and any of them may be written.
            Assert.Equal(Settings.LengthUnits.Feet, (Settings.LengthUnits)Enum.Parse(typeof(Settings.LengthUnits), (string)saved.Element("DefaultLengthUnits")));
            Assert.Equal("Mph", (string)saved.Element("DefaultSpeedUnits"));
            // The combo entry "16 x" is stored as the bare number 16.
            Assert.Equal(16, (int)saved.Element("NormalReplaySpeed"));
            form.Close();
            // The closed window's unit listener is removed before the next one starts.
            UnhookClosedForms();

            // The next start, with the settings of a fresh process.
            ResetUnits();
            Settings.NormalReplaySpeed = 8;
            Settings.BackGroundColor = "LightBlue";
            MainForm next = Start();
            Assert.Equal(Settings.LengthUnits.Feet, Settings.DefaultLengthUnits);
            Assert.Equal(Settings.SpeedUnits.Mph, Settings.DefaultSpeedUnits);
            Assert.Equal(16, Settings.NormalReplaySpeed);
            Assert.Equal("Navy", Settings.BackGroundColor);
            // Jury mode is read back through the player settings of the track list.
            Assert.True(Tracks(next).PlayerSettings.JuryMode);
            Find<Button>(next, "btSettings").PerformClick();
            SettingsDialog again = Application.OpenForms.OfType<SettingsDialog>().Single();
            Assert.Equal(1, Find<ComboBox>(again, "cmbLengthUnits").SelectedIndex);
            Assert.Equal("16 x", Find<ComboBox>(again, "cmbAutoNormalSpeed").SelectedItem);
            Assert.True(Find<CheckBox>(again, "cbJuryMode").Checked);
            next.Close();
        }

        [Fact]
        public void ClosingSavesPlayerSettingsTreeStateAndSaveData()
        {
            Directory.CreateDirectory(Path.Combine("Races", "2024", "Jun", "Sat1 Heat A"));
            Directory.CreateDirectory(Path.Combine("Races", "2024", "Jul", "Sun7 Heat B"));
            MainForm form = Start();
            TreeNode year = Find<TabPage>(form, "BrowseTab").Controls.OfType<TreeView>().Single().Nodes[0];
            year.Expand();
            year.Nodes["Jun"].Expand();
            // Index 4 of the plot mode combo is saved as "All".
            Find<ComboBox>(form, "plotModeCombo").SelectedIndex = 4;
            // Closing writes both SaveData.xml and the player settings file.
            form.Close();

            Assert.True(File.Exists("SaveData.xml"));
            Assert.Equal("All", (string)XElement.Load(PlayerSettings.FileName).Element("PlotMode"));
            // Clearing the open months first means only the restore can reopen Jun.
            Settings.ResetBrowseTree();
            NewSettingsStore("SaveData.xml").Restore();
            Assert.True(Settings.IsMonthOpen("2024", "Jun"));
            // Jul was never expanded, so it stays closed.
            Assert.False(Settings.IsMonthOpen("2024", "Jul"));
            // A new PlayerSettings reads the file written at close.
            Assert.Equal(PlayerSettings.ePlotMode.All, new PlayerSettings().PlotMode);
        }

        [Fact]
        public void FullscreenCollapsePaneAndShowResults()
        {
            // Show Results sits on the Nav Rally tab, behind the rally licence (bit 64).
            RallyTests.SetAppCode(64);
            MainForm form = Start();
            Button fullscreen = Find<Button>(form, "btFullscreen");
            TableLayoutPanel plotGrid = Find<TableLayoutPanel>(form, "plotTableLayoutPanel");
            Control plot = Find<Control>(form, "trackPlot");
            Control stats = Find<Control>(form, "navStatsDataGrid");
            SplitContainer sidebar = Find<SplitContainer>(form, "sidebarSplitter");

            // In fullscreen the plot takes the row that the hidden stats grid gave up: it spans 3
            // rows here and 2 after the second click.
            fullscreen.PerformClick();
            Assert.Equal(FormBorderStyle.None, form.FormBorderStyle);
            Assert.False(Find<TabControl>(form, "tabControlTop").Visible);
            Assert.True(sidebar.Panel1Collapsed);
            Assert.False(stats.Visible);
            Assert.Equal(3, plotGrid.GetRowSpan(plot));

            fullscreen.PerformClick();
            Assert.Equal(FormBorderStyle.Sizable, form.FormBorderStyle);
            Assert.True(Find<TabControl>(form, "tabControlTop").Visible);
            Assert.True(stats.Visible);
            Assert.Equal(2, plotGrid.GetRowSpan(plot));
            // The stats grid goes back to its own cell under the plot, in the only column.
            Assert.Equal(new TableLayoutPanelCellPosition(0, 3), plotGrid.GetCellPosition(stats));

            SplitContainer vertical = Find<SplitContainer>(form, "verticalSplitter");
            // A distance of 120 makes the pane collapse once the messages are pumped; reopening it
            // with Show Pane gives a distance of 250.
            vertical.SplitterDistance = 120;
            Pump();
            Assert.True(vertical.Panel1Collapsed);
            // The Show Pane button is placed on the plot itself.
            Button showPane = plot.Controls.OfType<Button>().Single(b => b.Text == "Show Pane");
            showPane.PerformClick();
            Assert.False(vertical.Panel1Collapsed);
            Assert.Equal(250, vertical.SplitterDistance);

            // The results button is on the Nav Rally tab, which hides the results pane; the
            // tab first offers a new rally event, which is cancelled.
            Find<TabControl>(form, "tabControlTop").SelectedIndex = 2;
            // Pumping lets the handlers for the tab change run before the sidebar is checked.
            Pump();
            Assert.True(sidebar.Panel2Collapsed);
            Button results = Find<Button>(form, "btGoResults");
            results.PerformClick();
            Assert.False(sidebar.Panel2Collapsed);
            Assert.Equal("Hide Results", results.Text);
            // Leaving the tab shows the results; coming back hides them and says so.
            Find<TabControl>(form, "tabControlTop").SelectedIndex = 0;
            // Switching away and back runs the tab change handlers again.
            Find<TabControl>(form, "tabControlTop").SelectedIndex = 2;
            Pump();
            Assert.True(sidebar.Panel2Collapsed);
            Assert.Equal("Show Results", results.Text);
            results.PerformClick();
            Assert.False(sidebar.Panel2Collapsed);
            form.Close();
        }

        [Fact]
        public void DistancesBearingsAndPositionsOnTheEarth()
        {
            ResetUnits();
            // One degree on the equator, both ways.
            Assert.Equal(111195.08, TtMath.ComputeDistance(0, 0, 0, 1), 1);
            Assert.Equal(111195.08, TtMath.ComputeDistance(0, 0, 1, 0), 1);
            // Bearings are measured clockwise from north: east is 90, south 180 and west 270.
            Assert.Equal(90.0, TtMath.ComputeAngle(0, 0, 0, 1), 6);
            Assert.Equal(180.0, TtMath.ComputeAngle(0, 0, -1, 0), 6);
            Assert.Equal(270.0, TtMath.ComputeAngle(0, 0, 0, -1), 6);
            // A degree of longitude shrinks with the latitude.
            Assert.Equal(55597.01, TtMath.ComputeDistance(60, 10, 60, 11), 1);
            Assert.Equal(1.0, TtMath.ComputeLatOffset(111195.08), 4);
            // Because cos 60° = 0.5, the length of one equatorial degree spans 2 degrees of
            // longitude at 60°.
            Assert.Equal(2.0, TtMath.ComputeLonOffset(60, 111195.08), 3);

            // A position laid by distance and bearing measures back the same, also on a local
            // ellipsoid model; the flat approximation is close to it over a short leg.
            foreach (double factor in new[] { 1.0, 1.1 })
            {
                Settings.WGS84FactorLat = factor;
                // The two passes use the factors 1.0/1.0 and 1.1/0.9.
                Settings.WGS84FactorLon = 2 - factor;
                // The point is laid 1234.5 m out at bearing 37 and then measured back with the
                // same factors.
                TtMath.ComputeLatLonPrecise(-33.85, 151.21, 1234.5, 37, out double lat, out double lon);
                Assert.Equal(1234.5, TtMath.ComputeDistance(-33.85, 151.21, lat, lon), 2);
                Assert.Equal(37.0, TtMath.ComputeAngle(-33.85, 151.21, lat, lon), 4);
                TtMath.ComputeLatLon(-33.85, 151.21, 1234.5, 37, out double flatLat, out double flatLon);
                Assert.True(TtMath.ComputeDistance(lat, lon, flatLat, flatLon) < 0.5);
            }
            Settings.WGS84FactorLat = 1.1;
            Settings.WGS84FactorLon = 1.0;
            // With a latitude factor of 1.1, a north–south degree on the equator measures 1.1 ×
            // 111195.08 m; zero decimal places are compared.
            Assert.Equal(111195.08 * 1.1, TtMath.ComputeDistance(0, 0, 1, 0), 0);
            ResetUnits();

            // A gate across an eastward leg at 0.01 degrees; a gate parallel to the leg counts
            // where its middle lies along it.
            Assert.Equal(1111.95, TtMath.ComputeBisection(0, 0, 0, 0.02, -0.001, 0.01, 0.001, 0.01), 0);
            // This gate lies along latitude 0.001 from longitude 0.005 to 0.015, so its middle is
            // at 0.01 and gives the same 1111.95 m.
            Assert.Equal(1111.95, TtMath.ComputeBisection(0, 0, 0, 0.02, 0.001, 0.005, 0.001, 0.015), 0);

            // Veer is the signed turn taken the short way across north: 350 to 10 is +20 and 10 to
            // 350 is -20.
            Assert.Equal(20.0, TtMath.Veer(350, 10));
            Assert.Equal(-20.0, TtMath.Veer(10, 350));
            // AddAngles wraps into 0–360: 350 + 20 = 370 becomes 10, and 10 - 20 = -10 becomes
            // 350.
            Assert.Equal(10.0, TtMath.AddAngles(350.0, 20.0));
            Assert.Equal(350, TtMath.AddAngles(10, -20));
            // Vmg(10, 60) is 10 × cos 60° = 5.
            Assert.Equal(5.0, TtMath.Vmg(10, 60), 9);
            // 30° is nearer NNE (22.5°) than NE (45°), and 355° is within 5° of north.
            Assert.Equal("NNE", TtMath.BearingName(30));
            Assert.Equal("N", TtMath.BearingName(355));
            Assert.Equal(180, TtMath.RadiansToDegrees(Math.PI));
        }

        [Fact]
        public void NumbersAndLatLonParseAndFormatInTheInvariantCulture()
        {
            ResetUnits();
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            // de-DE uses a comma as the decimal separator, so these checks show that parsing and
            // formatting do not follow the thread culture.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                Assert.Equal(12.5, TtMath.ParseDouble(" 12.5 "));
                // Unparsable or empty text yields 0 rather than an exception.
                Assert.Equal(0.0, TtMath.ParseDouble("abc"));
                Assert.Equal(0.0, TtMath.ParseDouble(""));
                Assert.Equal("-33.500000", TtMath.FormatLatitude(-33.5));

                Assert.Equal(-33.5, TtMath.ParseLat("-33.5"));
                // Degrees plus decimal minutes: 33 + 30/60 = 33.5, and S makes it negative.
                Assert.Equal(-33.5, TtMath.ParseLat("33 30.000 S"));
                Assert.Equal(-33.5, TtMath.ParseLat("S33\u00b030'00\""));
                // 151 + 12.5/60 = 151.208333.
                Assert.Equal(151.208333, TtMath.ParseLon("151 12.5 E"), 6);
                // The hemisphere letter may come first.
                Assert.Equal(-0.5, TtMath.ParseLon("W 0 30"));
                // NaN marks invalid input: a latitude above 90, minutes of 60 or more such as 75,
                // empty text, or N on a longitude.
                Assert.True(double.IsNaN(TtMath.ParseLat("95")));
                Assert.True(double.IsNaN(TtMath.ParseLat("33 75 S")));
                Assert.True(double.IsNaN(TtMath.ParseLat("")));
                Assert.True(double.IsNaN(TtMath.ParseLon("151.2 N")));

                Settings.DefaultLatLonFormat = Settings.LatLonFormat.DegreesMinutes;
                Assert.Equal("33\u00b030.0000'S", TtMath.FormatLatitude(-33.5));
                Assert.Equal("151\u00b012.5000'E", TtMath.FormatLongitude(151.208333333));
                // 0.99999999° is 0°59.9999994', which rounds to 60.0000' and carries into
                // 1°00.0000'; longitude degrees are padded to three digits.
                Assert.Equal("001\u00b000.0000'W", TtMath.FormatLongitude(-0.99999999));
                Assert.Equal(-33.5, TtMath.ParseLat(TtMath.FormatLatitude(-33.5)));
            }
            finally
            {
                // The culture and units are restored in finally, so a failed assertion cannot leak
                // them into later tests.
                Thread.CurrentThread.CurrentCulture = culture;
                ResetUnits();
            }

            Assert.Equal("-5:00", DateUtils.ShortStringFromInterval(TimeSpan.FromSeconds(-300), true));
            // 3725 s is 1 h 2 min 5 s, giving "1:02:05".
            Assert.Equal("1:02:05", DateUtils.ShortStringFromInterval(TimeSpan.FromSeconds(3725), true));
            // Hours above 24 are accepted, while minutes of 75 or empty text give TimeSpan.Zero.
            Assert.Equal(new TimeSpan(26, 15, 0), DateUtils.RefIntervalFromTimeString("26:15"));
            Assert.Equal(TimeSpan.Zero, DateUtils.RefIntervalFromTimeString("1:75"));
            Assert.Equal(TimeSpan.Zero, DateUtils.RefIntervalFromTimeString(""));
        }

        [Fact]
        public void UnitsFollowTheSettingsAndTheirSpellingsAreOneValue()
        {
            ResetUnits();
            // These spellings are aliases with the same underlying value, so they compare equal.
            Assert.Equal(Settings.LengthUnits.Meters, Settings.LengthUnits.LenthUnitsMeters);
            Assert.Equal(Settings.LengthUnits.Meter, Settings.LengthUnits.Meters);
            Assert.Equal(Settings.LengthUnits.Feet, Settings.LengthUnits.LenthUnitsFeet);
            Assert.Equal(Settings.LengthUnits.Ft, Settings.LengthUnits.Feet);

            int changes = 0;
            Action counter = () => changes++;
            Settings.SettingsUnitsChangedEvent += counter;
            Settings.DefaultLength = 10;
            Settings.DefaultLengthUnits = Settings.LengthUnits.LenthUnitsFeet;
            Settings.DefaultLengthUnits = Settings.LengthUnits.Ft;
            Settings.DefaultSpeedUnits = Settings.SpeedUnits.Mph;
            Settings.SettingsUnitsChangedEvent -= counter;
            // Only two of the four assignments above are counted; Ft repeats the value that
            // LenthUnitsFeet had already set.
            Assert.Equal(2, changes);
            Assert.Equal("ft", Settings.DefaultLengthUnitsName);
            // The 10 set while in meters reads back in feet as 10 / 0.3048 = 32.8084.
            Assert.Equal(32.8084, Settings.DefaultLength, 4);
            Assert.Equal(3280.84, TtUtils.LocalizedDistance(1000), 2);
            Assert.Equal(10.0, TtUtils.LocalizedSpeed(16.09344), 9);
            // While RallyUseDefaultLengthUnits is false, rally lengths are in nautical miles: 1852
            // m is 1.
            Assert.Equal(1.0, Settings.LengthRallyUnitsFromMeter(1852), 9);
            Settings.RallyUseDefaultLengthUnits = true;
            Assert.Equal("ft", Settings.RallyLengthUnitsName);
            // 100 ft is 30.48 m.
            Assert.Equal(30.48, Settings.LengthMeterFromRallyUnits(100), 9);
            Settings.DefaultSpeedUnits = Settings.SpeedUnits.Knots;
            Assert.Equal(10.0, TtUtils.LocalizedSpeed(TtMath.SpeedKmh(10)), 9);
            Settings.DefaultLengthMeter = 6;
            ResetUnits();
        }

        [Fact]
        public void SettingsRoundTripThroughSaveData()
        {
            ResetUnits();
            SaveData saveData = NewSettingsStore("SaveData.xml");
            saveData.Restore();   // no file yet: nothing changes

            Settings.DefaultLengthUnits = Settings.LengthUnits.LenthUnitsFeet;
            Settings.DefaultLength = 30;
            Settings.DefaultSpeedUnits = Settings.SpeedUnits.Kmph;
            Settings.ForeGroundColor = "White";
            // An empty port must survive the round trip as empty.
            Settings.ComPort = "";
            Settings.RallyXTDPenaltyPerMeter = 0.25;
            Settings.SetOpenMonths("2023", new List<string> { "Mar", "Apr" });
            saveData.Save();

            ResetUnits();
            // Every saved value is overwritten here, so only the restore can bring back the saved
            // ones.
            Settings.DefaultLengthMeter = 6;
            Settings.ForeGroundColor = "MidnightBlue";
            Settings.ComPort = "COM3";
            Settings.RallyXTDPenaltyPerMeter = 0.1;
            Settings.ResetBrowseTree();
            NewSettingsStore("SaveData.xml").Restore();
            Assert.Equal(Settings.LengthUnits.Feet, Settings.DefaultLengthUnits);
            // The 30 was set while the units were feet, so it is stored as 30 × 0.3048 = 9.144 m.
            Assert.Equal(9.144, Settings.DefaultLengthMeter, 9);
            Assert.Equal(Settings.SpeedUnits.Kmph, Settings.DefaultSpeedUnits);
            Assert.Equal("White", Settings.ForeGroundColor);
            Assert.Equal("", Settings.ComPort);
            Assert.Equal(0.25, Settings.RallyXTDPenaltyPerMeter);
            Assert.True(Settings.IsMonthOpen("2023", "Apr"));
            // May was never opened, so it must stay closed.
            Assert.False(Settings.IsMonthOpen("2023", "May"));
            ResetUnits();
        }

        [Fact]
        public void PlayerSettingsAreKeptPerEvent()
        {
            Directory.CreateDirectory("EventA");
            Directory.CreateDirectory("EventB");
            PlayerSettings settings = new PlayerSettings();
            settings.LoadEventPath("EventA");
            settings.Rotation = 90;
            settings.Courses.AddUnique("Course 1");
            // AddUnique returns false for a duplicate and does not add it again.
            Assert.False(settings.Courses.AddUnique("Course 1"));
            settings.LoadEventPath("EventB");
            settings.Rotation = 180;
            // Serialise writes the current state, including EventB as the last event used.
            settings.Serialise();

            // Coming back to event A finds its rotation; a new start finds the last one used.
            settings.LoadEventPath("EventA");
            Assert.Equal(90f, settings.Rotation);
            Assert.Equal(new object[] { "Course 1" }, settings.Courses.Entries);
            // A new PlayerSettings starts from EventB's rotation of 180.
            Assert.Equal(180f, new PlayerSettings().Rotation);
        }
    }
}
