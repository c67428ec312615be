using System;
using System.Globalization;
using System.Text.RegularExpressions;

namespace SelnoRa.Framework
{
    /// <summary>
    /// Geodesy and unit maths: distances, bearings and positions on the earth (a sphere whose local
    /// north-south and east-west scales follow Settings.WGS84FactorLat/Lon), angles, VMG, unit
    /// conversions, and the formatting and parsing of numbers and latitudes/longitudes in the
    /// invariant culture.
    /// </summary>
    public static class TtMath
    {
        /// <summary>
        /// Mean radius of the earth in meters.
        /// </summary>
        private const double EarthRadiusMeter = 6371008.8;

        private const double MeterPerFoot = 0.3048;
        private const double MeterPerNM = 1852.0;
        private const double KmhPerKnot = 1.852;

        private static readonly string[] mBearingNames = new string[]
        {
            "N", "NNE", "NE", "ENE", "E", "ESE", "SE", "SSE",
            "S", "SSW", "SW", "WSW", "W", "WNW", "NW", "NNW"
        };

        /// <summary>
        /// Number format of the numbers the program reads and writes (invariant culture).
        /// </summary>
        public static IFormatProvider NumberFormat { get; } = CultureInfo.InvariantCulture.NumberFormat;

        /// <summary>
        /// Date and time format of the times the program reads and writes (invariant culture).
        /// </summary>
        public static IFormatProvider DateTimeFormat { get; } = CultureInfo.InvariantCulture.DateTimeFormat;

        #region Angles

        /// <summary>
        /// Degrees to radians.
        /// </summary>
        public static double DegreesToRadians(double aDegrees)
        {
            return aDegrees * Math.PI / 180.0;
        }

        /// <summary>
        /// Radians to whole degrees (rounded).
        /// </summary>
        public static int RadiansToDegrees(double aRadians)
        {
            return (int)Math.Round(aRadians * 180.0 / Math.PI);
        }

        /// <summary>
        /// The sum of two angles, in 0 to less than 360 degrees.
        /// </summary>
        public static double AddAngles(double aAngle1, double aAngle2)
        {
            double sum = (aAngle1 + aAngle2) % 360.0;
            return sum < 0 ? sum + 360.0 : sum;
        }

        /// <summary>
        /// The sum of two whole angles, in 0 to 359 degrees.
        /// </summary>
        public static int AddAngles(int aAngle1, int aAngle2)
        {
            int sum = (aAngle1 + aAngle2) % 360;
            return sum < 0 ? sum + 360 : sum;
        }

        /// <summary>
        /// The turn from bearing aFrom to bearing aTo, in -180 to less than 180 degrees; positive is
        /// clockwise.
        /// </summary>
        public static double Veer(double aFrom, double aTo)
        {
            double veer = AddAngles(aTo, -aFrom);
            return veer >= 180.0 ? veer - 360.0 : veer;
        }

        /// <summary>
        /// The part of aSpeed made good in a direction aVeerAngle degrees off the course.
        /// </summary>
        public static double Vmg(double aSpeed, double aVeerAngle)
        {
            return aSpeed * Math.Cos(DegreesToRadians(aVeerAngle));
        }

        /// <summary>
        /// The name of the nearest of the 16 compass points to a bearing, e.g. 30 gives "NNE".
        /// </summary>
        public static string BearingName(int aBearing)
        {
            int index = (int)Math.Round(AddAngles(aBearing, 0) / 22.5) % 16;
            return mBearingNames[index];
        }

        #endregion

        #region Distances and positions

        /// <summary>
        /// The distance in meters between two positions (great circle, scaled north-south and
        /// east-west by the WGS-84 factors).
        /// </summary>
        public static double ComputeDistance(double aLat1, double aLon1, double aLat2, double aLon2)
        {
            double phi1 = DegreesToRadians(aLat1);
            double phi2 = DegreesToRadians(aLat2);
            double dPhi = phi2 - phi1;
            double dLambda = DegreesToRadians(aLon2 - aLon1);
            double a = Math.Sin(dPhi / 2) * Math.Sin(dPhi / 2)
                + Math.Cos(phi1) * Math.Cos(phi2) * Math.Sin(dLambda / 2) * Math.Sin(dLambda / 2);
            double sphere = 2 * EarthRadiusMeter * Math.Asin(Math.Min(1.0, Math.Sqrt(a)));
            double theta = DegreesToRadians(SphereBearing(aLat1, aLon1, aLat2, aLon2));
            return sphere * Scale(theta);
        }

