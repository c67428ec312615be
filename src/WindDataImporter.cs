/*
 * Imports wind readings from a CSV file the user picks into the wind data of the track list's
 * event. ImportWindData finds columns by header name, reads each row's time, bearing and optional
 * speed, and passes each reading to Wind.SetWind. The folder of the last chosen file is kept in a
 * static field, so later dialogs from any instance open there.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Forms;
using System.IO;
using SelnoRa.Model;
using SelnoRa.Framework;

namespace SelnoRa.View
{
    public class WindDataImporter
    {
        private static string mWindDataLocation = Environment.GetFolderPath(Environment.SpecialFolder.Personal);

        private TrackDataList mTrackDataList;

        public WindDataImporter(TrackDataList aTdList)
        {
            mTrackDataList = aTdList;
        }

        /// <summary>
        /// Returns the number of rows imported, or 0 when the dialog is cancelled or the headers
        /// are unusable.
        /// </summary>
        public int ImportWindData()
        {
            OpenFileDialog ofd = new OpenFileDialog();

            ofd.InitialDirectory = mWindDataLocation;
            ofd.Filter = "CSV files|*.csv";
            ofd.Title = "Select a CSV file containing Wind Data";
            ofd.CheckPathExists = true;
            if (ofd.ShowDialog() != DialogResult.OK)
            {
                return 0;
            }

            mWindDataLocation = Path.GetDirectoryName(ofd.FileName);
            CsvReaderHelper csv = new CsvReaderHelper(ofd.FileName);

            // Column headers
            int
                ColTime      = csv.Headers.IndexOf("TIME"),
                ColUtc       = csv.Headers.IndexOf("UTC"),
                ColBearing   = csv.Headers.IndexOf("BEARING"),
                ColSpeedKmh = csv.Headers.IndexOf("SPEEDKMH"),
                ColSpeedKnot = csv.Headers.IndexOf("SPEEDKNOTS");

            // Needs at least two headers, a TIME or UTC column and a BEARING column; a missing
            // header has index -1.
            if ((csv.Headers.Count < 2) || 
                 (ColTime == -1 && ColUtc == -1) || 
                 (ColBearing == -1) )
            {
                ShowHelpMessage(); 
                return 0;
            }

            int wcount = 0;
            DateTime utc;
            double bearing, kmh, knots;

            foreach (List<string> rec in csv.Data)
            {
                // TIME is used over UTC when both exist. TIME is read as local time; UTC is read
                // as universal and converted to local. A row whose time doesn't parse is skipped
                // and not counted.
                if (ColTime != -1)
                {
                    if (!DateTime.TryParse(rec[ColTime], TtMath.DateTimeFormat
                                                     , DateTimeStyles.AssumeLocal
                                                     , out utc)) continue;
                }
                else
                {
                    if (!DateTime.TryParse(rec[ColUtc], TtMath.DateTimeFormat
                                                     , DateTimeStyles.AssumeUniversal
                                                     , out utc)) continue;
                    utc = utc.ToLocalTime();
                }
                // Add the date component from the event 
                DateTime ld = mTrackDataList.EventData.StartLocalTime;
                // Only the time of day comes from the file; the date is the event's local start
                // date, so a row at 14:30 becomes 14:30 local on the event's start day before
                // being converted to UTC.
                DateTime dt = ld.Date + utc.TimeOfDay;
                utc = dt.ToUniversalTime();
                bearing = TtMath.ParseDouble(rec[ColBearing]);

                ++wcount;
                // -1 marks speed as absent when there is no speed column; the km/h column wins
                // over the knots column.
                kmh=-1;
                if (ColSpeedKmh   != -1)
                {
                    kmh = TtMath.ParseDouble(rec[ColSpeedKmh]);
                }
                else if (ColSpeedKnot != -1)
                {
                    knots = TtMath.ParseDouble(rec[ColSpeedKnot]);
                    kmh = TtMath.SpeedKmh(knots);
                }                
                // The int casts truncate bearing and speed, so a bearing of 245.8 is stored as
                // 245.
                mTrackDataList.EventData.Wind.SetWind(utc, (int)bearing, (int)kmh);
            }
            // The total counts every data row, including skipped ones.
            MessageBox.Show(wcount + " wind records of " + csv.Data.Length
                    + " have been successfully imported into event " + mTrackDataList.EventData.NameContext);
            return wcount;
        }

        private void ShowHelpMessage()
        {
            MessageBox.Show("The WindData CSV file must contain comma separated column entries headed TIME (or UTC) and BEARING.\nTime data must be time in format HH:MM or HH:MM:SS.  Bearing data must be numeric degrees.\nWind speed may also be supplied, in columns headed SPEEDKMH, or SPEEDKNOTS"
                          , "Invalid WindData File"
                          , MessageBoxButtons.OK
                          , MessageBoxIcon.Error
                          );
        }
    }
}
