using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using SelnoRa.Framework;
using SelnoRa.Model;

namespace SelnoRa.Framework
{
    /// <summary>
    /// Time-span formatting/parsing.
    /// </summary>
    public static class DateUtils
    {
        /// <summary>
        /// RefIntervalFromTimeString.
        /// </summary>
        public static TimeSpan RefIntervalFromTimeString(string arg0)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// ShortStringFromInterval.
        /// </summary>
        public static string ShortStringFromInterval(TimeSpan elapsed, bool arg1)
        {
            throw new NotImplementedException();
        }
    }
}
