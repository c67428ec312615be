using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Reflection;
using System.Xml;
using SelnoRa.Framework;

namespace SelnoRa.Model
{
    /// <summary>
    /// Keeps the Settings in SaveData: every setting the user can change is written as an element
    /// named after it, and the open months of the library tree as OpenMonth elements.
    /// </summary>
    public class SavedSettings
    {
        /// <summary>
        /// Registers the Settings with aSaveData under the element "Settings".
        /// </summary>
        public SavedSettings(SaveData aSaveData)
        {
            aSaveData.Register("Settings", Restore, Save);
        }

        /// <summary>
        /// The settings kept: those with a public setter, less DefaultLength, which is
        /// DefaultLengthMeter in the chosen units.
        /// </summary>
        private static IEnumerable<PropertyInfo> SavedProperties()
        {
            foreach (PropertyInfo property in typeof(Settings).GetProperties(BindingFlags.Public | BindingFlags.Static))
            {
                if (property.GetSetMethod() != null && property.Name != "DefaultLength")
                {
                    yield return property;
                }
            }
        }

        private void Save(XmlElement aElement)
        {
            foreach (PropertyInfo property in SavedProperties())
            {
                XmlElement element = aElement.OwnerDocument.CreateElement(property.Name);
                TypeConverter converter = TypeDescriptor.GetConverter(property.PropertyType);
                string value = converter.ConvertToInvariantString(property.GetValue(null));
                if (value.Length > 0)
                {
                    element.InnerText = value;
                }
                aElement.AppendChild(element);
            }
            foreach (KeyValuePair<string, List<string>> year in Settings.OpenMonths)
            {
                foreach (string month in year.Value)
                {
                    XmlElement element = aElement.OwnerDocument.CreateElement("OpenMonth");
                    element.SetAttribute("year", year.Key);
                    element.SetAttribute("month", month);
                    aElement.AppendChild(element);
                }
            }
        }

        private void Restore(XmlElement aElement)
        {
            foreach (PropertyInfo property in SavedProperties())
            {
                XmlElement element = aElement[property.Name];
                if (element != null)
                {
                    TypeConverter converter = TypeDescriptor.GetConverter(property.PropertyType);
                    property.SetValue(null, converter.ConvertFromInvariantString(element.InnerText));
                }
            }
            Settings.ResetBrowseTree();
            foreach (XmlElement element in aElement.GetElementsByTagName("OpenMonth"))
            {
                string year = element.GetAttribute("year");
                if (!Settings.OpenMonths.ContainsKey(year))
                {
                    Settings.OpenMonths[year] = new List<string>();
                }
                Settings.OpenMonths[year].Add(element.GetAttribute("month"));
            }
        }
    }
}
