/*
 * Runs end-to-end tests of the program's cloud features against a local Python server that is
 * started once for the test class. CloudServerFixture launches the script on a loopback port,
 * reads the port from the script's first output line and points WebServer.CloudUrl at it. Each
 * test hands its body to Run, which resets that URL and adds the end of the server's request log
 * to any failure. The tests drive real forms through control names and reflection. They wait on
 * asynchronous completions by pumping the message loop with PumpUntil. The services are shared
 * singletons, so tests sign in with SignIn, subscribe to RequestCompleteEvent, and unsubscribe and
 * sign out before they end.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using SelnoRa.Framework;
using SelnoRa.Model;
using SelnoRa.View;
using SelnoRa.View.Cloud;
using Xunit;

namespace SelnoRa.Tests
{
    /// <summary>
    /// Starts the cloud stand-in (stubs/CloudServer/cloud_server.py) as a child process on a free
    /// loopback port with a fresh data folder, points WebServer.CloudUrl at it, and stops it at the end.
    /// </summary>
    public class CloudServerFixture : IDisposable
    {
        /// <summary>
        /// The Python child process. Its standard output is read once for the port. Its standard
        /// input is redirected and held open for as long as the fixture lives. Dispose ends the
        /// process by killing it.
        /// </summary>
        readonly Process mServer;

        /// <summary>Folder where the stand-in keeps what it is sent.</summary>
        public string DataDir { get; }

        /// <summary>Address of the stand-in, like WebServer.CloudUrl.</summary>
        public string Url { get; }

        /// <summary>
        /// Runs once per test class because xUnit shares the fixture through IClassFixture, so all
        /// tests in CloudTests talk to one server process and one data folder.
        /// </summary>
        public CloudServerFixture()
        {
            // Walks up from the test binary's folder, one parent at a time, until a folder holds
            // stubs/CloudServer/cloud_server.py. If no ancestor holds it, GetDirectoryName returns
            // null at the root and Path.Combine throws, so the fixture fails to build.
            string dir = AppContext.BaseDirectory;
            while (!File.Exists(Path.Combine(dir, "stubs", "CloudServer", "cloud_server.py"))) dir = Path.GetDirectoryName(dir);
            // A new GUID in "N" form (32 hex digits, no hyphens) gives each fixture its own empty
            // data folder, so the log and stored uploads start fresh for each run.
            DataDir = Path.Combine(Path.GetTempPath(), "selnora-cloud-" + Guid.NewGuid().ToString("N"));
            // Port 0 lets the server pick a free port. UseShellExecute must be false for the
            // streams to be redirected. python3 is looked up on the PATH.
            mServer = Process.Start(new ProcessStartInfo("python3",
                "\"" + Path.Combine(dir, "stubs", "CloudServer", "cloud_server.py") + "\" --port 0 --until-stdin-closes --data \"" + DataDir + "\"")
            { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardInput = true });
            string line = mServer.StandardOutput.ReadLine();
            Url = "http://127.0.0.1:" + line.Split(' ')[1] + "/cloud/";
            // WebServer.CloudUrl is static, so every service object in the program now addresses
            // this server.
            WebServer.CloudUrl = Url;
        }

        /// <summary>
        /// Runs a test body on the test's thread, whose message loop (pumped by the body) raises
        /// the cloud completions; a failure carries the end of the stand-in's log.
        /// </summary>
        public void Run(Action aBody)
        {
            // Reset on entry because some tests point CloudUrl at an unreachable address and
            // restore it only if they reach the end. This keeps a failed test's address from
            // carrying into the next test.
            WebServer.CloudUrl = Url;
            try
            {
                aBody();
            }
            catch (Exception failure)
            {
                // The end of the stand-in's log says what the program last asked of it.
                string log = Log;
                // Keeps at most the last 1500 characters of the log. For a 400-character log,
                // Math.Max(0, -1100) is 0 and the whole log is kept. The original exception stays
                // attached as the inner exception.
                throw new Exception(failure.Message + "\nEnd of the stand-in's log:\n" + log.Substring(Math.Max(0, log.Length - 1500)), failure);
            }
        }

        /// <summary>The stand-in's request log.</summary>
        public string Log { get { return File.ReadAllText(Path.Combine(DataDir, "cloud_server.log")); } }

        /// <summary>
        /// Called by xUnit after the last test of the class. WaitForExit makes sure the process is
        /// gone before the run moves on.
        /// </summary>
        public void Dispose()
        {
            mServer.Kill();
            mServer.WaitForExit();
        }
    }

    /// <summary>
    /// The cloud jobs, and the start's client id, error reports and licence notice, against the stand-in.
    /// </summary>
    public class CloudTests : IClassFixture<CloudServerFixture>
    {
        /// <summary>
        /// The one shared fixture. Its Url is used to build the server addresses that the tests
        /// post to directly.
        /// </summary>
        readonly CloudServerFixture mServer;

        /// <summary>
        /// xUnit passes in the class fixture it created, so no test starts its own server.
        /// </summary>
        public CloudTests(CloudServerFixture aServer)
        {
            mServer = aServer;
        }

        /// <summary>Runs the message loop until aDone holds or 15 s have passed.</summary>
        internal static void PumpUntil(Func<bool> aDone)
        {
            // A timeout is not reported here: the loop just stops after 15 s and the caller's next
            // assertion fails instead. If aDone already holds, the loop is skipped and no messages
            // are pumped.
            Stopwatch sw = Stopwatch.StartNew();
            while (!aDone() && sw.ElapsedMilliseconds < 15000)
            {
                // DoEvents lets timer ticks and completions posted to the UI thread run on this
                // thread. Without it the conditions callers wait on would not change.
                Application.DoEvents();
                // The short sleep keeps the wait from spinning a core while a request is in
                // flight.
                Thread.Sleep(10);
            }
        }

        /// <summary>
        /// Builds a WebClientId from the given file and writes it into the private static sInstance
        /// by reflection, so code that asks for the singleton later gets this instance and its
        /// file.
        /// </summary>
        static WebClientId UseClientId(string aFileName)
        {
            WebClientId id = new WebClientId(aFileName);
            typeof(WebClientId).GetField("sInstance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, id);
            return id;
        }

        /// <summary>
        /// Starts the main window as Program does; the About box it opens, and any message box,
        /// whose caption goes to aBoxes, are closed as a user would.
        /// </summary>
        static MainForm OpenMainForm(List<string> aBoxes = null)
        {
            // The MainForm constructor opens dialogs modally and blocks until they close. A
            // Windows Forms timer still ticks inside a modal dialog's message loop, so this timer
            // is what lets the constructor return.
            System.Windows.Forms.Timer closer = new System.Windows.Forms.Timer { Interval = 200 };
            closer.Tick += delegate
            {
                // The list is copied with ToList because closing a form changes
                // Application.OpenForms during the loop. Message boxes are recognised only by a
                // type name containing "MessageBox".
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f is AboutTT || f.GetType().Name.Contains("MessageBox")).ToList())
                {
                    // Only message box captions are recorded, and only when a list was passed in.
                    // The About box is closed without being recorded.
                    if (!(f is AboutTT)) aBoxes?.Add(f.Text);
                    f.Close();
                }
            };
            closer.Start();
            MainForm main = new MainForm(new string[0]);
            // Stopped as soon as the window exists, so dialogs that later steps open are left for
            // those steps to handle.
            closer.Stop();
            return main;
        }

        /// <summary>The window is gone: its pages stop listening to the service.</summary>
        static void CloseMainForm(MainForm aMain)
        {
            // Reads the private delegate field behind RequestCompleteEvent. The service is a
            // singleton that outlives the window, and without this cleanup later tests would call
            // into a disposed window and its pages.
            FieldInfo field = typeof(WebCloudService).GetField("RequestCompleteEvent", BindingFlags.NonPublic | BindingFlags.Instance);
            Delegate handlers = (Delegate)field.GetValue(WebCloudService.Instance());
            // Only handlers owned by a MainForm or a BrowseTabPage are removed. Handlers of other
            // subscribers stay in the chain.
            foreach (Delegate d in handlers.GetInvocationList().Where(d => d.Target is MainForm || d.Target is BrowseTabPage))
                handlers = Delegate.Remove(handlers, d);
            // Delegate.Remove returns a new delegate and does not change the old one, so the
            // reduced chain has to be written back into the field.
            field.SetValue(WebCloudService.Instance(), handlers);
            aMain.Dispose();
        }

        /// <summary>
        /// Signs in as the stand-in's sign-in page would: posts the form, and hands the session
        /// cookie of its answer to the code the sign-in dialog hands it to. Returns false when
        /// the stand-in refuses.
        /// </summary>
        internal static bool SignIn(string aUrl, string aUser, string aPassword)
        {
            // Talks to the login page over raw HTTP, outside the program's services, which are
            // then given the resulting cookie.
            HttpWebRequest req = (HttpWebRequest)WebRequest.Create(aUrl + "login");
            req.Method = "POST";
            // Redirects are not followed, so the Set-Cookie header is read from the login reply
            // itself and not from a page it redirects to.
            req.AllowAutoRedirect = false;
            req.ContentType = "application/x-www-form-urlencoded";
            // The user name and password are put into the form body as they are, with no URL
            // encoding.
            byte[] body = Encoding.UTF8.GetBytes("user=" + aUser + "&password=" + aPassword);
            req.GetRequestStream().Write(body, 0, body.Length);
            string cookie;
            try
            {
                using (HttpWebResponse resp = (HttpWebResponse)req.GetResponse())
                    cookie = resp.Headers["Set-Cookie"].Split(';')[0];
            }
            catch (WebException)
            {
                return false;
            }
            bool done = false;
            // `|=` keeps done true once a Login completion has been seen, even if other
            // completions arrive after it.
            WebCloudService.RequestComplete h = (w, c) => done |= w.ServiceType == WebServer.ServiceType.Login;
            // Subscribing before Login is called means a completion raised early cannot be missed.
            WebCloudService.Instance().RequestCompleteEvent += h;
            WebCloudService.Instance().Login(cookie);
            // Returns true after the wait even if no Login completion came within 15 s. Callers
            // check the signed-in state themselves where it matters.
            PumpUntil(() => done);
            WebCloudService.Instance().RequestCompleteEvent -= h;
            return true;
        }

        /// <summary>The control of that name inside aRoot.</summary>
        internal static Control Find(Control aRoot, string aName)
        {
            // Searches all descendants, not only direct children. First throws if nothing has that
            // name, which fails the test at the lookup.
            return aRoot.Controls.Find(aName, true).First();
        }

        /// <summary>Clicks the button of that name inside aRoot.</summary>
        internal static void Click(Control aRoot, string aName)
        {
            ((Button)Find(aRoot, aName)).PerformClick();
        }

        /// <summary>
        /// Writes a QStarz CSV raw track of 30 fixes, 10 s apart, from aStartUtc, heading east from
        /// aLat, aLon, and returns it as a raw track named aName.
        /// </summary>
        internal static RawTrack MakeRawTrack(string aName, DateTime aStartUtc, double aLat, double aLon)
        {
            // A GUID folder per call keeps tracks apart, and the file name starts with the start
            // time. An Osprey track starting 2025-06-01 10:05:00 gets the name "2025-06-01 100500
            // Osprey.csv".
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"), aStartUtc.ToString("yyyy-MM-dd HHmmss ") + aName + ".csv");
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            // The header names the columns of each fix: index, record type, UTC date and time,
            // milliseconds, validity, position with hemispheres, speed and heading.
            StringBuilder sb = new StringBuilder("INDEX,RCR,UTC DATE,UTC TIME,MS,VALID,LATITUDE,N/S,LONGITUDE,E/W,SPEED,HEADING\n");
            // Row i is at aStartUtc plus 10·i seconds, and its longitude grows by 0.0005 degrees
            // per row. The last row, i = 29, is 290 s after the start at aLon + 0.0145.
            for (int i = 0; i < 30; i++)
            {
                DateTime t = aStartUtc.AddSeconds(10 * i);
                // The invariant culture writes decimals with '.', so the file reads the same
                // whatever the machine's regional settings are.
                sb.AppendLine(string.Format(CultureInfo.InvariantCulture, "{0},T,{1:yyyy/MM/dd},{1:HH:mm:ss},0,SPS,{2:F7},N,{3:F7},E,10.0,90.0",
                    i + 1, t, aLat, aLon + i * 0.0005));
            }
            File.WriteAllText(file, sb.ToString());
            // Duration is 290 s because 30 fixes 10 s apart span 29 gaps. The trackee is named
            // after the track and given the colour Red.
            return new RawTrack { FilePath = file, FirstTime = aStartUtc, Duration = TimeSpan.FromSeconds(290), Trackee = new Trackee(aName, "", "Red") };
        }

        /// <summary>Posts to the stand-in as a web page of it would, with the session cookie.</summary>
        internal static string Post(string aUrl, string aBody)
        {
            // Sends through the program's own connection class, so the session cookie set by
            // SignIn goes with the request.
            WebCloudConnection wcc = new WebCloudConnection(0, WebServer.ServiceType.Send, "test", null);
            // ResponseText is read as soon as Run returns, so Run is relied on to finish the
            // request before it returns.
            wcc.Run(aUrl, aBody, "text/xml");
            return wcc.ResponseText;
        }

        /// <summary>A race made on the stand-in, as its web pages would; returns its id.</summary>
        int MakeCloudRace(string aName, DateTime aStartUtc, int aSpanSeconds)
        {
            // The start is sent as UTC in ISO form, so 10:00 UTC on 2025-06-01 is sent as
            // 2025-06-01T10:00:00Z. The span is in seconds, and the name is escaped for the query
            // string.
            string reply = Post(mServer.Url + "service/race?raceid=0&name=" + Uri.EscapeDataString(aName) + "&start="
                + aStartUtc.ToString("yyyy-MM-dd'T'HH:mm:ss'Z'") + "&span=" + aSpanSeconds + "&state=RaceInProgress", "<race><event/></race>");
            // Reads the new race's id from the server's reply, the same way the publish wizard
            // does.
            return PublishController.ParseRaceId(reply);
        }

        /// <summary>Shows the wizard of a controller as its callers do, without waiting on it.</summary>
        static CloudServiceForm ShowWizard(ICloudServiceController aController)
        {
            // Show and not ShowDialog, so control returns to the test and the test can pump the
            // loop and click through the panels.
            CloudServiceForm form = new CloudServiceForm(aController);
            form.Show();
            return form;
        }

        [Fact]
        public void WizardRoutesOkForbiddenAndOtherStatuses()
        {
            // Covers the three ways the wizard handles a reply: a 200 carrying the service's own
            // text, a failed connection, and a 403.
            mServer.Run(delegate
            {
                // 200 with the service's text: the race is unknown.
                TrackDataList list = new TrackDataList();
                // Race 999 has not been made on the server in this run, so the service answers
                // with a not-found text.
                CloudServiceForm form = ShowWizard(new ViewRaceController(list, 999, "Ghost Race"));
                // The message starts out as something else while the request is running, so the
                // test waits for the failure text before checking it exactly.
                PumpUntil(() => Find(form, "lbMessage").Text.StartsWith("View failed"));
                Assert.Equal("View failed: Race 999 not found", Find(form, "lbMessage").Text);
                form.Close();

                // Another status: the error is shown and the wizard can only be closed.
                WebServer.CloudUrl = "http://127.0.0.1:9/cloud/";
                form = ShowWizard(new ViewRaceController(list, 5, "Lost Race"));
                // The Cancel button's text changes to "Close" once the wizard has shown the
                // failure, which is the cue that the request has ended.
                PumpUntil(() => Find(form, "btCancel").Text == "Close");
                Assert.StartsWith("View Lost Race failed: ", Find(form, "lbMessage").Text);
                form.Close();
                WebServer.CloudUrl = mServer.Url;

                // 403: the session has ended on the service; the wizard logs it and stays open.
                Assert.True(SignIn(mServer.Url, "bob", "pw"));
                Post(mServer.Url + "service/logout", null);
                // Asks for tracks in the two hours up to now, in local time.
                form = ShowWizard(new GetTracksController(list, DateTime.Now - TimeSpan.FromHours(2), TimeSpan.FromHours(2)));
                // Two Next clicks walk through the wizard's panels to the point where the request
                // is sent.
                Click(form, "btNext");
                Click(form, "btNext");
                // Joins the five progress lines with '|' so a single Contains can find the failure
                // on whichever line it lands.
                Func<string> log = () => string.Join("|", Enumerable.Range(1, 5).Select(i => Find(form, "lbLine" + i).Text));
                PumpUntil(() => log().Contains("failed"));
                Assert.Contains("Get my tracks failed: Forbidden", log());
                Assert.Equal("Cancel", Find(form, "btCancel").Text);
                form.Close();
                // Signs the program out locally, because the server already ended the session.
                WebCloudService.Instance().Logout();
            });
        }

        /// <summary>
        /// Checks that raw tracks falling inside a cloud race's time window are offered to that
        /// race and sent into it when the user accepts.
        /// </summary>
        [Fact]
        public void SendPutsRawTracksIntoAMatchingRace()
        {
            mServer.Run(delegate
            {
                Assert.True(SignIn(mServer.Url, "carol", "pw"));
                DateTime start = new DateTime(2025, 6, 1, 10, 0, 0, DateTimeKind.Utc);
                // A one-hour race (3600 s) from 10:00 UTC, owned by carol.
                int raceId = MakeCloudRace("Spring Cup R1", start, 3600);
                // The tracks start at 10:05 and 10:06 and last 290 s, so both lie inside the race
                // window.
                List<RawTrack> raws = new List<RawTrack> { MakeRawTrack("Osprey", start.AddMinutes(5), 50.80, -1.30), MakeRawTrack("Tern", start.AddMinutes(6), 50.81, -1.31) };
                List<RawTrack> sent = new List<RawTrack>();
                // The completion's context object is the RawTrack that was sent, so the list
                // collects exactly the tracks that were uploaded.
                WebCloudService.RequestComplete h = (w, c) => { if (w.ServiceType == WebServer.ServiceType.Send) sent.Add((RawTrack)c); };
                WebCloudService.Instance().RequestCompleteEvent += h;

                CloudServiceForm form = ShowWizard(new TrackUploadController(raws, new TrackDataList()));
                // The question panel with a Yes button only appears once the wizard has found a
                // matching race.
                PumpUntil(() => form.Controls.Find("btYes", true).Any());
                Assert.Equal("Found matching race: Spring Cup R1", Find(form, "lbTitle").Text);
                Click(form, "btYes");
                PumpUntil(() => sent.Count == 2);
                WebCloudService.Instance().RequestCompleteEvent -= h;

                // Sorting by name makes the check independent of the order the completions arrive
                // in. Osprey sorts before Tern, which matches the order of raws.
                Assert.Equal(raws, sent.OrderBy(r => r.Name).ToList());
                // The server logs each upload with the track name, the owner and the ids of the
                // races it was put into.
                Assert.Contains("\"Osprey\" of carol, races [" + raceId + "]", mServer.Log);
                Assert.Contains("\"Tern\" of carol, races [" + raceId + "]", mServer.Log);
                // After the uploads the wizard hides itself, so the test waits for that before
                // checking it.
                PumpUntil(() => !form.Visible);
                Assert.False(form.Visible);
                WebCloudService.Instance().Logout();
            });
        }

        [Fact]
        public void LoadTracksFromCloudByOwnerAndByArea()
        {
            mServer.Run(delegate
            {
                Assert.True(SignIn(mServer.Url, "dave", "pw"));
                DateTime start = new DateTime(2025, 7, 2, 9, 0, 0, DateTimeKind.Utc);
                // Uploads two tracks near 51°N 1°E with no races attached (an empty id array).
                // Puffin starts one minute after Gannet.
                foreach (RawTrack rt in new[] { MakeRawTrack("Gannet", start, 51.00, 1.00), MakeRawTrack("Puffin", start.AddMinutes(1), 51.01, 1.01) })
                    WebCloudService.Instance().UploadTrack(rt, false, new int[0]);
                // Waits for the second upload in the log, so both tracks are stored before the
                // searches start.
                PumpUntil(() => mServer.Log.Contains("\"Puffin\" of dave"));
                TrackDataList found = null;
                // Both Get and Get2 completions are accepted, because the two owner choices may
                // finish under different service types.
                WebCloudService.RequestComplete h = (w, c) => { if (w.ServiceType == WebServer.ServiceType.Get || w.ServiceType == WebServer.ServiceType.Get2) found = (TrackDataList)c; };
                WebCloudService.Instance().RequestCompleteEvent += h;

                // Runs the wizard twice: once for the user's own tracks, and once for anyone's
                // tracks near a position.
                foreach (bool mine in new[] { true, false })
                {
                    found = null;
                    CloudServiceForm form = ShowWizard(new GetTracksController(new TrackDataList(), start.ToLocalTime(), TimeSpan.FromHours(1)));
                    ((RadioButton)Find(form, mine ? "rbOwnerMe" : "rbOwnerAny")).Checked = true;
                    Click(form, "btNext");
                    if (!mine)
                    {
                        // A position that doesn't read is refused on the panel.
                        Find(form, "tbLat").Text = "51,005";
                        Click(form, "btNext");
                        Assert.Equal("Invalid latitude: -90 to 90", Find(form, "lbDialogError").Text);
                        Find(form, "tbLat").Text = "51.005";
                        Find(form, "tbLon").Text = "1.005";
                        Click(form, "btNext");
                    }
                    ((RadioButton)Find(form, "rbTimePeriod")).Checked = true;
                    ((DateTimePicker)Find(form, "dtStart")).Value = start.ToLocalTime().AddMinutes(-10);
                    Find(form, "tbSpan").Text = "01:00";
                    Click(form, "btNext");
                    PumpUntil(() => found != null);
                    // Reads the names out of the list the completion handed back, sorted so the
                    // order of the reply does not matter.
                    Assert.Equal(new[] { "Gannet", "Puffin" }, Enumerable.Range(0, found.Count).Select(i => found[i].Trackee.Name).OrderBy(n => n));
                    PumpUntil(() => Find(form, "btCancel").Text == "Close");
                    Assert.Equal("Found 2 matching tracks", Find(form, "lbMessage").Text);
                    form.Close();
                }

                // Far away: nothing is found.
                found = null;
                // Called directly on the service instead of through the wizard, with a position
                // far from both tracks. The completion still arrives through h.
                WebCloudService.Instance().GetTracks(new TrackDataList(), start, TimeSpan.FromHours(1), 10, 10, 3);
                PumpUntil(() => found != null);
                // An empty list still counts as a result, which is why the wait above ends on
                // found != null and not on a count.
                Assert.Equal(0, found.Count);
                WebCloudService.Instance().RequestCompleteEvent -= h;
                WebCloudService.Instance().Logout();
            });
        }

        [Fact]
        public void CompetitorScheduleIsUploadedAndItsTrackersCounted()
        {
            mServer.Run(delegate
            {
                Assert.True(SignIn(mServer.Url, "erin", "pw"));
                // A 30-minute race (1800 s) owned by erin, so that erin can change its schedule.
                int raceId = MakeCloudRace("Harbour Race", new DateTime(2025, 8, 3, 12, 0, 0, DateTimeKind.Utc), 1800);
                using (RaceListForm list = new RaceListForm("Select Tracker List or Schedule to Update", "Upload Competitor Schedule",
                    new[] { "Update existing trackers already scheduled", "Add trackers to the schedule and update existing", "Replace the tracker schedule with my list" }))
                {
                    // The race list fills in asynchronously, and the list box stays disabled until
                    // it has loaded.
                    list.ListScheduledRaces();
                    ListBox races = list.Controls.OfType<ListBox>().Single();
                    PumpUntil(() => races.Enabled);
                    races.SelectedIndex = 0;
                    // The second radio button is the "Add trackers…" choice. It maps to
                    // SelectedAction 1, which the call below casts to the service's action enum.
                    list.Controls.OfType<RadioButton>().ElementAt(1).Checked = true;
                    Assert.Equal(raceId, list.SelectedRaceId);
                    Assert.Equal(1, list.SelectedAction);

                    HttpStatusCode status = 0;
                    WebCloudService.RequestComplete h = (w, c) => { if (w.ServiceType == WebServer.ServiceType.UploadTrackeeSchedule) status = w.StatusCode; };
                    WebCloudService.Instance().RequestCompleteEvent += h;
                    // Uploads two trackers as JSON, each with a nickname and a name.
                    WebCloudService.Instance().UploadTrackeeSchedule(list.SelectedRaceId, (WebCloudService.UploadTrackeeScheduleAction)list.SelectedAction,
                        "[{\"Nickname\":\"T1\",\"Name\":\"Osprey\"},{\"Nickname\":\"T2\",\"Name\":\"Tern\"}]");
                    PumpUntil(() => status != 0);
                    Assert.Equal(HttpStatusCode.OK, status);

                    // Someone else's race is refused.
                    status = 0;
                    // An id 1000 above erin's race is a race erin does not own, so the server
                    // refuses it with 403.
                    WebCloudService.Instance().UploadTrackeeSchedule(raceId + 1000, WebCloudService.UploadTrackeeScheduleAction.Replace, "[]");
                    PumpUntil(() => status != 0);
                    Assert.Equal(HttpStatusCode.Forbidden, status);
                    WebCloudService.Instance().RequestCompleteEvent -= h;
                }
                object count = null;
                // The device service is a separate singleton with its own completion event. The
                // count comes back as its context object.
                WebDeviceService.Instance().RequestCompleteEvent += (w, c) => count = c;
                WebDeviceService.Instance().CountTrackersScheduled(raceId);
                PumpUntil(() => count != null);
                // The count is boxed, so it is compared with a boxed int 2. That matches the two
                // trackers added above.
                Assert.Equal(2, count);
                WebCloudService.Instance().Logout();
            });
        }

        [Fact]
        public void OrcLookupFindsACertificateByReference()
        {
            mServer.Run(delegate
            {
                // A new WebOrcService instance, not a shared one, so its handler does not need to
                // be removed.
                WebOrcService orc = new WebOrcService();
                object result = null;
                // The assertion inside the handler makes sure the completion belongs to a lookup
                // by reference number.
                orc.RequestCompleteEvent += (w, c) => { Assert.Equal(WebServer.ServiceType.OrcByRefNumber, w.ServiceType); result = c; };
                orc.GetDataByRefNumber("orc-2026-02");
                PumpUntil(() => result != null);
                TrackeeOrcData data = (TrackeeOrcData)result;
                Assert.Equal(1, data.Count);
                Assert.Equal("Sea Swift", data.FirstRecord.YachtName);
                // Tcc is the handicap value that the Race Editor test below reads back through
                // GetTcc.
                Assert.Equal(0.9874, data.FirstRecord.Tcc);

                result = null;
                // A reference the server does not know comes back as an empty result, not as an
                // error, and FirstRecord is then null.
                orc.GetDataByRefNumber("XYZ-0");
                PumpUntil(() => result != null);
                Assert.Equal(0, ((TrackeeOrcData)result).Count);
                Assert.Null(((TrackeeOrcData)result).FirstRecord);
            });
        }

        /// <summary>A race of two boats in a track list, as the Race Editor holds it.</summary>
        internal static TrackDataList MakeRace(string aName, DateTime aStartUtc)
        {
            // A yacht race event starting at aStartUtc shown in local time, one hour long, placed
            // at 50.8°N 1.3°W.
            TrackDataList list = new TrackDataList();
            EventData ed = new EventData(EventData.EventType.YachtRace, aStartUtc.ToLocalTime(), TimeSpan.FromHours(1), 50.8, -1.3);
            // SetContext sets the name that is later read back as EventData.NameContext.
            ed.SetContext(aName);
            list.EventData = ed;
            foreach (string boat in new[] { "Osprey", "Tern" })
            {
                // Converts each generated CSV into a single TrackData, since NoSplit does not cut
                // it into parts. Tern is set 0.001 degrees further north so the two tracks do not
                // overlap.
                TrackData td = new ConvertCsv(MakeRawTrack(boat, aStartUtc, boat == "Tern" ? 50.801 : 50.8, -1.3).FilePath).ConvertToTrackData(TrackSplitMode.NoSplit);
                // The name is set explicitly so the boat is called exactly Osprey or Tern,
                // whatever the converter derives from the file.
                td.Trackee.Name = boat;
                list.Add(td);
            }
            return list;
        }

        [Fact]
        public void PublishRePublishViewAndFollowLive()
        {
            mServer.Run(delegate
            {
                // Not signed in, the sign-in dialog closed unused: the wizard goes no further.
                WebCloudService.Instance().Logout();
                // The sign-in dialog opens inside the constructor, so this timer closes it without
                // any input.
                System.Windows.Forms.Timer closer = new System.Windows.Forms.Timer { Interval = 100 };
                closer.Tick += delegate { foreach (CloudWebForm f in Application.OpenForms.OfType<CloudWebForm>().ToList()) f.Close(); };
                closer.Start();
                CloudServiceForm unsigned = new CloudServiceForm(new PublishController(MakeRace("Evening Race", DateTime.UtcNow), "Evening Race", PublishState.RaceInProgress, ""));
                closer.Stop();
                // With sign-in abandoned the wizard builds no panel, so Panel stays null.
                Assert.Null(unsigned.Panel);

                Assert.True(SignIn(mServer.Url, "frank", "pw"));
                DateTime start = DateTime.UtcNow.AddMinutes(-2);
                // Drops the sub-second part so the start is a whole second. For example,
                // 10:03:27.845 becomes 10:03:27.
                start = start.AddTicks(-(start.Ticks % TimeSpan.TicksPerSecond));
                TrackDataList race = MakeRace("Evening Race", start);

                // Publish: the free upload panel (no regatta licence); an empty name is refused first.
                CloudServiceForm form = ShowWizard(new PublishController(race, race.EventData.NameContext, PublishState.RaceInProgress, ""));
                // An empty name is refused on the panel before anything is sent.
                Find(form, "tbName").Text = "";
                Click(form, "btNext");
                Assert.Equal("Race Name cannot be empty", Find(form, "lbDialogError").Text);
                Find(form, "tbName").Text = "Evening Race";
                Click(form, "btNext");
                PumpUntil(() => Find(form, "lbMessage").Text == "Upload Successful");
                // The wizard stores the id given by the server in the event's upload parameters.
                int raceId = race.EventData.UploadParms.RaceId;
                Assert.True(raceId > 100);
                Assert.Contains("(Race ID " + raceId + ")", Find(form, "lbExplain").Text);
                Assert.Contains("race " + raceId + " \"Evening Race\" of frank: 2 tracks sent, 2 held", mServer.Log);
                form.Close();
                // The race id is kept with the event in the library, for Re-Publish.
                EventData saved = new EventData(TrackLibrary.GetEventDataPath(TrackLibrarian.GetEventPath(race.EventData)));
                Assert.Equal(raceId, saved.UploadParms.RaceId);
                Assert.Equal(PublishState.RaceInProgress, saved.UploadParms.State);

                // Re-publish the race definition only, postponed (as the Live! tab does).
                HttpStatusCode status = 0;
                WebCloudService.RequestComplete h = (w, c) => { if (w.ServiceType == WebServer.ServiceType.UploadRace) status = w.StatusCode; };
                WebCloudService.Instance().RequestCompleteEvent += h;
                // Only the event is sent here: raceOnly holds the event data but no tracks, so the
                // log shows 0 sent while the server still holds 2.
                race.EventData.UploadParms.State = PublishState.Postponed;
                race.EventData.UploadParms.Message = "Waiting for wind";
                TrackDataList raceOnly = new TrackDataList();
                raceOnly.EventData = race.EventData;
                WebCloudService.Instance().UploadRace(raceOnly, race.EventData.UploadParms);
                PumpUntil(() => status != 0);
                Assert.Equal(HttpStatusCode.OK, status);
                Assert.Contains("race " + raceId + " \"Evening Race\" of frank: 0 tracks sent, 2 held, state Postponed", mServer.Log);

                // Live: postponed is not started; racing again, the fixes so far come in.
                race.RequestLiveUpdate();
                PumpUntil(() => race.Status == TrackDataList.LiveStatus.NotStarted);
                Assert.Equal(TrackDataList.LiveStatus.NotStarted, race.Status);
                race.EventData.UploadParms.State = PublishState.RaceInProgress;
                status = 0;
                WebCloudService.Instance().UploadRace(raceOnly, race.EventData.UploadParms);
                PumpUntil(() => status != 0);
                // Back to RaceInProgress and re-sent, the live update now loads fixes.
                race.RequestLiveUpdate();
                PumpUntil(() => race.Status == TrackDataList.LiveStatus.Live);
                Assert.Equal(TrackDataList.LiveStatus.Live, race.Status);
                Assert.Equal(2, race.Count);
                // The race started about 2 minutes before, and fixes are 10 s apart, so about 12
                // or 13 fixes exist so far. The range allows for the time taken by the earlier
                // steps.
                Assert.InRange(race[0].Records.Count, 10, 16);

                // Another user may not re-publish it.
                WebCloudService.Instance().Logout();
                // grace did not publish this race, so her re-publish of the same id is refused
                // with 403.
                Assert.True(SignIn(mServer.Url, "grace", "pw"));
                status = 0;
                WebCloudService.Instance().UploadRace(raceOnly, race.EventData.UploadParms);
                PumpUntil(() => status != 0);
                Assert.Equal(HttpStatusCode.Forbidden, status);
                WebCloudService.Instance().RequestCompleteEvent -= h;
                WebCloudService.Instance().Logout();

                // View it from the Cloud Races page's script, then a device's tracks.
                TrackDataList main = new TrackDataList();
                // The tab page is given a WebBrowser. The casts below show that it sets the
                // browser's ObjectForScripting to a WebCallback.
                WebBrowser browser = new WebBrowser();
                new RacesTabPage(new TabControl(), new TabPage(), main, browser, new CheckBox(), new LinkLabel());
                // A 15 s guard closes any wizard left open in case ViewRace blocks. It is stopped
                // once ViewRace returns.
                System.Windows.Forms.Timer guard = new System.Windows.Forms.Timer { Interval = 15000 };
                guard.Tick += delegate { foreach (Form f in Application.OpenForms.OfType<CloudServiceForm>().ToList()) f.Close(); };
                guard.Start();
                // The links of the page the tab posts for (id, pub) call back with "<id> <name>".
                WebCloudConnection page = new WebCloudConnection(0, WebServer.ServiceType.Get, "Cloud Races", null);
                // Fetches the page the tab shows, as id 5150 with pub=0. Its links carry the
                // arguments that the page's script passes back.
                page.Run("regattas/show/dialog", "id=5150&pub=0");
                // Takes the text between the quotes of ViewRace('…') for this race. The argument
                // starts with the race id, then a space and the name.
                string link = System.Text.RegularExpressions.Regex.Match(page.ResponseText, @"ViewRace\('(" + raceId + @" [^']*)'\)").Groups[1].Value;
                string device = System.Text.RegularExpressions.Regex.Match(page.ResponseText, @"ViewDevice\('(Osprey [^']*)'\)").Groups[1].Value;
                ((WebCallback)browser.ObjectForScripting).ViewRace(link);
                guard.Stop();
                Assert.Equal("Evening Race", main.EventData.NameContext);
                Assert.Equal(raceId, main.EventData.UploadParms.RaceId);
                Assert.Equal(new[] { "Osprey", "Tern" }, Enumerable.Range(0, main.Count).Select(i => main[i].Trackee.Name).OrderBy(n => n));
                // Viewing a race loads every fix of a track, which is all 30 here.
                Assert.Equal(30, main[0].Records.Count);

                ((WebCallback)browser.ObjectForScripting).ViewDevice(device);
                PumpUntil(() => main.Count > 2);
                Assert.True(main.Count > 2);
                Assert.All(Enumerable.Range(2, main.Count - 2), i => Assert.Equal("Osprey", main[i].Trackee.Name));
            });
        }

        [Fact]
        public void RaceEditorGetsARacesCloudTracksReplacingOrMergingWithANameMap()
        {
            mServer.Run(delegate
            {
                Assert.True(SignIn(mServer.Url, "henry", "pw"));
                DateTime start = new DateTime(2025, 9, 6, 14, 0, 0, DateTimeKind.Utc);
                int raceId = MakeCloudRace("Club Race", start, 3600);
                // Counts every completion, whatever its type: two uploads plus one schedule make
                // three.
                int done = 0;
                WebCloudService.RequestComplete h = (w, c) => done++;
                WebCloudService.Instance().RequestCompleteEvent += h;
                foreach (string boat in new[] { "Osprey", "Tern" })
                    WebCloudService.Instance().UploadTrack(MakeRawTrack(boat, start.AddMinutes(2), 50.8, -1.3), false, new[] { raceId });
                WebCloudService.Instance().UploadTrackeeSchedule(raceId, WebCloudService.UploadTrackeeScheduleAction.Replace,
                    "[{\"Device\":\"D1\",\"CloudName\":\"Osprey\",\"BoatName\":\"Osprey Sailing\"},{\"Device\":\"D2\",\"CloudName\":\"Tern\",\"BoatName\":\"Tern II\"}]");
                PumpUntil(() => done == 3);
                WebCloudService.Instance().RequestCompleteEvent -= h;

                // The local race: its event, published as raceId, with its two boats.
                TrackDataList race = MakeRace("Club Race", start);
                // Marks the local race as published under raceId, so the wizard asks the server
                // for that race's tracks.
                race.EventData.UploadParms = new UploadRaceParms(1, "Club Race", "", false, false, raceId, 0, 0, false, PublishState.RaceInProgress, "");
                TrackLibrarian librarian = new TrackLibrarian();
                Func<string[]> names = () => Enumerable.Range(0, race.Count).Select(i => race[i].Trackee.Name).OrderBy(n => n).ToArray();

                // Replace, no map.
                CloudServiceForm form = ShowWizard(new GetRaceTracksController(race, librarian, "Club Race"));
                // With the default settings the existing tracks are replaced by the two cloud
                // tracks, so the names stay Osprey and Tern.
                Click(form, "btNext");
                PumpUntil(() => Find(form, "btCancel").Text == "Close");
                Assert.Equal("Added 2 matching tracks", Find(form, "lbMessage").Text);
                Assert.Equal(new[] { "Osprey", "Tern" }, names());
                Assert.Equal("Club Race", race.EventData.NameContext);
                form.Close();

                // Merge with the race's archive CSV, downloaded from the panel's link, as the name map:
                // the cloud names become the boat names.
                form = ShowWizard(new GetRaceTracksController(race, librarian, "Club Race"));
                CloudServicePanelGetRaceTracks panel = (CloudServicePanelGetRaceTracks)form.Panel;
                string csv = Path.Combine(Path.GetTempPath(), "archive-" + raceId + ".csv");
                // The panel's private archive URL is read by reflection, and the file is
                // downloaded the way its link would download it.
                new WebClient().DownloadFile((string)typeof(CloudServicePanelGetRaceTracks).GetField("mArchiveUrl", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(panel), csv);
                ((CheckBox)Find(form, "cbReplaceExisting")).Checked = false;
                // As "Load CSV" does with the file the user picks; then the two columns are chosen and Next pressed.
                CsvReaderHelper reader = new CsvReaderHelper(csv);
                // Does what the user would do after loading a CSV: ticks name mapping, gives the
                // panel the reader, fills both combos with the CSV headers, picks the source and
                // target columns, and presses Next.
                Action<CloudServiceForm, string, string> mapAndNext = (f, source, target) =>
                {
                    ((CheckBox)Find(f, "cbMapNames")).Checked = true;
                    // Puts the reader into the panel's private field, which is where "Load CSV"
                    // would leave it.
                    typeof(CloudServicePanelGetRaceTracks).GetField("mCsvReader", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(f.Panel, reader);
                    foreach (string combo in new[] { "cmbSource", "cmbTarget" })
                        ((ComboBox)Find(f, combo)).Items.AddRange(reader.Headers.ToArray());
                    ((ComboBox)Find(f, "cmbSource")).SelectedIndex = reader.Headers.IndexOf(source);
                    ((ComboBox)Find(f, "cmbTarget")).SelectedIndex = reader.Headers.IndexOf(target);
                    Click(f, "btNext");
                    PumpUntil(() => Find(f, "btCancel").Text == "Close");
                };
                // The CloudName to BoatName mapping renames the cloud tracks to Osprey Sailing and
                // Tern II. With replacing off they are added next to the existing Osprey and Tern,
                // giving four tracks.
                mapAndNext(form, "CloudName", "BoatName");
                Assert.Equal("Added 2 new matching tracks", Find(form, "lbMessage").Text);
                Assert.Equal(new[] { "Osprey", "Osprey Sailing", "Tern", "Tern II" }, names());
                form.Close();

                // Replace with the columns the wrong way round: no cloud name is in the map, so the race is kept.
                form = ShowWizard(new GetRaceTracksController(race, librarian, "Club Race"));
                // With the columns reversed, the cloud names Osprey and Tern are looked up among
                // the BoatName values and are not found. Nothing matches and the four tracks stay.
                mapAndNext(form, "BoatName", "CloudName");
                Assert.Equal("No matching tracks were found", Find(form, "lbMessage").Text);
                Assert.Equal(4, race.Count);
                form.Close();

                // With no event data the search spans the loaded track, from its first fix to its last.
                TrackDataList loose = new TrackDataList();
                // Kestrel's fixes run from the start to 290 s after it. The cloud tracks start 120
                // s after the start, so they fall within that span.
                loose.Add(new ConvertCsv(MakeRawTrack("Kestrel", start, 50.8, -1.3).FilePath).ConvertToTrackData(TrackSplitMode.NoSplit));
                form = ShowWizard(new GetRaceTracksController(loose, librarian, "Kestrel"));
                ((CheckBox)Find(form, "cbReplaceExisting")).Checked = false;
                Click(form, "btNext");
                PumpUntil(() => Find(form, "btCancel").Text == "Close");
                Assert.Equal("Added 2 new matching tracks", Find(form, "lbMessage").Text);
                form.Close();
                WebCloudService.Instance().Logout();
            });
        }

        [Fact]
        public void PublishToARegattaBehindTheLicenceCheck()
        {
            mServer.Run(delegate
            {
                Assert.True(SignIn(mServer.Url, "iris", "pw"));
                DateTime start = new DateTime(2025, 10, 4, 11, 0, 0, DateTimeKind.Utc);
                TrackDataList race = MakeRace("Autumn Series R1", start);

                // The regatta panels are offered with a regatta licence (AppCode 32 or 64): begin
                // behind that check with the panel it leads to. With no regattas the user is told.
                Func<PublishController, CloudServiceForm> behindGate = pc =>
                {
                    CloudServiceForm f = new CloudServiceForm(pc);
                    f.Show();
                    f.NextPanel(new CloudServicePanelPublish1(pc));
                    Click(f, "btNext");
                    return f;
                };
                CloudServiceForm form = behindGate(new PublishController(race, "Autumn Series R1", PublishState.RaceInProgress, ""));
                PumpUntil(() => Find(form, "btCancel").Text == "Close");
                // henry's regattas play no part here: iris has made none yet, so the list is
                // empty.
                Assert.Equal("No regattas found", Find(form, "lbMessage").Text);
                form.Close();

                // A regatta made with the Publisher Tools of the Cloud Races page; the race is new in it.
                Post(mServer.Url + "regattas/create?name=Autumn%20Series", "");
                form = behindGate(new PublishController(race, "Autumn Series R1", PublishState.RaceInProgress, ""));
                PumpUntil(() => form.Panel is CloudServicePanelPublish2);
                Click(form, "btNext");
                // The race is not in the regatta yet, so the wizard goes to the new-race panel
                // with sequence number 1.
                Assert.IsType<CloudServicePanelPublish4>(form.Panel);
                Assert.Equal(1, ((NumericUpDown)Find(form, "nudSeq")).Value);
                Click(form, "btNext");
                PumpUntil(() => Find(form, "lbMessage").Text == "Upload Successful");
                int raceId = race.EventData.UploadParms.RaceId;
                Assert.Contains("race " + raceId + " \"Autumn Series R1\" of iris: 2 tracks sent", mServer.Log);
                form.Close();

                // Again: the regatta now has the race, which is updated with all its tracks replaced.
                form = behindGate(new PublishController(race, "Autumn Series R1", PublishState.RaceInProgress, ""));
                PumpUntil(() => form.Panel is CloudServicePanelPublish2);
                Click(form, "btNext");
                // The race is now in the regatta, so the wizard offers the existing-race panel
                // instead. The user picks the existing race and chooses to replace its tracks.
                Assert.IsType<CloudServicePanelPublish3>(form.Panel);
                ((RadioButton)Find(form, "rbExisting")).Checked = true;
                ((CheckBox)Find(form, "cbReplace")).Checked = true;
                Click(form, "btNext");
                PumpUntil(() => Find(form, "lbMessage").Text == "Upload Successful");
                // Updating keeps the race id and the sequence number from the first publish.
                Assert.Equal(raceId, race.EventData.UploadParms.RaceId);
                Assert.Equal(1, race.EventData.UploadParms.Seq);
                Assert.Contains("race " + raceId + " \"Autumn Series R1\" of iris: 2 tracks sent, 2 held", mServer.Log);
                form.Close();
                WebCloudService.Instance().Logout();
            });
        }

        [Fact]
        public void SignInAndOutChangeTheMainWindowsButton()
        {
            mServer.Run(delegate
            {
                string file = Path.GetTempFileName();
                // A stored client id file, so the main window starts without asking for a new id.
                File.WriteAllText(file, "<ClientId><Id>5150</Id></ClientId>");
                UseClientId(file);
                MainForm main = OpenMainForm();
                Button login = (Button)Find(main, "btLogin");
                Assert.Equal("Sign in", login.Text);

                // A refused sign-in (no password) leaves the user signed out.
                Assert.False(SignIn(mServer.Url, "judy", ""));
                Assert.False(WebServer.LoggedIn);
                Assert.True(SignIn(mServer.Url, "judy", "pw"));
                Assert.Equal("judy", WebServer.Profile.UserName);
                // The button text includes a line break, and while signed in the button shows the
                // profile's photo.
                Assert.Equal("Sign\nout", login.Text);
                Assert.Same(WebServer.Profile.Photo, login.Image);

                // Clicking the button while signed in signs out. The text changes straight away,
                // and the server's log shows the sign-out once the request arrives.
                login.PerformClick();
                Assert.Equal("Sign in", login.Text);
                Assert.NotSame(WebServer.Profile.Photo, login.Image);
                PumpUntil(() => mServer.Log.Contains("signed out judy"));
                Assert.Contains("signed out judy", mServer.Log);
                // Removes the window's handlers from the shared service before disposing it.
                CloseMainForm(main);
            });
        }

        [Fact]
        public void RaceEditorStartNowRepublishesAndOrcLookupFillsTheHandicap()
        {
            mServer.Run(delegate
            {
                Assert.True(SignIn(mServer.Url, "kate", "pw"));
                TrackDataList race = MakeRace("Live Race", DateTime.UtcNow.AddMinutes(-1));
                string reply = null;
                // Keeps the reply text of the upload, from which the new race id is read.
                WebCloudService.RequestComplete h = (w, c) => reply = c as string;
                WebCloudService.Instance().RequestCompleteEvent += h;
                // Race id 0 in the parameters, so the upload makes a new race and its reply
                // carries the id.
                UploadRaceParms parms = new UploadRaceParms(1, "Live Race", "", false, false, 0, 0, 0, true, PublishState.RaceInProgress, "");
                WebCloudService.Instance().UploadRace(race, parms);
                PumpUntil(() => reply != null);
                parms.RaceId = PublishController.ParseRaceId(reply);
                race.EventData.UploadParms = parms;
                // One tracker is scheduled, which the Live! tab reports later as "1 tracker is
                // scheduled".
                WebCloudService.Instance().UploadTrackeeSchedule(parms.RaceId, WebCloudService.UploadTrackeeScheduleAction.Replace, "[{\"Nickname\":\"T7\"}]");
                PumpUntil(() => mServer.Log.Contains("schedule of race " + parms.RaceId));
                WebCloudService.Instance().RequestCompleteEvent -= h;

                // The Race Editor as the Track Loader opens it; message boxes are answered with OK.
                List<string> boxes = new List<string>();
                // Collects each message box's private string fields, joined with '|', so a box's
                // text can be checked without reading it from the screen.
                System.Windows.Forms.Timer closer = new System.Windows.Forms.Timer { Interval = 100 };
                closer.Tick += delegate
                {
                    foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name.Contains("MessageBox")).ToList())
                    {
                        boxes.Add(string.Join("|", f.GetType().GetFields(BindingFlags.NonPublic | BindingFlags.Instance)
                            .Where(x => x.FieldType == typeof(string)).Select(x => x.GetValue(f))));
                        f.Close();
                    }
                };
                closer.Start();
                // Opens the loader the way the main window would, with fresh collaborators and a
                // temporary save file.
                TrackLoader loader = new TrackLoader(race, new TrackLibrarian(), new RawTracks(), null, new TrackPlotter(),
                    new SaveData(Path.GetTempFileName()), delegate { });
                loader.SetGroup(TrackLoader.PanelGroup.RaceEditor);
                loader.Show();
                loader.ShowPanel(TrackLoader.PanelType.EditRace);
                // The Race Editor panel is private to the loader, so it is reached by reflection
                // and its single EditRace child is taken.
                EditRace editRace = ((Control)typeof(TrackLoader).GetField("tlpRaceEditor", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(loader))
                    .Controls.OfType<EditRace>().Single();
                // The Live! tab is taken out without that licence: its controls are reached through the panel.
                Func<string, Control> control = name => (Control)typeof(EditRace).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(editRace);

                // Live! tab (licence bit 32): "Start Now" publishes the race again, starting now.
                typeof(EditRace).GetMethod("btStartNow_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(editRace, new object[] { null, EventArgs.Empty });
                PumpUntil(() => boxes.Count > 0);
                // Exactly one box is expected, and it reports the re-publish.
                Assert.Contains("Re-Publish Successful", boxes.Single());
                Assert.Contains("race " + parms.RaceId + " \"Live Race\" of kate: 2 tracks sent, 2 held, state RaceInProgress", mServer.Log);
                // After the re-publish the tab asks for the schedule again and shows the count of
                // trackers.
                PumpUntil(() => control("lbSchedule").Text == "1 tracker is scheduled");
                Assert.Equal("1 tracker is scheduled", control("lbSchedule").Text);

                // Tracks tab, with the handicap licence (bit 32): the user picks a boat, types its ORC
                // reference and clicks Find, which fills the boat's handicap.
                RallyTests.SetAppCode(32);
                ((TabControl)control("tabControl")).SelectedTab = (TabPage)control("tracksTab");
                ((ComboBox)control("cmbTracks")).SelectedIndex = 1;
                control("tbOrcRef").Text = "ORC-2026-03";
                ((Button)control("btOrcFind")).PerformClick();
                RallyTests.SetAppCode(0);
                Trackee boat = race.Current.Trackee;
                // The lookup is asynchronous. Once the reference is stored on the boat, its
                // handicap values have been filled in.
                PumpUntil(() => boat.OrcReference == "ORC-2026-03");
                Assert.Equal(1.1042, boat.GetTcc(EventData.CourseType.Inshore));
                Assert.Equal(540.1, boat.GetTod(EventData.CourseType.Offshore));
                closer.Stop();
                loader.Close();
                WebCloudService.Instance().Logout();
            });
        }

        [Fact]
        public void GoLiveOnTheTimelineFollowsALiveRace()
        {
            mServer.Run(delegate
            {
                Assert.True(SignIn(mServer.Url, "lena", "pw"));
                TrackDataList race = MakeRace("Go Live Race", DateTime.UtcNow.AddMinutes(-2));
                string reply = null;
                WebCloudService.RequestComplete h = (w, c) => reply = c as string;
                WebCloudService.Instance().RequestCompleteEvent += h;
                // Publishes a race that started 2 minutes ago, with all its tracks, so it is live
                // when viewed.
                WebCloudService.Instance().UploadRace(race, new UploadRaceParms(1, "Go Live Race", "", false, false, 0, 0, 0, true, PublishState.RaceInProgress, ""));
                PumpUntil(() => reply != null);
                WebCloudService.Instance().RequestCompleteEvent -= h;
                int raceId = PublishController.ParseRaceId(reply);

                // The main window views the race: it is live, so the timeline offers "Go Live".
                string file = Path.GetTempFileName();
                File.WriteAllText(file, "<ClientId><Id>5150</Id></ClientId>");
                UseClientId(file);
                MainForm main = OpenMainForm();
                // Reads private fields of the main window by reflection to get its track list and
                // navigator.
                Func<Type, string, object> field = (t, n) => t.GetField(n, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(main);
                TrackDataList list = (TrackDataList)field(typeof(MainForm), "mTrackDataList");
                Navigator navigator = (Navigator)field(typeof(MainForm), "mNavigator");
                TimeLine timeLine = (TimeLine)Find(main, "timeLine1");
                // Loads the race into the window's own list, as viewing it from the Cloud Races
                // page does.
                WebCloudService.Instance().LoadRace(list, raceId, "Go Live Race");
                PumpUntil(() => list.Status == TrackDataList.LiveStatus.Live);
                Assert.Equal(TrackDataList.LiveStatus.Live, list.Status);
                Assert.Equal(30, list[0].Records.Count);
                // OnPaint is invoked onto an off-screen bitmap so the timeline draws its live
                // state before the click below.
                using (System.Drawing.Bitmap bmp = new System.Drawing.Bitmap(timeLine.Width, timeLine.Height))
                using (System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(bmp))
                    typeof(TimeLine).GetMethod("OnPaint", BindingFlags.NonPublic | BindingFlags.Instance)
                        .Invoke(timeLine, new object[] { new PaintEventArgs(g, timeLine.ClientRectangle) });

                // Go Live: a click in the status box puts the navigator in live play, which asks the
                // stand-in for the fixes so far and goes on playing when they come in.
                typeof(TimeLine).GetMethod("OnMouseDown", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(timeLine, new object[] { new MouseEventArgs(MouseButtons.Left, 1, timeLine.Width - 10, 10, 0) });
                Assert.True((bool)typeof(TimeLine).GetField("mLiveMode", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(timeLine));
                Assert.Equal(Navigator.PlayMode.Live, navigator.PlaySpeedMode);
                // Going live reloads the fixes so far, so the list drops from all 30 fixes to the
                // 12 or so recorded up to now.
                PumpUntil(() => list[0].Records.Count < 30);
                Assert.Contains("live race " + raceId, mServer.Log);
                Assert.InRange(list[0].Records.Count, 10, 16);
                Assert.Equal(TrackDataList.LiveStatus.Live, list.Status);
                Assert.True(navigator.Playing && navigator.Enabled);
                // Stops playback before the window is closed.
                navigator.TogglePlay();
                CloseMainForm(main);
                WebCloudService.Instance().Logout();
            });
        }

        [Fact]
        public void FirstStartShowsAboutUntilTheCloudGivesAClientId()
        {
            mServer.Run(delegate
            {
                // A fresh temporary name whose file is then deleted, so there is no stored id and
                // the client starts with id 0.
                string file = Path.GetTempFileName();
                File.Delete(file);
                WebClientId clientId = UseClientId(file);
                Assert.Equal(0, clientId.ClientId);
                bool announced = false;
                clientId.NewClientIdEvent += delegate { announced = true; };

                // In first-start mode (true) the About box keeps its only button disabled until a
                // client id arrives.
                using (AboutTT about = new AboutTT(true))
                {
                    Button close = about.Controls.OfType<Button>().Single();
                    Assert.False(close.Enabled);
                    PumpUntil(() => announced);
                    Assert.True(announced);
                    Assert.True(close.Enabled);
                    Assert.Contains("Client id: " + clientId.ClientId, about.Controls.OfType<Label>().Select(l => l.Text));
                }
                // The id comes from the server and is written to the file, which the second
                // WebClientId below reads back.
                Assert.True(clientId.ClientId > 1000);
                Assert.Contains("new client id " + clientId.ClientId, mServer.Log);

                // The next start reads the stored id: no new id is asked for or announced.
                WebClientId again = new WebClientId(file);
                // A stored id must not raise NewClientIdEvent. The handler fails the test if it is
                // raised.
                again.NewClientIdEvent += delegate { Assert.Fail("a stored id is not new"); };
                Assert.Equal(clientId.ClientId, again.ClientId);
                // Even with a stored id, the client still reports to the server, which logs a
                // check-in.
                PumpUntil(() => mServer.Log.Contains("client " + clientId.ClientId + " checked in"));
                Assert.Contains("client " + clientId.ClientId + " checked in", mServer.Log);
            });
        }

        [Fact]
        public void AboutShowsProductClientIdAndLicence()
        {
            mServer.Run(delegate
            {
                string file = Path.GetTempFileName();
                File.WriteAllText(file, "<ClientId><Id>4242</Id></ClientId>");
                UseClientId(file);
                using (AboutTT about = new AboutTT(false))
                {
                    string[] texts = about.Controls.OfType<Label>().Select(l => l.Text).ToArray();
                    // The labels are checked by position: product name, client id, licence.
                    Assert.StartsWith("SelnoRa", texts[0]);
                    Assert.Equal("Client id: 4242", texts[1]);
                    Assert.Equal("Licence: none (free version)", texts[2]);
                    Assert.True(about.Controls.OfType<Button>().Single().Enabled);
                }
                // 16 | 64 is 80. LicenseText names each set bit, joined with ", ".
                Assert.Equal("Publisher, Navigation rally", AboutTT.LicenseText(16 | 64));
            });
        }

        [Fact]
        public void StoredErrorReportsAreSentAndRemovedOnlyWhenTaken()
        {
            mServer.Run(delegate
            {
                // Two stored reports in the folder where the reporter looks for them.
                Directory.CreateDirectory(WebReportError.Folder);
                File.WriteAllText(Path.Combine(WebReportError.Folder, "crash-1.txt"), "NullReferenceException at Plot");
                File.WriteAllText(Path.Combine(WebReportError.Folder, "crash-2.txt"), "IOException at Save");
                Assert.Equal(2, WebReportError.ListReports().Length);

                // The service can't be reached: the reports stay.
                WebServer.CloudUrl = "http://127.0.0.1:9/cloud/";
                // The address is expected not to answer, and the failed send leaves both files in
                // place.
                WebReportError.SendReports();
                Assert.Equal(2, WebReportError.ListReports().Length);

                WebServer.CloudUrl = mServer.Url;
                WebReportError.SendReports();
                Assert.Empty(WebReportError.ListReports());
                // The server stores each report under its own file name, with its text unchanged.
                Assert.Equal("IOException at Save", File.ReadAllText(Path.Combine(mServer.DataDir, "reports", "crash-2.txt")));
                Assert.Contains("error report crash-1.txt", mServer.Log);
            });
        }

        [Fact]
        public void LicenceUpgradeIsAnnouncedUntilAcknowledged()
        {
            mServer.Run(delegate
            {
                string file = Path.GetTempFileName();
                File.WriteAllText(file, "<ClientId><Id>77</Id></ClientId>");
                WebClientId clientId = UseClientId(file);
                // A client with no upgrade pending starts with the upgrade marked as acknowledged.
                Assert.True(clientId.LicenseUpgradeAcknowledged);
                int upgrades = 0;
                clientId.LicenseUpgradedEvent += delegate { upgrades++; };

                // The stand-in reports no licence: nothing to announce.
                PumpUntil(() => mServer.Log.Contains("client 77 checked in"));
                // ReadReply is fed the server's reply by hand. An appcode of 0 is not above the
                // local code, so nothing is announced.
                clientId.ReadReply("<client><id>77</id><appcode>0</appcode></client>");
                Assert.Equal(0, upgrades);

                // A code above the local one, reported while About is open at start, is remembered
                // and told by the main window after About; the local licence is not changed by it.
                clientId.ReadReply("<client><id>77</id><appcode>16</appcode></client>");
                Assert.Equal(1, upgrades);
                Assert.Equal(0, Register.AppCode);
                Assert.False(new WebClientId(file).LicenseUpgradeAcknowledged);
                List<string> boxes = new List<string>();
                // Opening the main window shows the pending notice as a message box, which
                // OpenMainForm closes and records by its caption.
                CloseMainForm(OpenMainForm(boxes));
                Assert.Equal(new[] { "License Upgraded" }, boxes);
                // Once the notice has been shown, the file records it as acknowledged and keeps id
                // 77.
                Assert.True(new WebClientId(file).LicenseUpgradeAcknowledged);
                Assert.Equal(77, new WebClientId(file).ClientId);
            });
        }
    }
}
