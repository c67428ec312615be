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
    /// MTK-chipset logger over serial.
    /// </summary>
    public class MtkDeviceManager : DeviceManager
    {
        /// <summary>
        /// Creates the MtkDeviceManager.
        /// </summary>
        public MtkDeviceManager(SerialGpsDriver serialDriver)
        {
        }
    }
}
