using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Xml.Linq;

namespace SelnoRa.Model
{
    /// <summary>
    /// How the replay is shown: trail, boat text, map, rotation, jury mode, course drawing, rally
    /// gates, and the course names typed in the race editor. The settings are read from the file
    /// FileName in the working folder when created, and kept per event in the same file name in
    /// the event's folder (LoadEventPath); PlayerSettingsExtension.Serialise writes them.
    /// </summary>
    public class PlayerSettings
    {
        /// <summary>
        /// Name of the file of the settings, in the working folder and in each event folder.
        /// </summary>
        public const string FileName = "PlayerSettings.xml";

        /// <summary>
        /// Creates the settings with their defaults, then reads those last written in the working
        /// folder.
        /// </summary>
        public PlayerSettings()
        {
            Courses = new CourseList();
            if (File.Exists(FileName))
            {
                FromXml(XElement.Load(FileName));
            }
        }

        /// <summary>
        /// Size of the boats drawn.
        /// </summary>
        public PlayerSettings.eAvatarScale AvatarScale { get; set; } = eAvatarScale.Normal;

        /// <summary>
        /// The course names typed in the race editor.
        /// </summary>
        public PlayerSettings.CourseList Courses { get; private set; }

        /// <summary>
        /// Whether the rhumb line of the course is drawn.
        /// </summary>
        public bool DrawCourse { get; set; }

        /// <summary>
        /// Whether only the GPS points are drawn (no tracks or boats).
        /// </summary>
        public bool JuryMode { get; set; }

        /// <summary>
        /// The map under the tracks.
        /// </summary>
        public PlayerSettings.eMapMode MapMode { get; set; } = eMapMode.TT;

        /// <summary>
        /// Which name of a boat is drawn.
        /// </summary>
        public PlayerSettings.eNameMode NameMode { get; set; } = eNameMode.Name;

        /// <summary>
        /// The trail drawn behind each boat.
        /// </summary>
        public PlayerSettings.ePlotMode PlotMode { get; set; } = ePlotMode.TrackLeg;

        /// <summary>
        /// The text drawn beside each boat.
        /// </summary>
        public PlayerSettings.ePlotText PlotText { get; set; } = ePlotText.Trackee;

        /// <summary>
        /// Rotation of the plot in degrees.
        /// </summary>
        public float Rotation { get; set; }

        /// <summary>
        /// Whether the gate labels of an RC event are drawn.
        /// </summary>
        public bool ShowRallyGateLabels { get; set; } = true;

        /// <summary>
        /// Whether the gates of an RC event are drawn.
        /// </summary>
        public bool ShowRallyGates { get; set; } = true;

        /// <summary>
        /// Folder of the event whose settings these are; null before an event is loaded.
        /// </summary>
        internal string EventPath { get; private set; }

        /// <summary>
        /// Switches to the event in folder aEventPath: the settings are first written for the event
        /// shown so far, then those kept for the new event (if any) are read.
        /// </summary>
        public void LoadEventPath(string aEventPath)
        {
            this.Serialise();
            EventPath = aEventPath;
            string file = Path.Combine(aEventPath, FileName);
            if (File.Exists(file))
            {
                FromXml(XElement.Load(file));
            }
        }

        /// <summary>
        /// The settings as an XML element.
        /// </summary>
        internal XElement ToXml()
        {
            XElement courses = new XElement("Courses");
            foreach (object course in Courses.Entries)
            {
                courses.Add(new XElement("Course", course));
            }
            return new XElement("PlayerSettings",
                new XElement("AvatarScale", AvatarScale),
                new XElement("DrawCourse", DrawCourse),
                new XElement("JuryMode", JuryMode),
                new XElement("MapMode", MapMode),
                new XElement("NameMode", NameMode),
                new XElement("PlotMode", PlotMode),
                new XElement("PlotText", PlotText),
                new XElement("Rotation", Rotation.ToString(CultureInfo.InvariantCulture)),
                new XElement("ShowRallyGateLabels", ShowRallyGateLabels),
                new XElement("ShowRallyGates", ShowRallyGates),
                courses);
        }