        /// <summary>
        /// The initial bearing in degrees (0 to less than 360, true) from the first position to
        /// the second.
        /// </summary>
        public static double ComputeAngle(double aLat1, double aLon1, double aLat2, double aLon2)
        {
            double theta = DegreesToRadians(SphereBearing(aLat1, aLon1, aLat2, aLon2));
            double angle = Math.Atan2(Settings.WGS84FactorLon * Math.Sin(theta), Settings.WGS84FactorLat * Math.Cos(theta));
            return AddAngles(angle * 180.0 / Math.PI, 0);
        }

        /// <summary>
        /// The degrees of latitude that make aMeter meters.
        /// </summary>
        public static double ComputeLatOffset(double aMeter)
        {
            return aMeter / (EarthRadiusMeter * Settings.WGS84FactorLat) * 180.0 / Math.PI;
        }

        /// <summary>
        /// The degrees of longitude that make aMeter meters at latitude aLat.
        /// </summary>
        public static double ComputeLonOffset(double aLat, double aMeter)
        {
            return aMeter / (EarthRadiusMeter * Settings.WGS84FactorLon * Math.Cos(DegreesToRadians(aLat))) * 180.0 / Math.PI;
        }

        /// <summary>
        /// The position aMeter meters from a position on bearing aBearing, on the local flat
        /// approximation (for short distances).
        /// </summary>
        public static void ComputeLatLon(double aLat, double aLon, double aMeter, double aBearing, out double aLat2, out double aLon2)
        {
            double theta = DegreesToRadians(aBearing);
            aLat2 = aLat + ComputeLatOffset(aMeter * Math.Cos(theta));
            aLon2 = aLon + ComputeLonOffset((aLat + aLat2) / 2, aMeter * Math.Sin(theta));
        }

        /// <summary>
        /// The position aMeter meters from a position on bearing aBearing along the great circle,
        /// such that ComputeDistance and ComputeAngle from the position give back aMeter and
        /// aBearing.
        /// </summary>
        public static void ComputeLatLonPrecise(double aLat, double aLon, double aMeter, double aBearing, out double aLat2, out double aLon2)
        {
            // The wanted bearing and distance are turned into those on the sphere; then the distance
            // is corrected until the scaled distance matches.
            double theta = DegreesToRadians(aBearing);
            double sphereTheta = Math.Atan2(Math.Sin(theta) / Settings.WGS84FactorLon, Math.Cos(theta) / Settings.WGS84FactorLat);
            double sphere = aMeter / Scale(sphereTheta);
            aLat2 = aLat;
            aLon2 = aLon;
            for (int i = 0; i < 4 && aMeter > 0; i++)
            {
                Destination(aLat, aLon, sphere, sphereTheta, out aLat2, out aLon2);
                double got = ComputeDistance(aLat, aLon, aLat2, aLon2);
                if (got <= 0)
                {
                    break;
                }
                sphere *= aMeter / got;
            }
            if (aMeter > 0)
            {
                Destination(aLat, aLon, sphere, sphereTheta, out aLat2, out aLon2);
            }
        }

