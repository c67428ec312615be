using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using SelnoRa.Framework;
using SelnoRa.Model;
using SelnoRa.Model.MapServer;
using SelnoRa.View;
using Xunit;

namespace SelnoRa.Tests
{
    /// <summary>
    /// The map tests change process-wide settings (tile server, cache folder), so they run alone.
    /// </summary>
    [CollectionDefinition("Maps", DisableParallelization = true)]
    public class MapsCollection
    {
    }

    /// <summary>
    /// Starts the tile stand-in (stubs/TileServer/tileserver.py) as a child process on a free
    /// loopback port, points the tile server and place search at it, and stops it at the end.
    /// </summary>
    public class TileServerFixture : IDisposable
    {
        readonly Process mServer;

        /// <summary>Folder with the stand-in's log and the disk cache of the tests.</summary>
        public string Dir { get; }

        /// <summary>Address of the stand-in.</summary>
        public string Url { get; }

        public TileServerFixture()
        {
            string dir = AppContext.BaseDirectory;
            while (!File.Exists(Path.Combine(dir, "stubs", "TileServer", "tileserver.py"))) dir = Path.GetDirectoryName(dir);
            Dir = Path.Combine(Path.GetTempPath(), "selnora-maps-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Dir);
            mServer = Process.Start(new ProcessStartInfo("python3",
                "\"" + Path.Combine(dir, "stubs", "TileServer", "tileserver.py") + "\" --port 0 --log \"" + Path.Combine(Dir, "tileserver.log") + "\"")
            { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true });
            Url = "http://127.0.0.1:" + mServer.StandardOutput.ReadLine().Split(' ')[1] + "/";
        }

        /// <summary>The tile requests in the stand-in's log.</summary>
        public string[] TileRequests(string aSource)
        {
            string log = Path.Combine(Dir, "tileserver.log");
            return File.Exists(log) ? File.ReadAllLines(log).Where(l => l.Contains(" /" + aSource + "/")).ToArray() : new string[0];
        }

        public void Dispose()
        {
            mServer.Kill();
            mServer.WaitForExit();
            Directory.Delete(Dir, true);
        }
    }

    /// <summary>
    /// Map tiles under the plot, and the landmarks of the Settings dialog.
    /// </summary>
    [Collection("Maps")]
    public class MapsTests : IClassFixture<TileServerFixture>
    {
        readonly TileServerFixture mServer;

        public MapsTests(TileServerFixture aServer)
        {
            mServer = aServer;
            MapDefs.TileServerUrl = aServer.Url;
            LocationSearchDialog.PlaceSearchUrl = aServer.Url + "search";
            MapDefs.CacheFolder = Path.Combine(aServer.Dir, "cache-" + Guid.NewGuid().ToString("N"));
            // Tiles arrive on the thread that made the tiler, as on the window's thread.
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
        }

        static string DataFile(string aName)
        {
            return Path.Combine(AppContext.BaseDirectory, "Data", "maps", aName);
        }

