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
        /// The folders that stand for drives, "/media/AMOD;E:\": the "UsbDiskGpsDriver.Drives"
        /// setting of the application's config.
        /// </summary>
        internal static string DriveFolders { get; set; } = ConfigurationManager.AppSettings["UsbDiskGpsDriver.Drives"];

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
            if (!string.IsNullOrEmpty(DriveFolders))
            {
                foreach (string folder in DriveFolders.Split(';'))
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
