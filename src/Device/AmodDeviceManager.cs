using System;
using System.Collections.Generic;
using System.IO;
using SelnoRa.Model;

namespace SelnoRa.Device
{
    /// <summary>
    /// An AMOD logger plugged in as a USB drive: it writes an NMEA log file (*.log) for each
    /// logging session on the drive, its interval and stop on full set by its own switch. The
    /// owner's name data is kept in NAME.TXT on the drive.
    /// </summary>
    public class AmodDeviceManager : DeviceManager
    {
        private const string LogPattern = "*.log";
        private const string NameFile = "NAME.TXT";
        private const int NameLimit = 50;

        private string mLocation;

        /// <summary>
        /// The logger whose drive is at aLocation; its status is read at once.
        /// </summary>
        public AmodDeviceManager(string aLocation)
        {
            mLocation = aLocation;
            mDeviceType = "AMOD AGL3080";
            mNameDataLimit = NameLimit;
            ReadStatus();
        }

        /// <summary>
        /// Reads the files on the drive anew.
        /// </summary>
        public override void Refresh()
        {
            Run(ReadStatus, null);
        }

        /// <summary>
        /// Deletes the log files; the interval and stop on full are the logger's switch's.
        /// </summary>
        public override void ClearLog(int aTimeInterval, bool aStopOnFull)
        {
            Run(delegate
            {
                foreach (string file in LogFiles())
                {
                    File.Delete(file);
                }
                mLogData = new List<LogRecord>();
                ReadStatus();
                OnEraseComplete();
            }, null);
        }

        /// <summary>
        /// Writes the name data to the drive's name file.
        /// </summary>
        public override void WriteNameData(string aNameData)
        {
            mNameData = aNameData;
            Run(delegate { File.WriteAllText(Path.Combine(mLocation, NameFile), aNameData); }, null);
        }

        /// <summary>
        /// Reads the fixes of every log file, oldest file first.
        /// </summary>
        public override void ReadLog()
        {
            Run(delegate
            {
                List<LogRecord> records = new List<LogRecord>();
                bool ok = true;
                long done = 0;
                foreach (string file in LogFiles())
                {
                    foreach (string line in File.ReadAllLines(file))
                    {
                        LogRecord record = ReadLine(line, ref ok);
                        if (record != null)
                        {
                            records.Add(record);
                        }
                    }
                    done += new FileInfo(file).Length;
                    OnLogPercentLoaded((int)(done * 100 / Math.Max(1, mBytesUsed)));
                }
                records.Sort((a, b) => a.utc.CompareTo(b.utc));
                mLogData = records;
                mLogDataOk = ok;
                OnLogPercentLoaded(100);
            }, delegate { OnLogPercentLoaded(-1); });
        }

        private void ReadStatus()
        {
            mValidDevice = Directory.Exists(mLocation);
            if (!mValidDevice)
            {
                return;
            }
            int count = 0;
            long bytes = 0;
            bool ok = true;
            foreach (string file in LogFiles())
            {
                bytes += new FileInfo(file).Length;
                foreach (string line in File.ReadLines(file))
                {
                    if (line.Contains("RMC,") && ReadLine(line, ref ok) != null)
                    {
                        count++;
                    }
                }
            }
            mLogCount = count;
            mBytesUsed = (int)Math.Min(bytes, int.MaxValue);
            DriveInfo drive = new DriveInfo(Path.GetPathRoot(Path.GetFullPath(mLocation)));
            mCapacity = (int)Math.Max(1, Math.Min(drive.TotalSize, int.MaxValue));
            string nameFile = Path.Combine(mLocation, NameFile);
            mNameData = File.Exists(nameFile) ? File.ReadAllText(nameFile).Trim() : string.Empty;
            OnSettingChanged();
        }

        private string[] LogFiles()
        {
            string[] files = Directory.GetFiles(mLocation, LogPattern, SearchOption.AllDirectories);
            Array.Sort(files, StringComparer.Ordinal);
            return files;
        }

        /// <summary>
        /// The fix of a "$GPRMC,...*hh" line; other sentences give null, and a line whose
        /// checksum is wrong clears aOk.
        /// </summary>
        private static LogRecord ReadLine(string aLine, ref bool aOk)
        {
            string line = aLine.Trim();
            int star = line.LastIndexOf('*');
            if (!line.StartsWith("$G") || star < 0 || !line.Substring(1, star - 1).Contains("RMC,"))
            {
                return null;
            }
            string body = line.Substring(1, star - 1);
            if (line.Length != star + 3 || line.Substring(star + 1).ToUpperInvariant() != SerialGpsDriver.Checksum(body).ToString("X2"))
            {
                aOk = false;
                return null;
            }
            return GpsDevice.ParseRmc(body.Split(','));
        }
    }
}
