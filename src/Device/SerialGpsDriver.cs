using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.IO.Ports;
using System.Text;
using System.Threading;

namespace SelnoRa.Device
{
    /// <summary>
    /// A GPS logger's serial port: opens it, reads NMEA-style sentences on a background thread and
    /// hands each one, checksum tested and stripped of '$' and '*hh', to SentenceReceived; writes
    /// sentences with their checksum. Port names are the system's COM ports, plus those that the
    /// "SerialGpsDriver.Ports" setting of the application's config maps to a device path
    /// ("COM9=/dev/ttyUSB0;COM10=...").
    /// </summary>
    public class SerialGpsDriver : IDisposable
    {
        private const int BaudRate = 115200;

        private SerialPort mPort;
        private Stream mReader;
        private Stream mWriter;
        private Thread mThread;
        private volatile bool mClosing;
        private int mTimeout;

        /// <summary>
        /// Called on the reading thread with each sentence whose checksum is right, e.g.
        /// "PMTK001,182,6,3".
        /// </summary>
        public delegate void SentenceHandler(string aSentence);

        /// <summary>
        /// Raised on the reading thread for each sentence received.
        /// </summary>
        public event SentenceHandler SentenceReceived;

        /// <summary>
        /// Opens the port named aLocation; IsOpen tells whether it could. aTimeout (ms) is how long
        /// the device may take to answer a command.
        /// </summary>
        public SerialGpsDriver(string aLocation, int aTimeout)
        {
            mTimeout = aTimeout;
            string path = DevicePath(aLocation);
            try
            {
                mPort = new SerialPort(path, BaudRate, Parity.None, 8, StopBits.One);
                mPort.Open();
                mReader = mPort.BaseStream;
                mWriter = mPort.BaseStream;
            }
            catch (IOException)
            {
                // A pseudo-terminal has no modem lines, so Mono's SerialPort fails on setting DTR;
                // it is then read and written as the character device it is. A port that is not
                // there fails here too (on Windows FileStream refuses a device name), and stays
                // closed.
                mPort = null;
                try
                {
                    mReader = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite, 1);
                    mWriter = new FileStream(path, FileMode.Open, FileAccess.Write, FileShare.ReadWrite, 1);
                }
                catch (Exception e) when (e is IOException || e is NotSupportedException || e is ArgumentException)
                {
                    if (mReader != null)
                    {
                        mReader.Dispose();
                        mReader = null;
                    }
                    return;
                }
            }
            catch (UnauthorizedAccessException)
            {
                return;
            }
            mThread = new Thread(ReadLoop);
            mThread.IsBackground = true;
            mThread.Name = "SerialGpsDriver " + aLocation;
            mThread.Start();
        }

        /// <summary>
        /// The ports mapped to device paths, "COM9=/dev/ttyUSB0;COM10=...": the
        /// "SerialGpsDriver.Ports" setting of the application's config.
        /// </summary>
        internal static string PortMap { get; set; } = ConfigurationManager.AppSettings["SerialGpsDriver.Ports"];

        /// <summary>
        /// True when the port was opened and has not been closed.
        /// </summary>
        public bool IsOpen
        {
            get { return mReader != null && !mClosing; }
        }

        /// <summary>
        /// Milliseconds the device may take to answer a command.
        /// </summary>
        public int Timeout
        {
            get { return mTimeout; }
        }

        /// <summary>
        /// The COM ports of this machine: the system's, then those that the config maps to a
        /// device that is present.
        /// </summary>
        public static string[] ListPorts()
        {
            List<string> ports = new List<string>();
            foreach (string name in SerialPort.GetPortNames())
            {
                if (IsComPort(name))
                {
                    ports.Add(name);
                }
            }
            foreach (KeyValuePair<string, string> entry in ConfiguredPorts())
            {
                if (!ports.Contains(entry.Key) && File.Exists(entry.Value))
                {
                    ports.Add(entry.Key);
                }
            }
            return ports.ToArray();
        }

