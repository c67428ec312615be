using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Xml;

namespace SelnoRa.Model
{
    /// <summary>
    /// The Track Loader's store of raw tracks: one CSV file per track in the folder "Loaded Tracks"
    /// of the library, with the tracks' trackee, start, length and cloud state kept in
    /// RawTracks.xml beside them. A track added is cut into its logging sessions (wherever the
    /// fixes pause for more than half an hour); the tracks of the last add are the "just loaded".
    /// </summary>
    public class RawTracks
    {
        private const string MetadataFile = "RawTracks.xml";
        private static readonly TimeSpan SessionGap = TimeSpan.FromMinutes(30);

        private List<RawTrack> mTracks = new List<RawTrack>();
        private List<RawTrack> mJustLoaded = new List<RawTrack>();

        /// <summary>
        /// Reads the store: each CSV file of the folder, with what RawTracks.xml says of it, or
        /// else what the file itself holds.
        /// </summary>
        public RawTracks()
        {
            Directory.CreateDirectory(Folder);
            Dictionary<string, RawTrack> known = ReadMetadata();
            string[] files = Directory.GetFiles(Folder, "*.csv");
            Array.Sort(files, StringComparer.Ordinal);
            foreach (string file in files)
            {
                RawTrack rt;
                if (!known.TryGetValue(Path.GetFileName(file), out rt))
                {
                    rt = ReadTrack(file);
                }
                if (rt != null)
                {
                    rt.FilePath = file;
                    mTracks.Add(rt);
                }
            }
        }

        /// <summary>
        /// The folder of the store.
        /// </summary>
        internal static string Folder
        {
            get { return Path.Combine(TrackLibrary.LocalTrackRoot, "Loaded Tracks"); }
        }

        /// <summary>
        /// Files each session of aTrackData's fixes as a raw track, which become the just loaded.
        /// Tracks from the cloud (SplitTracks) are marked downloaded.
        /// </summary>
        public void AddTracksFromTrackData(TrackData aTrackData, TrackSplitMode aSplitMode)
        {
            mJustLoaded = new List<RawTrack>();
            AddTrack(aTrackData, aSplitMode);
        }

        /// <summary>
        /// Files each session of each track of aTrackDataList; they become the just loaded.
        /// </summary>
        public void AddTracksFromTrackDataList(TrackDataList aTrackDataList, TrackSplitMode aSplitMode)
        {
            mJustLoaded = new List<RawTrack>();
            for (int i = 0; i < aTrackDataList.Count; i++)
            {
                AddTrack(aTrackDataList[i], aSplitMode);
            }
        }

        /// <summary>
        /// Deletes the file of a raw track and drops the track.
        /// </summary>
        public void DeleteTrack(string aFilePath)
        {
            if (File.Exists(aFilePath))
            {
                File.Delete(aFilePath);
            }
            mTracks.RemoveAll(rt => rt.FilePath == aFilePath);
            mJustLoaded.RemoveAll(rt => rt.FilePath == aFilePath);
        }

        /// <summary>
        /// Writes RawTracks.xml: file, trackee, start, length and cloud state of each track.
        /// </summary>
        public void SaveMetadata()
        {
            XmlWriterSettings settings = new XmlWriterSettings();
            settings.Indent = true;
            using (XmlWriter writer = XmlWriter.Create(Path.Combine(Folder, MetadataFile), settings))
            {
                writer.WriteStartElement("RawTracks");
                foreach (RawTrack rt in mTracks)
                {
                    if (!File.Exists(rt.FilePath))
                    {
                        continue;
                    }
                    writer.WriteStartElement("Track");
                    writer.WriteAttributeString("File", Path.GetFileName(rt.FilePath));
                    writer.WriteAttributeString("FirstTime", rt.FirstTime.ToString("s", CultureInfo.InvariantCulture));
                    writer.WriteAttributeString("Duration", ((long)rt.Duration.TotalSeconds).ToString(CultureInfo.InvariantCulture));
                    writer.WriteAttributeString("Trackee", rt.Trackee.ToString());
                    writer.WriteAttributeString("Uploaded", rt.Uploaded ? "1" : "0");
                    writer.WriteAttributeString("Downloaded", rt.Downloaded ? "1" : "0");
                    writer.WriteEndElement();
                }
                writer.WriteEndElement();
            }
        }

