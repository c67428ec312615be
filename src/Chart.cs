using System;
using System.Collections.Generic;
using SelnoRa.Framework;
using SelnoRa.Model;
using SelnoRa.Model.Chart;

namespace SelnoRa.View
{
    /// <summary>
    /// The data of one chart of the Charts tab: for each active boat the fixes at evenly spaced
    /// times over the tracks' time span and the plotted value at each, as whole numbers times
    /// Divisor, with the value range and the axes ChartPlotter builds.
    /// </summary>
    public class Chart
    {
        /// <summary>
        /// Most samples taken of a track.
        /// </summary>
        private const int MaxSamples = 1000;

        /// <summary>
        /// Builds the chart of aType for the active boats of aTrackDataList.
        /// </summary>
        public Chart(TrackDataList aTrackDataList, ChartType aType)
        {
            PlotDataList = new List<Chart.PlotData>();
            Values = new List<int[]>();
            bool lSpeed = aType == ChartType.Speed;
            Divisor = lSpeed ? 10 : 1;
            LongName = lSpeed ? "Speed (" + Settings.DefaultSpeedUnitsName + ")"
                : (aType == ChartType.Leader ? "Behind leader (" : "Behind current boat (") + Settings.DefaultLengthUnitsName + ")";
            ShortName = lSpeed ? "Speed" : (aType == ChartType.Leader ? "To leader" : "To current");

            List<Track> lTracks = new List<Track>();
            MinTime = DateTime.MaxValue;
            MaxTime = DateTime.MinValue;
            for (int i = 0; i < aTrackDataList.Count; i++)
            {
                TrackData lTrackData = aTrackDataList[i];
                Track lTrack = lTrackData.CurrentTrack;
                if (!lTrackData.IsActive || lTrack == null)
                {
                    continue;
                }
                lTracks.Add(lTrack);
                PlotData lPlot = new PlotData();
                lPlot.mIsCurrent = lTrackData == aTrackDataList.Current;
                lPlot.mLineColor = lTrackData.Trackee.LineColor;
                lPlot.mRecords = new List<LogRecord>();
                PlotDataList.Add(lPlot);
                MinTime = lTrack.FirstRecord.utc < MinTime ? lTrack.FirstRecord.utc : MinTime;
                MaxTime = lTrack.LastRecord.utc > MaxTime ? lTrack.LastRecord.utc : MaxTime;
            }
            if (lTracks.Count == 0)
            {
                MinTime = MaxTime = DateTime.UtcNow;
                return;
            }

            double lSpanSeconds = (MaxTime - MinTime).TotalSeconds;
            int lCount = (int)Math.Min(MaxSamples, Math.Max(2, lSpanSeconds + 1));
            Track lCurrent = aTrackDataList.CurrentTrack;
            double lMin = 0;
            double lMax = 0;
            double[] lValues = new double[lTracks.Count];
            for (int p = 0; p < lTracks.Count; p++)
            {
                Values.Add(new int[lCount]);
            }
            for (int k = 0; k < lCount; k++)
            {
                DateTime lTime = MinTime + TimeSpan.FromSeconds(lSpanSeconds * k / (lCount - 1));
                double lLead = double.MaxValue;
                for (int p = 0; p < lTracks.Count; p++)
                {
                    LogRecord lRecord = lTracks[p][lTracks[p].IndexAtTime(lTime)];
                    PlotDataList[p].mRecords.Add(lRecord);
                    lValues[p] = lSpeed ? TtUtils.LocalizedSpeed(lRecord.speed) : TtUtils.LocalizedDistance(lRecord.DistanceToFinish);
                    lLead = Math.Min(lLead, lValues[p]);
                }
                double lReference = lSpeed ? 0 : (aType == ChartType.Leader || lCurrent == null ? lLead
                    : TtUtils.LocalizedDistance(lCurrent[lCurrent.IndexAtTime(lTime)].DistanceToFinish));
                for (int p = 0; p < lTracks.Count; p++)
                {
                    double lValue = lValues[p] - lReference;
                    lMin = Math.Min(lMin, lValue);
                    lMax = Math.Max(lMax, lValue);
                    Values[p][k] = (int)Math.Round(lValue * Divisor);
                }
            }
            MinValue = (int)Math.Floor(lMin) * Divisor;
            MaxValue = (int)Math.Ceiling(lMax) * Divisor;
            if (lSpeed && lCurrent != null)
            {
                LogTotals lTotals = lCurrent.LastRecord.GetTotals(LogRecord.Total.COURSE) ?? lCurrent.LastRecord.GetTotals(LogRecord.Total.LEG);
                if (lTotals != null)
                {
                    ReferenceLines = new int[] { (int)Math.Round(TtUtils.LocalizedSpeed(lTotals.SpeedKmh) * Divisor) };
                }
            }
        }

        /// <summary>
        /// Scale of the values: a value of 1 is stored as Divisor.
        /// </summary>
        public int Divisor { get; private set; }

        /// <summary>
        /// Axis label.
        /// </summary>
        public string LongName { get; private set; }

        /// <summary>
        /// Time of the last sample.
        /// </summary>
        public DateTime MaxTime { get; private set; }

        /// <summary>
        /// Highest scaled value shown.
        /// </summary>
        public int MaxValue { get; private set; }

        /// <summary>
        /// Time of the first sample.
        /// </summary>
        public DateTime MinTime { get; private set; }

        /// <summary>
        /// Lowest scaled value shown.
        /// </summary>
        public int MinValue { get; private set; }

        /// <summary>
        /// One entry per active boat.
        /// </summary>
        public List<Chart.PlotData> PlotDataList { get; private set; }

        /// <summary>
        /// Scaled values drawn as dotted lines: the current boat's mean speed on a speed chart.
        /// </summary>
        public int[] ReferenceLines { get; private set; }

        /// <summary>
        /// Axis label for a low chart.
        /// </summary>
        public string ShortName { get; private set; }

        /// <summary>
        /// Scaled values of each boat, one per sample.
        /// </summary>
        public List<int[]> Values { get; private set; }

        /// <summary>
        /// Time axis, built by ChartPlotter at each draw.
        /// </summary>
        public ChartXAxis XAxis { get; set; }

        /// <summary>
        /// Value axis, built by ChartPlotter at the first draw.
        /// </summary>
        public ChartYAxis YAxis { get; set; }

        /// <summary>
        /// One boat's line: its colour, whether it is the current boat, and its sampled fixes.
        /// </summary>
        public class PlotData
        {
            /// <summary>True for the current boat (drawn wider).</summary>
            public bool mIsCurrent;

            /// <summary>Colour name of the line.</summary>
            public string mLineColor;

            /// <summary>The fix at each sample time.</summary>
            public List<LogRecord> mRecords;
        }
    }
}
