using System;
using System.Collections.Generic;
using System.IO;
using SelnoRa.Framework;

namespace SelnoRa.Model
{
    /// <summary>
    /// Tells the kind of a GPS file, and holds what the file converters share.
    /// </summary>
    public static class ConverterFactory
    {
        /// <summary>
        /// The kind of the file aFilePath, told by its extension; a CSV file that begins with a trackee
        /// line is a raw track the program stored.
        /// </summary>
        public static GpsSourceType GetGpsSourceType(string aFilePath)
        {
            switch (Path.GetExtension(aFilePath).ToLowerInvariant())
            {
                case ".csv":
                    return ConvertCsv.IsRawTrack(aFilePath) ? GpsSourceType.SelnoRaRts : GpsSourceType.QStarzCsv;
                case ".gpx":
                    return GpsSourceType.Gpx;
                case ".log":
                case ".nmea":
                case ".nme":
                case ".nma":
                    return GpsSourceType.Nmea;
                case ".ttx":
                    return GpsSourceType.SelnoRaTTX;
                case ".ttz":
                    return GpsSourceType.SelnoRaTTZ;
                case ".vcc":
                    return GpsSourceType.Vcc;
                case ".sbp":
                    return GpsSourceType.Sbp;
                default:
                    return GpsSourceType.Unknown;
            }
        }

        /// <summary>
        /// Sets speed and course of each fix from the way to the next fix (the last fix keeps
        /// those of the one before), for files that do not record them.
        /// </summary>
        internal static void ComputeSpeedAndCourse(List<LogRecord> aRecords)
        {
            for (int i = 0; i + 1 < aRecords.Count; i++)
            {
                LogRecord from = aRecords[i], to = aRecords[i + 1];
                double seconds = (to.utc - from.utc).TotalSeconds;
                from.speed = seconds > 0 ? TtMath.ComputeDistance(from.lat, from.lon, to.lat, to.lon) / seconds * 3.6 : 0;
                from.Bearing = TtMath.ComputeAngle(from.lat, from.lon, to.lat, to.lon);
            }
            if (aRecords.Count > 1)
            {
                aRecords[aRecords.Count - 1].speed = aRecords[aRecords.Count - 2].speed;
                aRecords[aRecords.Count - 1].Bearing = aRecords[aRecords.Count - 2].Bearing;
            }
        }

        /// <summary>
        /// A track from aRecords, refused with an InvalidDataException when the file gave no
        /// valid fix.
        /// </summary>
        internal static TrackData CreateTrackData(string aFileName, List<LogRecord> aRecords, TrackSplitMode aSplitMode)
        {
            if (aRecords.Count == 0)
                throw NoFixes(aFileName);
            return new TrackData(TrackData.GpsSource.File, aFileName, aRecords, aSplitMode);
        }

        /// <summary>
        /// The exception for a file that gave no valid fix.
        /// </summary>
        internal static InvalidDataException NoFixes(string aFileName)
        {
            return new InvalidDataException("\"" + aFileName + "\" holds no valid GPS fix (a position with a time), so there is no track to load.");
        }

        /// <summary>
        /// Names the trackee of a track read from a file, with a line colour picked by the name.
        /// </summary>
        internal static void NameTrackee(TrackData aTrackData, string aName)
        {
            aTrackData.Trackee.Name = aName;
            aTrackData.Trackee.SetLineColor(Trackee.Colors[(aName.GetHashCode() & 0x7FFFFFFF) % Trackee.Colors.Length]);
        }

        /// <summary>
        /// The track the sample files show: two minutes heading north-east at 10 km/h, a fix
        /// every 10 s from 10:00 local time today, with each defined custom stat counting up from
        /// its default value.
        /// </summary>
        internal static TrackData SampleTrack()
        {
            List<LogRecord> records = new List<LogRecord>();
            DateTime start = DateTime.Today.AddHours(10).ToUniversalTime();
            double lat = 51.5, lon = -1.0;
            for (int i = 0; i <= 12; i++)
            {
                LogRecord record = new LogRecord(start.AddSeconds(10 * i), lat, lon, 10, 45);
                foreach (StatDictionary.StatDef def in StatDictionary.ListCustomStats(false))
                    record.SetValue(def.Key, def.DefaultValue + i);
                records.Add(record);
                TtMath.ComputeLatLon(lat, lon, 10 / 3.6 * 10, 45, out lat, out lon);
            }
            return new TrackData(TrackData.GpsSource.File, "sample", records, TrackSplitMode.None);
        }
    }
}
