using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Net;
using System.Windows.Forms;
using SelnoRa.Framework;
using SelnoRa.Model;

namespace SelnoRa.Model
{
    /// <summary>
    /// One completed request: Id, ServiceType, StatusCode, descriptions, Context.
    /// </summary>
    public class WebCloudConnection
    {
        /// <summary>
        /// Context.
        /// </summary>
        public object Context { get; set; }

        /// <summary>
        /// Description.
        /// </summary>
        public string Description { get; set; }

        /// <summary>
        /// Id.
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// ServiceType.
        /// </summary>
        public WebServer.ServiceType ServiceType { get; set; }

        /// <summary>
        /// StatusCode.
        /// </summary>
        public HttpStatusCode StatusCode { get; set; }

        /// <summary>
        /// StatusDescription.
        /// </summary>
        public string StatusDescription { get; set; }
    }
}
