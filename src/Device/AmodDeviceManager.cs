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
    /// AMOD logger (USB mass storage).
    /// </summary>
    public class AmodDeviceManager : DeviceManager
    {
        /// <summary>
        /// Creates the AmodDeviceManager.
        /// </summary>
        public AmodDeviceManager(string location)
        {
        }
    }
}
