/*
 * Keeps the user's landmarks in the inherited mContent, grouped by latitude, and hands Restore and
 * Save to SaveData so they are read and written under "LandMarks". Imports go through
 * ImportFromKmlFile, which picks ReadCsv or ReadKml by file extension and adds each landmark with
 * replacement by name. The KML reader finds elements by local name at any depth, then turns
 * placemarks into LandMark or LandMarkPath and ground overlays into LandMarkImage. FindLandMarks
 * gives each landmark a bounding box and keeps those that overlap a widened window. Save names
 * each XML element after the landmark's runtime type, and Restore switches on those same names.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Linq;
using SelnoRa.Framework;

namespace SelnoRa.Model
{
    /// <summary>
    /// The user's landmarks, kept in SaveData under "LandMarks": added, edited and deleted in the
    /// Settings dialog, imported from KML (placemarks, paths, ground overlays) or CSV files, and
    /// looked up by area for the plot.
    /// </summary>
    public class SavedLandMarks : LandMarks
    {
        /// <summary>
        /// Files are read and written with invariant culture, so a decimal point is always a dot
        /// whatever the user's locale.
        /// </summary>
        private static readonly CultureInfo mInvariant = CultureInfo.InvariantCulture;

        /// <summary>
        /// Registers the landmarks with aSaveData, which restores them.
        /// </summary>
        public SavedLandMarks(SaveData aSaveData)
        {
            // Restore clears mContent before refilling it, so each restore replaces the landmarks
            // instead of adding to them.
            aSaveData.Register("LandMarks", Restore, Save);
        }

        /// <summary>
        /// Adds a landmark. With aReplace a landmark of the same name (or the same landmark) is
        /// taken out first, so that an edited or re-imported landmark is kept once.
        /// </summary>
        public void Add(ILandMark aLandMark, bool aReplace)
        {
            if (aReplace)
            {
                foreach (ILandMark landMark in SortedLandmarks)
                {
                    // Matching by reference or by name removes every landmark of that name, not
                    // only the first one.
                    if (landMark == aLandMark || landMark.Name == aLandMark.Name)
                        Delete(landMark);
                }
            }
            List<ILandMark> list;
            // Landmarks that share a latitude share one list under that key.
            if (!mContent.TryGetValue(aLandMark.Lat, out list))
            {
                list = new List<ILandMark>();
                mContent.Add(aLandMark.Lat, list);
            }
            list.Add(aLandMark);
        }

        /// <summary>
        /// The landmarks, listed under their latitude.
        /// </summary>
        public IDictionary<double, List<ILandMark>> Content
        {
            get { return mContent; }
        }

        /// <summary>
        /// Takes a landmark out.
        /// </summary>
        public void Delete(ILandMark aLandMark)
        {
            List<ILandMark> list;
            // The lookup uses the landmark's current Lat, so a landmark is found only under the
            // latitude it had when it was added.
            if (mContent.TryGetValue(aLandMark.Lat, out list))
            {
                list.Remove(aLandMark);
                // Empty lists are dropped so that no latitude key is left without landmarks.
                if (list.Count == 0)
                    mContent.Remove(aLandMark.Lat);
            }
        }

        /// <summary>
        /// The landmarks that reach into aBounds widened by half its size on each side, so that
        /// those in the margins of the window are found too.
        /// </summary>
        public List<ILandMark> FindLandMarks(TrackBounds aBounds)
        {
            // Example: MinLat 50.0 and MaxLat 50.2 give a margin of 0.1, so the window tested runs
            // from 49.9 to 50.3.
            double latMargin = (aBounds.MaxLat - aBounds.MinLat) / 2.0;
            double lonMargin = (aBounds.MaxLon - aBounds.MinLon) / 2.0;
            List<ILandMark> found = new List<ILandMark>();
            foreach (ILandMark landMark in SortedLandmarks)
            {
                // A plain mark's box is the single point of its own position.
                double south = landMark.Lat, north = landMark.Lat, west = landMark.Lon, east = landMark.Lon;
                if (landMark is LandMarkPath && !landMark.IsEmpty)
                {
                    List<LatLon> points = ((LandMarkPath)landMark).Points;
                    south = points.Min(p => p.lat);
                    north = points.Max(p => p.lat);
                    west = points.Min(p => p.lon);
                    east = points.Max(p => p.lon);
                }
                else if (landMark is LandMarkImage)
                {
                    LandMarkImage image = (LandMarkImage)landMark;
                    south = image.South;
                    north = image.North;
                    west = image.West;
                    east = image.East;
                }
                // Two boxes overlap when each one's upper edge lies at or above the other's lower
                // edge, on both axes.
                if (north >= aBounds.MinLat - latMargin && south <= aBounds.MaxLat + latMargin &&
                    east >= aBounds.MinLon - lonMargin && west <= aBounds.MaxLon + lonMargin)
                {
                    found.Add(landMark);
                }
            }
            return found;
        }

        /// <summary>
        /// Adds the landmarks of a file, replacing those of the same name: from a KML file its
        /// placemarks (points become marks, lines and polygons become paths) and ground overlays
        /// (images); from a CSV file the lines "name,latitude,longitude[,colour]". A file that
        /// cannot be read is reported and nothing is added.
        /// </summary>
        public void ImportFromKmlFile(string aFileName)
        {
            List<ILandMark> imported;
            try
            {
                // The extension is compared without regard to case, and any file that is not
                // ".csv" is read as KML.
                imported = Path.GetExtension(aFileName).Equals(".csv", StringComparison.OrdinalIgnoreCase)
                    ? ReadCsv(aFileName) : ReadKml(aFileName);
            }
            catch (Exception exception) when (exception is IOException || exception is XmlException || exception is FormatException || exception is UnauthorizedAccessException)
            {
                MessageBox.Show("Unable to import " + aFileName + ":\n" + exception.Message, "Import Landmarks", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            foreach (ILandMark landMark in imported)
            {
                Add(landMark, true);
            }
        }

        private static List<ILandMark> ReadCsv(string aFileName)
        {
            List<ILandMark> list = new List<ILandMark>();
            foreach (string line in File.ReadAllLines(aFileName))
            {
                // Cells are split on every comma with no quoting, so the name is the text before
                // the first comma.
                string[] cells = line.Split(',');
                double lat, lon;
                // Lines without a number in the 2nd and 3rd cell (such as a heading) are passed over.
                if (cells.Length < 3 || !double.TryParse(cells[1], NumberStyles.Float, mInvariant, out lat) || !double.TryParse(cells[2], NumberStyles.Float, mInvariant, out lon))
                    continue;
                // A colour is kept only when Colors contains it exactly after trimming; otherwise
                // Colors[0] is used.
                string color = cells.Length > 3 && Colors.Contains(cells[3].Trim()) ? cells[3].Trim() : Colors[0];
                list.Add(new LandMark(cells[0].Trim(), lat, lon, color));
            }
            return list;
        }

        private static List<ILandMark> ReadKml(string aFileName)
        {
            XDocument document = XDocument.Load(aFileName);
            List<ILandMark> list = new List<ILandMark>();
            // Elements searches all descendants, so placemarks inside nested Folder or Document
            // elements are found too.
            foreach (XElement placemark in Elements(document.Root, "Placemark"))
            {
                string name = Child(placemark, "name") ?? "Placemark";
                XElement point = Elements(placemark, "Point").FirstOrDefault();
                // A LineString comes before a LinearRing, and because the search is deep, a
                // polygon gives the first LinearRing below it.
                XElement line = Elements(placemark, "LineString").Concat(Elements(placemark, "LinearRing")).FirstOrDefault();
                // When a placemark holds both a Point and a line, the point wins.
                if (point != null)
                {
                    // Only the first coordinate tuple of a point is used.
                    List<LatLon> position = Coordinates(Child(point, "coordinates"));
                    if (position.Count > 0)
                        list.Add(new LandMark(name, position[0].lat, position[0].lon, StyleColor(document, placemark, "IconStyle")));
                }
                else if (line != null)
                {
                    list.Add(new LandMarkPath(name, Coordinates(Child(line, "coordinates")), StyleColor(document, placemark, "LineStyle")));
                }
            }
            foreach (XElement overlay in Elements(document.Root, "GroundOverlay"))
            {
                XElement box = Elements(overlay, "LatLonBox").FirstOrDefault();
                string href = Elements(overlay, "Icon").Select(icon => Child(icon, "href")).FirstOrDefault();
                if (box == null || href == null)
                    continue;
                // An absolute URI is kept as it is, while a relative href is resolved against the
                // KML file's own folder.
                string imagePath = Uri.IsWellFormedUriString(href, UriKind.Absolute) ? href : Path.Combine(Path.GetDirectoryName(Path.GetFullPath(aFileName)), href);
                // The rotation defaults to "0" when the box has none. North, south, east and west
                // have no default.
                list.Add(new LandMarkImage(Child(overlay, "name") ?? Path.GetFileName(href), imagePath,
                    Number(Child(box, "north")), Number(Child(box, "south")), Number(Child(box, "east")), Number(Child(box, "west")),
                    (float)Number(Child(box, "rotation") ?? "0")));
            }
            return list;
        }

        /// <summary>
        /// The elements named aLocalName below aParent, in any KML namespace.
        /// </summary>
        private static IEnumerable<XElement> Elements(XElement aParent, string aLocalName)
        {
            // Matching on LocalName ignores the namespace, so files with any KML namespace, or
            // none at all, are read the same way.
            return aParent.Descendants().Where(e => e.Name.LocalName == aLocalName);
        }

        private static string Child(XElement aParent, string aLocalName)
        {
            // Unlike Elements, this looks only at direct children. It returns the trimmed text, or
            // null when the child is missing.
            XElement child = aParent.Elements().FirstOrDefault(e => e.Name.LocalName == aLocalName);
            return child == null ? null : child.Value.Trim();
        }

        private static double Number(string aText)
        {
            return double.Parse(aText, NumberStyles.Float, mInvariant);
        }

        /// <summary>
        /// KML coordinates: "lon,lat[,alt]" tuples separated by white space.
        /// </summary>
        private static List<LatLon> Coordinates(string aText)
        {
            List<LatLon> points = new List<LatLon>();
            foreach (string tuple in (aText ?? "").Split(new char[] { ' ', '\t', '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string[] parts = tuple.Split(',');
                // KML puts longitude first, so "-1.5,50.7,0" gives lat 50.7 and lon -1.5. Any
                // altitude is ignored.
                points.Add(new LatLon(Number(parts[1]), Number(parts[0])));
            }
            return points;
        }

        /// <summary>
        /// The listed colour nearest to the colour of a placemark's style (its own Style, or the
        /// Style or StyleMap "normal" style its styleUrl names); the default colour when it has none.
        /// </summary>
        private static string StyleColor(XDocument aDocument, XElement aPlacemark, string aStyleKind)
        {
            XElement style = aPlacemark.Elements().FirstOrDefault(e => e.Name.LocalName == "Style");
            string url = Child(aPlacemark, "styleUrl");
            // Only local "#id" references are followed, at most two hops: a placemark's "#map" can
            // lead to a StyleMap, whose "normal" pair's styleUrl then leads to the Style.
            for (int hop = 0; style == null && url != null && url.StartsWith("#") && hop < 2; ++hop)
            {
                XElement target = aDocument.Root.Descendants().FirstOrDefault(e => (string)e.Attribute("id") == url.Substring(1));
                if (target == null)
                    break;
                if (target.Name.LocalName == "Style")
                    style = target;
                else
                    url = Elements(target, "Pair").Where(p => Child(p, "key") == "normal").Select(p => Child(p, "styleUrl")).FirstOrDefault();
            }
            // aStyleKind selects IconStyle for points and LineStyle for paths.
            string kmlColor = style == null ? null : Elements(style, aStyleKind).Select(s => Child(s, "color")).FirstOrDefault();
            if (kmlColor == null || kmlColor.Length != 8)
                return Colors[0];

            // KML colours are aabbggrr in hex.
            int value = int.Parse(kmlColor, NumberStyles.HexNumber);
            // Example: "ff0000ff" parses to 0xff0000ff, which gives red 255, green 0 and blue 0.
            // The parsed int is negative there, but the masks still pick out the right bytes.
            int red = value & 0xff, green = (value >> 8) & 0xff, blue = (value >> 16) & 0xff;
            // Picks the listed name with the smallest squared RGB distance. OrderBy is stable, so
            // on a tie the name that comes first in Colors wins.
            return Colors.OrderBy(name =>
            {
                Color color = Color.FromName(name);
                return (color.R - red) * (color.R - red) + (color.G - green) * (color.G - green) + (color.B - blue) * (color.B - blue);
            }).First();
        }

        private void Restore(XmlElement aElement)
        {
            mContent.Clear();
            foreach (XmlElement element in aElement.ChildNodes.OfType<XmlElement>())
            {
                string name = element.GetAttribute("name");
                string color = element.GetAttribute("color");
                // These cases must match the type names that Save writes through GetType().Name.
                // Any other element name is skipped.
                switch (element.Name)
                {
                    case "LandMark":
                        // Restoring passes false, so landmarks that share a name come back exactly
                        // as they were saved.
                        Add(new LandMark(name, Number(element.GetAttribute("lat")), Number(element.GetAttribute("lon")), color), false);
                        break;
                    case "LandMarkPath":
                        List<LatLon> points = new List<LatLon>();
                        // GetElementsByTagName searches all descendants, not only direct children.
                        foreach (XmlElement point in element.GetElementsByTagName("Point"))
                        {
                            points.Add(new LatLon(Number(point.GetAttribute("lat")), Number(point.GetAttribute("lon"))));
                        }
                        Add(new LandMarkPath(name, points, color), false);
                        break;
                    case "LandMarkImage":
                        LandMarkImage image = new LandMarkImage(name, element.GetAttribute("path"),
                            Number(element.GetAttribute("north")), Number(element.GetAttribute("south")),
                            Number(element.GetAttribute("east")), Number(element.GetAttribute("west")),
                            (float)Number(element.GetAttribute("rotation")));
                        // The colour is set after construction because this constructor takes no
                        // colour.
                        image.Color = color;
                        Add(image, false);
                        break;
                }
            }
        }

        private void Save(XmlElement aElement)
        {
            XmlDocument document = aElement.OwnerDocument;
            foreach (ILandMark landMark in SortedLandmarks)
            {
                // Renaming a landmark class changes this element name, and Restore would then skip
                // that element.
                XmlElement element = document.CreateElement(landMark.GetType().Name);
                element.SetAttribute("name", landMark.Name);
                element.SetAttribute("color", landMark.Color);
                if (landMark is LandMarkPath)
                {
                    foreach (LatLon position in ((LandMarkPath)landMark).Points)
                    {
                        XmlElement point = document.CreateElement("Point");
                        // The "R" round-trip format writes doubles so they parse back to exactly
                        // the same value.
                        point.SetAttribute("lat", position.lat.ToString("R", mInvariant));
                        point.SetAttribute("lon", position.lon.ToString("R", mInvariant));
                        element.AppendChild(point);
                    }
                }
                else if (landMark is LandMarkImage)
                {
                    LandMarkImage image = (LandMarkImage)landMark;
                    element.SetAttribute("path", image.ImagePath);
                    element.SetAttribute("north", image.North.ToString("R", mInvariant));
                    element.SetAttribute("south", image.South.ToString("R", mInvariant));
                    element.SetAttribute("east", image.East.ToString("R", mInvariant));
                    element.SetAttribute("west", image.West.ToString("R", mInvariant));
                    // Rotation is a float and is also written with "R", then read back through
                    // Number and cast to float.
                    element.SetAttribute("rotation", image.Rotation.ToString("R", mInvariant));
                }
                else
                {
                    element.SetAttribute("lat", landMark.Lat.ToString("R", mInvariant));
                    element.SetAttribute("lon", landMark.Lon.ToString("R", mInvariant));
                }
                aElement.AppendChild(element);
            }
        }
    }
}
