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
    /// Base class CourseMark is inferred (GateMark values are passed/compared where CourseMark is expected).
    /// </summary>
    public class GateMark : CourseMark
    {
        /// <summary>
        /// Creates a gate of two marks, placed at their middle.
        /// </summary>
        public GateMark(string aName, CourseMark aGateA, CourseMark aGateB)
            : base(DateTime.UtcNow, aName, (aGateA.Lat + aGateB.Lat) / 2, (aGateA.Lon + aGateB.Lon) / 2, aGateA.MarkColor, CourseMark.MarkType.Gate)
        {
            GateA = aGateA;
            GateB = aGateB;
        }

        /// <summary>
        /// GateA.
        /// </summary>
        public CourseMark GateA { get; set; }

        /// <summary>
        /// GateB.
        /// </summary>
        public CourseMark GateB { get; set; }

        /// <summary>
        /// IsGateMark.
        /// </summary>
        public static bool IsGateMark(string legMark)
        {
            throw new NotImplementedException();
        }
    }
}