        /// <summary>
        /// The tracks to list, by start: the just loaded, or else all, of the local day aDateFilter
        /// only when aFilterByDate, and whose trackee name or details hold aSearch (any case).
        /// </summary>
        public IList<RawTrack> SelectTracks(bool aFilterJustLoaded, bool aFilterByDate, DateTime aDateFilter, string aSearch)
        {
            List<RawTrack> result = new List<RawTrack>();
            foreach (RawTrack rt in aFilterJustLoaded ? mJustLoaded : mTracks)
            {
                if (!aFilterJustLoaded)
                {
                    if (aFilterByDate && rt.FirstTime.Date != aDateFilter.Date)
                    {
                        continue;
                    }
                    if (!string.IsNullOrEmpty(aSearch) && !Holds(rt.Trackee.Name, aSearch) && !Holds(rt.Trackee.Details, aSearch))
                    {
                        continue;
                    }
                }
                result.Add(rt);
            }
            result.Sort((a, b) => a.FirstTime != b.FirstTime ? a.FirstTime.CompareTo(b.FirstTime) : string.CompareOrdinal(a.FilePath, b.FilePath));
            return result;
        }

        private static bool Holds(string aText, string aSearch)
        {
            return aText != null && aText.IndexOf(aSearch, StringComparison.CurrentCultureIgnoreCase) >= 0;
        }

        /// <summary>
        /// Writes each logging session of aTrackData to a new file of the store.
        /// </summary>
        private void AddTrack(TrackData aTrackData, TrackSplitMode aSplitMode)
        {
            List<LogRecord> records = aTrackData.Records;
            int first = 0;
            for (int i = 1; i <= records.Count; i++)
            {
                if (i < records.Count && records[i].utc - records[i - 1].utc <= SessionGap)
                {
                    continue;
                }
                TrackData session = new TrackData(aTrackData.Source, aTrackData.GpsFile, records.GetRange(first, i - first), TrackSplitMode.FullTrack);
                session.Trackee = aTrackData.Trackee;
                RawTrack rt = new RawTrack();
                rt.FirstTime = records[first].utc.ToLocalTime();
                rt.Duration = records[i - 1].utc - records[first].utc;
                rt.Trackee = aTrackData.Trackee;
                rt.Downloaded = aSplitMode == TrackSplitMode.SplitTracks;
                rt.FilePath = TrackLibrary.LoadedTrackPath(rt.FirstTime, rt.Trackee.Name);
                new ConvertCsv(rt.FilePath).ConvertFromTrackData(session);
                mTracks.Add(rt);
                mJustLoaded.Add(rt);
                first = i;
            }
        }

        /// <summary>
        /// A raw track read from its file, or null when the file holds no track.
        /// </summary>
        private static RawTrack ReadTrack(string aFile)
        {
            TrackData td;
            try
            {
                td = new ConvertCsv(aFile).ConvertToTrackData(TrackSplitMode.FullTrack);
            }
            catch (InvalidDataException)
            {
                return null;
            }
            if (td.Records.Count == 0)
            {
                return null;
            }
            RawTrack rt = new RawTrack();
            rt.FirstTime = td.Records[0].utc.ToLocalTime();
            rt.Duration = td.Records[td.Records.Count - 1].utc - td.Records[0].utc;
            rt.Trackee = td.Trackee;
            return rt;
        }

        /// <summary>
        /// The tracks RawTracks.xml describes, by file name.
        /// </summary>
        private static Dictionary<string, RawTrack> ReadMetadata()
        {
            Dictionary<string, RawTrack> known = new Dictionary<string, RawTrack>();
            string path = Path.Combine(Folder, MetadataFile);
            if (!File.Exists(path))
            {
                return known;
            }
            XmlDocument doc = new XmlDocument();
            doc.Load(path);
            foreach (XmlElement element in doc.DocumentElement.SelectNodes("Track"))
            {
                RawTrack rt = new RawTrack();
                rt.FirstTime = DateTime.Parse(element.GetAttribute("FirstTime"), CultureInfo.InvariantCulture);
                rt.Duration = TimeSpan.FromSeconds(long.Parse(element.GetAttribute("Duration"), CultureInfo.InvariantCulture));
                rt.Trackee = new Trackee(element.GetAttribute("Trackee"));
                rt.Uploaded = element.GetAttribute("Uploaded") == "1";
                rt.Downloaded = element.GetAttribute("Downloaded") == "1";
                known[element.GetAttribute("File")] = rt;
            }
            return known;
        }
    }
}
