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
    /// Geodesy and unit maths: distances, bearings, bisections, lat/lon offsets, VMG, parsing of numbers/lat/lon, culture formats.
    /// </summary>
    public static class TtMath
    {
        /// <summary>
        /// AddAngles.
        /// </summary>
        public static double AddAngles(double aAngle1, double aAngle2)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// AddAngles.
        /// </summary>
        public static int AddAngles(int aAngle1, int aAngle2)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// BearingName.
        /// </summary>
        public static string BearingName(int windBearing)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// ComputeAngle.
        /// </summary>
        public static double ComputeAngle(double lat, double lon, double lat2, double lon2)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// ComputeBisection.
        /// </summary>
        public static double ComputeBisection(double lat, double lon, double lat2, double lon2, double lat3, double lon3, double lat4, double lon4)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// ComputeDistance.
        /// </summary>
        public static double ComputeDistance(double lat, double lon, double lat2, double lon2)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// ComputeLatLon.
        /// </summary>
        public static void ComputeLatLon(double bisectLat, double bisectLon, double gateLengthMeter2, double sinceTheTurnBrg, out double bisectLat2, out double bisectLon2)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// ComputeLatLonPrecise.
        /// </summary>
        public static void ComputeLatLonPrecise(double lat, double lon, double minimizedOffset, double bisectBrng, out double bisectLat, out double bisectLon)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// ComputeLatOffset.
        /// </summary>
        public static double ComputeLatOffset(double arg0)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// ComputeLonOffset.
        /// </summary>
        public static double ComputeLonOffset(double minLat, double arg1)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// DateTimeFormat.
        /// </summary>
        public static IFormatProvider DateTimeFormat { get; set; }

        /// <summary>
        /// DegreesToRadians.
        /// </summary>
        public static double DegreesToRadians(double aDegrees)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// FormatLatitude.
        /// </summary>
        public static string FormatLatitude(double lat)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// FormatLongitude.
        /// </summary>
        public static string FormatLongitude(double lon)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// LengthFeet.
        /// </summary>
        public static double LengthFeet(double lengthMeter)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// LengthMeter.
        /// </summary>
        public static double LengthMeter(double newLengthMeter)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// LengthMeterFromNM.
        /// </summary>
        public static double LengthMeterFromNM(double arg0)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// LengthNMFromMeter.
        /// </summary>
        public static double LengthNMFromMeter(double dist)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// NumberFormat.
        /// </summary>
        public static IFormatProvider NumberFormat { get; set; }

        /// <summary>
        /// ParseDouble.
        /// </summary>
        public static double ParseDouble(string arg0)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// ParseLat.
        /// </summary>
        public static double ParseLat(string arg0)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// ParseLon.
        /// </summary>
        public static double ParseLon(string arg0)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// RadiansToDegrees.
        /// </summary>
        public static int RadiansToDegrees(double pI)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// SpeedKmh.
        /// </summary>
        public static double SpeedKmh(double speedKnots)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Veer.
        /// </summary>
        public static double Veer(double bisectBrngT, double bisectBrng)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Vmg.
        /// </summary>
        public static double Vmg(double aSpeed, double aVeerAngle)
        {
            throw new NotImplementedException();
        }
    }
}
