using System;

namespace SelnoRa.Framework
{
    /// <summary>
    /// Distances and speeds in the units chosen in Settings.
    /// </summary>
    public static class TtUtils
    {
        private const double KmhPerMph = 1.609344;

        /// <summary>
        /// A distance in meters in Settings.DefaultLengthUnits.
        /// </summary>
        public static double LocalizedDistance(double aMeter)
        {
            return Settings.DefaultLengthUnits == Settings.LengthUnits.Feet ? TtMath.LengthFeet(aMeter) : aMeter;
        }

        /// <summary>
        /// A speed in km/h in Settings.DefaultSpeedUnits.
        /// </summary>
        public static double LocalizedSpeed(double aSpeedKmh)
        {
            switch (Settings.DefaultSpeedUnits)
            {
                case Settings.SpeedUnits.Kmph:
                    return aSpeedKmh;
                case Settings.SpeedUnits.Mph:
                    return aSpeedKmh / KmhPerMph;
                default:
                    return aSpeedKmh / TtMath.SpeedKmh(1.0);
            }
        }
    }
}
