using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;

namespace SelnoRa.Framework
{
    /// <summary>
    /// The XML file of saved data ("SaveData.xml"). Each participant registers under its own
    /// element name with a restore and a save handler; Restore hands every participant its element
    /// read from the file, Save collects the elements of all participants and writes the file.
    /// </summary>
    public class SaveData
    {
        private string mFileName;
        private List<string> mNames = new List<string>();
        private Dictionary<string, Action<XmlElement>> mRestorers = new Dictionary<string, Action<XmlElement>>();
        private Dictionary<string, Action<XmlElement>> mSavers = new Dictionary<string, Action<XmlElement>>();

        /// <summary>
        /// Creates the saved data kept in the file aFileName (relative to the working directory).
        /// </summary>
        public SaveData(string aFileName)
        {
            mFileName = aFileName;
        }

        /// <summary>
        /// Registers a participant: aRestore is given its element when the file is restored (not
        /// called when the file or the element is missing), aSave fills a new empty element when
        /// the file is saved.
        /// </summary>
        public void Register(string aName, Action<XmlElement> aRestore, Action<XmlElement> aSave)
        {
            if (!mNames.Contains(aName))
            {
                mNames.Add(aName);
            }
            mRestorers[aName] = aRestore;
            mSavers[aName] = aSave;
        }

        /// <summary>
        /// Reads the file and hands each registered participant its element.
        /// </summary>
        public void Restore()
        {
            if (!File.Exists(mFileName))
            {
                return;
            }
            XmlDocument doc = new XmlDocument();
            doc.Load(mFileName);
            foreach (string name in mNames)
            {
                XmlElement element = doc.DocumentElement[name];
                if (element != null)
                {
                    mRestorers[name](element);
                }
            }
        }

        /// <summary>
        /// Writes the elements of all registered participants to the file.
        /// </summary>
        public void Save()
        {
            XmlDocument doc = new XmlDocument();
            doc.AppendChild(doc.CreateXmlDeclaration("1.0", "utf-8", null));
            XmlElement root = doc.CreateElement("SaveData");
            doc.AppendChild(root);
            foreach (string name in mNames)
            {
                XmlElement element = doc.CreateElement(name);
                mSavers[name](element);
                root.AppendChild(element);
            }
            doc.Save(mFileName);
        }
    }
}
