using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using SelnoRa.Framework;
using SelnoRa.Model;

namespace SelnoRa.Device
{
    /// <summary>
    /// Enumerate USB drives.
    /// </summary>
    public static class UsbDiskGpsDriver
    {
        /// <summary>
        /// ListDrives.
        /// </summary>
        public static string[] ListDrives()
        {
            throw new NotImplementedException();
        }
    }
}
