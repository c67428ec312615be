using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using SelnoRa.Framework;
using SelnoRa.Model;

namespace SelnoRa.Model
{
    /// <summary>
    /// Registers with SaveData (XML persistence).
    /// </summary>
    public class SavedSettings
    {
        /// <summary>
        /// Creates the SavedSettings.
        /// </summary>
        public SavedSettings(SaveData saveData)
        {
        }
    }
}
