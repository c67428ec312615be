using System;
using System.Runtime.InteropServices;

namespace SelnoRa.Model
{
    /// <summary>
    /// Keeps the machine and its display awake during a replay, through the Windows power call
    /// SetThreadExecutionState. Where Windows is not the host (Mono on Linux) there is no such call
    /// and the machine's own settings apply.
    /// </summary>
    public static class SleepUtil
    {
        private const uint ES_CONTINUOUS = 0x80000000;
        private const uint ES_SYSTEM_REQUIRED = 0x00000001;
        private const uint ES_DISPLAY_REQUIRED = 0x00000002;

        [DllImport("kernel32.dll")]
        private static extern uint SetThreadExecutionState(uint aFlags);

        /// <summary>
        /// Asks the machine to stay awake (replay started).
        /// </summary>
        public static void PreventSleep()
        {
            SetState(ES_CONTINUOUS | ES_SYSTEM_REQUIRED | ES_DISPLAY_REQUIRED);
        }

        /// <summary>
        /// Lets the machine sleep again (replay stopped).
        /// </summary>
        public static void AllowSleep()
        {
            SetState(ES_CONTINUOUS);
        }

        private static void SetState(uint aFlags)
        {
            if (Environment.OSVersion.Platform == PlatformID.Win32NT)
            {
                SetThreadExecutionState(aFlags);
            }
        }
    }
}
