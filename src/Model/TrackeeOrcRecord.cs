using System;
using System.Globalization;
using System.Xml.Linq;

namespace SelnoRa.Model
{
    /// <summary>
    /// One ORC handicap certificate as the cloud service gives it: the yacht and the handicap
    /// values that a competitor takes from it.
    /// </summary>
    public class TrackeeOrcRecord
    {
        /// <summary>
        /// Reads a certificate from its "record" element, whose attributes carry the values.
        /// </summary>
        internal TrackeeOrcRecord(XElement aRecord)
        {
            RefNo = (string)aRecord.Attribute("RefNo");
            YachtName = (string)aRecord.Attribute("YachtName");
            Tcc = Value(aRecord, "Tcc");
            Tod = Value(aRecord, "Tod");
            Plt = Value(aRecord, "Plt");
            Pld = Value(aRecord, "Pld");
            TccLow = Value(aRecord, "TccLow");
            TccMed = Value(aRecord, "TccMed");
            TccHigh = Value(aRecord, "TccHigh");
        }

        /// <summary>Reference number of the certificate.</summary>
        public string RefNo { get; }

        /// <summary>Name of the yacht.</summary>
        public string YachtName { get; }

        /// <summary>Time-on-time correction coefficient.</summary>
        public double Tcc { get; }

        /// <summary>Time-on-distance allowance, seconds per mile.</summary>
        public double Tod { get; }

        /// <summary>Performance line, time part.</summary>
        public double Plt { get; }

        /// <summary>Performance line, distance part.</summary>
        public double Pld { get; }

        /// <summary>Time-on-time coefficient in light wind.</summary>
        public double TccLow { get; }

        /// <summary>Time-on-time coefficient in medium wind.</summary>
        public double TccMed { get; }

        /// <summary>Time-on-time coefficient in strong wind.</summary>
        public double TccHigh { get; }

        static double Value(XElement aRecord, string aName)
        {
            string text = (string)aRecord.Attribute(aName);
            return string.IsNullOrEmpty(text) ? 0 : double.Parse(text, CultureInfo.InvariantCulture);
        }
    }
}
