using System;
using System.Collections.Generic;
using SelnoRa.Model;

namespace SelnoRa.Device
{
    /// <summary>
    /// The fixes decoded from an MTK logger's memory. The memory is cut into 64 KB sectors; each
    /// begins with a 0x200-byte header (record count, log format bit mask, mode, period) and then
    /// holds records of the fields the format names (UTC, VALID, LAT, LON, HEIGHT, SPEED, HEADING,
    /// ...), each ended by '*' and the XOR of its bytes, and 16-byte marks
    /// (0xAA x7, type, value, 0xBB x4) where the logger changed a setting. Erased memory is 0xFF.
    /// </summary>
    public class LogData
    {
        private const int SectorSize = 0x10000;
        private const int HeaderSize = 0x200;
        private const int MarkSize = 16;
        private const int MarkFormat = 2;

        // Bytes of each field of the format bit mask, bit 0 (UTC) to bit 19 (DISTANCE); bits 13-16
        // are the per-satellite fields (SID, ELEVATION, AZIMUTH, SNR).
        private static readonly int[] sFieldSize = { 4, 2, 8, 8, 4, 4, 4, 2, 4, 2, 2, 2, 2, 4, 2, 2, 2, 2, 2, 8 };
        private const int Utc = 0, Valid = 1, Lat = 2, Lon = 3, Speed = 5, Heading = 6, Sid = 13, Snr = 16;
        private const int NoFix = 0x0001;

        private List<LogRecord> mRecords = new List<LogRecord>();
        private bool mOk = true;

        /// <summary>
        /// Loading progress of a log, 0 to 100; -1 when the load failed.
        /// </summary>
        public delegate void LogPercentLoaded(int aPercent);

        /// <summary>
        /// Decodes the first aLength bytes of aMemory, read from the logger from address 0.
        /// </summary>
        public LogData(byte[] aMemory, int aLength)
        {
            for (int sector = 0; sector < aLength; sector += SectorSize)
            {
                if (aMemory[sector] == 0xFF && aMemory[sector + 1] == 0xFF && aMemory[sector + 2] == 0xFF)
                {
                    // A sector never started: the log ends here.
                    break;
                }
                int format = BitConverter.ToInt32(aMemory, sector + 2);
                DecodeSector(aMemory, sector + HeaderSize, Math.Min(sector + SectorSize, aLength), format);
            }
        }

        /// <summary>
        /// The valid fixes in the order they were logged.
        /// </summary>
        public List<LogRecord> Records
        {
            get { return mRecords; }
        }

        /// <summary>
        /// False when a record's checksum failed or a record could not be read.
        /// </summary>
        public bool Ok
        {
            get { return mOk; }
        }

        private void DecodeSector(byte[] aMemory, int aPos, int aEnd, int aFormat)
        {
            int pos = aPos;
            while (pos < aEnd)
            {
                if (IsMark(aMemory, pos, aEnd))
                {
                    if (aMemory[pos + 7] == MarkFormat)
                    {
                        aFormat = BitConverter.ToInt32(aMemory, pos + 8);
                    }
                    pos += MarkSize;
                    continue;
                }
                if (aMemory[pos] == 0xFF && (pos + 1 >= aEnd || aMemory[pos + 1] == 0xFF))
                {
                    // Erased bytes: the rest of the sector is unused.
                    return;
                }
                int size = RecordSize(aMemory, pos, aFormat);
                if (size <= 0 || pos + size + 2 > aEnd || aMemory[pos + size] != '*')
                {
                    mOk = false;
                    return;
                }
                byte cs = 0;
                for (int i = pos; i < pos + size; i++)
                {
                    cs ^= aMemory[i];
                }
                if (cs != aMemory[pos + size + 1])
                {
                    mOk = false;
                }
                else
                {
                    AddRecord(aMemory, pos, aFormat);
                }
                pos += size + 2;
            }
        }

        private static bool IsMark(byte[] aMemory, int aPos, int aEnd)
        {
            if (aPos + MarkSize > aEnd)
            {
                return false;
            }
            for (int i = 0; i < 7; i++)
            {
                if (aMemory[aPos + i] != 0xAA)
                {
                    return false;
                }
            }
            for (int i = 12; i < 16; i++)
            {
                if (aMemory[aPos + i] != 0xBB)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Bytes of the record at aPos before its '*': the fixed fields of the format, and when SID
        /// is logged one SID block per satellite in view (the first SID holds that count), each
        /// with the ELEVATION, AZIMUTH and SNR fields logged.
        /// </summary>
        private static int RecordSize(byte[] aMemory, int aPos, int aFormat)
        {
            int size = 0;
            for (int bit = 0; bit < sFieldSize.Length; bit++)
            {
                if ((aFormat & (1 << bit)) == 0 || (bit > Sid && bit <= Snr))
                {
                    continue;
                }
                if (bit == Sid)
                {
                    if (aPos + size + 4 > aMemory.Length)
                    {
                        return -1;
                    }
                    int satellites = Math.Max(1, (int)BitConverter.ToUInt16(aMemory, aPos + size + 2));
                    int perSatellite = 4;
                    for (int sat = Sid + 1; sat <= Snr; sat++)
                    {
                        if ((aFormat & (1 << sat)) != 0)
                        {
                            perSatellite += sFieldSize[sat];
                        }
                    }
                    size += satellites * perSatellite;
                    continue;
                }
                size += sFieldSize[bit];
            }
            return size;
        }

        private void AddRecord(byte[] aMemory, int aPos, int aFormat)
        {
            DateTime utc = DateTime.MinValue;
            double lat = double.NaN, lon = double.NaN, speed = 0, heading = 0;
            int pos = aPos;
            for (int bit = 0; bit <= Heading; bit++)
            {
                if ((aFormat & (1 << bit)) == 0)
                {
                    continue;
                }
                switch (bit)
                {
                    case Utc:
                        utc = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddSeconds(BitConverter.ToUInt32(aMemory, pos));
                        break;
                    case Valid:
                        if (BitConverter.ToUInt16(aMemory, pos) == NoFix)
                        {
                            return;
                        }
                        break;
                    case Lat:
                        lat = BitConverter.ToDouble(aMemory, pos);
                        break;
                    case Lon:
                        lon = BitConverter.ToDouble(aMemory, pos);
                        break;
                    case Speed:
                        speed = BitConverter.ToSingle(aMemory, pos);
                        break;
                    case Heading:
                        heading = BitConverter.ToSingle(aMemory, pos);
                        break;
                }
                pos += sFieldSize[bit];
            }
            // A record without time or position is no fix of a track.
            if (utc == DateTime.MinValue || double.IsNaN(lat) || double.IsNaN(lon))
            {
                return;
            }
            mRecords.Add(new LogRecord(utc, lat, lon, speed, heading));
        }
    }
}
