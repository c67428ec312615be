using System;
using System.Globalization;
using System.IO;

namespace SelnoRa.Device
{
    /// <summary>
    /// A logger with an MTK chipset, spoken to with the chipset's PMTK sentences: $PMTK605 for the
    /// model, $PMTK182 for the log (2 query a setting, 1 set one, 7 read memory, 6 erase), each
    /// acknowledged by $PMTK001,182,&lt;command&gt;,&lt;flag&gt; where flag 3 is success. The
    /// owner's name data is read and written with $PQNAME. Calls block until the logger answers.
    /// </summary>
    public class MtkDevice : GpsDevice
    {
        /// <summary>Setting numbers of $PMTK182,2 / $PMTK182,1.</summary>
        public const int LogInterval = 3, LogMethod = 6, NextAddress = 8, RecordCount = 10;

        /// <summary>Bytes asked for with each read of memory.</summary>
        private const int ReadChunk = 0x800;

        /// <summary>
        /// The log has been erased.
        /// </summary>
        public delegate void EraseComplete();

        /// <summary>
        /// Talks to the logger on aDriver.
        /// </summary>
        public MtkDevice(SerialGpsDriver aDriver)
            : base(aDriver)
        {
        }

        /// <summary>
        /// The model that the firmware reports ($PMTK705,release,id,model,...), e.g. "BT-Q1000X".
        /// </summary>
        public string ReadModel()
        {
            string[] f = Command("PMTK605", "PMTK705");
            return f.Length > 3 && f[3].Length > 0 ? f[3] : f[1];
        }

        /// <summary>
        /// The value of log setting aSetting; next address and record count come in hex,
        /// the interval (tenths of a second) and method in decimal.
        /// </summary>
        public int ReadSetting(int aSetting)
        {
            string[] f = Command("PMTK182,2," + aSetting, "PMTK182,3," + aSetting);
            bool hex = aSetting == NextAddress || aSetting == RecordCount;
            return int.Parse(f[3], hex ? NumberStyles.HexNumber : NumberStyles.Integer, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Sets log setting aSetting to aValue.
        /// </summary>
        public void WriteSetting(int aSetting, int aValue)
        {
            CheckAck(Command("PMTK182,1," + aSetting + "," + aValue, "PMTK001,182,1"));
        }

        /// <summary>
        /// Reads aLength bytes of the log memory from address 0, in chunks, telling aProgress the
        /// percentage read after each.
        /// </summary>
        public byte[] ReadMemory(int aLength, LogData.LogPercentLoaded aProgress)
        {
            byte[] memory = new byte[aLength];
            for (int address = 0; address < aLength; address += ReadChunk)
            {
                int size = Math.Min(ReadChunk, aLength - address);
                string[] f = Command("PMTK182,7," + address.ToString("X8") + "," + size.ToString("X8"), "PMTK182,8|PMTK001,182,7");
                while (f[0] == "PMTK182")
                {
                    int at = int.Parse(f[2], NumberStyles.HexNumber, CultureInfo.InvariantCulture);
                    string hex = f[3];
                    for (int i = 0; i + 1 < hex.Length && at + i / 2 < aLength; i += 2)
                    {
                        memory[at + i / 2] = byte.Parse(hex.Substring(i, 2), NumberStyles.HexNumber, CultureInfo.InvariantCulture);
                    }
                    f = NextReply("PMTK182,8|PMTK001,182,7", mDriver.Timeout);
                }
                CheckAck(f);
                aProgress((int)((long)(address + size) * 100 / aLength));
            }
            return memory;
        }

        /// <summary>
        /// Erases the log; returns when the logger reports it done. Erasing the whole flash can
        /// take the logger half a minute.
        /// </summary>
        public void Erase()
        {
            mDriver.Write("PMTK182,6,1");
            CheckAck(NextReply("PMTK001,182,6", Math.Max(mDriver.Timeout, 10000) * 6));
        }

        /// <summary>
        /// The owner's name data kept by the logger.
        /// </summary>
        public string ReadNameData()
        {
            string[] f = Command("PQNAME", "PQNAME");
            return f.Length > 1 ? string.Join(",", f, 1, f.Length - 1) : string.Empty;
        }

        /// <summary>
        /// Stores the owner's name data in the logger.
        /// </summary>
        public void WriteNameData(string aNameData)
        {
            string[] f = Command("PQNAME," + aNameData, "PQNAME");
            if (f.Length < 2 || f[1] != "OK")
            {
                throw new IOException("The GPS did not store the name");
            }
        }

        private static void CheckAck(string[] aAck)
        {
            if (aAck.Length < 4 || aAck[3] != "3")
            {
                throw new IOException("The GPS refused " + string.Join(",", aAck));
            }
        }
    }
}
