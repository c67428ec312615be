/*
 * Reads a Velocitek Control Center XML file into tracks, one for each CapturedTrack child of the
 * root that gives at least one fix. ConvertToTrackDataList checks the root, turns each Trackpoint
 * into a LogRecord through TryRead, builds a TrackData and names its trackee from SailorInfo
 * through ConverterFactory. A file that gives no track at all is refused with
 * ConverterFactory.NoFixes.
 */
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
    /// Reads Velocitek Control Center (VCC) files: XML with a CapturedTrack per track, whose
    /// SailorInfo names the boat (yachtName, else firstName and lastName) and whose Trackpoints
    /// hold Trackpoint elements with dateTime (with its offset), latitude, longitude, speed in
    /// knots and heading.
    /// </summary>
    public class ConvertVcc
    {
        private string mFileName;

        /// <summary>
        /// A converter for the file aFileName.
        /// </summary>
        public ConvertVcc(string aFileName)
        {
            mFileName = aFileName;
        }

        /// <summary>
        /// Reads the file's tracks.
        /// </summary>
        internal List<TrackData> ConvertToTrackDataList(TrackSplitMode aSplitMode)
        {
            XmlDocument doc = ConvertGpx.LoadXml(mFileName, "VCC");
            // The root is matched by local name, so a namespace prefix does not matter.
            if (doc.DocumentElement.LocalName != "VelocitekControlCenter")
                throw new InvalidDataException("\"" + mFileName + "\" is not a Velocitek VCC file: its root element is <" + doc.DocumentElement.LocalName + ">.");
            List<TrackData> tracks = new List<TrackData>();
            // Only direct children of the root count as tracks, while the Trackpoint search below
            // covers every depth of each one.
            foreach (XmlElement captured in doc.DocumentElement.ChildNodes.OfType<XmlElement>().Where(e => e.LocalName == "CapturedTrack"))
            {
                List<LogRecord> records = new List<LogRecord>();
                foreach (XmlElement point in captured.GetElementsByTagName("Trackpoint").OfType<XmlElement>())
                {
                    DateTimeOffset time;
                    double lat, lon, speed, heading;
                    // With AssumeUniversal, a time without an offset is read as UTC; a time with
                    // one is turned into UTC by UtcDateTime. A point lacking a time, latitude or
                    // longitude is skipped.
                    if (DateTimeOffset.TryParse(point.GetAttribute("dateTime"), CultureInfo.InvariantCulture, DateTimeStyles.AssumeUniversal, out time)
                        && TryRead(point, "latitude", out lat) && TryRead(point, "longitude", out lon))
                    {
                        // A missing or unreadable speed or heading stays 0, because a failed
                        // TryParse sets its out value to 0; a speed of 5 knots becomes about 9.26
                        // km/h.
                        TryRead(point, "speed", out speed);
                        TryRead(point, "heading", out heading);
                        records.Add(new LogRecord(time.UtcDateTime, lat, lon, TtMath.SpeedKmh(speed), heading));
                    }
                }
                // An empty track is dropped rather than refused, so the error comes only when
                // every track is empty.
                if (records.Count == 0)
                    continue;
                TrackData td = new TrackData(TrackData.GpsSource.File, mFileName, records, aSplitMode);
                XmlElement sailor = captured.ChildNodes.OfType<XmlElement>().FirstOrDefault(e => e.LocalName == "SailorInfo");
                if (sailor != null)
                {
                    // With no yachtName, a firstName "Ann" and no lastName give "Ann"; when all
                    // three are empty, the trackee keeps no name.
                    string name = sailor.GetAttribute("yachtName").Trim();
                    if (name.Length == 0)
                        name = (sailor.GetAttribute("firstName") + " " + sailor.GetAttribute("lastName")).Trim();
                    if (name.Length != 0)
                        ConverterFactory.NameTrackee(td, name);
                    // This is set even for an unnamed trackee, and is empty when the attribute is
                    // absent, since GetAttribute returns "" then.
                    td.Trackee.Details = sailor.GetAttribute("sailNumber");
                }
                tracks.Add(td);
            }
            if (tracks.Count == 0)
                throw ConverterFactory.NoFixes(mFileName);
            return tracks;
        }

        private static bool TryRead(XmlElement aPoint, string aName, out double aValue)
        {
            // In the invariant culture the decimal sign is ".", so a value such as "51,5" fails.
            return double.TryParse(aPoint.GetAttribute(aName), NumberStyles.Float, CultureInfo.InvariantCulture, out aValue);
        }
    }
}
