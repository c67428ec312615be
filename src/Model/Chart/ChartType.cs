namespace SelnoRa.Model.Chart
{
    /// <summary>
    /// What a chart of the Charts tab plots against time, for each active boat.
    /// </summary>
    public enum ChartType
    {
        /// <summary>Distance along the course behind (positive) or ahead of the current boat.</summary>
        Current,
        /// <summary>Speed over ground.</summary>
        Speed,
        /// <summary>No chart.</summary>
        Empty,
        /// <summary>Distance along the course behind the leader.</summary>
        Leader,
    }
}
