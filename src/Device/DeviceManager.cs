using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using SelnoRa.Model;

namespace SelnoRa.Device
{
    /// <summary>
    /// A GPS logger as the Track Loader sees it: its type, log status and settings, the owner's
    /// name data it keeps, and the fixes read from its log. The work with the device runs one job
    /// at a time on a thread of its own; its events are raised there.
    /// </summary>
    public abstract class DeviceManager
    {
        private readonly object mJobLock = new object();

        /// <summary>Bytes of the log in use.</summary>
        protected int mBytesUsed;
        /// <summary>Bytes the log holds.</summary>
        protected int mCapacity = 1;
        /// <summary>Type of the logger, e.g. "BT-Q1000X"; empty until identified.</summary>
        protected string mDeviceType = string.Empty;
        /// <summary>Records in the log.</summary>
        protected int mLogCount;
        /// <summary>Fixes read from the log by ReadLog.</summary>
        protected List<LogRecord> mLogData = new List<LogRecord>();
        /// <summary>True when the last ReadLog read every record intact.</summary>
        protected bool mLogDataOk;
        /// <summary>The owner's name data: name/details/length/craft.</summary>
        protected string mNameData = string.Empty;
        /// <summary>Characters of name data the logger keeps.</summary>
        protected int mNameDataLimit;
        /// <summary>True when the logger stops logging when its memory is full.</summary>
        protected bool mStopOnFull;
        /// <summary>Seconds between fixes logged.</summary>
        protected int mTimeInterval;
        /// <summary>True once the logger has answered as one this program knows.</summary>
        protected bool mValidDevice;

        /// <summary>
        /// A setting or the status of the logger changed.
        /// </summary>
        public delegate void SettingChanged();

        /// <summary>
        /// Raised when the status or a setting has been read anew.
        /// </summary>
        public event DeviceManager.SettingChanged SettingChangedEvent;

        /// <summary>
        /// Raised when ClearLog has erased the log.
        /// </summary>
        public event DeviceManager.SettingChanged EraseCompleteEvent;

        /// <summary>
        /// Raised as ReadLog proceeds, with the percentage read; 100 when done, -1 when it failed.
        /// </summary>
        public event LogData.LogPercentLoaded LogPercentLoadedEvent;

        /// <summary>
        /// Raised with each position the logger reports while connected.
        /// </summary>
        public event GpsDevice.PositionReceived PositionReceivedEvent;

        /// <summary>Bytes of the log in use.</summary>
        public int BytesUsed
        {
            get { return mBytesUsed; }
        }

        /// <summary>Bytes the log holds.</summary>
        public int Capacity
        {
            get { return mCapacity; }
        }

        /// <summary>Type of the logger, e.g. "BT-Q1000X" or "AMOD AGL3080"; empty until known.</summary>
        public string DeviceType
        {
            get { return mDeviceType; }
        }

        /// <summary>Records in the log.</summary>
        public int LogCount
        {
            get { return mLogCount; }
        }

        /// <summary>Fixes read from the log by ReadLog, oldest first.</summary>
        public List<LogRecord> LogData
        {
            get { return mLogData; }
        }

        /// <summary>Number of fixes read from the log.</summary>
        public int LogDataCount
        {
            get { return mLogData.Count; }
        }

        /// <summary>True when the last read of the log got every record intact.</summary>
        public bool LogDataOk
        {
            get { return mLogDataOk; }
        }

        /// <summary>The fields of the owner's name data: name, details, length (m), craft.</summary>
        public string[] NameData
        {
            get { return mNameData.Length == 0 ? new string[0] : mNameData.Split('/'); }
        }

        /// <summary>Characters of name data the logger keeps.</summary>
        public int NameDataLimit
        {
            get { return mNameDataLimit; }
        }

        /// <summary>True when the logger stops logging when its memory is full.</summary>
        public bool StopOnFull
        {
            get { return mStopOnFull; }
        }

        /// <summary>True when the program can set stop or overwrite on full.</summary>
        public bool SupportsStopOnFullSetting { get; protected set; }

        /// <summary>True when the program can set the log interval.</summary>
        public bool SupportsTimeIntervalSetting { get; protected set; }

        /// <summary>Seconds between fixes logged.</summary>
        public int TimeInterval
        {
            get { return mTimeInterval; }
        }

        /// <summary>True once the logger has answered as one this program knows.</summary>
        public bool ValidDevice
        {
            get { return mValidDevice; }
        }

        /// <summary>
        /// Erases the log, first setting the interval (seconds) and stop on full where the logger
        /// takes them; EraseCompleteEvent follows.
        /// </summary>
        public abstract void ClearLog(int aTimeInterval, bool aStopOnFull);

        /// <summary>
        /// Reads the type, status and settings of the logger anew; SettingChangedEvent follows.
        /// </summary>
        public abstract void Refresh();

        /// <summary>
        /// Writes the owner's name data ("name/details/length/craft") to the logger.
        /// </summary>
        public abstract void WriteNameData(string aNameData);

        /// <summary>
        /// Reads the whole log into LogData, raising LogPercentLoadedEvent as it goes.
        /// </summary>
        public abstract void ReadLog();

        /// <summary>
        /// Runs aJob on a thread of its own, after any job still running. A device that stops
        /// answering or goes away ends the job; aFailed then runs, if given.
        /// </summary>
        protected void Run(Action aJob, Action aFailed)
        {
            Thread thread = new Thread(delegate ()
            {
                lock (mJobLock)
                {
                    try
                    {
                        aJob();
                    }
                    catch (Exception e) when (e is IOException || e is TimeoutException
                        || e is UnauthorizedAccessException || e is ObjectDisposedException)
                    {
                        if (aFailed != null)
                        {
                            aFailed();
                        }
                    }
                }
            });
            thread.IsBackground = true;
            thread.Start();
        }

        /// <summary>Raises SettingChangedEvent.</summary>
        protected void OnSettingChanged()
        {
            SettingChanged handler = SettingChangedEvent;
            if (handler != null)
            {
                handler();
            }
        }

        /// <summary>Raises EraseCompleteEvent.</summary>
        protected void OnEraseComplete()
        {
            SettingChanged handler = EraseCompleteEvent;
            if (handler != null)
            {
                handler();
            }
        }

        /// <summary>Raises LogPercentLoadedEvent.</summary>
        protected void OnLogPercentLoaded(int aPercent)
        {
            SelnoRa.Device.LogData.LogPercentLoaded handler = LogPercentLoadedEvent;
            if (handler != null)
            {
                handler(aPercent);
            }
        }

        /// <summary>Raises PositionReceivedEvent.</summary>
        protected void OnPositionReceived(string aLatitude, string aLongitude)
        {
            GpsDevice.PositionReceived handler = PositionReceivedEvent;
            if (handler != null)
            {
                handler(aLatitude, aLongitude);
            }
        }
    }
}
