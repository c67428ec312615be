using System;

namespace SelnoRa.Framework
{
    /// <summary>
    /// Named licence bits of Register.AppCode, beside the numbered ones the files test (16, 32, 64,
    /// 256).
    /// </summary>
    public static class AppCode
    {
        /// <summary>
        /// Race viewing.
        /// </summary>
        public const int RaceView = 1;

        /// <summary>
        /// Race analysis.
        /// </summary>
        public const int RaceAnalysis = 2;

        /// <summary>
        /// Replay viewing.
        /// </summary>
        public const int ReplayView = 4;

        /// <summary>
        /// Track import.
        /// </summary>
        public const int TrackImport = 8;
    }
}
