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
    /// Registry of custom statistics (definitions, formatting).
    /// </summary>
    public static class StatDictionary
    {
        /// <summary>
        /// DefineCustomStat.
        /// </summary>
        public static void DefineCustomStat(string arg0, string arg1, string arg2, int arg3, int arg4, int arg5, string arg6, string arg7, double defaultValue)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Defined.
        /// </summary>
        public static bool Defined(string key)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// FormatValue.
        /// </summary>
        public static string FormatValue(StatDictionary.StatDef aStat, double aValue)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// GetDefs.
        /// </summary>
        public static StatDictionary.StatDef GetDefs(string key)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// ListCustomStats.
        /// </summary>
        public static List<StatDictionary.StatDef> ListCustomStats(bool arg0)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// StatDef.
        /// </summary>
        public class StatDef
        {
            /// <summary>
            /// DateIndex.
            /// </summary>
            public double DateIndex { get; set; }

            /// <summary>
            /// DefaultValue.
            /// </summary>
            public double DefaultValue { get; set; }

            /// <summary>
            /// Format.
            /// </summary>
            public string Format { get; set; }

            /// <summary>
            /// Key.
            /// </summary>
            public string Key { get; set; }

            /// <summary>
            /// LongName.
            /// </summary>
            public string LongName { get; set; }

            /// <summary>
            /// Name.
            /// </summary>
            public string Name { get; set; }

            /// <summary>
            /// TagIndex.
            /// </summary>
            public double TagIndex { get; set; }

            /// <summary>
            /// TagName.
            /// </summary>
            public string TagName { get; set; }

            /// <summary>
            /// TimeIndex.
            /// </summary>
            public double TimeIndex { get; set; }

            /// <summary>
            /// Units.
            /// </summary>
            public string Units { get; set; }
        }
    }
}
