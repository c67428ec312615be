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
    /// TrackeeOrcRecord.
    /// </summary>
    public class TrackeeOrcRecord
    {
    }
}