        /// <summary>
        /// Takes the settings present in aRoot; those missing keep their values.
        /// </summary>
        private void FromXml(XElement aRoot)
        {
            AvatarScale = ReadEnum(aRoot, "AvatarScale", AvatarScale);
            DrawCourse = (bool?)aRoot.Element("DrawCourse") ?? DrawCourse;
            JuryMode = (bool?)aRoot.Element("JuryMode") ?? JuryMode;
            MapMode = ReadEnum(aRoot, "MapMode", MapMode);
            NameMode = ReadEnum(aRoot, "NameMode", NameMode);
            PlotMode = ReadEnum(aRoot, "PlotMode", PlotMode);
            PlotText = ReadEnum(aRoot, "PlotText", PlotText);
            Rotation = (float?)aRoot.Element("Rotation") ?? Rotation;
            ShowRallyGateLabels = (bool?)aRoot.Element("ShowRallyGateLabels") ?? ShowRallyGateLabels;
            ShowRallyGates = (bool?)aRoot.Element("ShowRallyGates") ?? ShowRallyGates;
            XElement courses = aRoot.Element("Courses");
            if (courses != null)
            {
                foreach (XElement course in courses.Elements("Course"))
                {
                    Courses.AddUnique(course.Value);
                }
            }
        }

        private static T ReadEnum<T>(XElement aRoot, string aName, T aDefault) where T : struct
        {
            T value;
            XElement element = aRoot.Element(aName);
            return element != null && Enum.TryParse(element.Value, out value) ? value : aDefault;
        }

        /// <summary>
        /// The course names typed in the race editor, each once, in the order typed.
        /// </summary>
        public class CourseList
        {
            private List<string> mCourses = new List<string>();

            /// <summary>
            /// Adds a course name unless it is empty or already listed; true when added.
            /// </summary>
            public bool AddUnique(string aCourse)
            {
                if (string.IsNullOrEmpty(aCourse) || mCourses.Contains(aCourse))
                {
                    return false;
                }
                mCourses.Add(aCourse);
                return true;
            }

            /// <summary>
            /// The course names, as combo box items.
            /// </summary>
            public object[] Entries
            {
                get { return mCourses.ToArray(); }
            }
        }

        /// <summary>
        /// Size of the boats drawn.
        /// </summary>
        public enum eAvatarScale
        {
            /// <summary>At least the large minimum size.</summary>
            Large,
            /// <summary>At least the normal minimum size.</summary>
            Normal,
        }

        /// <summary>
        /// The map under the tracks.
        /// </summary>
        public enum eMapMode
        {
            /// <summary>TT: no map under the tracks (the same as None).</summary>
            TT = 0,
            /// <summary>Static: the street map (the same as Classic, Enc and GoogleMap).</summary>
            Static = 1,
            /// <summary>Satellite: the satellite map (the same as BingMap).</summary>
            Satellite = 2,
            /// <summary>Classic: the street map, the start mode.</summary>
            Classic = 1,
            /// <summary>Enc: the street map.</summary>
            Enc = 1,
            /// <summary>None: no map.</summary>
            None = 0,
            /// <summary>GoogleMap: the street map tiles.</summary>
            GoogleMap = 1,
            /// <summary>BingMap: the satellite map tiles.</summary>
            BingMap = 2,
        }

        /// <summary>
        /// Which name of a boat is drawn.
        /// </summary>
        public enum eNameMode
        {
            /// <summary>The boat's name.</summary>
            Name,
            /// <summary>The boat's details.</summary>
            Details,
        }

        /// <summary>
        /// The trail drawn behind each boat; the values are the items of the Tail combo (None,
        /// Short, Leader, Long, Full Path).
        /// </summary>
        public enum ePlotMode
        {
            /// <summary>None: the boat only.</summary>
            IndexOnly = 0,
            /// <summary>Short: the last minute.</summary>
            TrackSoFar = 1,
            /// <summary>Leader: the last minute and the next one dotted.</summary>
            Lead = 2,
            /// <summary>Long: the current leg.</summary>
            TrackLeg = 3,
            /// <summary>Full Path: the whole track.</summary>
            All = 4,
        }

        /// <summary>
        /// The text drawn beside each boat; the values are the items of the Text combo. The combo
        /// sets one spelling and the plot tests another, so the spellings of one item are one
        /// value. Name (no text) is the plot's own and no item.
        /// </summary>
        public enum ePlotText
        {
            /// <summary>No text beside the boat.</summary>
            Name = -1,
            /// <summary>The boat's name or details.</summary>
            Trackee = 0,
            /// <summary>Speed over ground.</summary>
            SpeedOgain = 2,
            /// <summary>Speed over ground.</summary>
            Speed = 2,
            /// <summary>VMG on the course.</summary>
            VmgOverGround = 3,
            /// <summary>VMG on the course.</summary>
            VMG = 3,
            /// <summary>VMG to the wind.</summary>
            VmgOverWater = 4,
            /// <summary>VMG to the wind.</summary>
            VMGW = 4,
            /// <summary>Bearing.</summary>
            Bearing = 5,
            /// <summary>All of them.</summary>
            All = 6,
            /// <summary>All of them.</summary>
            Verbose = 6,
        }
    }
}
