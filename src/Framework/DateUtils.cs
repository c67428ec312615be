using System;
using System.Globalization;

namespace SelnoRa.Framework
{
    /// <summary>
    /// Formatting and parsing of time spans.
    /// </summary>
    public static class DateUtils
    {
        /// <summary>
        /// A span written "HH:MM" (hours may pass 24, e.g. "26:15"); zero when unreadable.
        /// </summary>
        public static TimeSpan RefIntervalFromTimeString(string aText)
        {
            string[] parts = (aText ?? string.Empty).Trim().Split(':');
            int hours;
            int minutes;
            if (parts.Length != 2
                || !int.TryParse(parts[0], NumberStyles.None, CultureInfo.InvariantCulture, out hours)
                || !int.TryParse(parts[1], NumberStyles.None, CultureInfo.InvariantCulture, out minutes)
                || minutes > 59)
            {
                return TimeSpan.Zero;
            }
            return new TimeSpan(hours, minutes, 0);
        }

        /// <summary>
        /// A short text of a span: "m:ss", or "h:mm:ss" from one hour on, with a leading "-" when
        /// negative; without seconds ("h:mm") when aSeconds is false.
        /// </summary>
        public static string ShortStringFromInterval(TimeSpan aSpan, bool aSeconds)
        {
            string sign = aSpan < TimeSpan.Zero ? "-" : string.Empty;
            TimeSpan span = aSpan.Duration();
            int hours = (int)span.TotalHours;
            if (!aSeconds)
            {
                return sign + hours + ":" + span.Minutes.ToString("00");
            }
            if (hours > 0)
            {
                return sign + hours + ":" + span.Minutes.ToString("00") + ":" + span.Seconds.ToString("00");
            }
            return sign + span.Minutes + ":" + span.Seconds.ToString("00");
        }
    }
}
