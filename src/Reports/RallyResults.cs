using System;
using System.Collections.Generic;
using SelnoRa.Framework;
using SelnoRa.Model;

namespace SelnoRa.Reports
{
    /// <summary>
    /// Rally scoring of one event. Each boat is expected at each mark at the time its declared
    /// speed takes it there along the course from its own start. At each gate the track's
    /// crossing is compared with that time: one point a second (none under
    /// Settings.RallyMinScoreSeconds, at most Settings.GateMaxPenalty), a miss gives
    /// Settings.StartMissPenalty at the start gate or Settings.GateMissPenalty elsewhere, and
    /// with Settings.RallyApplyXTDPenalty each meter between the crossing and the course line adds
    /// Settings.RallyXTDPenaltyPerMeter. Judged penalties are added; the lowest score wins.
    /// </summary>
    public class RallyResults
    {
        /// <summary>
        /// Schmidt semi-normalised Gauss coefficients (nT) of the main geomagnetic field to
        /// degree 4 (IGRF, epoch 2020), as g[n][m] and h[n][m].
        /// </summary>
        private static readonly double[][] mG = {
            new double[] { 0 },
            new double[] { -29404.8, -1450.9 },
            new double[] { -2499.6, 2982.0, 1677.0 },
            new double[] { 1363.2, -2381.2, 1236.2, 525.7 },
            new double[] { 903.0, 809.5, 86.3, -309.4, 48.0 } };
        private static readonly double[][] mH = {
            new double[] { 0 },
            new double[] { 0, 4652.5 },
            new double[] { 0, -2991.6, -734.6 },
            new double[] { 0, -82.1, 241.9, -543.4 },
            new double[] { 0, 281.9, -158.4, 199.7, -349.7 } };

        private EventData mEventData;

        /// <summary>
        /// Creates the scoring of an event.
        /// </summary>
        public RallyResults(EventData aEventData)
        {
            mEventData = aEventData;
        }

        /// <summary>
        /// Time a boat at aKmh takes from its start to aMark along the course (turns in
        /// order, a gate where it crosses its leg, the finish after the last turn).
        /// </summary>
        public TimeSpan GetExpectedTime(CourseMark aMark, double aKmh)
        {
            return TimeSpan.FromSeconds(GetCourseDistance(aMark) / (aKmh / 3.6));
        }

        /// <summary>
        /// Meters along the course from the start to the mark.
        /// </summary>
        public double GetCourseDistance(CourseMark aMark)
        {
            CourseMark lLast = mEventData.Start;
            double lTotal = 0;
            if (aMark == lLast && aMark != mEventData.Finish)
                return 0;
            for (int ii = 0; ii < mEventData.Course.Count; ii++)
            {
                CourseMark lMark = mEventData.GetMark(mEventData.Course[ii]);
                if (lMark is GateMark)
                {
                    if (lMark == aMark)
                        return lTotal + GateLegDistance(lLast, NextTurn(ii), (GateMark)lMark);
                }
                else
                {
                    lTotal += TtMath.ComputeDistance(lLast.Lat, lLast.Lon, lMark.Lat, lMark.Lon);
                    lLast = lMark;
                    if (lMark == aMark)
                        return lTotal;
                }
            }
            CourseMark lFinish = mEventData.Finish;
            return lTotal + TtMath.ComputeDistance(lLast.Lat, lLast.Lon, lFinish.Lat, lFinish.Lon);
        }

