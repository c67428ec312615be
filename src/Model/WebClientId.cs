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
    /// Licence/client-id singleton with upgrade events.
    /// </summary>
    public class WebClientId
    {
        /// <summary>
        /// ClientId.
        /// </summary>
        public int ClientId { get; set; }

        /// <summary>
        /// Instance.
        /// </summary>
        public static WebClientId Instance()
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// LicenseUpgradeAcknowledged.
        /// </summary>
        public bool LicenseUpgradeAcknowledged { get; set; }

        /// <summary>
        /// Raised: LicenseUpgradedEvent.
        /// </summary>
        public event EventHandler LicenseUpgradedEvent;

        /// <summary>
        /// Raised: NewClientIdEvent.
        /// </summary>
        public event EventHandler NewClientIdEvent;
    }
}
