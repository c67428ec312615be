/*
 * Turns loaded tracks into ReportWriter tables of text cells, one row per entry; the rally report
 * is handed to the event's RallyResults. Both race reports skip tracks with no current track or
 * whose trackee is not a competitor, take a handicap factor from the trackee (1.0 without event
 * data) and read timings from totals stored on the track points that close legs. The results
 * report sorts rows by a numeric key before numbering places; the legs report adds rows in track
 * and leg order.
 */
using System;
using System.Collections.Generic;
using SelnoRa.Framework;
using SelnoRa.Model;

namespace SelnoRa.Reports
{
    /// <summary>
    /// Builds the reports of a race or rally as ReportWriter tables.
    /// </summary>
    public static class ReportFactory
    {
        /// <summary>
        /// A rally report named by aTitle: "Rally Schedule", "Rally Course" or "Rally Results"
        /// (RallyResults.CreateReporter).
        /// </summary>
        public static ReportWriter CreateRallyReporter(EventData aEventData, string aTitle)
        {
            // Nothing is built here; the title goes unchanged to the rally results, which decide
            // what it names.
            return aEventData.RallyResults.CreateReporter(aTitle);
        }

        /// <summary>
        /// The results of the loaded race, from each boat's whole track: place, boat, details,
        /// elapsed time at the finish (of the track without a course; "DNF" and the distance
        /// left when it did not finish),
        /// corrected time, distance sailed, mean speed and the time of each leg. Finishers come
        /// first by corrected time, then the others by distance left.
        /// </summary>
        public static ReportWriter CreateRaceReporter(TrackDataList aTrackDataList)
        {
            EventData lEventData = aTrackDataList.EventData;
            // One leg column per course target; with no targets there are no leg columns and every
            // track is timed from its whole-track totals below.
            int lLegs = aTrackDataList.CourseTargets().Count;
            List<string> lColumns = new List<string>(new string[] { "Place", "Boat", "Details", "Elapsed", "Corrected",
                "Distance (" + Settings.DefaultLengthUnitsName + ")", "Speed (" + Settings.DefaultSpeedUnitsName + ")" });
            for (int k = 1; k <= lLegs; k++)
            {
                lColumns.Add("Leg " + k);
            }
            string lTitle = lEventData == null ? "Tracks" : lEventData.FullNameContext;
            ReportWriter lWriter = new ReportWriter(lTitle + " Results", lColumns.ToArray());

            List<KeyValuePair<double, string[]>> lRows = new List<KeyValuePair<double, string[]>>();
            for (int i = 0; i < aTrackDataList.Count; i++)
            {
                TrackData lTrackData = aTrackDataList[i];
                Track lTrack = lTrackData.CurrentTrack;
                if (lTrack == null || !lTrackData.Trackee.IsCompetitor)
                {
                    continue;
                }
                // Legs holds a track point index per leg boundary, entry 0 closing no leg, so a
                // 3-leg course is finished only when Legs has 4 entries; lEnd is then the point
                // closing the last leg, otherwise the track's last point.
                bool lFinished = lLegs > 0 && lTrack.Legs.Count == lLegs + 1;
                int lEnd = lFinished ? lTrack.Legs[lLegs] : lTrack.LastIndex;
                // A null result leaves the distance and speed cells blank.
                LogTotals lCourse = lTrack[lEnd].GetTotals(LogRecord.Total.COURSE);
                string[] lCells = new string[lColumns.Count];
                lCells[1] = lTrackData.Trackee.Name;
                lCells[2] = lTrackData.Trackee.Details ?? "";
                lCells[5] = lCourse == null ? "" : TtUtils.LocalizedDistance(lCourse.Distance).ToString("F0");
                lCells[6] = lCourse == null ? "" : TtUtils.LocalizedSpeed(lCourse.SpeedKmh).ToString("F2");
                double lOrder;
                if (lFinished || lLegs == 0)
                {
                    double lTcc = lEventData == null ? 1.0 : lTrackData.Trackee.GetTcc(lEventData.HandicapCourseType);
                    // A finisher's elapsed time runs from its own start time to the finish point;
                    // without a course it is the course-total time of the last point.
                    TimeSpan lElapsed = lFinished ? lTrack[lEnd].utc - aTrackDataList.StartUtc(lTrackData) : lCourse.Time;
                    lCells[3] = DateUtils.ShortStringFromInterval(lElapsed, true);
                    lCells[4] = DateUtils.ShortStringFromInterval(TimeSpan.FromSeconds(lElapsed.TotalSeconds * lTcc), true);
                    // Finishers and no-course tracks get corrected seconds minus 1e9, so 3600 s
                    // corrected gives -999996400 and sorts ahead of a DNF keyed by its distance
                    // left, say 2.5; this holds while corrected times stay under 1e9 s and
                    // distances left are not negative.
                    lOrder = lElapsed.TotalSeconds * lTcc - 1e9;
                }
                else
                {
                    double lLeft = lTrack[lEnd].DistanceToFinish;
                    // Shown in the default length units, while the sort key keeps the raw
                    // distance.
                    lCells[3] = "DNF (" + TtUtils.LocalizedDistance(lLeft).ToString("F0") + " " + Settings.DefaultLengthUnitsName + " left)";
                    lCells[4] = "";
                    lOrder = lLeft;
                }
                for (int k = 1; k <= lLegs; k++)
                {
                    // Leg k's time is the leg total at the point closing that leg; legs never
                    // reached, k at or beyond Legs.Count, stay blank.
                    lCells[6 + k] = k < lTrack.Legs.Count
                        ? DateUtils.ShortStringFromInterval(lTrack[lTrack.Legs[k]].GetTotals(LogRecord.Total.LEG).Time, true) : "";
                }
                lRows.Add(new KeyValuePair<double, string[]>(lOrder, lCells));
            }
            // Ascending by key; List.Sort is not stable, so rows with equal keys may come out in
            // any order.
            lRows.Sort(delegate(KeyValuePair<double, string[]> aLeft, KeyValuePair<double, string[]> aRight)
            {
                return aLeft.Key.CompareTo(aRight.Key);
            });
            for (int i = 0; i < lRows.Count; i++)
            {
                // Places are the 1-based positions after sorting, so equal keys still get distinct
                // places.
                lRows[i].Value[0] = (i + 1).ToString();
                lWriter.AddRow(lRows[i].Value);
            }
            return lWriter;
        }

