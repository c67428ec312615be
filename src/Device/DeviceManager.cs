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
    /// GPS logger abstraction: read log, clear, name data, settings, position events.
    /// </summary>
    public class DeviceManager
    {
        /// <summary>
        /// BytesUsed.
        /// </summary>
        public int BytesUsed { get; set; }

        /// <summary>
        /// Capacity.
        /// </summary>
        public int Capacity { get; set; }

        /// <summary>
        /// ClearLog.
        /// </summary>
        public void ClearLog(int timeInterval, bool stopOnFull)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// DeviceType.
        /// </summary>
        public string DeviceType { get; set; }

        /// <summary>
        /// Raised: EraseCompleteEvent.
        /// </summary>
        public event DeviceManager.SettingChanged EraseCompleteEvent;

        /// <summary>
        /// LogCount.
        /// </summary>
        public int LogCount { get; set; }

        /// <summary>
        /// LogData.
        /// </summary>
        public List<LogRecord> LogData { get; set; }

        /// <summary>
        /// LogDataCount.
        /// </summary>
        public int LogDataCount { get; set; }

        /// <summary>
        /// LogDataOk.
        /// </summary>
        public bool LogDataOk { get; set; }

        /// <summary>
        /// Raised: LogPercentLoadedEvent.
        /// </summary>
        public event LogData.LogPercentLoaded LogPercentLoadedEvent;

        /// <summary>
        /// NameData.
        /// </summary>
        public string[] NameData { get; set; }

        /// <summary>
        /// NameDataLimit.
        /// </summary>
        public int NameDataLimit { get; set; }

        /// <summary>
        /// Raised: PositionReceivedEvent.
        /// </summary>
        public event GpsDevice.PositionReceived PositionReceivedEvent;

        /// <summary>
        /// Refresh.
        /// </summary>
        public void Refresh()
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Raised: SettingChangedEvent.
        /// </summary>
        public event DeviceManager.SettingChanged SettingChangedEvent;

        /// <summary>
        /// StopOnFull.
        /// </summary>
        public bool StopOnFull { get; set; }

        /// <summary>
        /// SupportsStopOnFullSetting.
        /// </summary>
        public bool SupportsStopOnFullSetting { get; set; }

        /// <summary>
        /// SupportsTimeIntervalSetting.
        /// </summary>
        public bool SupportsTimeIntervalSetting { get; set; }

        /// <summary>
        /// TimeInterval.
        /// </summary>
        public int TimeInterval { get; set; }

        /// <summary>
        /// ValidDevice.
        /// </summary>
        public bool ValidDevice { get; set; }

        /// <summary>
        /// WriteNameData.
        /// </summary>
        public void WriteNameData(string ss)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// SettingChanged.
        /// </summary>
        public delegate void SettingChanged();
    }
}
