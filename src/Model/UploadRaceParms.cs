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
    /// Parameters sent with a race upload.
    /// </summary>
    public class UploadRaceParms
    {
        /// <summary>
        /// Creates the UploadRaceParms.
        /// </summary>
        public UploadRaceParms(int clientId, string name, string arg2, bool arg3, bool arg4, int raceid, int rgid, int seq, bool replace, PublishState state, string message)
        {
        }

        /// <summary>
        /// Description.
        /// </summary>
        public string Description { get; set; }

        /// <summary>
        /// Message.
        /// </summary>
        public string Message { get; set; }

        /// <summary>
        /// RaceId.
        /// </summary>
        public int RaceId { get; set; }

        /// <summary>
        /// Rgid.
        /// </summary>
        public int Rgid { get; set; }

        /// <summary>
        /// State.
        /// </summary>
        public PublishState State { get; set; }

        /// <summary>
        /// StateName.
        /// </summary>
        public object StateName { get; set; }
    }
}
