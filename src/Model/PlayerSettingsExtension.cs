using System;
using System.IO;

namespace SelnoRa.Model
{
    /// <summary>
    /// Writes PlayerSettings: to the working folder, where the next start reads them, and to the
    /// folder of the event they belong to.
    /// </summary>
    public static class PlayerSettingsExtension
    {
        /// <summary>
        /// Writes aSettings to PlayerSettings.FileName in the working folder and, when an event is
        /// loaded and its folder exists, in the event's folder.
        /// </summary>
        public static void Serialise(this PlayerSettings aSettings)
        {
            aSettings.ToXml().Save(PlayerSettings.FileName);
            if (aSettings.EventPath != null && Directory.Exists(aSettings.EventPath))
            {
                aSettings.ToXml().Save(Path.Combine(aSettings.EventPath, PlayerSettings.FileName));
            }
        }
    }
}
