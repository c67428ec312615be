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
    /// Serial port access (System.IO.Ports, framework).
    /// </summary>
    public class SerialGpsDriver
    {
        /// <summary>
        /// Creates the SerialGpsDriver.
        /// </summary>
        public SerialGpsDriver(string location, int timeout)
        {
        }

        /// <summary>
        /// Dispose.
        /// </summary>
        public void Dispose()
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Dispose.
        /// </summary>
        public void Dispose(bool disposing)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// IsComPort.
        /// </summary>
        public static bool IsComPort(string location)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// IsOpen.
        /// </summary>
        public bool IsOpen { get; set; }

        /// <summary>
        /// ListPorts.
        /// </summary>
        public static string[] ListPorts()
        {
            throw new NotImplementedException();
        }
    }
}