        static T Field<T>(object aObject, string aName)
        {
            return (T)aObject.GetType().GetField(aName, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(aObject);
        }

        static void Call(object aObject, string aName, params object[] aArgs)
        {
            aObject.GetType().GetMethod(aName, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(aObject, aArgs);
        }

        static TrackDataList NewTrackDataList(string aSaveFile)
        {
            TrackDataList tdl = new TrackDataList();
            tdl.LandMarks = new SavedLandMarks(new SaveData(aSaveFile));
            return tdl;
        }

        /// <summary>The plot drawn into a bitmap, and the share of its pixels in the colour given.</summary>
        static double Share(TrackPlotter aPlot, Color aColor)
        {
            using (Bitmap bitmap = new Bitmap(aPlot.Width, aPlot.Height))
            {
                using (Graphics graphics = Graphics.FromImage(bitmap))
                {
                    aPlot.DrawAll(graphics);
                }
                int count = 0;
                for (int y = 0; y < bitmap.Height; y += 4)
                    for (int x = 0; x < bitmap.Width; x += 4)
                        if (bitmap.GetPixel(x, y).ToArgb() == aColor.ToArgb())
                            count++;
                return count / (double)((bitmap.Height + 3) / 4 * ((bitmap.Width + 3) / 4));
            }
        }

        int CachedTiles(string aSource)
        {
            string folder = Path.Combine(MapDefs.CacheFolder, aSource);
            return Directory.Exists(folder) ? Directory.GetFiles(folder, "*.png", SearchOption.AllDirectories).Length : 0;
        }

        /// <summary>
        /// Draws and pumps messages until the tiles asked for have been served (the stand-in's log),
        /// stored on disk, and cover most of the plot.
        /// </summary>
        void WaitForTiles(TrackPlotter aPlot, string aSource, Color aBackground)
        {
            Stopwatch sw = Stopwatch.StartNew();
            int settled = 0;
            while (settled < 5 && sw.ElapsedMilliseconds < 15000)
            {
                bool covered = Share(aPlot, aBackground) > 0.5;
                Application.DoEvents();
                settled = covered && CachedTiles(aSource) == mServer.TileRequests(aSource).Length ? settled + 1 : 0;
                Thread.Sleep(50);
            }
        }

        [Fact]
        public void MapModesDrawTilesFromServerThenFromCache()
        {
            Color street = Color.FromArgb(242, 239, 233), satellite = Color.FromArgb(36, 60, 44);
            TrackDataList tdl = NewTrackDataList(Path.Combine(mServer.Dir, "g1.xml"));
            TrackPlotter plot = new TrackPlotter();
            plot.Size = new Size(400, 300);
            plot.Initialise(tdl, null, null, new CustomSlider());
            // The start mode that MainForm sets; painting in it must not throw.
            plot.MapMode = PlayerSettings.eMapMode.Classic;
            tdl.CurrentLandMark = new LandMark("Cowes", 50.7628, -1.2977, "Red");

            WaitForTiles(plot, "street", street);
            Assert.True(Share(plot, street) > 0.5);
            string[] fetched = mServer.TileRequests("street");
            Assert.NotEmpty(fetched);
            Assert.All(fetched, line => Assert.Contains(" 200 ", line));
            Assert.Equal(fetched.Length, CachedTiles("street"));

            // The Map label: Classic/Static is the street map, then Satellite, then TT (no map).
            plot.MapMode = PlayerSettings.eMapMode.Static;
            Assert.True(Share(plot, street) > 0.5);     // a new tiler: read from the disk cache
            Assert.Equal(fetched.Length, mServer.TileRequests("street").Length);

            plot.MapMode = PlayerSettings.eMapMode.Satellite;
            WaitForTiles(plot, "satellite", satellite);
            Assert.True(Share(plot, satellite) > 0.5);
            Assert.NotEmpty(mServer.TileRequests("satellite"));

            // Turned by 30 degrees, a place north of the middle turns clockwise, as the tiles do
            // (DrawMap turns them with Graphics.RotateTransform) and the compass.
            tdl.PlayerSettings.Rotation = 30;
            MethodInfo toScreen = typeof(TrackPlotter).GetMethod("PointFromLatLon", BindingFlags.NonPublic | BindingFlags.Instance);
            PointF middle = (PointF)toScreen.Invoke(plot, new object[] { 50.7628, -1.2977 });
            PointF north = (PointF)toScreen.Invoke(plot, new object[] { 50.7728, -1.2977 });
            Assert.Equal(Math.Tan(Math.PI / 6), (north.X - middle.X) / (middle.Y - north.Y), 1);
            tdl.PlayerSettings.Rotation = 0;

            plot.MapMode = PlayerSettings.eMapMode.TT;
            Assert.Equal(PlayerSettings.eMapMode.None, tdl.PlayerSettings.MapMode);
            Assert.Equal(0.0, Share(plot, satellite));
            Assert.Equal(0.0, Share(plot, street));

            // A loaded event's player settings bring back the street map without the setter.
            tdl.PlayerSettings.MapMode = PlayerSettings.eMapMode.Static;
            tdl.NotifyEventDataChanged();
            Assert.True(Share(plot, street) > 0.5);
        }

        [Fact]
        public void TileMathsAndCaches()
        {
            // Web Mercator tiles at the edges of the world and at a known place.
            TilePos london = TilePos.CreateFromLatLon(51.5074, -0.1278, 10);
            Assert.Equal(511, london.XIndex);
            Assert.Equal(340, london.YIndex);
            Assert.Equal(340.5, london.Y, 1);
            Assert.Equal(0, TilePos.CreateFromLatLon(90, -180, 10).XIndex);
            Assert.Equal(0, TilePos.CreateFromLatLon(90, -180, 10).YIndex);
            Assert.Equal(1023, TilePos.CreateFromLatLon(-90, 180, 10).XIndex);
            Assert.Equal(1023, TilePos.CreateFromLatLon(-90, 180, 10).YIndex);
            Assert.Equal(1.0, TilePos.CreateFromLatLon(0, 0, 1).X, 6);
            Assert.Equal(1.0, TilePos.CreateFromLatLon(0, 0, 1).Y, 6);

            // Tile to pixels: the north-east quarter of the world on 256 x 256 pixels at (10, 20)
            // is tile 1/1/0. Nothing is drawn while the tile is neither in memory nor on disk and
            // the server cannot be reached; then it comes from disk, then from memory.
            MapDefs.TileServerUrl = "http://127.0.0.1:9/";
            List<RectangleF> drawn = new List<RectangleF>();
            MapDefs.eTileSource source = MapDefs.eTileSource.GoogleTrafficMap;
            MapTiler<Bitmap> tiler = new MapTiler<Bitmap>(10, source, new SecondaryCache(source),
                bytes => new Bitmap(new MemoryStream(bytes)), (g, tile, x, y, w, h) => drawn.Add(new RectangleF(x, y, w, h)));
            TrackBounds bounds = new TrackBounds();
            bounds.AddLatLon(0.0, 0.0);
            bounds.AddLatLon(85.0511287798, 180.0);
            tiler.DrawTiles(null, bounds, 10, 20, 256, 256, 0);
            Assert.Empty(drawn);

            string file = Path.Combine(MapDefs.CacheFolder, "street", "1", "1", "0.png");
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            File.Copy(DataFile("chart.png"), file);
            tiler.DrawTiles(null, bounds, 10, 20, 256, 256, 0);
            RectangleF rect = Assert.Single(drawn);
            Assert.Equal(10, rect.X, 2);
            Assert.Equal(20, rect.Y, 2);
            Assert.Equal(256, rect.Width, 2);
            Assert.Equal(256, rect.Height, 2);

            File.Delete(file);
            tiler.DrawTiles(null, bounds, 10, 20, 256, 256, 0);
            Assert.Equal(2, drawn.Count);

            tiler.ClearSecondaryMapCache();
            Assert.False(Directory.Exists(Path.Combine(MapDefs.CacheFolder, "street")));
        }

        [Fact]
        public void SettingsLandmarksAddEditSearchImportDeleteAndKeep()
        {
            string saveFile = Path.Combine(mServer.Dir, "g2.xml");
            SaveData saveData = new SaveData(saveFile);
            TrackDataList tdl = new TrackDataList();
            tdl.LandMarks = new SavedLandMarks(saveData);
            TrackPlotter plot = new TrackPlotter();
            plot.Size = new Size(400, 300);
            plot.Initialise(tdl, null, null, new CustomSlider());
            plot.MapMode = PlayerSettings.eMapMode.TT;
            SettingsDialog dialog = new SettingsDialog(tdl, null, null, plot, saveData);
            dialog.Show();
            DataGridView grid = Field<DataGridView>(dialog, "lmGridView");

            // Search a place and show it; a new landmark is made next to it.
            using (LocationSearchDialog search = new LocationSearchDialog(tdl, "cowes"))
            {
                search.Show();
                Call(search, "btShow_Click", null, EventArgs.Empty);
            }
            Assert.Equal("Cowes", tdl.CurrentLandMark.Name);
            Call(dialog, "btLmAddLandmark_Click", null, EventArgs.Empty);
            Call(dialog, "btLmAddLandmark_Click", null, EventArgs.Empty);
            Assert.Equal(2, grid.Rows.Count);
            Assert.All(tdl.LandMarks.SortedLandmarks, l => Assert.Equal(50.763, l.Lat, 3));

            // Edit the selected landmark; an empty name is not applied.
            Field<TextBox>(dialog, "tbLmName").Text = "";
            Call(dialog, "btLmApply_Click", null, EventArgs.Empty);
            Assert.Equal("New Landmark", grid.SelectedRows[0].Cells[1].Value);
            Field<TextBox>(dialog, "tbLmName").Text = "Start Boat";
            Field<TextBox>(dialog, "tbLmLat").Text = "50.77";
            Field<ComboBox>(dialog, "cmbColor").SelectedItem = "Blue";
            Call(dialog, "btLmApply_Click", null, EventArgs.Empty);
            Assert.Contains(tdl.LandMarks.SortedLandmarks, l => l.Name == "Start Boat" && l.Lat == 50.77 && l.Color == "Blue");

            // Import, then delete the other new landmark.
            tdl.LandMarks.ImportFromKmlFile(DataFile("landmarks.kml"));
            Call(dialog, "PopulateLandMarks");
            grid.ClearSelection();
            grid.Rows.Cast<DataGridViewRow>().First(r => (string)r.Cells[1].Value == "New Landmark").Selected = true;
            Call(dialog, "btLmDelete_Click", null, EventArgs.Empty);
            string[] names = grid.Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells[1].Value).ToArray();
            Assert.Equal(new[] { "Castle Point", "Gurnard Buoy", "Harbour chart", "Shrape Channel", "Start Boat" }, names);

            // The plot finds them around the shown place.
            tdl.CurrentLandMark = tdl.LandMarks.SortedLandmarks.First(l => l.Name == "Start Boat");
            Assert.Equal(5, Field<List<ILandMark>>(plot, "mCurrentLandMarks").Count);

            // Kept: saved with SaveData and restored at the next start.
            dialog.Close();
            saveData.Save();
            SaveData restart = new SaveData(saveFile);
            SavedLandMarks restored = new SavedLandMarks(restart);
            restart.Restore();
            Assert.Equal(names, restored.SortedLandmarks.Select(l => l.Name).ToArray());
            Assert.Equal(3, ((LandMarkPath)restored.SortedLandmarks[3]).Points.Count);
            Assert.Equal(5.0f, ((LandMarkImage)restored.SortedLandmarks[2]).Rotation);
        }

        [Fact]
        public void ImportAndAreaRules()
        {
            SavedLandMarks landMarks = new SavedLandMarks(new SaveData(Path.Combine(mServer.Dir, "rules.xml")));
            landMarks.ImportFromKmlFile(DataFile("landmarks.kml"));
            landMarks.ImportFromKmlFile(DataFile("landmarks.kml"));     // same names: replaced, not doubled
            landMarks.ImportFromKmlFile(DataFile("landmarks.csv"));     // the heading line is passed over
            Dictionary<string, ILandMark> byName = landMarks.SortedLandmarks.ToDictionary(l => l.Name);
            Assert.Equal(6, byName.Count);
            Assert.Equal("Red", byName["Gurnard Buoy"].Color);         // StyleMap -> Style -> IconStyle
            Assert.Equal("Blue", byName["Castle Point"].Color);        // inline Style
            Assert.Equal("Green", byName["Shrape Channel"].Color);     // LineStyle
            Assert.Equal("Purple", byName["Hamble Point"].Color);
            Assert.Equal("Red", byName["Calshot Spit"].Color);         // no colour: the first
            Assert.Equal(50.7670, byName["Castle Point"].Lat, 6);
            Assert.Equal(-1.2990, byName["Castle Point"].Lon, 6);
            LandMarkImage chart = (LandMarkImage)byName["Harbour chart"];
            Assert.Equal(DataFile("chart.png"), chart.ImagePath);
            Assert.Equal(-1.310, chart.West, 6);

            // The area: a path reaches in with its end although its middle lies outside; the marks
            // up the water are outside.
            TrackBounds bounds = new TrackBounds();
            bounds.AddLatLon(50.760, -1.300);
            bounds.AddLatLon(50.770, -1.290);
            Assert.Equal(new[] { "Castle Point", "Harbour chart", "Shrape Channel" },
                landMarks.FindLandMarks(bounds).Select(l => l.Name).ToArray());
            landMarks.Delete(byName["Shrape Channel"]);
            Assert.DoesNotContain(landMarks.FindLandMarks(bounds), l => l.Name == "Shrape Channel");
        }
    }
}
