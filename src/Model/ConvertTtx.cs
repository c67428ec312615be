using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Xml;
using System.Xml.Linq;

namespace SelnoRa.Model
{
    /// <summary>
    /// Writes and reads SelnoRa race files. A TTX file is XML: the root SelnoRaRace names the
    /// event's library place (year, month, event), holds the event as its event data file has
    /// it (element Event), and a Track element a track holding the track as the raw track CSV.
    /// A TTZ file is the same XML compressed with GZip.
    /// </summary>
    public class ConvertTtx
    {
        private const string RootName = "SelnoRaRace";
        private string mFileName;

        /// <summary>
        /// A converter for the file aFileName; a name ending in .ttz is compressed.
        /// </summary>
        public ConvertTtx(string aFileName)
        {
            mFileName = aFileName;
        }

        /// <summary>
        /// Writes the event and the tracks of aTrackDataList; a track with more fixes than
        /// MaxExportRecordCount keeps only every n-th fix, so that it has at most that many.
        /// </summary>
        public void ExportTtx(TrackDataList aTrackDataList)
        {
            XElement root = new XElement(RootName, new XAttribute("version", 1));
            EventData eventData = aTrackDataList.EventData;
            if (eventData != null)
            {
                root.Add(new XAttribute("year", eventData.YearContext ?? ""), new XAttribute("month", eventData.MonthContext ?? ""),
                    new XAttribute("event", eventData.FullNameContext ?? ""));
                string eventFile = Path.GetTempFileName();
                bool changed = eventData.IsChanged;
                try
                {
                    eventData.Save(eventFile);
                    root.Add(XDocument.Load(eventFile).Root);
                }
                finally
                {
                    File.Delete(eventFile);
                    eventData.IsChanged = changed;
                }
            }
            for (int i = 0; i < aTrackDataList.Count; i++)
            {
                TrackData td = aTrackDataList[i];
                List<LogRecord> records = td.Records;
                if (MaxExportRecordCount > 0 && records.Count > MaxExportRecordCount)
                {
                    int step = (records.Count + MaxExportRecordCount - 1) / MaxExportRecordCount;
                    records = records.Where((r, n) => n % step == 0).ToList();
                    td = new TrackData(td.Source, td.GpsFile, records, TrackSplitMode.None) { Trackee = td.Trackee };
                }
                StringWriter csv = new StringWriter();
                ConvertCsv.Write(td, true, csv);
                root.Add(new XElement("Track", csv.ToString()));
            }
            using (Stream stream = OpenWrite())
            {
                new XDocument(root).Save(stream);
            }
        }

        /// <summary>
        /// The most fixes a track keeps in the file, or 0 for all of them.
        /// </summary>
        public int MaxExportRecordCount { get; set; }

        /// <summary>
        /// Reads the file's event into aTrackDataList.EventData (when it has one) and adds its
        /// tracks.
        /// </summary>
        internal void ImportTtx(TrackDataList aTrackDataList, TrackSplitMode aSplitMode)
        {
            XElement root;
            try
            {
                using (Stream stream = OpenRead())
                {
                    root = XDocument.Load(stream).Root;
                }
            }
            catch (Exception e) when (e is InvalidDataException || e is IOException)
            {
                throw new InvalidDataException("\"" + mFileName + "\" is not a SelnoRa TTZ file: " + e.Message, e);
            }
            catch (XmlException e)
            {
                throw new XmlException("\"" + mFileName + "\" is not a readable SelnoRa race file: " + e.Message, e);
            }
            if (root.Name != RootName)
                throw new InvalidDataException("\"" + mFileName + "\" is not a SelnoRa race file: its root element is <" + root.Name + ">.");
            XElement eventElement = root.Element("Event");
            if (eventElement != null)
            {
                string eventFile = Path.GetTempFileName();
                try
                {
                    eventElement.Save(eventFile);
                    EventData eventData = new EventData(eventFile);
                    eventData.SetContext((string)root.Attribute("year"), (string)root.Attribute("month"), (string)root.Attribute("event"));
                    aTrackDataList.EventData = eventData;
                }
                finally
                {
                    File.Delete(eventFile);
                }
            }
            ConvertCsv csv = new ConvertCsv(mFileName);
            foreach (XElement track in root.Elements("Track"))
            {
                aTrackDataList.Add(csv.Read(track.Value.Split(new[] { "\r\n", "\n" }, StringSplitOptions.None), aSplitMode));
            }
        }

        private Stream OpenWrite()
        {
            Stream stream = File.Create(mFileName);
            return IsZipped ? new GZipStream(stream, CompressionMode.Compress) : stream;
        }

        private Stream OpenRead()
        {
            Stream stream = File.OpenRead(mFileName);
            return IsZipped ? new GZipStream(stream, CompressionMode.Decompress) : stream;
        }

        private bool IsZipped
        {
            get { return Path.GetExtension(mFileName).ToLowerInvariant() == ".ttz"; }
        }
    }
}
