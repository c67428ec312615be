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
    /// JSON DTO (scheduled count) - NewRaceInfo uses it via the faulty `using SelnoRa.Model.WebDeviceService;`, so it is probably nested in WebDeviceService.
    /// </summary>
    public class RaceSchedule
    {
        /// <summary>
        /// scheduled.
        /// </summary>
        public int scheduled;
    }
}
