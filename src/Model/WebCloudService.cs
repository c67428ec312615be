using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Linq;
using System.Xml.Serialization;

namespace SelnoRa.Model
{
    /// <summary>
    /// The program's client of its cloud service (HTTP). Every call queues one request and returns
    /// its id at once; the request runs on a worker thread and its completion is raised through
    /// RequestCompleteEvent on the thread that queued it (the window's thread), with a
    /// WebCloudConnection that holds the id, kind, status, description and result. Tracks travel
    /// as the program's CSV track files (ConvertCsv), inside a small XML envelope.
    /// </summary>
    public class WebCloudService
    {
        static WebCloudService sInstance;
        static int sLastId;
        [ThreadStatic]
        static Control sInvoker;
        readonly HashSet<int> mCancelled = new HashSet<int>();

        /// <summary>
        /// The one service of the process.
        /// </summary>
        public static WebCloudService Instance()
        {
            if (sInstance == null) sInstance = new WebCloudService();
            return sInstance;
        }

        /// <summary>
        /// Raised on the window's thread when a request has completed.
        /// </summary>
        public event WebCloudService.RequestComplete RequestCompleteEvent;

        /// <summary>
        /// Signature of RequestCompleteEvent; aContext is the connection's Context.
        /// </summary>
        public delegate void RequestComplete(SelnoRa.Model.WebCloudConnection aWcc, object aContext);

        /// <summary>
        /// What an uploaded competitor schedule does to the race's schedule, in the order the
        /// upload dialog offers them.
        /// </summary>
        public enum UploadTrackeeScheduleAction
        {
            /// <summary>Update the trackers already scheduled.</summary>
            Update,
            /// <summary>Add new trackers and update the others.</summary>
            Add,
            /// <summary>Replace the schedule with the list.</summary>
            Replace,
        }

        #region requests

        /// <summary>
        /// Drops the completion of a queued request: it is not raised.
        /// </summary>
        public void Cancel(int aId)
        {
            mCancelled.Add(aId);
        }

        /// <summary>
        /// Completes a sign-in: takes the session cookie the sign-in page set ("session=..."),
        /// marks the user signed in and fetches the profile and photo; completes as Login.
        /// </summary>
        internal int Login(string aSessionCookie)
        {
            Uri uri = new Uri(WebServer.CloudUrl);
            foreach (string part in aSessionCookie.Split(';'))
            {
                string[] kv = part.Trim().Split(new[] { '=' }, 2);
                if (kv.Length == 2) WebCloudConnection.Cookies.Add(uri, new Cookie(kv[0], kv[1], "/"));
            }
            WebServer.LoggedIn = true;
            return Queue(WebServer.ServiceType.Login, "Sign in", null, FetchProfile, null);
        }

        /// <summary>
        /// Signs out at once and tells the service; completes as Logout.
        /// </summary>
        public void Logout()
        {
            string cookie = WebCloudConnection.Cookies.GetCookieHeader(new Uri(WebServer.CloudUrl));
            WebCloudConnection.Cookies = new CookieContainer();
            WebServer.LoggedIn = false;
            WebServer.Profile = new WebProfile();
            Queue(WebServer.ServiceType.Logout, "Sign out", null, delegate(WebCloudConnection aWcc)
            {
                CookieContainer session = new CookieContainer();
                if (cookie.Length > 0) session.SetCookies(new Uri(WebServer.CloudUrl), cookie.Replace("; ", ","));
                aWcc.Run("service/logout", null, null, session);
            }, null);
        }

        /// <summary>
        /// Fetches the signed-in user's name and photo into WebServer.Profile; completes as Profile.
        /// </summary>
        public int GetProfile()
        {
            return Queue(WebServer.ServiceType.Profile, "Get profile", null, FetchProfile, null);
        }

        /// <summary>
        /// Gets the signed-in user's tracks that overlap the time window into aTdList; completes
        /// as Get with the filled list as context.
        /// </summary>
        public int GetMyTracks(TrackDataList aTrackDataList, DateTime aStart, TimeSpan aSpan)
        {
            return Queue(WebServer.ServiceType.Get, "Get my tracks", aTrackDataList,
                Get("service/tracks?mine=1&start=" + Iso(aStart) + "&span=" + (int)aSpan.TotalSeconds),
                delegate(WebCloudConnection aWcc) { AddTracks(aTrackDataList, XElement.Parse(aWcc.ResponseText)); });
        }

