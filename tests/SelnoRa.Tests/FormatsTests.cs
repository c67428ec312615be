using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Linq;
using SelnoRa.Framework;
using SelnoRa.Model;
using SelnoRa.View;
using Xunit;

namespace SelnoRa.Tests
{
    /// <summary>
    /// GPS file formats: loading every format the Load File dialog lists, the race file, the
    /// exports, Google Earth, wind import and custom stats.
    /// </summary>
    public class FormatsTests : IDisposable
    {
        readonly string mDir = Path.Combine(Path.GetTempPath(), "selnora-formats-" + Guid.NewGuid().ToString("N"));

        public FormatsTests()
        {
            Directory.CreateDirectory(mDir);
        }

        public void Dispose()
        {
            Directory.Delete(mDir, true);
        }

        static string Data(string aName)
        {
            return Path.Combine(AppContext.BaseDirectory, "Data", "formats", aName);
        }

        string Write(string aName, string aText)
        {
            string path = Path.Combine(mDir, aName);
            File.WriteAllText(path, aText);
            return path;
        }

        static TrackDataList Load(string aFile, TrackSplitMode aMode = TrackSplitMode.NoSplit)
        {
            TrackDataList tdl = new TrackDataList();
            tdl.Clear(0, "");
            new TrackLibrarian().LoadFile(aFile, tdl, aMode);
            return tdl;
        }

        static DateTime Utc(int aHour, int aMinute, int aSecond)
        {
            return new DateTime(2024, 6, 1, aHour, aMinute, aSecond, DateTimeKind.Utc);
        }

        /// <summary>
        /// A race at 10:00 UTC with its lines laid and a course of mark 1 and gate 2A-2B, and
        /// two boats' tracks loaded from the sample GPX file.
        /// </summary>
        static TrackDataList Race()
        {
            TrackDataList tdl = Load(Data("two_boats.gpx"));
            EventData race = new EventData(EventData.EventType.Race, Utc(10, 0, 0).ToLocalTime(), TimeSpan.FromHours(1), 50.8, -1.3);
            race.SetContext("Heat 1");
            race.SetCourse("1 2A-2B", null);
            race.StartBoat.Lay(50.800, -1.300);
            race.StartPin.Lay(50.800, -1.302);
            race.GetMark("1").Lay(50.810, -1.301);
            ((GateMark)race.GetMark("2A-2B")).GateA.Lay(50.805, -1.299);
            ((GateMark)race.GetMark("2A-2B")).GateB.Lay(50.805, -1.297);
            race.FinishBoat.Lay(50.801, -1.300);
            race.FinishPin.Lay(50.801, -1.302);
            tdl.EventData = race;
            return tdl;
        }

        static void SamePoints(TrackData aExpected, TrackData aActual)
        {
            Assert.Equal(aExpected.Records.Select(r => r.utc), aActual.Records.Select(r => r.utc));
            Assert.Equal(aExpected.Records.Select(r => Math.Round(r.lat, 6)), aActual.Records.Select(r => Math.Round(r.lat, 6)));
            Assert.Equal(aExpected.Records.Select(r => Math.Round(r.lon, 6)), aActual.Records.Select(r => Math.Round(r.lon, 6)));
            Assert.Equal(aExpected.Records.Select(r => Math.Round(r.speed, 2)), aActual.Records.Select(r => Math.Round(r.speed, 2)));
        }