        /// <summary>
        /// Scores one track. A track that matches no boat of the schedule is scored at its
        /// trackee's speed from the event start; with no speed at all it gets no gate results.
        /// </summary>
        public RallyResult GetResult(TrackData aTrackData)
        {
            RallyResult lResult = new RallyResult(aTrackData);
            string lName = aTrackData.Trackee == null ? null : aTrackData.Trackee.Name;
            lResult.Boat = mEventData.RallySchedule == null ? null : mEventData.RallySchedule.FindBoat(lName);
            double lKmh = 0;
            int lOffset = 0;
            if (lResult.Boat != null && lResult.Boat.SpeedKnots > 0)
            {
                lKmh = TtMath.SpeedKmh(lResult.Boat.SpeedKnots);
                lOffset = lResult.Boat.StartOffset;
                // The stats strip shows the trackee's speed as the expected one.
                aTrackData.Trackee.SpeedKmh = lKmh;
            }
            else if (aTrackData.Trackee != null)
            {
                lKmh = aTrackData.Trackee.SpeedKmh;
            }
            lResult.SpeedKnots = lKmh / 1.852;
            lResult.StartUtc = mEventData.StartLocalTime.AddSeconds(lOffset).ToUniversalTime();
            if (lKmh <= 0)
                return lResult;

            CourseMark lLast = mEventData.Start;
            for (int ii = 0; ii < mEventData.Course.Count; ii++)
            {
                CourseMark lMark = mEventData.GetMark(mEventData.Course[ii]);
                GateMark lGate = lMark as GateMark;
                if (lGate == null)
                {
                    lLast = lMark;
                    continue;
                }
                CourseMark lNext = NextTurn(ii);
                RallyGateResult lGateResult = new RallyGateResult();
                lGateResult.Gate = lGate;
                lGateResult.ExpectedUtc = lResult.StartUtc + GetExpectedTime(lGate, lKmh);
                lGateResult.ActualUtc = DateTime.MinValue;
                bool lStartGate = lLast == mEventData.Start && GateLegDistance(lLast, lNext, lGate) < 1;
                ScoreGate(lGateResult, aTrackData.Records, CourseLineAt(lGate, lLast, lNext), lStartGate);
                lResult.GateResults.Add(lGateResult);
            }
            return lResult;
        }

        /// <summary>
        /// Results of every track of the list, best (lowest) score first.
        /// </summary>
        public List<RallyResult> GetResults(TrackDataList aTrackDataList)
        {
            List<RallyResult> lResults = new List<RallyResult>();
            for (int ii = 0; ii < aTrackDataList.Count; ii++)
            {
                lResults.Add(GetResult(aTrackDataList[ii]));
            }
            lResults.Sort((a, b) => a.Score.CompareTo(b.Score));
            LastResults = lResults;
            return lResults;
        }

        /// <summary>
        /// The results last computed by GetResults (those the results tab shows and prints).
        /// </summary>
        public List<RallyResult> LastResults { get; private set; }

        /// <summary>
        /// Magnetic declination (degrees, east positive) at the rally start, from the dipole to
        /// octupole terms of the main geomagnetic field. 0 when the event has no start.
        /// </summary>
        public double MagneticDeclination
        {
            get
            {
                CourseMark lStart = mEventData.Start;
                if (lStart == null)
                    return 0;
                double lTheta = (90.0 - lStart.Lat) * Math.PI / 180.0;
                double lPhi = lStart.Lon * Math.PI / 180.0;
                double lSin = Math.Sin(lTheta), lCos = Math.Cos(lTheta);
                int lN = mG.Length;
                double[,] lP = new double[lN, lN], lDp = new double[lN, lN];
                double[,] lS = new double[lN, lN];
                lP[0, 0] = 1;
                lS[0, 0] = 1;
                double lX = 0, lY = 0;
                for (int n = 1; n < lN; n++)
                {
                    lS[n, 0] = lS[n - 1, 0] * (2 * n - 1) / n;
                    for (int m = 0; m <= n; m++)
                    {
                        // Gauss-normalised Legendre functions and their theta derivatives.
                        if (m == n)
                        {
                            lP[n, m] = lSin * lP[n - 1, m - 1];
                            lDp[n, m] = lSin * lDp[n - 1, m - 1] + lCos * lP[n - 1, m - 1];
                        }
                        else
                        {
                            double lK = n == 1 ? 0 : ((n - 1) * (n - 1) - m * m) / (double)((2 * n - 1) * (2 * n - 3));
                            double lP2 = n >= 2 ? lP[n - 2, m] : 0, lDp2 = n >= 2 ? lDp[n - 2, m] : 0;
                            lP[n, m] = lCos * lP[n - 1, m] - lK * lP2;
                            lDp[n, m] = lCos * lDp[n - 1, m] - lSin * lP[n - 1, m] - lK * lDp2;
                        }
                        if (m > 0)
                            lS[n, m] = lS[n, m - 1] * Math.Sqrt((n - m + 1) * (m == 1 ? 2.0 : 1.0) / (n + m));
                        double lG = lS[n, m] * mG[n][m], lH = lS[n, m] * mH[n][m];
                        double lCosM = Math.Cos(m * lPhi), lSinM = Math.Sin(m * lPhi);
                        lX += (lG * lCosM + lH * lSinM) * lDp[n, m];
                        lY += m * (lG * lSinM - lH * lCosM) * lP[n, m] / lSin;
                    }
                }
                return Math.Atan2(lY, lX) * 180.0 / Math.PI;
            }
        }