        /// <summary>
        /// Gets the tracks the user may see (own and public) that overlap the time window and the
        /// tiles aXlatLon±aZoomLevel, aYlatLat±aZoomLevel at WebServer.TileZoom into aTdList; completes
        /// as Get2 with the filled list as context.
        /// </summary>
        public int GetTracks(TrackDataList aTdList, DateTime aStart, TimeSpan aSpan, int aXlatLon, int aYlatLat, int aZoomLevel)
        {
            return Queue(WebServer.ServiceType.Get2, "Get tracks", aTdList,
                Get("service/tracks?start=" + Iso(aStart) + "&span=" + (int)aSpan.TotalSeconds + "&x=" + aXlatLon
                    + "&y=" + aYlatLat + "&z=" + aZoomLevel + "&zoom=" + WebServer.TileZoom),
                delegate(WebCloudConnection aWcc) { AddTracks(aTdList, XElement.Parse(aWcc.ResponseText)); });
        }

        /// <summary>
        /// Adds all tracks of a tracking device to aTrackDataList; completes as DeviceTracks.
        /// </summary>
        public void GetDeviceTracks(TrackDataList aTrackDataList, string aDeviceId)
        {
            Queue(WebServer.ServiceType.DeviceTracks, "Get tracks of " + aDeviceId, aTrackDataList,
                Get("service/device/" + Uri.EscapeDataString(aDeviceId) + "/tracks"),
                delegate(WebCloudConnection aWcc)
                {
                    aTrackDataList.StopNotifications();
                    AddTracks(aTrackDataList, XElement.Parse(aWcc.ResponseText));
                    aTrackDataList.ResumeNotifications();
                    aTrackDataList.AnalyseFull();
                });
        }

        /// <summary>
        /// Asks which races on the service the raw tracks fit in time; completes as RaceTrackList
        /// with a MatchingRaces as context.
        /// </summary>
        public int GetMatchingRaces(IList<RawTrack> aRawTracks)
        {
            List<string> lines = new List<string>();
            foreach (RawTrack rt in aRawTracks)
            {
                TrackData td = new ConvertCsv(rt.FilePath).ConvertToTrackData(TrackSplitMode.NoSplit);
                Track t = td.CurrentTrack;
                lines.Add(rt.Name + "|" + Iso(t[t.FirstIndex].utc) + "|" + Iso(t[t.LastIndex].utc));
            }
            string body = string.Join("\n", lines);
            return Queue(WebServer.ServiceType.RaceTrackList, "Find matching races", null,
                delegate(WebCloudConnection aWcc) { aWcc.Run("service/matchraces?zoom=" + WebServer.TileZoom, body, "text/plain"); },
                delegate(WebCloudConnection aWcc) { aWcc.Context = Deserialize<MatchingRaces>(aWcc.ResponseText); });
        }

        /// <summary>
        /// Sends a raw track, public or for friends only, into the given races. Completes as
        /// UploadTrack (the same value as Send) with the raw track as context. Returns 0 when the
        /// track file can't be read.
        /// </summary>
        public int UploadTrack(RawTrack aRawTrack, bool aPrivate, int[] aRaceIds)
        {
            TrackData td = new ConvertCsv(aRawTrack.FilePath).ConvertToTrackData(TrackSplitMode.NoSplit);
            if (td == null || td.CurrentTrack == null || td.CurrentTrack.Count == 0) return 0;
            string path = "service/track?name=" + Uri.EscapeDataString(aRawTrack.Trackee.Name) + "&private=" + (aPrivate ? 1 : 0)
                + "&raceids=" + string.Join(",", aRaceIds) + MetaQuery(td);
            string csv = File.ReadAllText(aRawTrack.FilePath);
            return Queue(WebServer.ServiceType.UploadTrack, "Upload track " + aRawTrack.Name, aRawTrack,
                delegate(WebCloudConnection aWcc) { aWcc.Run(path, csv, "text/csv"); }, null);
        }

        /// <summary>
        /// Loads a race by id into aTdList: its event, its tracks and its live status. Completes as LoadRace; the
        /// context is the service's text when it has no such race, the list otherwise.
        /// </summary>
        public int LoadRace(TrackDataList aTdList, int aRaceId, string aRaceName)
        {
            return Queue(WebServer.ServiceType.LoadRace, "View " + aRaceName, aTdList, Get("service/race/" + aRaceId),
                delegate(WebCloudConnection aWcc)
                {
                    if (!aWcc.ResponseText.StartsWith("<race"))
                    {
                        aWcc.Context = aWcc.ResponseText;
                        return;
                    }
                    XElement race = XElement.Parse(aWcc.ResponseText);
                    aTdList.StopNotifications();
                    aTdList.Clear(0, "cloud race " + aRaceId);
                    aTdList.EventData = ReadEvent(race);
                    AddTracks(aTdList, race.Element("tracks"));
                    aTdList.ResumeNotifications();
                    aTdList.AnalyseFull();
                    SetLiveStatus(aTdList, race);
                });
        }

