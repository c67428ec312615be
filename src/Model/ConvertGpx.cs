using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml;
using SelnoRa.Framework;

namespace SelnoRa.Model
{
    /// <summary>
    /// Reads and writes GPX 1.1 files. Each track (trk) is a trackee's track named by its name;
    /// a point needs a time (UTC, or with its offset) to count. Speed (m/s) and course are read
    /// from elements of those names in the point or its extensions, else worked out from the
    /// points; an extension element named by the tag name of a custom stat holds that stat. A
    /// route (rte) is read as a track too: its points without time follow one second apart from
    /// the file's metadata time.
    /// </summary>
    public class ConvertGpx
    {
        private const string Namespace = "http://www.topografix.com/GPX/1/1";
        private string mFileName;

        /// <summary>
        /// A converter for the file aFileName.
        /// </summary>
        public ConvertGpx(string aFileName)
        {
            mFileName = aFileName;
        }

        /// <summary>
        /// Writes the track as a GPX track named after its trackee.
        /// </summary>
        public void ConvertFromTrackData(TrackData aCurrent)
        {
            XmlDocument doc = CreateDocument(aCurrent.Records[0].utc);
            XmlElement trk = Add(doc.DocumentElement, "trk", null);
            Add(trk, "name", aCurrent.Trackee.Name);
            XmlElement segment = Add(trk, "trkseg", null);
            List<StatDictionary.StatDef> stats = StatDictionary.ListCustomStats(false);
            foreach (LogRecord r in aCurrent.Records)
            {
                XmlElement point = AddPoint(segment, "trkpt", r.lat, r.lon);
                Add(point, "time", XmlConvert.ToString(r.utc, XmlDateTimeSerializationMode.Utc));
                if (r.Poi != 0)
                    Add(point, "name", "P" + r.Poi);
                XmlElement extensions = Add(point, "extensions", null);
                Add(extensions, "speed", (r.speed / 3.6).ToString("R", CultureInfo.InvariantCulture));
                Add(extensions, "course", r.Bearing.ToString("R", CultureInfo.InvariantCulture));
                foreach (StatDictionary.StatDef stat in stats.Where(s => r.StatKeys.Contains(s.Key)))
                    Add(extensions, stat.TagName, r.value(stat.Key).ToString("R", CultureInfo.InvariantCulture));
            }
            doc.Save(mFileName);
        }

        /// <summary>
        /// Writes a sample file: a short track with each defined custom stat in the extensions of
        /// its points.
        /// </summary>
        public void CreateSampleFile()
        {
            ConvertFromTrackData(ConverterFactory.SampleTrack());
        }

        /// <summary>
        /// Writes the event's course: a waypoint for each mark and a route through them in
        /// course order, named after the event.
        /// </summary>
        public void WriteCourse(EventData aEventData)
        {
            List<CourseMark> marks = new List<CourseMark>();
            foreach (CourseMark mark in aEventData.ListMarks())
            {
                GateMark gate = mark as GateMark;
                marks.AddRange(gate == null ? new[] { mark } : new[] { gate.GateA, gate.GateB });
            }
            XmlDocument doc = CreateDocument(aEventData.StartTime);
            foreach (CourseMark mark in marks)
                Add(AddPoint(doc.DocumentElement, "wpt", mark.Lat, mark.Lon), "name", mark.Name);
            XmlElement route = Add(doc.DocumentElement, "rte", null);
            Add(route, "name", aEventData.NameContext);
            foreach (CourseMark mark in marks)
                Add(AddPoint(route, "rtept", mark.Lat, mark.Lon), "name", mark.Name);
            doc.Save(mFileName);
        }

        /// <summary>
        /// Reads an XML track file; one that does not read ends in an XmlException that names the
        /// file and its format aFormat.
        /// </summary>
        internal static XmlDocument LoadXml(string aFileName, string aFormat)
        {
            XmlDocument doc = new XmlDocument();
            try
            {
                doc.Load(aFileName);
            }
            catch (XmlException e)
            {
                throw new XmlException("\"" + aFileName + "\" is not a readable " + aFormat + " file: " + e.Message, e);
            }
            return doc;
        }

        /// <summary>
        /// Reads the file's tracks and routes; see TrackSplitMode for how segments are kept.
        /// </summary>
        internal List<TrackData> ConvertToTrackDataList(TrackSplitMode aSplitMode)
        {
            XmlDocument doc = LoadXml(mFileName, "GPX");
            if (doc.DocumentElement.LocalName != "gpx")
                throw new InvalidDataException("\"" + mFileName + "\" is not a GPX file: its root element is <" + doc.DocumentElement.LocalName + ">, not <gpx>.");
            bool split = aSplitMode == TrackSplitMode.BakedIn || aSplitMode == TrackSplitMode.SplitTracks;
            XmlElement metadataTime = Child(Child(doc.DocumentElement, "metadata"), "time");
            DateTime routeTime = metadataTime == null ? DateTime.MinValue : ReadTime(metadataTime);
            List<TrackData> tracks = new List<TrackData>();
            foreach (XmlElement element in doc.DocumentElement.ChildNodes.OfType<XmlElement>())
            {
                List<List<XmlElement>> segments = new List<List<XmlElement>>();
                if (element.LocalName == "trk")
                    segments = Children(element, "trkseg").Select(s => Children(s, "trkpt")).ToList();
                else if (element.LocalName == "rte")
                    segments.Add(Children(element, "rtept"));
                if (!split && segments.Count > 1)
                    segments = new List<List<XmlElement>> { segments.SelectMany(s => s).ToList() };
                foreach (List<XmlElement> segment in segments)
                {
                    List<LogRecord> records = ReadPoints(segment, element.LocalName == "rte" ? routeTime : DateTime.MinValue);
                    if (records.Count == 0)
                        continue;
                    TrackData td = new TrackData(TrackData.GpsSource.File, mFileName, records, aSplitMode);
                    XmlElement name = Child(element, "name");
                    if (name != null && name.InnerText.Trim().Length != 0)
                        ConverterFactory.NameTrackee(td, name.InnerText.Trim());
                    tracks.Add(td);
                }
            }
            if (tracks.Count == 0)
                throw ConverterFactory.NoFixes(mFileName);
            return tracks;
        }

