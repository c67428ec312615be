using System;

namespace SelnoRa.Model
{
    /// <summary>
    /// The smallest latitude/longitude box holding a set of positions.
    /// </summary>
    public class TrackBounds
    {
        private const double MetersPerDegree = 111320.0;

        /// <summary>
        /// Creates an empty box.
        /// </summary>
        public TrackBounds()
        {
            Initialize();
        }

        /// <summary>
        /// Widens the box to hold the given position.
        /// </summary>
        public void AddLatLon(double aLat, double aLon)
        {
            if (IsEmpty)
            {
                MinLat = MaxLat = aLat;
                MinLon = MaxLon = aLon;
                IsEmpty = false;
                return;
            }
            MinLat = Math.Min(MinLat, aLat);
            MaxLat = Math.Max(MaxLat, aLat);
            MinLon = Math.Min(MinLon, aLon);
            MaxLon = Math.Max(MaxLon, aLon);
        }

        /// <summary>
        /// Widens a non-empty box on every side by aMeters plus aPercent of its height and width.
        /// </summary>
        public void AddMargin(int aMeters, int aPercent)
        {
            if (IsEmpty)
                return;
            double latMargin = aMeters / MetersPerDegree + (MaxLat - MinLat) * aPercent / 100.0;
            double lonMargin = aMeters / (MetersPerDegree * Math.Cos(CenterLat * Math.PI / 180.0))
                + (MaxLon - MinLon) * aPercent / 100.0;
            MinLat -= latMargin;
            MaxLat += latMargin;
            MinLon -= lonMargin;
            MaxLon += lonMargin;
        }

        /// <summary>
        /// Widens the box to hold the shown part (first to last index) of every loaded track; with
        /// no track position, the current landmark (a landmark or a searched place being shown).
        /// </summary>
        public void AddTdList(TrackDataList aTrackDataList)
        {
            for (int i = 0; i < aTrackDataList.Count; i++)
            {
                Track track = aTrackDataList[i].CurrentTrack;
                if (track == null)
                    continue;
                for (int j = track.FirstIndex; j <= track.LastIndex; j++)
                {
                    AddLatLon(track[j].lat, track[j].lon);
                }
            }
            if (IsEmpty && aTrackDataList.CurrentLandMark != null)
            {
                AddLatLon(aTrackDataList.CurrentLandMark.Lat, aTrackDataList.CurrentLandMark.Lon);
            }
        }

        /// <summary>
        /// Latitude of the middle of the box.
        /// </summary>
        public double CenterLat
        {
            get { return (MinLat + MaxLat) / 2.0; }
        }

        /// <summary>
        /// Longitude of the middle of the box.
        /// </summary>
        public double CenterLon
        {
            get { return (MinLon + MaxLon) / 2.0; }
        }

        /// <summary>
        /// Empties the box.
        /// </summary>
        public void Initialize()
        {
            MinLat = MaxLat = MinLon = MaxLon = 0;
            IsEmpty = true;
        }

        /// <summary>
        /// True until a position is added.
        /// </summary>
        public bool IsEmpty { get; private set; }

        /// <summary>
        /// Northern edge in degrees.
        /// </summary>
        public double MaxLat { get; set; }

        /// <summary>
        /// Eastern edge in degrees.
        /// </summary>
        public double MaxLon { get; set; }

        /// <summary>
        /// Southern edge in degrees.
        /// </summary>
        public double MinLat { get; set; }

        /// <summary>
        /// Western edge in degrees.
        /// </summary>
        public double MinLon { get; set; }
    }
}