        /// <summary>
        /// Publishes a race: its event and the tracks of the list (none for a list without tracks),
        /// as a new race when aParms.RaceId is 0, otherwise as an update. Completes as UploadRace
        /// with the service's reply text, e.g. "Race saved (1234)", as context.
        /// </summary>
        public int UploadRace(TrackDataList aRaceOnlyList, UploadRaceParms aParms)
        {
            EventData ed = aRaceOnlyList.EventData;
            XElement race = new XElement("race", new XElement("event", EventText(aRaceOnlyList)));
            XElement tracks = new XElement("tracks");
            race.Add(tracks);
            for (int i = 0; i < aRaceOnlyList.Count; i++)
            {
                tracks.Add(TrackElement(aRaceOnlyList[i]));
            }
            TrackBounds tb = ed.CourseBounds;
            string path = "service/race?" + aParms.Query + "&start=" + Iso(ed.StartTime) + "&span=" + (int)ed.Span.TotalSeconds
                + (tb.IsEmpty ? "" : "&minlat=" + Num(tb.MinLat) + "&minlon=" + Num(tb.MinLon) + "&maxlat=" + Num(tb.MaxLat) + "&maxlon=" + Num(tb.MaxLon));
            string body = race.ToString();
            return Queue(WebServer.ServiceType.UploadRace, "Upload race " + aParms.Name, null,
                delegate(WebCloudConnection aWcc) { aWcc.Run(path, body, "text/xml"); },
                delegate(WebCloudConnection aWcc) { aWcc.Context = aWcc.ResponseText; });
        }

        /// <summary>
        /// Gets the signed-in user's regattas with their races (aRegattaId 0 = all); completes as
        /// GetRegattaData with a WebRegattaData as context.
        /// </summary>
        public int GetRegattaData(int aRegattaId)
        {
            return Queue(WebServer.ServiceType.GetRegattaData, "Get regattas", null, Get("service/regattas?rgid=" + aRegattaId),
                delegate(WebCloudConnection aWcc) { aWcc.Context = Deserialize<WebRegattaData>(aWcc.ResponseText); });
        }

        /// <summary>
        /// Uploads a competitor schedule (JSON) to a race; completes as UploadTrackeeSchedule.
        /// </summary>
        public int UploadTrackeeSchedule(int aRaceId, WebCloudService.UploadTrackeeScheduleAction aAction, string aJson)
        {
            return Queue(WebServer.ServiceType.UploadTrackeeSchedule, "Upload competitor schedule", null,
                delegate(WebCloudConnection aWcc) { aWcc.Run("service/schedule?raceid=" + aRaceId + "&action=" + aAction, aJson, "application/json"); },
                null);
        }

        /// <summary>
        /// Lists the signed-in user's races on the service as (id, name) pairs; completes as
        /// ScheduledRaces with the list as context.
        /// </summary>
        internal int GetScheduledRaces()
        {
            return Queue(WebServer.ServiceType.ScheduledRaces, "Get my races", null, Get("service/races?mine=1"),
                delegate(WebCloudConnection aWcc)
                {
                    aWcc.Context = XElement.Parse(aWcc.ResponseText).Elements("race")
                        .Select(r => new KeyValuePair<int, string>((int)r.Attribute("id"), (string)r.Attribute("name"))).ToList();
                });
        }

        /// <summary>
        /// Fetches the fixes received so far of the published race of aTdList and puts them in its
        /// tracks; the list's live status follows the race's start and state. Completes as
        /// LiveUpdate.
        /// </summary>
        internal int GetLiveUpdate(TrackDataList aTdList)
        {
            int raceId = aTdList.EventData.UploadParms.RaceId;
            return Queue(WebServer.ServiceType.LiveUpdate, "Live update", aTdList, Get("service/race/" + raceId + "/live"),
                delegate(WebCloudConnection aWcc)
                {
                    XElement race = XElement.Parse(aWcc.ResponseText);
                    string state = (string)race.Attribute("state");
                    aTdList.EventData.UploadParms.State = PublishState.FromName(state);
                    aTdList.EventData.UploadParms.Message = (string)race.Attribute("message");
                    // Each boat shown gets the fixes so far in place, keeping its trackee (name,
                    // colour, handicap) and replay time; the list is not cleared, since new event
                    // data would stop the navigator's live play.
                    foreach (XElement e in race.Element("tracks").Elements("track"))
                    {
                        TrackData td = TrackOf(e);
                        if (td == null) continue;
                        int i = 0;
                        while (i < aTdList.Count && aTdList[i].Trackee.Name != td.Trackee.Name) i++;
                        if (i == aTdList.Count) { aTdList.Add(td); continue; }
                        td.Trackee = aTdList[i].Trackee;
                        if (aTdList[i].CurrentTrack != null) td.CurrentTrack.SetTime(aTdList[i].CurrentTrack.CurrentUtc);
                        aTdList[i] = td;
                    }
                    aTdList.AnalyseFull();
                    SetLiveStatus(aTdList, race);
                });
        }

