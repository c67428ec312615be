using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using SelnoRa.Model;

namespace SelnoRa.Device
{
    /// <summary>
    /// A GPS receiver on a serial port: reports the positions of its $GPRMC sentences and collects
    /// the other sentences as answers to the commands sent to it.
    /// </summary>
    public class GpsDevice
    {
        /// <summary>
        /// The port the device is on.
        /// </summary>
        protected SerialGpsDriver mDriver;

        private BlockingCollection<string> mReplies = new BlockingCollection<string>();

        /// <summary>
        /// A position fix, as latitude and longitude text such as "37° 48.1234' S".
        /// </summary>
        public delegate void PositionReceived(string aLatitude, string aLongitude);

        /// <summary>
        /// Raised on the reading thread for each valid $GPRMC fix.
        /// </summary>
        public event PositionReceived PositionReceivedEvent;

        /// <summary>
        /// Listens to the sentences of aDriver.
        /// </summary>
        public GpsDevice(SerialGpsDriver aDriver)
        {
            mDriver = aDriver;
            mDriver.SentenceReceived += HandleSentence;
        }

        /// <summary>
        /// Sends a sentence and returns the fields of the first answer that begins with
        /// aReplyPrefix; answers left from earlier commands are dropped first. Throws a
        /// TimeoutException when none comes within the port's timeout.
        /// </summary>
        public string[] Command(string aSentence, string aReplyPrefix)
        {
            string s;
            while (mReplies.TryTake(out s))
            {
            }
            mDriver.Write(aSentence);
            return NextReply(aReplyPrefix, mDriver.Timeout);
        }

        /// <summary>
        /// The fields of the next answer that begins with one of the comma-separated
        /// aReplyPrefixes ("PMTK182,8|PMTK001,182,7" waits for either), within aTimeout ms.
        /// </summary>
        public string[] NextReply(string aReplyPrefixes, int aTimeout)
        {
            string[] prefixes = aReplyPrefixes.Split('|');
            DateTime deadline = DateTime.UtcNow.AddMilliseconds(aTimeout);
            while (true)
            {
                int left = (int)(deadline - DateTime.UtcNow).TotalMilliseconds;
                string reply;
                if (left <= 0 || !mReplies.TryTake(out reply, left))
                {
                    throw new TimeoutException("The GPS did not answer " + aReplyPrefixes);
                }
                foreach (string prefix in prefixes)
                {
                    if (reply.StartsWith(prefix + ",") || reply == prefix)
                    {
                        return reply.Split(',');
                    }
                }
            }
        }

        private void HandleSentence(string aSentence)
        {
            if (aSentence.StartsWith("GPRMC,") || aSentence.StartsWith("GNRMC,"))
            {
                string[] f = aSentence.Split(',');
                PositionReceived handler = PositionReceivedEvent;
                if (handler != null && f.Length > 6 && f[2] == "A")
                {
                    handler(FormatPosition(f[3], f[4]), FormatPosition(f[5], f[6]));
                }
            }
            else if (!aSentence.StartsWith("GP") && !aSentence.StartsWith("GN"))
            {
                mReplies.Add(aSentence);
            }
        }

        /// <summary>
        /// NMEA "3748.1234","S" as "37° 48.1234' S".
        /// </summary>
        private static string FormatPosition(string aValue, string aHemisphere)
        {
            int dot = aValue.IndexOf('.');
            int degLength = (dot < 0 ? aValue.Length : dot) - 2;
            return aValue.Substring(0, degLength).TrimStart('0').PadLeft(1, '0') + "° "
                + aValue.Substring(degLength) + "' " + aHemisphere;
        }

        /// <summary>
        /// The fix of an RMC sentence's fields ("GPRMC", time, status, lat, N/S, lon, E/W, knots,
        /// course, date, ...), or null when the receiver had no fix ('V') or a field is unreadable.
        /// </summary>
        public static LogRecord ParseRmc(string[] aFields)
        {
            if (aFields.Length < 10 || aFields[2] != "A" || aFields[1].Length < 6 || aFields[9].Length != 6
                || aFields[3].Length < 4 || aFields[5].Length < 5)
            {
                return null;
            }
            try
            {
                CultureInfo ci = CultureInfo.InvariantCulture;
                DateTime utc = DateTime.ParseExact(aFields[9] + aFields[1].Substring(0, 6), "ddMMyyHHmmss", ci,
                    DateTimeStyles.AdjustToUniversal | DateTimeStyles.AssumeUniversal);
                double lat = int.Parse(aFields[3].Substring(0, 2), ci) + double.Parse(aFields[3].Substring(2), ci) / 60.0;
                double lon = int.Parse(aFields[5].Substring(0, 3), ci) + double.Parse(aFields[5].Substring(3), ci) / 60.0;
                double knots = aFields[7].Length > 0 ? double.Parse(aFields[7], ci) : 0;
                double course = aFields[8].Length > 0 ? double.Parse(aFields[8], ci) : 0;
                return new LogRecord(utc, aFields[4] == "S" ? -lat : lat, aFields[6] == "W" ? -lon : lon,
                    SelnoRa.Framework.TtMath.SpeedKmh(knots), course);
            }
            catch (FormatException)
            {
                return null;
            }
        }
    }
}