        /// <summary>
        /// A rally report: "Rally Schedule" (starts and expected times at each mark), "Rally
        /// Course" (legs, true and magnetic bearings, gates and rules) or "Rally Results" (the
        /// results last computed, best first).
        /// </summary>
        public ReportWriter CreateReporter(string aReport)
        {
            List<CourseMark> lMarks = mEventData.Course.ConvertAll(n => mEventData.GetMark(n));
            lMarks.Add(mEventData.Finish);
            Func<CourseMark, string> lName = m => m == lMarks[lMarks.Count - 1] ? "Finish" : m.Name;
            string lTitle = mEventData.FullNameContext + " " + aReport;
            ReportWriter lWriter;
            if (aReport == "Rally Schedule")
            {
                RallySchedule lSchedule = mEventData.RallySchedule;
                lWriter = new ReportWriter(lTitle, Join(new[] { "Start", "Boat", "Skipper", "GPS Name", "Speed (kn)", "Length (m)" }, lMarks, lName));
                for (int ii = 0; ii < lSchedule.Count; ii++)
                {
                    RallySchedule.BoatData lBoat = lSchedule[ii];
                    DateTime lStart = mEventData.StartLocalTime.AddSeconds(lBoat.StartOffset);
                    lWriter.AddRow(Join(new[] { lStart.ToString("HH:mm:ss"), lBoat.BoatName ?? "", lBoat.SkipperName ?? "",
                        (lSchedule.GpsNameIsBoatName ? lBoat.BoatName : lBoat.GpsBoatName) ?? "", lBoat.SpeedKnots.ToString("F1"), lBoat.LengthMeter.ToString("F1") }, lMarks,
                        m => lBoat.SpeedKnots > 0 ? (lStart.AddSeconds(0.5) + GetExpectedTime(m, TtMath.SpeedKmh(lBoat.SpeedKnots))).ToString("HH:mm:ss") : ""));
                }
            }
            else if (aReport == "Rally Course")
            {
                double lDeclination = MagneticDeclination;
                lWriter = new ReportWriter(lTitle + " (declination " + lDeclination.ToString("F1") + " deg)", new[] { "Mark", "Latitude", "Longitude",
                    "Leg (" + Settings.RallyLengthUnitsName + ")", "Bearing (true)", "Bearing (mag)", "Total (" + Settings.RallyLengthUnitsName + ")", "Rules" });
                CourseMark lLast = mEventData.Start;
                double lLastTotal = 0;
                lWriter.AddRow("Start", TtMath.FormatLatitude(lLast.Lat), TtMath.FormatLongitude(lLast.Lon), "", "", "", "", Rules(lLast));
                foreach (CourseMark lMark in lMarks)
                {
                    double lTotal = GetCourseDistance(lMark);
                    GateMark lGate = lMark as GateMark;
                    if (lGate != null)
                    {
                        lWriter.AddRow("Gate " + lGate.Name, TtMath.FormatLatitude(lGate.GateA.Lat), TtMath.FormatLongitude(lGate.GateA.Lon),
                            Length(lTotal - lLastTotal), "", "", Length(lTotal), Rules(lMark));
                        continue;
                    }
                    double lBearing = TtMath.ComputeAngle(lLast.Lat, lLast.Lon, lMark.Lat, lMark.Lon);
                    lWriter.AddRow(lName(lMark), TtMath.FormatLatitude(lMark.Lat), TtMath.FormatLongitude(lMark.Lon),
                        Length(TtMath.ComputeDistance(lLast.Lat, lLast.Lon, lMark.Lat, lMark.Lon)), lBearing.ToString("F1"),
                        TtMath.AddAngles(lBearing, -lDeclination).ToString("F1"), Length(lTotal), Rules(lMark));
                    lLast = lMark;
                    lLastTotal = lTotal;
                }
            }
            else
            {
                List<RallyResult> lResults = LastResults ?? new List<RallyResult>();
                List<CourseMark> lGates = lMarks.FindAll(m => m is GateMark);
                lWriter = new ReportWriter(lTitle, Join(new[] { "Place", "Boat", "Speed (kn)" }, lGates, lName, new[] { "XTD", "Penalties", "Score" }));
                for (int ii = 0; ii < lResults.Count; ii++)
                {
                    RallyResult lResult = lResults[ii];
                    lWriter.AddRow(Join(new[] { (ii + 1).ToString(), lResult.Boat != null ? lResult.Boat.BoatName : lResult.TrackData.Trackee.Name, lResult.SpeedKnots.ToString("F1") },
                        lGates, m => GateCell(lResult, m), new[] { lResult.XtdScore.ToString(), lResult.JudgedPenalty.ToString(), lResult.Score.ToString() }));
                }
            }
            return lWriter;
        }