        /// <summary>
        /// Load File reads each listed format into the track list, which the analysis then
        /// takes; a broken file ends in the exception the Load File button shows, naming the file,
        /// and loads nothing.
        /// </summary>
        [Fact]
        public void LoadFile_ReadsEveryFormatAndRefusesABrokenFile()
        {
            TrackDataList gpx = Load(Data("two_boats.gpx"));
            gpx.AnalyseFull();
            Assert.Equal(new[] { "Alpha", "Bravo" }, new[] { gpx[0].Trackee.Name, gpx[1].Trackee.Name });
            Assert.Equal(6, gpx[0].Records.Count);
            Assert.Equal(Utc(10, 0, 50), gpx[0].CurrentTrack.LastRecord.utc);

            TrackDataList csv = Load(Data("qstarz.csv"));
            Assert.Equal(GpsSourceType.QStarzCsv, ConverterFactory.GetGpsSourceType(Data("qstarz.csv")));
            Assert.Equal(Trackee.UnknownTrackee, csv[0].Trackee.Name);
            Assert.Equal(5, csv[0].Records.Count); // the "No Fix" row is left out
            LogRecord poi = csv[0].Records[3];
            Assert.Equal(Utc(10, 0, 20), poi.utc);
            Assert.Equal(-1.2992, poi.lon, 6); // W
            Assert.Equal(13.0, poi.speed, 6); // "13.000 km/h"
            Assert.Equal(334.0, poi.Bearing, 6);
            Assert.Equal(1, poi.Poi); // RCR "TB"

            TrackDataList nmea = Load(Data("track.nmea"));
            // Bad checksum and status V are left out; GN talker is read; knots to km/h.
            Assert.Equal(new[] { Utc(10, 0, 0), Utc(10, 0, 1), Utc(10, 0, 4) }, nmea[0].Records.Select(r => r.utc));
            Assert.Equal(50.8003, nmea[0].Records[1].lat, 6);
            Assert.Equal(-1.2997, nmea[0].Records[1].lon, 6);
            Assert.Equal(5.4 * 1.852, nmea[0].Records[1].speed, 6);

            TrackDataList vcc = Load(Data("two_boats.vcc"));
            Assert.Equal(new[] { "Comet", "Dart" }, new[] { vcc[0].Trackee.Name, vcc[1].Trackee.Name });
            Assert.Equal(Utc(10, 0, 0), vcc[0].Records[0].utc); // 11:00+01:00
            Assert.Equal(4.25 * 1.852, vcc[0].Records[0].speed, 6);

            TrackDataList sbp = Load(Data("track.sbp"));
            Assert.Equal(4, sbp[0].Records.Count); // the record with no date is left out
            Assert.Equal(Utc(10, 0, 1).AddMilliseconds(200), sbp[0].Records[1].utc);
            Assert.Equal(50.8001, sbp[0].Records[1].lat, 6);
            Assert.Equal(9.0, sbp[0].Records[1].speed, 6); // 250 cm/s
            Assert.Equal(90.0, sbp[0].Records[1].Bearing, 6);
            Assert.Equal(1, sbp[0].Records[1].Poi);

            TrackDataList broken = new TrackDataList();
            XmlException xcp = Assert.Throws<XmlException>(() => new TrackLibrarian().LoadFile(Data("broken.gpx"), broken, TrackSplitMode.NoSplit));
            Assert.Contains("broken.gpx", xcp.Message);
            Assert.Equal(0, broken.Count);
            Assert.Throws<FileNotFoundException>(() => new TrackLibrarian().LoadFile(Path.Combine(mDir, "gone.gpx"), broken, TrackSplitMode.NoSplit));
        }

        /// <summary>
        /// The rules the readers rest on: where a CSV's times come from and in which zone, rows
        /// that are not fixes, files that are not of their kind, and GPX times with an offset.
        /// </summary>
        [Fact]
        public void Readers_TimeZonesAndInvalidRecords()
        {
            TrackDataList local = Load(Write("local.csv", "LOCAL DATE,LOCAL TIME,LATITUDE,LONGITUDE\n"
                + "2024/06/01,12:00:00,50.8,-1.3\n2024/06/01,12:00:05,50.801,-1.3\nbad,row,x,y\n2024/06/01,12:00:04,50.9,-1.3\n"));
            Assert.Equal(new DateTime(2024, 6, 1, 12, 0, 0, DateTimeKind.Local).ToUniversalTime(), local[0].Records[0].utc);
            Assert.Equal(2, local[0].Records.Count); // an unreadable row and a fix going back in time are left out
            Assert.Equal(0.0, local[0].Records[0].Bearing, 1); // no SPEED column: worked out, due north
            Assert.Equal(111.2 * 0.001 / 5 * 3600, local[0].Records[0].speed, 0);

            Assert.Equal(Utc(12, 0, 0), Load(Write("utc.csv", "DATE,TIME,LATITUDE,LONGITUDE\n2024/06/01,12:00:00,50.8,-1.3\n"))[0].Records[0].utc);
            InvalidDataException notCsv = Assert.Throws<InvalidDataException>(() => Load(Write("notes.csv", "NAME,PLACE\nA,B\n")));
            Assert.Contains("LATITUDE", notCsv.Message);
            Assert.Throws<InvalidDataException>(() => Load(Write("empty.nmea", "$GPRMC,100000,V,,,,,,,010624,,*00\n")));
            Assert.Throws<InvalidDataException>(() => Load(Write("kml.gpx", "<kml/>")));
            Assert.Throws<InvalidDataException>(() => Load(Write("race.ttz", "not zipped")));
            Assert.Throws<InvalidDataException>(() => Load(Write("track.doc", "x")));

            TrackDataList offset = Load(Write("offset.gpx", "<gpx><trk><trkseg>"
                + "<trkpt lat='50.8' lon='-1.3'><time>2024-06-01T12:00:00+02:00</time></trkpt>"
                + "<trkpt lat='50.8' lon='-1.3'></trkpt></trkseg></trk></gpx>"));
            Assert.Equal(new[] { Utc(10, 0, 0) }, offset[0].Records.Select(r => r.utc)); // a point without time is left out
        }

