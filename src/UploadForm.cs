using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using SelnoRa.Framework;
using SelnoRa.Model;

namespace SelnoRa.View
{
    /// <summary>
    /// Logger upload progress form.
    /// </summary>
    public partial class UploadForm : TTForm
    {
        /// <summary>
        /// Creates the UploadForm.
        /// </summary>
        public UploadForm(GPSDriver driver)
        {
        }

        /// <summary>
        /// Complete.
        /// </summary>
        public bool Complete { get; set; }

        /// <summary>
        /// Ready.
        /// </summary>
        public bool Ready { get; set; }
    }
}
