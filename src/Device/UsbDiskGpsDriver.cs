using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;

namespace SelnoRa.Device
{
    /// <summary>
    /// Finds the drives where a USB mass-storage logger (AMOD) may be plugged in: the removable
    /// drives that are ready, and the folders that the "UsbDiskGpsDriver.Drives" setting of the
    /// application's config names ("/media/AMOD;E:\"), where they exist.
    /// </summary>
    public static class UsbDiskGpsDriver
    {
        /// <summary>
        /// The root folders of the drives found.
        /// </summary>
        public static string[] ListDrives()
        {
            List<string> drives = new List<string>();
            foreach (DriveInfo drive in DriveInfo.GetDrives())
            {
                if (drive.DriveType == DriveType.Removable && drive.IsReady)
                {
                    drives.Add(drive.RootDirectory.FullName);
                }
            }
            string setting = ConfigurationManager.AppSettings["UsbDiskGpsDriver.Drives"];
            if (!string.IsNullOrEmpty(setting))
            {
                foreach (string folder in setting.Split(';'))
                {
                    if (folder.Trim().Length > 0 && Directory.Exists(folder.Trim()) && !drives.Contains(folder.Trim()))
                    {
                        drives.Add(folder.Trim());
                    }
                }
            }
            return drives.ToArray();
        }
    }
}