        /// <summary>
        /// True when aLocation names a COM port rather than a drive.
        /// </summary>
        public static bool IsComPort(string aLocation)
        {
            return aLocation.StartsWith("COM");
        }

        /// <summary>
        /// Sends one sentence, adding '$', the checksum and CR LF: "PMTK182,2,8" is sent as
        /// "$PMTK182,2,8*33\r\n".
        /// </summary>
        public void Write(string aSentence)
        {
            byte[] data = Encoding.ASCII.GetBytes("$" + aSentence + "*" + Checksum(aSentence).ToString("X2") + "\r\n");
            lock (this)
            {
                mWriter.Write(data, 0, data.Length);
                mWriter.Flush();
            }
        }

        /// <summary>
        /// The NMEA checksum of a sentence body: the XOR of its characters.
        /// </summary>
        public static int Checksum(string aSentence)
        {
            int cs = 0;
            foreach (char c in aSentence)
            {
                cs ^= (byte)c;
            }
            return cs;
        }

        /// <summary>
        /// Closes the port.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
        }

        /// <summary>
        /// Closes the port; the reading thread ends with it.
        /// </summary>
        public void Dispose(bool aDisposing)
        {
            mClosing = true;
            try
            {
                if (mPort != null)
                {
                    mPort.Close();
                }
                else
                {
                    if (mReader != null)
                    {
                        mReader.Dispose();
                    }
                    if (mWriter != null)
                    {
                        mWriter.Dispose();
                    }
                }
            }
            catch (IOException)
            {
            }
        }

        /// <summary>
        /// Reads the port until it is closed, cutting the bytes into lines and passing on each
        /// "$body*hh" line whose checksum matches.
        /// </summary>
        private void ReadLoop()
        {
            byte[] buffer = new byte[4096];
            StringBuilder line = new StringBuilder();
            while (!mClosing)
            {
                int n;
                try
                {
                    n = mReader.Read(buffer, 0, buffer.Length);
                }
                catch (Exception)
                {
                    // A closed port ends the read; a read timeout only loops.
                    if (mClosing)
                    {
                        break;
                    }
                    Thread.Sleep(50);
                    continue;
                }
                if (n <= 0)
                {
                    Thread.Sleep(50);
                    continue;
                }
                for (int i = 0; i < n; i++)
                {
                    char c = (char)buffer[i];
                    if (c == '\n')
                    {
                        HandleLine(line.ToString().Trim());
                        line.Length = 0;
                    }
                    else
                    {
                        line.Append(c);
                    }
                }
            }
        }

        private void HandleLine(string aLine)
        {
            int star = aLine.LastIndexOf('*');
            if (mClosing || !aLine.StartsWith("$") || star < 1 || star + 3 != aLine.Length)
            {
                return;
            }
            string body = aLine.Substring(1, star - 1);
            int cs;
            if (!int.TryParse(aLine.Substring(star + 1), System.Globalization.NumberStyles.HexNumber, null, out cs)
                || cs != Checksum(body))
            {
                return;
            }
            SentenceHandler handler = SentenceReceived;
            if (handler != null)
            {
                handler(body);
            }
        }

        /// <summary>
        /// The device path of a port: the one the config maps the name to, else the name itself.
        /// </summary>
        private static string DevicePath(string aLocation)
        {
            string path;
            if (ConfiguredPorts().TryGetValue(aLocation, out path))
            {
                return path;
            }
            return aLocation;
        }

        private static Dictionary<string, string> ConfiguredPorts()
        {
            Dictionary<string, string> ports = new Dictionary<string, string>();
            if (string.IsNullOrEmpty(PortMap))
            {
                return ports;
            }
            foreach (string entry in PortMap.Split(';'))
            {
                int eq = entry.IndexOf('=');
                if (eq > 0)
                {
                    ports[entry.Substring(0, eq).Trim()] = entry.Substring(eq + 1).Trim();
                }
            }
            return ports;
        }
    }
}