        /// <summary>
        /// Split modes: None and NoSplit are one value; BakedIn keeps a GPX track's segments as
        /// tracks of their own, the other modes join them.
        /// </summary>
        [Fact]
        public void SplitModes_JoinOrKeepSegments()
        {
            Assert.Equal(TrackSplitMode.None, TrackSplitMode.NoSplit);
            Assert.Equal(2, Load(Data("two_boats.gpx"), TrackSplitMode.None).Count);
            Assert.Equal(2, Load(Data("two_boats.gpx"), TrackSplitMode.SM_IgnoreBreaks).Count);
            TrackDataList bakedIn = Load(Data("two_boats.gpx"), TrackSplitMode.BakedIn);
            Assert.Equal(new[] { "Alpha", "Alpha", "Bravo" }, Enumerable.Range(0, 3).Select(i => bakedIn[i].Trackee.Name));
            Assert.Equal(new[] { 3, 3, 5 }, Enumerable.Range(0, 3).Select(i => bakedIn[i].Records.Count));
        }

        /// <summary>
        /// A race exported to TTZ is a race file by its name, as the command
        /// line asks, and loads again with its event, course, wind and tracks; a track longer than
        /// MaxExportRecordCount is thinned.
        /// </summary>
        [Fact]
        public void ExportTtz_OpensAgainAsTheRace()
        {
            TrackDataList race = Race();
            race.EventData.Wind.SetWind(Utc(10, 5, 0), 220, 20);
            race[0].Trackee.Update("Alpha", "GBR 1", "Red", Trackee.Craft.Cat);
            string ttz = Path.Combine(mDir, "Heat 1.ttz");
            new ConvertTtx(ttz).ExportTtx(race);

            Assert.Equal(GpsSourceType.SelnoRaTTZ, ConverterFactory.GetGpsSourceType(ttz));
            TrackDataList opened = new TrackDataList();
            Assert.Equal(GpsSourceType.SelnoRaTTZ, new TrackLibrarian().LoadFile(ttz, opened, TrackSplitMode.NoSplit));
            Assert.Equal("Heat 1", opened.EventData.NameContext);
            Assert.Equal(race.EventData.StartTime, opened.EventData.StartTime);
            Assert.Equal(race.EventData.GetCourse(), opened.EventData.GetCourse());
            Assert.Equal(50.810, opened.EventData.GetMark("1").Lat, 6);
            Assert.Equal(220, opened.EventData.Wind.ListWindEntries()[0].Bearing);
            Assert.Equal(2, opened.Count);
            Assert.Equal(race[0].Trackee.ToString(), opened[0].Trackee.ToString());
            SamePoints(race[0], opened[0]);
            SamePoints(race[1], opened[1]);

            string ttx = Path.Combine(mDir, "thin.ttx");
            new ConvertTtx(ttx) { MaxExportRecordCount = 3 }.ExportTtx(race);
            TrackDataList thin = Load(ttx);
            Assert.Equal(new[] { 0, 2, 4 }.Select(i => race[0].Records[i].utc), thin[0].Records.Select(r => r.utc));
        }

