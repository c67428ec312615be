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
    /// Serialise(PlayerSettings) - persistence.
    /// </summary>
    public static class PlayerSettingsExtension
    {
        /// <summary>
        /// Serialise.
        /// </summary>
        public static void Serialise(PlayerSettings playerSettings)
        {
            throw new NotImplementedException();
        }
    }
}
