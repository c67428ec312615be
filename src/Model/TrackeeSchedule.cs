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
    /// Named schedule of trackees (JSON/CSV on disk); load/save/update.
    /// </summary>
    public class TrackeeSchedule
    {
        /// <summary>
        /// Creates the TrackeeSchedule.
        /// </summary>
        public TrackeeSchedule(string schedule)
        {
        }

        /// <summary>
        /// ListSchedules.
        /// </summary>
        public static List<string> ListSchedules()
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Load.
        /// </summary>
        public void Load()
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// PrimarySchedule.
        /// </summary>
        public static string PrimarySchedule { get; set; }

        /// <summary>
        /// Save.
        /// </summary>
        public void Save()
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// ScheduleFileName.
        /// </summary>
        public static string ScheduleFileName(string newName)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// ScheduleName.
        /// </summary>
        public static string ScheduleName(string aFileName)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// SchedulePath.
        /// </summary>
        public static string SchedulePath { get; set; }

        /// <summary>
        /// ToJsonString.
        /// </summary>
        public string ToJsonString()
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// UpdateEventFromSchedule.
        /// </summary>
        public bool UpdateEventFromSchedule(string src)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// UpdateSchedule.
        /// </summary>
        public bool UpdateSchedule(string src)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// UpdateTrackee.
        /// </summary>
        public void UpdateTrackee(Trackee trackee)
        {
            throw new NotImplementedException();
        }
    }
}
