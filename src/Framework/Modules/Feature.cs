using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using SelnoRa.Framework;
using SelnoRa.Model;

namespace SelnoRa.Framework.Modules
{
    /// <summary>
    /// Licensing feature ids; SelnoRa.Framework.Modules is a namespace (7 files import it).
    /// </summary>
    public enum Feature
    {
        /// <summary>REVIEW_RACES</summary>
        REVIEW_RACES,
        /// <summary>PUBLISH_RACE</summary>
        PUBLISH_RACE,
        /// <summary>RETRIEVE_RACE</summary>
        RETRIEVE_RACE,
        /// <summary>CONTENT</summary>
        CONTENT,
        /// <summary>Rally</summary>
        Rally,
        /// <summary>History</summary>
        History,
    }
}