        /// <summary>
        /// Sets the live status of aTdList from the race's state and start: not started while
        /// postponed or before the start, live until the race's span is over, replay after.
        /// </summary>
        static void SetLiveStatus(TrackDataList aTdList, XElement aRace)
        {
            DateTime start = ParseIso((string)aRace.Attribute("start"));
            if ((string)aRace.Attribute("state") == PublishState.Postponed.Name || DateTime.UtcNow < start)
                aTdList.Status = TrackDataList.LiveStatus.NotStarted;
            else if (DateTime.UtcNow < start + aTdList.EventData.Span)
                aTdList.Status = TrackDataList.LiveStatus.Live;
            else
                aTdList.Status = TrackDataList.LiveStatus.Replay;
        }

        #endregion

        #region engine

        /// <summary>
        /// Runs aWork for the connection on a worker thread, then raises the completion on the
        /// calling thread's synchronisation context. aDone, if given, runs first on that thread
        /// to turn a 200 answer into the result. Returns the connection's id.
        /// </summary>
        internal int Queue(WebServer.ServiceType aType, string aDescription, object aContext, Action<WebCloudConnection> aWork, Action<WebCloudConnection> aDone)
        {
            WebCloudConnection wcc = new WebCloudConnection(Interlocked.Increment(ref sLastId), aType, aDescription, aContext);
            RunInBackground(delegate { aWork(wcc); }, delegate { Complete(wcc, aDone); });
            return wcc.Id;
        }

        /// <summary>
        /// Runs aWork on a thread of its own and then aDone on the calling thread (the window's
        /// thread, whose message loop runs it).
        /// </summary>
        internal static void RunInBackground(Action aWork, Action aDone)
        {
            // A hidden control of the calling thread carries aDone back to that thread.
            if (sInvoker == null)
            {
                sInvoker = new Control();
                IntPtr handle = sInvoker.Handle;
            }
            Control invoker = sInvoker;
            // A request blocks its thread, so it runs on a thread of its own rather than the pool.
            new Thread(delegate ()
            {
                aWork();
                invoker.BeginInvoke(aDone);
            }) { IsBackground = true }.Start();
        }

        void Complete(WebCloudConnection aWcc, Action<WebCloudConnection> aDone)
        {
            if (mCancelled.Remove(aWcc.Id)) return;
            if (aWcc.StatusCode == HttpStatusCode.OK && aDone != null)
            {
                try
                {
                    aDone(aWcc);
                }
                catch (Exception ex)
                {
                    // An answer that can't be read counts as a failed request.
                    aWcc.StatusCode = HttpStatusCode.InternalServerError;
                    aWcc.StatusDescription = ex.Message;
                }
            }
            if (RequestCompleteEvent != null) RequestCompleteEvent(aWcc, aWcc.Context);
        }

        static Action<WebCloudConnection> Get(string aPath)
        {
            return delegate(WebCloudConnection aWcc) { aWcc.Run(aPath, null); };
        }

        /// <summary>
        /// Reads the profile and its photo into WebServer.Profile (on the worker thread).
        /// </summary>
        static void FetchProfile(WebCloudConnection aWcc)
        {
            aWcc.Run("service/profile", null);
            if (aWcc.StatusCode != HttpStatusCode.OK) return;
            XElement profile = XElement.Parse(aWcc.ResponseText);
            WebProfile wp = new WebProfile { UserName = (string)profile.Element("username") };
            WebCloudConnection photo = new WebCloudConnection(0, aWcc.ServiceType, "Get photo", null);
            photo.Run((string)profile.Element("photo"), null);
            if (photo.StatusCode == HttpStatusCode.OK)
            {
                wp.Photo = new Bitmap(new MemoryStream(photo.ResponseBytes));
            }
            WebServer.Profile = wp;
        }

        #endregion

        #region payloads