        /// <summary>
        /// A track written to GPX and to NMEA, and a course written to
        /// GPX, load again with the same points.
        /// </summary>
        [Fact]
        public void ExportGpxAndNmea_LoadAgainWithTheSamePoints()
        {
            TrackDataList race = Race();
            race.Current.CurrentTrack[2].Poi = 1;
            string gpx = Path.Combine(mDir, "alpha.gpx");
            new ConvertGpx(gpx).ConvertFromTrackData(race.Current);
            TrackData fromGpx = Load(gpx)[0];
            Assert.Equal("Alpha", fromGpx.Trackee.Name);
            Assert.Equal(1, fromGpx.Records[2].Poi);
            SamePoints(race.Current, fromGpx);

            string nmea = Path.Combine(mDir, "alpha.nmea");
            new ConvertNmea(nmea).ConvertFromTrackData(race.Current);
            SamePoints(race.Current, Load(nmea)[0]);

            string course = Path.Combine(mDir, "course.gpx");
            new ConvertGpx(course).WriteCourse(race.EventData);
            TrackData route = Load(course)[0];
            Assert.Equal("Heat 1", route.Trackee.Name);
            Assert.Equal(race.EventData.StartTime, route.Records[0].utc);
            Assert.Equal(new[] { 50.800, 50.800, 50.810, 50.805, 50.805, 50.801, 50.801 }, route.Records.Select(r => r.lat));
            Assert.Equal(-1.297, route.Records[4].lon, 9);
        }

        /// <summary>
        /// The Settings dialog's Google Earth export writes a KML file named after the race,
        /// with a line of each loaded track in its colour.
        /// </summary>
        [Fact]
        public void GoogleEarth_WritesKmlOfTheLoadedTracks()
        {
            TrackDataList race = Race();
            race[1].Trackee.SetLineColor("Blue");
            string kml = new ConvertKml(Path.Combine(mDir, "SelnoRa.kml")).ConvertFromTrackData(race.EventData.NameContext, race);
            Assert.Equal(Path.Combine(mDir, "Heat 1.kml"), kml);
            XNamespace ns = "http://www.opengis.net/kml/2.2";
            List<XElement> placemarks = XDocument.Load(kml).Descendants(ns + "Placemark").ToList();
            Assert.Equal(new[] { "Alpha", "Bravo" }, placemarks.Select(p => p.Element(ns + "name").Value));
            Assert.Equal("ffff0000", placemarks[1].Descendants(ns + "color").Single().Value);
            string[] points = placemarks[0].Descendants(ns + "coordinates").Single().Value.Split(' ');
            Assert.Equal(6, points.Length);
            Assert.Equal("-1.3,50.8,0", points[0]);
            Assert.Equal("2024-06-01T10:00:00Z", placemarks[0].Descendants(ns + "begin").Single().Value);
        }

        /// <summary>
        /// The wind importer, given a CSV with TIME, BEARING and SPEEDKNOTS, sets the race's
        /// wind: each readable row at its time of day on the race's day, in race order.
        /// </summary>
        [Fact]
        public void ImportWind_SetsTheRacesWind()
        {
            TrackDataList race = Race();
            Timer answer = AnswerDialogs(Data("wind.csv"));
            int count = new WindDataImporter(race).ImportWindData();
            answer.Dispose();

            Assert.Equal(2, count);
            IList<WindData.WindEntry> wind = race.EventData.Wind.ListWindEntries();
            DateTime startLocal = race.EventData.StartLocalTime;
            Assert.Equal(new[] { startLocal.Date.AddHours(10) - startLocal, startLocal.Date.AddHours(10.5) - startLocal }, wind.Select(w => w.TimeOffset));
            Assert.Equal(new[] { 220, 235 }, wind.Select(w => w.Bearing));
            Assert.Equal(new[] { 22, 25 }, wind.Select(w => w.SpeedKmh)); // knots to km/h, cut to whole km/h

            race.EventData.Wind.SetWind(race.EventData.StartTime + wind[1].TimeOffset, 240, -1);
            Assert.Equal(new[] { 220, 240 }, race.EventData.Wind.ListWindEntries().Select(w => w.Bearing));
            Assert.Equal(-1, WindData.EmptyWindEntry.Bearing);

            CsvReaderHelper quoted = new CsvReaderHelper(Write("q.csv", "UTC, BEARING\n\"10:00\",\"2,5\"\n\n11:00\n"));
            Assert.Equal(new[] { "UTC", "BEARING" }, quoted.Headers);
            Assert.Equal(new[] { "10:00", "2,5" }, quoted.Data[0]);
            Assert.Equal(new[] { "11:00", "" }, quoted.Data[1]);
        }

