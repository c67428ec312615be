using System;
using SelnoRa.Model;

namespace SelnoRa.Device
{
    /// <summary>
    /// An MTK-chipset logger on a serial port (BT-Q1000X, BT-Q2000, BT-Q1300S, Q1100): identifies
    /// it and reads its status when created, and reads, erases and configures its log.
    /// </summary>
    public class MtkDeviceManager : DeviceManager
    {
        /// <summary>Flash of the chipset's loggers: 32 Mbit.</summary>
        private const int FlashSize = 0x400000;
        /// <summary>Characters of name data kept.</summary>
        private const int NameLimit = 50;
        /// <summary>Log method of $PMTK182,1,6: 1 overwrite when full, 2 stop when full.</summary>
        private const int Overwrite = 1, Stop = 2;

        private MtkDevice mDevice;
        private int mRefreshPending;

        /// <summary>
        /// Starts identifying the logger on aSerialDriver; ValidDevice turns true and
        /// SettingChangedEvent is raised once it has answered.
        /// </summary>
        public MtkDeviceManager(SerialGpsDriver aSerialDriver)
        {
            mDevice = new MtkDevice(aSerialDriver);
            mDevice.PositionReceivedEvent += OnPositionReceived;
            mCapacity = FlashSize;
            mNameDataLimit = NameLimit;
            SupportsTimeIntervalSetting = true;
            SupportsStopOnFullSetting = true;
            Refresh();
        }

        /// <summary>
        /// Reads the model (until known), the log status, settings and name data anew. A refresh
        /// asked for while one waits to run is the same refresh.
        /// </summary>
        public override void Refresh()
        {
            if (System.Threading.Interlocked.Exchange(ref mRefreshPending, 1) == 0)
            {
                Run(delegate
                {
                    mRefreshPending = 0;
                    ReadStatus();
                }, null);
            }
        }

        /// <summary>
        /// Sets the interval and method, then erases the log and reads the status again.
        /// </summary>
        public override void ClearLog(int aTimeInterval, bool aStopOnFull)
        {
            Run(delegate
            {
                mDevice.WriteSetting(MtkDevice.LogInterval, aTimeInterval * 10);
                mDevice.WriteSetting(MtkDevice.LogMethod, aStopOnFull ? Stop : Overwrite);
                mDevice.Erase();
                mLogData = new System.Collections.Generic.List<LogRecord>();
                ReadStatus();
                OnEraseComplete();
            }, null);
        }

        /// <summary>
        /// Stores the name data in the logger; NameData shows it at once.
        /// </summary>
        public override void WriteNameData(string aNameData)
        {
            mNameData = aNameData;
            Run(delegate { mDevice.WriteNameData(aNameData); }, null);
        }

        /// <summary>
        /// Reads the used part of the log memory and decodes its fixes into LogData.
        /// </summary>
        public override void ReadLog()
        {
            Run(delegate
            {
                int used = mDevice.ReadSetting(MtkDevice.NextAddress);
                byte[] memory = mDevice.ReadMemory(used, OnLogPercentLoaded);
                LogData data = new LogData(memory, used);
                mLogData = data.Records;
                mLogDataOk = data.Ok;
                OnLogPercentLoaded(100);
            }, delegate { OnLogPercentLoaded(-1); });
        }

        private void ReadStatus()
        {
            if (mDeviceType.Length == 0)
            {
                mDeviceType = mDevice.ReadModel();
            }
            mLogCount = mDevice.ReadSetting(MtkDevice.RecordCount);
            mBytesUsed = mDevice.ReadSetting(MtkDevice.NextAddress);
            mTimeInterval = mDevice.ReadSetting(MtkDevice.LogInterval) / 10;
            mStopOnFull = mDevice.ReadSetting(MtkDevice.LogMethod) == Stop;
            mNameData = mDevice.ReadNameData();
            mValidDevice = true;
            OnSettingChanged();
        }
    }
}
