using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using SelnoRa.Framework;
using SelnoRa.Model;

namespace SelnoRa.View.Cloud
{
    /// <summary>
    /// Cloud wizard panel (PublishController is internal).
    /// </summary>
    internal partial class CloudServicePanelPublish1 : UserControl
    {
        /// <summary>
        /// Creates the CloudServicePanelPublish1.
        /// </summary>
        public CloudServicePanelPublish1(PublishController arg0)
        {
        }

        /// <summary>
        /// PublishRegatta.
        /// </summary>
        public bool PublishRegatta { get; set; }
    }
}
