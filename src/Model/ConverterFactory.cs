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
    /// File-format sniffing (GetGpsSourceType).
    /// </summary>
    public static class ConverterFactory
    {
        /// <summary>
        /// GetGpsSourceType.
        /// </summary>
        public static GpsSourceType GetGpsSourceType(string f)
        {
            throw new NotImplementedException();
        }
    }
}