        /// <summary>
        /// The distance in meters from position 1, along the line to position 2, to where that
        /// line crosses the line through positions 3 and 4 (e.g. where a gate crosses a leg).
        /// When the lines are parallel, the distance to the middle of 3-4 projected on the line.
        /// </summary>
        public static double ComputeBisection(double aLat1, double aLon1, double aLat2, double aLon2,
            double aLat3, double aLon3, double aLat4, double aLon4)
        {
            // Local east/north meters about position 1.
            double x2, y2, x3, y3, x4, y4;
            ToLocal(aLat1, aLon1, aLat2, aLon2, out x2, out y2);
            ToLocal(aLat1, aLon1, aLat3, aLon3, out x3, out y3);
            ToLocal(aLat1, aLon1, aLat4, aLon4, out x4, out y4);
            double length = Math.Sqrt(x2 * x2 + y2 * y2);
            if (length == 0)
            {
                return 0;
            }
            double ux = x2 / length;
            double uy = y2 / length;
            double dx = x4 - x3;
            double dy = y4 - y3;
            double denominator = ux * dy - uy * dx;
            if (Math.Abs(denominator) <= 1e-6 * Math.Sqrt(dx * dx + dy * dy))
            {
                return ((x3 + x4) / 2) * ux + ((y3 + y4) / 2) * uy;
            }
            // Solve t*u = p3 + s*d for t.
            return (x3 * dy - y3 * dx) / denominator;
        }

        private static double SphereBearing(double aLat1, double aLon1, double aLat2, double aLon2)
        {
            double phi1 = DegreesToRadians(aLat1);
            double phi2 = DegreesToRadians(aLat2);
            double dLambda = DegreesToRadians(aLon2 - aLon1);
            double y = Math.Sin(dLambda) * Math.Cos(phi2);
            double x = Math.Cos(phi1) * Math.Sin(phi2) - Math.Sin(phi1) * Math.Cos(phi2) * Math.Cos(dLambda);
            return AddAngles(Math.Atan2(y, x) * 180.0 / Math.PI, 0);
        }

        private static double Scale(double aTheta)
        {
            double north = Settings.WGS84FactorLat * Math.Cos(aTheta);
            double east = Settings.WGS84FactorLon * Math.Sin(aTheta);
            return Math.Sqrt(north * north + east * east);
        }

        private static void Destination(double aLat, double aLon, double aSphereMeter, double aTheta, out double aLat2, out double aLon2)
        {
            double delta = aSphereMeter / EarthRadiusMeter;
            double phi1 = DegreesToRadians(aLat);
            double phi2 = Math.Asin(Math.Sin(phi1) * Math.Cos(delta) + Math.Cos(phi1) * Math.Sin(delta) * Math.Cos(aTheta));
            double lambda = Math.Atan2(Math.Sin(aTheta) * Math.Sin(delta) * Math.Cos(phi1),
                Math.Cos(delta) - Math.Sin(phi1) * Math.Sin(phi2));
            aLat2 = phi2 * 180.0 / Math.PI;
            aLon2 = aLon + lambda * 180.0 / Math.PI;
            aLon2 = (aLon2 + 540.0) % 360.0 - 180.0;
        }

        private static void ToLocal(double aLat0, double aLon0, double aLat, double aLon, out double aEast, out double aNorth)
        {
            double distance = ComputeDistance(aLat0, aLon0, aLat, aLon);
            double theta = DegreesToRadians(ComputeAngle(aLat0, aLon0, aLat, aLon));
            aEast = distance * Math.Sin(theta);
            aNorth = distance * Math.Cos(theta);
        }

        #endregion

        #region Units

        /// <summary>
        /// Meters to feet.
        /// </summary>
        public static double LengthFeet(double aMeter)
        {
            return aMeter / MeterPerFoot;
        }

        /// <summary>
        /// Feet to meters.
        /// </summary>
        public static double LengthMeter(double aFeet)
        {
            return aFeet * MeterPerFoot;
        }

        /// <summary>
        /// Nautical miles to meters.
        /// </summary>
        public static double LengthMeterFromNM(double aNM)
        {
            return aNM * MeterPerNM;
        }

        /// <summary>
        /// Meters to nautical miles.
        /// </summary>
        public static double LengthNMFromMeter(double aMeter)
        {
            return aMeter / MeterPerNM;
        }

        /// <summary>
        /// Knots to km/h.
        /// </summary>
        public static double SpeedKmh(double aKnots)
        {
            return aKnots * KmhPerKnot;
        }

        #endregion

        #region Parsing and formatting

