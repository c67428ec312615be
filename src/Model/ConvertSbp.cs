using System;
using System.Collections.Generic;
using System.IO;

namespace SelnoRa.Model
{
    /// <summary>
    /// Reads GT-31 SBP logs (little-endian binary): a 64-byte header, then a 32-byte record a
    /// fix: byte 0 HDOP, 1 satellites, 2-3 UTC milliseconds (of which the part below 1000 is
    /// used), 4-7 the packed UTC date and time (bits 22-31 year after 2000 times 12 plus month,
    /// 17-21 day, 12-16 hour, 6-11 minute, 0-5 second), 12-15 latitude and 16-19 longitude in
    /// 1e-7 degrees, 24-25 speed in cm/s, 26-27 course in 0.01 degrees, 30 flags (bit 0 a
    /// point of interest). A record with no valid date or position is left out.
    /// </summary>
    public class ConvertSbp
    {
        private const int HeaderSize = 64;
        private const int RecordSize = 32;
        private string mFileName;

        /// <summary>
        /// A converter for the file aFileName.
        /// </summary>
        public ConvertSbp(string aFileName)
        {
            mFileName = aFileName;
        }

        /// <summary>
        /// Reads the file's track.
        /// </summary>
        internal TrackData ConvertToTrackData(TrackSplitMode aSplitMode)
        {
            byte[] data = File.ReadAllBytes(mFileName);
            if (data.Length < HeaderSize)
                throw new InvalidDataException("\"" + mFileName + "\" is too short to be a GT-31 SBP file (it has no 64-byte header).");
            List<LogRecord> records = new List<LogRecord>();
            int poi = 0;
            for (int at = HeaderSize; at + RecordSize <= data.Length; at += RecordSize)
            {
                uint packed = BitConverter.ToUInt32(data, at + 4);
                int months = (int)(packed >> 22);
                int day = (int)(packed >> 17) & 0x1F, hour = (int)(packed >> 12) & 0x1F;
                int minute = (int)(packed >> 6) & 0x3F, second = (int)packed & 0x3F;
                double lat = BitConverter.ToInt32(data, at + 12) * 1e-7, lon = BitConverter.ToInt32(data, at + 16) * 1e-7;
                if (months == 0 || day == 0 || hour > 23 || minute > 59 || second > 59 || Math.Abs(lat) > 90 || Math.Abs(lon) > 180)
                    continue;
                DateTime utc = new DateTime(2000 + (months - 1) / 12, (months - 1) % 12 + 1, 1, hour, minute, second, DateTimeKind.Utc)
                    .AddDays(day - 1).AddMilliseconds(BitConverter.ToUInt16(data, at + 2) % 1000);
                LogRecord record = new LogRecord(utc, lat, lon, BitConverter.ToUInt16(data, at + 24) * 0.036,
                    BitConverter.ToUInt16(data, at + 26) * 0.01);
                if ((data[at + 30] & 1) != 0)
                    record.Poi = ++poi;
                records.Add(record);
            }
            return ConverterFactory.CreateTrackData(mFileName, records, aSplitMode);
        }
    }
}