        static string Iso(DateTime aUtc)
        {
            return aUtc.ToString("yyyy-MM-dd'T'HH:mm:ss'Z'", CultureInfo.InvariantCulture);
        }

        static DateTime ParseIso(string aText)
        {
            return DateTime.ParseExact(aText.Substring(0, 19), "yyyy-MM-dd'T'HH:mm:ss", CultureInfo.InvariantCulture, DateTimeStyles.AdjustToUniversal | DateTimeStyles.AssumeUniversal);
        }

        static string Num(double aValue)
        {
            return aValue.ToString("R", CultureInfo.InvariantCulture);
        }

        static T Deserialize<T>(string aXml)
        {
            return (T)new XmlSerializer(typeof(T)).Deserialize(new StringReader(aXml));
        }

        /// <summary>
        /// Time window and bounds of a track as query parameters.
        /// </summary>
        static string MetaQuery(TrackData aTd)
        {
            Track t = aTd.CurrentTrack;
            TrackBounds tb = t.GetTrackBounds();
            return "&start=" + Iso(t[t.FirstIndex].utc) + "&end=" + Iso(t[t.LastIndex].utc) + "&minlat=" + Num(tb.MinLat)
                + "&minlon=" + Num(tb.MinLon) + "&maxlat=" + Num(tb.MaxLat) + "&maxlon=" + Num(tb.MaxLon);
        }

        /// <summary>
        /// A track as an envelope element: its name, window and bounds as attributes, its CSV
        /// track file as text.
        /// </summary>
        static XElement TrackElement(TrackData aTd)
        {
            StringWriter csv = new StringWriter();
            ConvertCsv.Write(aTd, true, csv);
            XElement e = new XElement("track", new XAttribute("name", aTd.Trackee.Name), csv.ToString());
            foreach (string pair in MetaQuery(aTd).Split(new[] { '&' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string[] kv = pair.Split('=');
                e.SetAttributeValue(kv[0], kv[1]);
            }
            return e;
        }

        /// <summary>
        /// The track of an envelope element, read by ConvertCsv and named as sent; null when it
        /// holds no fixes.
        /// </summary>
        static TrackData TrackOf(XElement aTrack)
        {
            string file = Path.Combine(TempFolder(), Guid.NewGuid().ToString("N") + ".csv");
            File.WriteAllText(file, aTrack.Value);
            TrackData td = new ConvertCsv(file).ConvertToTrackData(TrackSplitMode.NoSplit);
            if (td == null || td.CurrentTrack == null || td.CurrentTrack.Count == 0) return null;
            td.Trackee.Name = (string)aTrack.Attribute("name");
            return td;
        }

        static void AddTracks(TrackDataList aTdList, XElement aTracks)
        {
            foreach (XElement e in aTracks.Elements("track"))
            {
                TrackData td = TrackOf(e);
                if (td != null) aTdList.Add(td);
            }
        }

        /// <summary>
        /// Folder for the CSV files of tracks on their way to and from the service.
        /// </summary>
        static string TempFolder()
        {
            string dir = Path.Combine(Path.GetTempPath(), "SelnoRaCloud");
            Directory.CreateDirectory(dir);
            return dir;
        }

        /// <summary>
        /// The event of a race list as the text of its event data file.
        /// </summary>
        static string EventText(TrackDataList aTdList)
        {
            EventData ed = aTdList.EventData;
            bool changed = ed.IsChanged;
            string file = Path.Combine(TempFolder(), Guid.NewGuid().ToString("N") + ".xml");
            ed.Save(file);
            ed.IsChanged = changed;
            string text = File.ReadAllText(file);
            File.Delete(file);
            return text;
        }

        /// <summary>
        /// The event of a race envelope, read from its event data text, named as the race and
        /// with the publish parameters the service holds.
        /// </summary>
        static EventData ReadEvent(XElement aRace)
        {
            string file = Path.Combine(TempFolder(), Guid.NewGuid().ToString("N") + ".xml");
            File.WriteAllText(file, aRace.Element("event").Value);
            EventData ed = new EventData(file);
            File.Delete(file);
            string name = (string)aRace.Attribute("name");
            ed.SetContext(name);
            ed.UploadParms = new UploadRaceParms(WebClientId.Instance().ClientId, name, (string)aRace.Attribute("comment"), false, false,
                (int)aRace.Attribute("raceid"), (int)aRace.Attribute("rgid"), (int)aRace.Attribute("seq"), false,
                PublishState.FromName((string)aRace.Attribute("state")), (string)aRace.Attribute("message"));
            return ed;
        }

        #endregion
    }
}
