using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using SelnoRa.Framework;
using SelnoRa.Model;

namespace SelnoRa.Model
{
    /// <summary>
    /// Prevent/allow system sleep - Win32 SetThreadExecutionState P/Invoke.
    /// </summary>
    public static class SleepUtil
    {
        /// <summary>
        /// AllowSleep.
        /// </summary>
        public static void AllowSleep()
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// PreventSleep.
        /// </summary>
        public static void PreventSleep()
        {
            throw new NotImplementedException();
        }
    }
}
