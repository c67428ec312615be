using System;
using System.Collections.Generic;
using System.IO;

namespace SelnoRa.Model
{
    /// <summary>
    /// Finds the races of the library that raw tracks fit, and saves a raw track into a race.
    /// </summary>
    public static class RawTrackLibrarian
    {
        /// <summary>
        /// The races that at least one of aSelectedRawTracks fits (EventData.MatchCandidateRawTrack),
        /// looked for among the races starting on the local days the tracks cover; locked races only
        /// when aIncludeLocked.
        /// </summary>
        public static IEnumerable<EventData> ListEventsMatchingRawTracks(List<RawTrack> aSelectedRawTracks, bool aIncludeLocked)
        {
            List<EventData> result = new List<EventData>();
            HashSet<string> seen = new HashSet<string>();
            foreach (RawTrack rt in aSelectedRawTracks)
            {
                for (DateTime day = rt.FirstTime.Date; day <= (rt.FirstTime + rt.Duration).Date; day = day.AddDays(1))
                {
                    string year = day.ToString("yyyy");
                    string month = day.ToString("MMM");
                    string prefix = TrackLibrary.EventPrefix(day) + " ";
                    foreach (string folder in TrackLibrary.EventFolders(year, month))
                    {
                        string dataPath = TrackLibrary.GetEventDataPath(year, month, folder);
                        if (!folder.StartsWith(prefix) || !seen.Add(dataPath) || !File.Exists(dataPath))
                        {
                            continue;
                        }
                        EventData ed = new EventData(dataPath);
                        ed.SetContext(year, month, folder);
                        if (!aIncludeLocked && TrackLibrarian.IsEventLocked(TrackLibrarian.GetEventPath(ed)))
                        {
                            continue;
                        }
                        if (aSelectedRawTracks.Exists(candidate => ed.MatchCandidateRawTrack(candidate)))
                        {
                            result.Add(ed);
                        }
                        else
                        {
                            // Another track of the selection may start on a later day.
                            seen.Remove(dataPath);
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Saves the part of raw track aRawTrack inside the race's time window into the race, as
        /// the track of its trackee. In a rally the trackee is the boat whose GPS name or name the
        /// track carries; a track of a boat the schedule lacks adds that boat to the schedule.
        /// </summary>
        public static void SaveRawTrackToEvent(RawTrack aRawTrack, EventData aEventData)
        {
            TrackData raw = new ConvertCsv(aRawTrack.FilePath).ConvertToTrackData(TrackSplitMode.FullTrack);
            DateTime from = (aEventData.StartLocalTime - TimeSpan.FromMinutes(aEventData.TrimMinutesPriorStart)).ToUniversalTime();
            DateTime to = (aEventData.FinishLocalTime + TimeSpan.FromMinutes(aEventData.TrimMinutesAfterFinish)).ToUniversalTime();
            List<LogRecord> records = raw.Records.FindAll(r => r.utc >= from && r.utc <= to);
            if (records.Count == 0)
            {
                return;
            }
            TrackData td = new TrackData(raw.Source, aRawTrack.FilePath, records, TrackSplitMode.FullTrack);
            td.Trackee = aRawTrack.Trackee;

            RallySchedule rs = aEventData.RallySchedule;
            if (rs != null)
            {
                RallySchedule.BoatData boat = rs.FindBoat(td.Trackee.Name);
                if (boat == null)
                {
                    rs.Insert(rs.Count);
                    rs[rs.Count - 1].BoatName = td.Trackee.Name;
                    rs[rs.Count - 1].GpsBoatName = td.Trackee.Name;
                    TrackLibrarian.SaveEventData(aEventData);
                }
                else if (boat.BoatName != td.Trackee.Name)
                {
                    td.Trackee = new Trackee(td.Trackee.ToString());
                    td.Trackee.Name = boat.BoatName;
                }
            }
            new ConvertCsv(Path.Combine(TrackLibrarian.GetEventPath(aEventData), td.Trackee.Name + ".csv")).ConvertFromTrackData(td);
        }
    }
}
