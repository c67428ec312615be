namespace SelnoRa.Model
{
    /// <summary>
    /// A fixed place kept by the user and drawn on the plot: a mark, a path or an overlay image.
    /// </summary>
    public interface ILandMark
    {
        /// <summary>
        /// The colour name it is drawn in (one of LandMarks.Colors).
        /// </summary>
        string Color { get; }

        /// <summary>
        /// The index of Color in LandMarks.Colors (0 when it is not listed).
        /// </summary>
        int ColorIx { get; }

        /// <summary>
        /// True when there is nothing to draw.
        /// </summary>
        bool IsEmpty { get; }

        /// <summary>
        /// Latitude of the place (the middle of a path or image).
        /// </summary>
        double Lat { get; }

        /// <summary>
        /// Longitude of the place (the middle of a path or image).
        /// </summary>
        double Lon { get; }

        /// <summary>
        /// The name shown on the map and in the lists.
        /// </summary>
        string Name { get; }

        /// <summary>
        /// The cells of its row in the landmark grid: type, name, latitude, longitude, colour.
        /// </summary>
        object[] ToArray();
    }
}