        /// <summary>
        /// A number written in the invariant culture; 0 for empty or unreadable text.
        /// </summary>
        public static double ParseDouble(string aText)
        {
            double value;
            if (aText == null || !double.TryParse(aText.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out value))
            {
                return 0;
            }
            return value;
        }

        /// <summary>
        /// A latitude in decimal degrees ("-33.5", "33.5S") or degrees and minutes or seconds
        /// ("33 30.000 S", "S33°30'00\""); NaN when unreadable or beyond 90.
        /// </summary>
        public static double ParseLat(string aText)
        {
            return ParseAngle(aText, 'N', 'S', 90.0);
        }

        /// <summary>
        /// A longitude written as ParseLat reads latitudes, with E and W; NaN when unreadable or
        /// beyond 180.
        /// </summary>
        public static double ParseLon(string aText)
        {
            return ParseAngle(aText, 'E', 'W', 180.0);
        }

        /// <summary>
        /// A latitude in the format of Settings.DefaultLatLonFormat.
        /// </summary>
        public static string FormatLatitude(double aLat)
        {
            return FormatAngle(aLat, 'N', 'S', 2);
        }

        /// <summary>
        /// A longitude in the format of Settings.DefaultLatLonFormat.
        /// </summary>
        public static string FormatLongitude(double aLon)
        {
            return FormatAngle(aLon, 'E', 'W', 3);
        }

        private static string FormatAngle(double aValue, char aPositive, char aNegative, int aDegreeDigits)
        {
            if (Settings.DefaultLatLonFormat == Settings.LatLonFormat.DecimalDegrees)
            {
                return aValue.ToString("F6", CultureInfo.InvariantCulture);
            }
            // Minutes are rounded first so that 59.99995 minutes carries into the degrees.
            double totalMinutes = Math.Round(Math.Abs(aValue) * 60.0, 4);
            int degrees = (int)(totalMinutes / 60.0);
            double minutes = totalMinutes - degrees * 60.0;
            return degrees.ToString("D" + aDegreeDigits, CultureInfo.InvariantCulture) + "\u00b0"
                + minutes.ToString("00.0000", CultureInfo.InvariantCulture) + "'"
                + (aValue < 0 ? aNegative : aPositive);
        }

        private static double ParseAngle(string aText, char aPositive, char aNegative, double aLimit)
        {
            if (aText == null)
            {
                return double.NaN;
            }
            string text = aText.Trim().ToUpperInvariant();
            double sign = 1.0;
            if (text.Length > 0 && (text[0] == aPositive || text[0] == aNegative))
            {
                sign = text[0] == aNegative ? -1.0 : 1.0;
                text = text.Substring(1).Trim();
            }
            else if (text.Length > 0 && (text[text.Length - 1] == aPositive || text[text.Length - 1] == aNegative))
            {
                sign = text[text.Length - 1] == aNegative ? -1.0 : 1.0;
                text = text.Substring(0, text.Length - 1).Trim();
            }
            if (text.StartsWith("-"))
            {
                sign = -sign;
                text = text.Substring(1);
            }
            // Degrees, then optional minutes and seconds, separated by spaces or the symbols.
            Match match = Regex.Match(text, @"^(\d+(?:\.\d+)?)(?:[\s\u00b0:]+(\d+(?:\.\d+)?)(?:['\s:]+(\d+(?:\.\d+)?))?)?\s*['""]?\s*$");
            if (!match.Success)
            {
                return double.NaN;
            }
            double value = double.Parse(match.Groups[1].Value, CultureInfo.InvariantCulture);
            if (match.Groups[2].Success)
            {
                double minutes = double.Parse(match.Groups[2].Value, CultureInfo.InvariantCulture);
                double seconds = match.Groups[3].Success ? double.Parse(match.Groups[3].Value, CultureInfo.InvariantCulture) : 0.0;
                if (minutes >= 60 || seconds >= 60 || match.Groups[1].Value.Contains("."))
                {
                    return double.NaN;
                }
                value += minutes / 60.0 + seconds / 3600.0;
            }
            if (value > aLimit)
            {
                return double.NaN;
            }
            return sign * value;
        }

        #endregion
    }
}