        private static string GateCell(RallyResult aResult, CourseMark aGate)
        {
            foreach (RallyGateResult lGate in aResult.GateResults)
            {
                if (lGate.Gate == aGate)
                    return lGate.IsMissed ? "missed " + lGate.Score : lGate.Score.ToString();
            }
            return "";
        }

        private static string[] Join(string[] aFirst, List<CourseMark> aMarks, Func<CourseMark, string> aCell, string[] aLast = null)
        {
            List<string> lCells = new List<string>(aFirst);
            lCells.AddRange(aMarks.ConvertAll(m => aCell(m)));
            if (aLast != null)
                lCells.AddRange(aLast);
            return lCells.ToArray();
        }

        private static string Length(double aMeter)
        {
            return Settings.LengthRallyUnitsFromMeter(aMeter).ToString("F" + Settings.RallyLegNmDecPlaces);
        }

        private static string Rules(CourseMark aMark)
        {
            List<string> lDescs = new List<string>();
            foreach (RallyRule lRule in aMark.RallyRules)
            {
                lDescs.Add(lRule.Desc);
            }
            return string.Join(", ", lDescs);
        }

        // Scores a gate from the track: the crossing nearest the expected time counts.
        // aCourseU is where the course line crosses the gate, from A (0) to B (1).
        private void ScoreGate(RallyGateResult aGateResult, List<LogRecord> aRecords, double aCourseU, bool aStartGate)
        {
            GateMark lGate = aGateResult.Gate;
            double lGateLength = TtMath.ComputeDistance(lGate.GateA.Lat, lGate.GateA.Lon, lGate.GateB.Lat, lGate.GateB.Lon);
            double lBestSeconds = double.MaxValue, lBestU = 0;
            for (int ii = 1; ii < aRecords.Count; ii++)
            {
                double lT, lU;
                if (Crossing(lGate, aRecords[ii - 1], aRecords[ii], out lT, out lU))
                {
                    DateTime lUtc = aRecords[ii - 1].utc + TimeSpan.FromTicks((long)((aRecords[ii].utc - aRecords[ii - 1].utc).Ticks * lT));
                    double lSeconds = (lUtc - aGateResult.ExpectedUtc).TotalSeconds;
                    if (Math.Abs(lSeconds) < Math.Abs(lBestSeconds))
                    {
                        lBestSeconds = lSeconds;
                        lBestU = lU;
                        aGateResult.ActualUtc = lUtc;
                    }
                }
            }

            RallyRule[] lRules = lGate.RallyRules;
            if (RallyRule.Has(lRules, RallyRule.RuleType.NotScored))
            {
                aGateResult.Score = 0;
                return;
            }
            if (aGateResult.IsMissed)
            {
                aGateResult.Score = aStartGate ? Settings.StartMissPenalty : Settings.GateMissPenalty;
                return;
            }
            int lPoints = 0;
            double lError = Math.Abs(lBestSeconds);
            if (!RallyRule.Has(lRules, RallyRule.RuleType.TimeNotScored) && lError >= Settings.RallyMinScoreSeconds)
            {
                lPoints = (int)Math.Round(lError);
                if (Settings.GateMaxPenalty > 0)
                    lPoints = Math.Min(lPoints, Settings.GateMaxPenalty);
            }
            aGateResult.XtdMeter = Math.Abs(lBestU - aCourseU) * lGateLength;
            if (Settings.RallyApplyXTDPenalty && !RallyRule.Has(lRules, RallyRule.RuleType.NoXtd))
            {
                aGateResult.XtdScore = (int)Math.Round(aGateResult.XtdMeter * Settings.RallyXTDPenaltyPerMeter);
            }
            aGateResult.Score = lPoints + aGateResult.XtdScore;
        }

