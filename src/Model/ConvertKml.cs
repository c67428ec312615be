using System;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Text;
using System.Xml;

namespace SelnoRa.Model
{
    /// <summary>
    /// Writes the loaded tracks as a KML file for Google Earth: a placemark a track, drawn as a
    /// line in the trackee's colour, with the time span of the track.
    /// </summary>
    public class ConvertKml
    {
        private const string Namespace = "http://www.opengis.net/kml/2.2";
        private string mKmlPath;

        /// <summary>
        /// A converter writing into the folder of aKmlPath, or to aKmlPath itself.
        /// </summary>
        public ConvertKml(string aKmlPath)
        {
            mKmlPath = aKmlPath;
        }

        /// <summary>
        /// Writes the tracks of aTrackDataList into a document named aFileName, kept as
        /// "aFileName.kml" beside the given path (or at the given path when aFileName cannot name
        /// a file), and returns the path written.
        /// </summary>
        public string ConvertFromTrackData(string aFileName, TrackDataList aTrackDataList)
        {
            string path = mKmlPath;
            if (aFileName.Length != 0 && aFileName.IndexOfAny(Path.GetInvalidFileNameChars()) < 0)
                path = Path.Combine(Path.GetDirectoryName(mKmlPath), aFileName + ".kml");
            Directory.CreateDirectory(Path.GetDirectoryName(path));

            XmlDocument doc = new XmlDocument();
            doc.AppendChild(doc.CreateXmlDeclaration("1.0", "utf-8", null));
            XmlElement kml = doc.CreateElement("kml", Namespace);
            doc.AppendChild(kml);
            XmlElement document = Add(kml, "Document", null);
            Add(document, "name", aFileName);
            for (int i = 0; i < aTrackDataList.Count; i++)
            {
                TrackData td = aTrackDataList[i];
                Track track = td.CurrentTrack;
                if (track == null)
                    continue;
                XmlElement placemark = Add(document, "Placemark", null);
                Add(placemark, "name", td.Trackee.Moniker);
                XmlElement span = Add(placemark, "TimeSpan", null);
                Add(span, "begin", XmlConvert.ToString(track.FirstRecord.utc, XmlDateTimeSerializationMode.Utc));
                Add(span, "end", XmlConvert.ToString(track.LastRecord.utc, XmlDateTimeSerializationMode.Utc));
                XmlElement lineStyle = Add(Add(placemark, "Style", null), "LineStyle", null);
                Color color = Color.FromName(td.Trackee.LineColor);
                Add(lineStyle, "color", String.Format("ff{0:x2}{1:x2}{2:x2}", color.B, color.G, color.R));
                Add(lineStyle, "width", "2");
                StringBuilder coordinates = new StringBuilder();
                for (int j = track.FirstIndex; j <= track.LastIndex; j++)
                {
                    coordinates.Append(track[j].lon.ToString("R", CultureInfo.InvariantCulture)).Append(',')
                        .Append(track[j].lat.ToString("R", CultureInfo.InvariantCulture)).Append(",0 ");
                }
                XmlElement line = Add(placemark, "LineString", null);
                Add(line, "tessellate", "1");
                Add(line, "coordinates", coordinates.ToString().Trim());
            }
            doc.Save(path);
            return path;
        }

        private static XmlElement Add(XmlElement aParent, string aName, string aText)
        {
            XmlElement e = aParent.OwnerDocument.CreateElement(aName, Namespace);
            if (aText != null)
                e.InnerText = aText;
            aParent.AppendChild(e);
            return e;
        }
    }
}
