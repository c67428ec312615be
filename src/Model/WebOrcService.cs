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
    /// ORC handicap certificate lookup by reference number (web call).
    /// </summary>
    public class WebOrcService
    {
        /// <summary>
        /// Creates the WebOrcService.
        /// </summary>
        public WebOrcService()
        {
        }

        /// <summary>
        /// GetDataByRefNumber.
        /// </summary>
        public void GetDataByRefNumber(string reference)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Raised: RequestCompleteEvent.
        /// </summary>
        public event Action<WebCloudConnection, object> RequestCompleteEvent;
    }
}
