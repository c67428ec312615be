using System;
using System.Linq;
using System.Xml.Linq;

namespace SelnoRa.Model
{
    /// <summary>
    /// Result of an ORC certificate lookup: how many certificates matched and the first of them.
    /// </summary>
    public class TrackeeOrcData
    {
        /// <summary>
        /// Reads the service's answer, e.g. &lt;orc count="1"&gt;&lt;record RefNo="..." .../&gt;&lt;/orc&gt;.
        /// </summary>
        internal TrackeeOrcData(XElement aOrc)
        {
            Count = (int)aOrc.Attribute("count");
            XElement first = aOrc.Elements("record").FirstOrDefault();
            if (first != null) FirstRecord = new TrackeeOrcRecord(first);
        }

        /// <summary>
        /// Number of matching certificates.
        /// </summary>
        public int Count { get; }

        /// <summary>
        /// The first matching certificate; null when there is none.
        /// </summary>
        public TrackeeOrcRecord FirstRecord { get; }
    }
}
