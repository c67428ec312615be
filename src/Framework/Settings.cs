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
    /// Static application settings (units, colours, replay speeds, rally scoring, paths, COM port) + unit conversions; persisted (registry or SaveData).
    /// </summary>
    public static class Settings
    {
        /// <summary>
        /// BackGroundColor.
        /// </summary>
        public static string BackGroundColor { get; set; }

        /// <summary>
        /// ComPort.
        /// </summary>
        public static string ComPort { get; set; }

        /// <summary>
        /// DefaultGateLengthMeter.
        /// </summary>
        public static double DefaultGateLengthMeter { get; set; }

        /// <summary>
        /// DefaultGateOffsetMeter.
        /// </summary>
        public static double DefaultGateOffsetMeter { get; set; }

        /// <summary>
        /// DefaultLatLonFormat.
        /// </summary>
        public static Settings.LatLonFormat DefaultLatLonFormat { get; set; }

        /// <summary>
        /// DefaultLength.
        /// </summary>
        public static double DefaultLength { get; set; }

        /// <summary>
        /// DefaultLengthMeter.
        /// </summary>
        public static double DefaultLengthMeter { get; set; }

        /// <summary>
        /// DefaultLengthUnits.
        /// </summary>
        public static Settings.LengthUnits DefaultLengthUnits { get; set; }

        /// <summary>
        /// DefaultLengthUnitsName.
        /// </summary>
        public static string DefaultLengthUnitsName { get; set; }

        /// <summary>
        /// DefaultSpeedUnits.
        /// </summary>
        public static Settings.SpeedUnits DefaultSpeedUnits { get; set; }

        /// <summary>
        /// DefaultSpeedUnitsName.
        /// </summary>
        public static string DefaultSpeedUnitsName { get; set; }

        /// <summary>
        /// FilePath.
        /// </summary>
        public static string FilePath { get; set; }

        /// <summary>
        /// ForeGroundColor.
        /// </summary>
        public static string ForeGroundColor { get; set; }

        /// <summary>
        /// GateMaxPenalty.
        /// </summary>
        public static int GateMaxPenalty { get; set; }

        /// <summary>
        /// GateMissPenalty.
        /// </summary>
        public static int GateMissPenalty { get; set; }

        /// <summary>
        /// GetHandicapModeName.
        /// </summary>
        public static string GetHandicapModeName(Settings.Handicap aMode)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// HandicapMode.
        /// </summary>
        public static Settings.Handicap HandicapMode { get; set; }

        /// <summary>
        /// IsMonthOpen.
        /// </summary>
        public static bool IsMonthOpen(string yearFolder, string monthFolder)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// LengthMeterFromRallyUnits.
        /// </summary>
        public static double LengthMeterFromRallyUnits(double dist)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// LengthRallyUnitsFromMeter.
        /// </summary>
        public static double LengthRallyUnitsFromMeter(double legNm)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// MaxExportRecords.
        /// </summary>
        public static int MaxExportRecords { get; set; }

        /// <summary>
        /// NormalReplaySpeed.
        /// </summary>
        public static int NormalReplaySpeed { get; set; }

        /// <summary>
        /// RallyApplyXTDPenalty.
        /// </summary>
        public static bool RallyApplyXTDPenalty { get; set; }

        /// <summary>
        /// RallyLegNmDecPlaces.
        /// </summary>
        public static int RallyLegNmDecPlaces { get; set; }

        /// <summary>
        /// RallyLengthUnitsName.
        /// </summary>
        public static string RallyLengthUnitsName { get; set; }

        /// <summary>
        /// RallyMinScoreSeconds.
        /// </summary>
        public static double RallyMinScoreSeconds { get; set; }

        /// <summary>
        /// RallyShowMagneticBearings.
        /// </summary>
        public static bool RallyShowMagneticBearings { get; set; }

        /// <summary>
        /// RallyShowStartSeconds.
        /// </summary>
        public static bool RallyShowStartSeconds { get; set; }

        /// <summary>
        /// RallyUseDefaultLengthUnits.
        /// </summary>
        public static bool RallyUseDefaultLengthUnits { get; set; }

        /// <summary>
        /// RallyXTDPenaltyPerMeter.
        /// </summary>
        public static double RallyXTDPenaltyPerMeter { get; set; }

        /// <summary>
        /// ResetBrowseTree.
        /// </summary>
        public static void ResetBrowseTree()
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// ScheduleCustomCol1.
        /// </summary>
        public static string ScheduleCustomCol1 { get; set; }

        /// <summary>
        /// ScheduleCustomCol1Enabled.
        /// </summary>
        public static bool ScheduleCustomCol1Enabled { get; set; }

        /// <summary>
        /// ScheduleCustomCol2.
        /// </summary>
        public static string ScheduleCustomCol2 { get; set; }

        /// <summary>
        /// ScheduleCustomCol2Enabled.
        /// </summary>
        public static bool ScheduleCustomCol2Enabled { get; set; }

        /// <summary>
        /// SetOpenMonths.
        /// </summary>
        public static void SetOpenMonths(string arg0, List<string> expandedItems)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Raised: SettingsUnitsChangedEvent.
        /// </summary>
        public static event Action SettingsUnitsChangedEvent;

        /// <summary>
        /// SlowReplaySpeed.
        /// </summary>
        public static int SlowReplaySpeed { get; set; }

        /// <summary>
        /// StartMissPenalty.
        /// </summary>
        public static int StartMissPenalty { get; set; }

        /// <summary>
        /// TimeInterval.
        /// </summary>
        public static int TimeInterval { get; set; }

        /// <summary>
        /// UpdateInterval.
        /// </summary>
        public static TimeSpan UpdateInterval { get; set; }

        /// <summary>
        /// UpdateWindow.
        /// </summary>
        public static TimeSpan UpdateWindow { get; set; }

        /// <summary>
        /// WGS84FactorLat.
        /// </summary>
        public static double WGS84FactorLat { get; set; }

        /// <summary>
        /// WGS84FactorLon.
        /// </summary>
        public static double WGS84FactorLon { get; set; }

        /// <summary>
        /// ELAPSED (SelectTabPage only) differs in style from the others.
        /// </summary>
        public enum Handicap
        {
            /// <summary>ELAPSED</summary>
            ELAPSED,
            /// <summary>Classic</summary>
            Classic,
            /// <summary>YardstickOds</summary>
            YardstickOds,
            /// <summary>Rup</summary>
            Rup,
            /// <summary>FixedWindOds</summary>
            FixedWindOds,
        }

        /// <summary>
        /// LatLonFormat.
        /// </summary>
        public enum LatLonFormat
        {
            /// <summary>DecimalDegrees</summary>
            DecimalDegrees,
            /// <summary>DegreesMinutes</summary>
            DegreesMinutes,
        }

        /// <summary>
        /// Six spellings for two units - see FAULTS.md.
        /// </summary>
        public enum LengthUnits
        {
            /// <summary>LenthUnitsMeters</summary>
            LenthUnitsMeters,
            /// <summary>LenthUnitsFeet</summary>
            LenthUnitsFeet,
            /// <summary>Ft</summary>
            Ft,
            /// <summary>Meters</summary>
            Meters,
            /// <summary>Feet</summary>
            Feet,
            /// <summary>Meter</summary>
            Meter,
        }

        /// <summary>
        /// SpeedUnits.
        /// </summary>
        public enum SpeedUnits
        {
            /// <summary>Knots</summary>
            Knots,
            /// <summary>Kmph</summary>
            Kmph,
            /// <summary>Mph</summary>
            Mph,
        }
    }
}
