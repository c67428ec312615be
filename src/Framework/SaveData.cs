using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using SelnoRa.Framework;
using SelnoRa.Model;

namespace SelnoRa.Framework
{
    /// <summary>
    /// XML persistence container ("SaveData.xml"): Save/Restore.
    /// </summary>
    public class SaveData
    {
        /// <summary>
        /// Creates the SaveData.
        /// </summary>
        public SaveData(string arg0)
        {
        }

        /// <summary>
        /// Restore.
        /// </summary>
        public void Restore()
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Save.
        /// </summary>
        public void Save()
        {
            throw new NotImplementedException();
        }
    }
}
