namespace SelnoRa.Model
{
    /// <summary>
    /// One competitor's entry in a ranking: its track index and the score it is ranked by.
    /// </summary>
    public class PlaceRank
    {
        /// <summary>
        /// Creates the entry of the track at aIndex with score aScore.
        /// </summary>
        public PlaceRank(int aIndex, double aScore)
        {
            Index = aIndex;
            Score = aScore;
        }

        /// <summary>
        /// Index of the track in the TrackDataList.
        /// </summary>
        public int Index { get; private set; }

        /// <summary>
        /// Ranking score (lower is better): remaining distance for elapsed ranking, or corrected
        /// seconds for handicap ranking.
        /// </summary>
        public double Score { get; private set; }
    }
}