        /// <summary>
        /// Behind gate 16, the Settings dialog made directly: a stat defined on the Custom
        /// Stats tab, its sample files, and their values imported into the loaded track and shown
        /// as a stats column.
        /// </summary>
        [Fact]
        public void CustomStats_DefineSampleAndImport()
        {
            string key = "HR";
            TrackDataList tdl = new TrackDataList();
            TrackLibrarian librarian = new TrackLibrarian();
            SaveData saveData = new SaveData(Path.Combine(mDir, "SaveData.xml"));
            tdl.LandMarks = new SavedLandMarks(saveData);
            using (SettingsDialog dialog = new SettingsDialog(tdl, librarian, null, new UserControl(), saveData))
            {
                Control(dialog, "tbStatKey").Text = key;
                Control(dialog, "tbStatName").Text = "Heart rate";
                Control(dialog, "tbTagName").Text = "P" + key;
                Control(dialog, "tbStatUnits").Text = "bpm";
                ((NumericUpDown)Control(dialog, "udTagIndex")).Value = 1;
                ((NumericUpDown)Control(dialog, "udTimeIndex")).Value = 0;
                ((NumericUpDown)Control(dialog, "udDecPlaces")).Value = 0;
                Invoke(dialog, "btStatAdd_Click");
                Assert.Contains(key, ((ComboBox)Control(dialog, "cbSelectStat")).Items.Cast<StatDictionary.StatDef>().Select(s => s.Key));
            }
            StatDictionary.StatDef stat = StatDictionary.GetDefs(key);
            Assert.Equal("Heart rate (bpm)", stat.LongName);
            Assert.Equal("F0", stat.Format);

            string csv = Path.Combine(mDir, "sample.csv"), nmea = Path.Combine(mDir, "sample.nmea"), gpx = Path.Combine(mDir, "sample.gpx");
            new ConvertCsv(csv).CreateSampleFile();
            new ConvertNmea(nmea).CreateSampleFile();
            new ConvertGpx(gpx).CreateSampleFile();
            Assert.Contains("," + key, File.ReadLines(csv).First());
            Assert.Contains("$P" + key + ",", File.ReadAllText(nmea));
            Assert.Contains("<P" + key + ">", File.ReadAllText(gpx));

            Assert.False(librarian.ImportFile(nmea, tdl).Item1); // nothing loaded yet
            DateTime start = DateTime.Today.AddHours(10).ToUniversalTime(); // the samples' time
            string track = Write("track.csv", "DATE,TIME,LATITUDE,LONGITUDE,SPEED,HEADING,Heel\n" + String.Join("\n",
                Enumerable.Range(0, 13).Select(i => start.AddSeconds(10 * i).ToString("yyyy/MM/dd,HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture) + ",51.5,-1,10,45," + i)));
            librarian.LoadFile(track, tdl, TrackSplitMode.NoSplit);
            Assert.DoesNotContain(key, tdl.CustomStats.Select(s => s.Key));
            Tuple<bool, string> merged = librarian.ImportFile(nmea, tdl);
            Assert.True(merged.Item1, merged.Item2);
            Assert.Contains(key, tdl.CustomStats.Select(s => s.Key));
            Assert.Equal(stat.DefaultValue + 4, tdl.Current.Records[4].value(key));
            Assert.Equal("4", StatDictionary.FormatValue(stat, tdl.Current.Records[4].value(key)));

            Assert.True(librarian.ImportFile(track, tdl).Item1); // Heel is learnt from the column
            Assert.Equal(2.0, tdl.Current.Records[2].value("Heel"));
            Assert.Contains("Heel", tdl.CustomStats.Select(s => s.Key));
        }

        static Control Control(Form aForm, string aName)
        {
            return (Control)aForm.GetType().GetField(aName, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(aForm);
        }

        static void Invoke(object aTarget, string aMethod)
        {
            aTarget.GetType().GetMethod(aMethod, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(aTarget, new object[] { null, EventArgs.Empty });
        }

        /// <summary>
        /// Answers the modal dialogs a handler opens: a file dialog gets aFile, a message box is
        /// closed.
        /// </summary>
        static Timer AnswerDialogs(string aFile)
        {
            Timer timer = new Timer { Interval = 200 };
            timer.Tick += (s, e) =>
            {
                foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                {
                    Button open = form.Controls.OfType<Button>().FirstOrDefault(b => b.Text == "Open");
                    if (open == null)
                    {
                        form.Close();
                        continue;
                    }
                    foreach (ComboBox name in form.Controls.OfType<ComboBox>().Where(c => c.DropDownStyle != ComboBoxStyle.DropDownList))
                        name.Text = aFile;
                    open.PerformClick();
                }
            };
            timer.Start();
            return timer;
        }
    }
}
