using System;
using System.Collections.Generic;
using SelnoRa.Framework;

namespace SelnoRa.Model
{
    /// <summary>
    /// Race ranking of the competitors of a TrackDataList at the replay time, by elapsed course
    /// progress and, where handicaps are set, by corrected score.
    /// </summary>
    public class Placings
    {
        private TrackDataList mTrackDataList;
        private List<PlaceRank> mRankings = new List<PlaceRank>();
        private List<PlaceRank> mCorrectedRankings = new List<PlaceRank>();

        /// <summary>
        /// Creates the placings of a track list; they stay empty until Update is called.
        /// </summary>
        public Placings(TrackDataList aTrackDataList)
        {
            mTrackDataList = aTrackDataList;
        }

        /// <summary>
        /// Competitors ranked by handicap-corrected score, best first.
        /// </summary>
        public List<PlaceRank> CorrectedRankings
        {
            get { return mCorrectedRankings; }
        }

        /// <summary>
        /// Number of ranked competitors.
        /// </summary>
        public int Count
        {
            get { return mRankings.Count; }
        }

        /// <summary>
        /// Distance in metres that the track at aIndex is behind the leader along the course.
        /// </summary>
        public double DistanceToFirst(int aIndex)
        {
            if (mRankings.Count == 0)
            {
                return 0;
            }
            Track lLeader = mTrackDataList[mRankings[0].Index].CurrentTrack;
            Track lTrack = mTrackDataList[aIndex].CurrentTrack;
            return lTrack.CurrentRecord.DistanceToFinish - lLeader.CurrentRecord.DistanceToFinish;
        }

        /// <summary>
        /// True when at least one ranked competitor has a handicap.
        /// </summary>
        public bool HasHandicaps { get; private set; }

        /// <summary>
        /// Competitors ranked by course progress, leader first.
        /// </summary>
        public IList<PlaceRank> Rankings
        {
            get { return mRankings; }
        }

        /// <summary>
        /// Ranks the competitors at their current fixes. Boats that finished come first, in order
        /// of finish; the others follow by distance left to the finish. The score is the elapsed
        /// time in seconds at the finish, or the time the boat would take at its average speed
        /// made good along the course so far (0 before it has made any); the corrected score is
        /// the score times the trackee's time correction factor.
        /// </summary>
        internal void Update()
        {
            Clear();
            EventData lEventData = mTrackDataList.EventData;
            List<LatLon> lTargets = mTrackDataList.CourseTargets();
            if (lEventData == null || lTargets.Count == 0)
            {
                return;
            }
            List<double> lOrder = new List<double>();
            for (int i = 0; i < mTrackDataList.Count; i++)
            {
                TrackData lTrackData = mTrackDataList[i];
                Track lTrack = lTrackData.CurrentTrack;
                if (lTrack == null || !lTrackData.Trackee.IsCompetitor)
                {
                    continue;
                }
                DateTime lStart = mTrackDataList.StartUtc(lTrackData);
                double lScore = 0;
                double lOrderKey;
                bool lFinished = lTrack.Legs.Count == lTargets.Count + 1 && lTrack.CurrentIndex >= lTrack.LastLeg;
                if (lFinished)
                {
                    lScore = (lTrack[lTrack.LastLeg].utc - lStart).TotalSeconds;
                    lOrderKey = lScore - 1e9;
                }
                else
                {
                    double lElapsed = (lTrack.CurrentRecord.utc - lStart).TotalSeconds;
                    double lRemaining = lTrack.CurrentRecord.DistanceToFinish;
                    if (lTrack.Legs.Count > 0 && lTrack.CurrentIndex > lTrack.Legs[0])
                    {
                        double lLength = lTrack[lTrack.Legs[0]].DistanceToFinish;
                        if (lLength > lRemaining && lElapsed > 0)
                        {
                            lScore = lElapsed * lLength / (lLength - lRemaining);
                        }
                    }
                    lOrderKey = lRemaining;
                }
                int lAt = 0;
                while (lAt < lOrder.Count && lOrder[lAt] <= lOrderKey)
                {
                    lAt++;
                }
                lOrder.Insert(lAt, lOrderKey);
                mRankings.Insert(lAt, new PlaceRank(i, lScore));
                double lTcc = lTrackData.Trackee.GetTcc(lEventData.HandicapCourseType);
                if (lTcc != 1.0)
                {
                    HasHandicaps = true;
                }
                mCorrectedRankings.Add(new PlaceRank(i, lScore * lTcc));
            }
            mCorrectedRankings.Sort(delegate(PlaceRank aLeft, PlaceRank aRight)
            {
                // A boat with no score yet (0) goes after those with one.
                if ((aLeft.Score == 0) != (aRight.Score == 0))
                {
                    return aLeft.Score == 0 ? 1 : -1;
                }
                return aLeft.Score.CompareTo(aRight.Score);
            });
        }

        /// <summary>
        /// Forgets the rankings.
        /// </summary>
        internal void Clear()
        {
            mRankings.Clear();
            mCorrectedRankings.Clear();
            HasHandicaps = false;
        }
    }
}