        /// <summary>
        /// The legs of the loaded race, boat by boat, from each boat's whole track: distance,
        /// time, handicap-adjusted time, port and starboard deviation, VMG and mean, lowest and
        /// highest speed of each leg sailed.
        /// </summary>
        public static ReportWriter CreateLegsReporter(TrackDataList aTrackDataList)
        {
            EventData lEventData = aTrackDataList.EventData;
            string lSpeed = " (" + Settings.DefaultSpeedUnitsName + ")";
            ReportWriter lWriter = new ReportWriter((lEventData == null ? "Tracks" : lEventData.FullNameContext) + " Legs",
                new string[] { "Boat", "Leg", "Distance (" + Settings.DefaultLengthUnitsName + ")", "Time", "Adj Time",
                    "Port Deviation", "Starboard Deviation", "VMG" + lSpeed, "Speed" + lSpeed, "Min" + lSpeed, "Max" + lSpeed });
            for (int i = 0; i < aTrackDataList.Count; i++)
            {
                TrackData lTrackData = aTrackDataList[i];
                Track lTrack = lTrackData.CurrentTrack;
                if (lTrack == null || !lTrackData.Trackee.IsCompetitor)
                {
                    continue;
                }
                double lTcc = lEventData == null ? 1.0 : lTrackData.Trackee.GetTcc(lEventData.HandicapCourseType);
                // One row per leg sailed, from 1 because Legs[0] closes no leg; unlike the results
                // report, the course's leg count is not checked.
                for (int lLeg = 1; lLeg < lTrack.Legs.Count; lLeg++)
                {
                    LogTotals lTotals = lTrack[lTrack.Legs[lLeg]].GetTotals(LogRecord.Total.LEG);
                    lWriter.AddRow(lTrackData.Trackee.Name, lLeg.ToString(), TtUtils.LocalizedDistance(lTotals.Distance).ToString("F0"),
                        DateUtils.ShortStringFromInterval(lTotals.Time, true),
                        DateUtils.ShortStringFromInterval(TimeSpan.FromSeconds(lTotals.Time.TotalSeconds * lTcc), true),
                        lTotals.PortDeviation.ToString("F0"), lTotals.StbdDeviation.ToString("F0"),
                        TtUtils.LocalizedSpeed(lTotals.VmgKmh).ToString("F2"), TtUtils.LocalizedSpeed(lTotals.SpeedKmh).ToString("F2"),
                        TtUtils.LocalizedSpeed(lTotals.MinSpeedKmh).ToString("F2"), TtUtils.LocalizedSpeed(lTotals.MaxSpeedKmh).ToString("F2"));
                }
            }
            return lWriter;
        }
    }
}