        /// <summary>
        /// Defines a custom stat for each element name found in the extensions of the file's
        /// points, unless a stat with that tag name is defined already.
        /// </summary>
        internal void LearnStats()
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(mFileName);
            foreach (XmlElement extensions in doc.GetElementsByTagName("extensions").OfType<XmlElement>())
            {
                foreach (XmlElement e in extensions.ChildNodes.OfType<XmlElement>())
                {
                    if (e.LocalName != "speed" && e.LocalName != "course"
                        && !StatDictionary.ListCustomStats(false).Exists(s => s.TagName == e.LocalName))
                        StatDictionary.DefineCustomStat(e.LocalName, e.LocalName, e.LocalName, 0, -1, -1, "", "F1", 0);
                }
            }
        }

        private List<LogRecord> ReadPoints(List<XmlElement> aPoints, DateTime aRouteTime)
        {
            List<LogRecord> records = new List<LogRecord>();
            List<StatDictionary.StatDef> stats = StatDictionary.ListCustomStats(false);
            bool hasSpeed = true, timed = true;
            int poi = 0;
            foreach (XmlElement point in aPoints)
            {
                double lat, lon;
                XmlElement time = Child(point, "time");
                if (!double.TryParse(point.GetAttribute("lat"), NumberStyles.Float, CultureInfo.InvariantCulture, out lat)
                    || !double.TryParse(point.GetAttribute("lon"), NumberStyles.Float, CultureInfo.InvariantCulture, out lon)
                    || (time == null && aRouteTime == DateTime.MinValue))
                    continue;
                DateTime utc = time != null ? ReadTime(time) : aRouteTime.AddSeconds(records.Count);
                XmlElement extensions = Child(point, "extensions");
                XmlElement speed = Child(point, "speed") ?? Child(extensions, "speed");
                XmlElement course = Child(point, "course") ?? Child(extensions, "course");
                hasSpeed &= speed != null;
                timed &= time != null;
                LogRecord record = new LogRecord(utc, lat, lon, speed == null ? 0 : TtMath.ParseDouble(speed.InnerText) * 3.6,
                    course == null ? 0 : TtMath.ParseDouble(course.InnerText));
                if (point.LocalName == "trkpt" && Child(point, "name") != null)
                    record.Poi = ++poi;
                foreach (StatDictionary.StatDef stat in stats)
                {
                    XmlElement value = Child(extensions, stat.TagName);
                    if (value != null)
                        record.SetValue(stat.Key, TtMath.ParseDouble(value.InnerText));
                }
                records.Add(record);
            }
            if (!hasSpeed && timed)
                ConverterFactory.ComputeSpeedAndCourse(records);
            return records;
        }

        private DateTime ReadTime(XmlElement aTime)
        {
            try
            {
                return XmlConvert.ToDateTime(aTime.InnerText.Trim(), XmlDateTimeSerializationMode.Utc);
            }
            catch (FormatException)
            {
                throw new InvalidDataException("\"" + mFileName + "\" holds the time \"" + aTime.InnerText + "\", which is not a GPX time such as 2024-05-01T10:00:00Z.");
            }
        }

        private static XmlDocument CreateDocument(DateTime aUtc)
        {
            XmlDocument doc = new XmlDocument();
            doc.AppendChild(doc.CreateXmlDeclaration("1.0", "utf-8", null));
            XmlElement gpx = doc.CreateElement("gpx", Namespace);
            gpx.SetAttribute("version", "1.1");
            gpx.SetAttribute("creator", "SelnoRa");
            doc.AppendChild(gpx);
            Add(Add(gpx, "metadata", null), "time", XmlConvert.ToString(aUtc, XmlDateTimeSerializationMode.Utc));
            return doc;
        }

        private static XmlElement Add(XmlElement aParent, string aName, string aText)
        {
            XmlElement e = aParent.OwnerDocument.CreateElement(aName, Namespace);
            if (aText != null)
                e.InnerText = aText;
            aParent.AppendChild(e);
            return e;
        }

        private static XmlElement AddPoint(XmlElement aParent, string aName, double aLat, double aLon)
        {
            XmlElement point = Add(aParent, aName, null);
            point.SetAttribute("lat", aLat.ToString("R", CultureInfo.InvariantCulture));
            point.SetAttribute("lon", aLon.ToString("R", CultureInfo.InvariantCulture));
            return point;
        }

        private static XmlElement Child(XmlElement aParent, string aName)
        {
            return aParent == null ? null : aParent.ChildNodes.OfType<XmlElement>().FirstOrDefault(e => e.LocalName == aName);
        }

        private static List<XmlElement> Children(XmlElement aParent, string aName)
        {
            return aParent.ChildNodes.OfType<XmlElement>().Where(e => e.LocalName == aName).ToList();
        }
    }
}