        /// <summary>
        /// True when the track segment from aFrom to aTo crosses the gate line A-B. aT is the
        /// fraction of the segment at the crossing, aU the fraction of the gate from A.
        /// </summary>
        public static bool Crossing(GateMark aGate, LogRecord aFrom, LogRecord aTo, out double aT, out double aU)
        {
            double lAx, lAy, lBx, lBy, lPx, lPy, lQx, lQy;
            Local(aGate, aGate.GateA.Lat, aGate.GateA.Lon, out lAx, out lAy);
            Local(aGate, aGate.GateB.Lat, aGate.GateB.Lon, out lBx, out lBy);
            Local(aGate, aFrom.lat, aFrom.lon, out lPx, out lPy);
            Local(aGate, aTo.lat, aTo.lon, out lQx, out lQy);
            return Intersect(lPx, lPy, lQx, lQy, lAx, lAy, lBx, lBy, out aT, out aU) && aT >= 0 && aT <= 1 && aU >= 0 && aU <= 1;
        }

        // Where the course line from aPrev to aNext crosses the gate, as a fraction from A
        // (clamped to the gate; the middle when the course runs along the gate).
        private static double CourseLineAt(GateMark aGate, CourseMark aPrev, CourseMark aNext)
        {
            double lAx, lAy, lBx, lBy, lPx, lPy, lQx, lQy, lT, lU;
            Local(aGate, aGate.GateA.Lat, aGate.GateA.Lon, out lAx, out lAy);
            Local(aGate, aGate.GateB.Lat, aGate.GateB.Lon, out lBx, out lBy);
            Local(aGate, aPrev.Lat, aPrev.Lon, out lPx, out lPy);
            Local(aGate, aNext.Lat, aNext.Lon, out lQx, out lQy);
            if (!Intersect(lPx, lPy, lQx, lQy, lAx, lAy, lBx, lBy, out lT, out lU))
                return 0.5;
            return Math.Max(0, Math.Min(1, lU));
        }

        // Intersection of the lines P-Q and A-B: P + t(Q-P) = A + u(B-A). False when parallel.
        private static bool Intersect(double aPx, double aPy, double aQx, double aQy, double aAx, double aAy, double aBx, double aBy, out double aT, out double aU)
        {
            double lRx = aQx - aPx, lRy = aQy - aPy, lSx = aBx - aAx, lSy = aBy - aAy;
            double lDen = lRx * lSy - lRy * lSx;
            aT = aU = 0;
            if (Math.Abs(lDen) < 1e-9)
                return false;
            double lWx = aAx - aPx, lWy = aAy - aPy;
            aT = (lWx * lSy - lWy * lSx) / lDen;
            aU = (lWx * lRy - lWy * lRx) / lDen;
            return true;
        }

        // Meters east and north of the gate centre.
        private static void Local(CourseMark aOrigin, double aLat, double aLon, out double aX, out double aY)
        {
            const double lMeterPerDegree = 6371000.0 * Math.PI / 180.0;
            aX = (aLon - aOrigin.Lon) * lMeterPerDegree * Math.Cos(aOrigin.Lat * Math.PI / 180.0);
            aY = (aLat - aOrigin.Lat) * lMeterPerDegree;
        }

        // Distance from the leg start to where the gate crosses the leg.
        private static double GateLegDistance(CourseMark aPrev, CourseMark aNext, GateMark aGate)
        {
            return TtMath.ComputeBisection(aPrev.Lat, aPrev.Lon, aNext.Lat, aNext.Lon,
                aGate.GateA.Lat, aGate.GateA.Lon, aGate.GateB.Lat, aGate.GateB.Lon);
        }

        // The first turn after course index aIndex, or the finish.
        private CourseMark NextTurn(int aIndex)
        {
            for (int ii = aIndex + 1; ii < mEventData.Course.Count; ii++)
            {
                CourseMark lMark = mEventData.GetMark(mEventData.Course[ii]);
                if (!(lMark is GateMark))
                    return lMark;
            }
            return mEventData.Finish;
        }
    }
}
