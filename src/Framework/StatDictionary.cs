using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml;

namespace SelnoRa.Framework
{
    /// <summary>
    /// The custom stats: figures of the user's own (such as heart rate or heel) that are read
    /// from GPS files beside the fixes. Each is defined once by its key and kept in
    /// "CustomStats.xml" in the working directory, beside the saved data.
    /// </summary>
    public static class StatDictionary
    {
        private const string FileName = "CustomStats.xml";
        private static List<StatDef> mDefs;

        /// <summary>
        /// Defines the stat aKey, or redefines it when it exists, and saves the definitions.
        /// aTagName names the GPX element or NMEA sentence holding the value; the indexes give the
        /// NMEA fields (after the sentence name, from 0) of the value, date and time, -1 for none.
        /// </summary>
        public static void DefineCustomStat(string aKey, string aName, string aTagName, int aTagIndex, int aDateIndex, int aTimeIndex, string aUnits, string aFormat, double aDefaultValue)
        {
            List<StatDef> defs = Defs;
            StatDef def = new StatDef(aKey, aName, aTagName, aTagIndex, aDateIndex, aTimeIndex, aUnits, aFormat, aDefaultValue);
            int index = defs.FindIndex(d => d.Key == aKey);
            if (index < 0)
                defs.Add(def);
            else
                defs[index] = def;
            Save();
        }

        /// <summary>
        /// True when a stat with the key aKey is defined.
        /// </summary>
        public static bool Defined(string aKey)
        {
            return Defs.Exists(d => d.Key == aKey);
        }

        /// <summary>
        /// The value in the stat's number format.
        /// </summary>
        public static string FormatValue(StatDictionary.StatDef aStat, double aValue)
        {
            return aValue.ToString(aStat.Format, CultureInfo.CurrentCulture);
        }

        /// <summary>
        /// The definition of the stat aKey, or null.
        /// </summary>
        public static StatDictionary.StatDef GetDefs(string aKey)
        {
            return Defs.Find(d => d.Key == aKey);
        }

        /// <summary>
        /// The defined stats, in the order defined or, with aSorted, by name.
        /// </summary>
        public static List<StatDictionary.StatDef> ListCustomStats(bool aSorted)
        {
            return aSorted ? Defs.OrderBy(d => d.Name).ToList() : new List<StatDef>(Defs);
        }

        private static List<StatDef> Defs
        {
            get
            {
                if (mDefs == null)
                    mDefs = Load();
                return mDefs;
            }
        }

        private static List<StatDef> Load()
        {
            List<StatDef> defs = new List<StatDef>();
            if (!File.Exists(FileName))
                return defs;
            XmlDocument doc = new XmlDocument();
            doc.Load(FileName);
            foreach (XmlElement e in doc.DocumentElement.GetElementsByTagName("Stat"))
            {
                defs.Add(new StatDef(e.GetAttribute("Key"), e.GetAttribute("Name"), e.GetAttribute("TagName"),
                    int.Parse(e.GetAttribute("TagIndex")), int.Parse(e.GetAttribute("DateIndex")),
                    int.Parse(e.GetAttribute("TimeIndex")), e.GetAttribute("Units"), e.GetAttribute("Format"),
                    double.Parse(e.GetAttribute("DefaultValue"), CultureInfo.InvariantCulture)));
            }
            return defs;
        }

        private static void Save()
        {
            XmlDocument doc = new XmlDocument();
            XmlElement root = doc.CreateElement("CustomStats");
            doc.AppendChild(root);
            foreach (StatDef def in Defs)
            {
                XmlElement e = doc.CreateElement("Stat");
                e.SetAttribute("Key", def.Key);
                e.SetAttribute("Name", def.Name);
                e.SetAttribute("TagName", def.TagName);
                e.SetAttribute("TagIndex", def.TagIndex.ToString(CultureInfo.InvariantCulture));
                e.SetAttribute("DateIndex", def.DateIndex.ToString(CultureInfo.InvariantCulture));
                e.SetAttribute("TimeIndex", def.TimeIndex.ToString(CultureInfo.InvariantCulture));
                e.SetAttribute("Units", def.Units);
                e.SetAttribute("Format", def.Format);
                e.SetAttribute("DefaultValue", def.DefaultValue.ToString("R", CultureInfo.InvariantCulture));
                root.AppendChild(e);
            }
            doc.Save(FileName);
        }

        /// <summary>
        /// The definition of one custom stat.
        /// </summary>
        public class StatDef
        {
            /// <summary>
            /// Creates a definition; see DefineCustomStat.
            /// </summary>
            public StatDef(string aKey, string aName, string aTagName, int aTagIndex, int aDateIndex, int aTimeIndex, string aUnits, string aFormat, double aDefaultValue)
            {
                Key = aKey;
                Name = aName;
                TagName = aTagName;
                TagIndex = aTagIndex;
                DateIndex = aDateIndex;
                TimeIndex = aTimeIndex;
                Units = aUnits;
                Format = aFormat;
                DefaultValue = aDefaultValue;
            }

            /// <summary>
            /// NMEA field holding the date (ddmmyy), or -1.
            /// </summary>
            public int DateIndex { get; private set; }

            /// <summary>
            /// Value of a fix that has none of its own.
            /// </summary>
            public double DefaultValue { get; private set; }

            /// <summary>
            /// Number format, such as "F1".
            /// </summary>
            public string Format { get; private set; }

            /// <summary>
            /// The key: also the CSV column header of the stat.
            /// </summary>
            public string Key { get; private set; }

            /// <summary>
            /// The name with its units, as a column header.
            /// </summary>
            public string LongName
            {
                get { return Units.Length == 0 ? Name : Name + " (" + Units + ")"; }
            }

            /// <summary>
            /// The name shown.
            /// </summary>
            public string Name { get; private set; }

            /// <summary>
            /// NMEA field holding the value.
            /// </summary>
            public int TagIndex { get; private set; }

            /// <summary>
            /// The GPX element or NMEA sentence (without '$') holding the value.
            /// </summary>
            public string TagName { get; private set; }

            /// <summary>
            /// NMEA field holding the time (hhmmss), or -1.
            /// </summary>
            public int TimeIndex { get; private set; }

            /// <summary>
            /// Name of the units, or empty.
            /// </summary>
            public string Units { get; private set; }

            /// <summary>
            /// Key and name, as the stats list shows them.
            /// </summary>
            public override string ToString()
            {
                return Key + " - " + Name;
            }
        }
    }
}
