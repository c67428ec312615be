namespace SelnoRa.Model
{
    /// <summary>
    /// Value axis of a chart: maps the chart's scaled whole values (value times Divisor) to
    /// pixels, leaving room under the plot for the time axis label.
    /// </summary>
    public class ChartYAxis
    {
        /// <summary>
        /// Margin in pixels above the highest value.
        /// </summary>
        private const int TopMargin = 4;

        /// <summary>
        /// Creates the axis named aLongName for a chart aWidth by aHeight pixels showing aMinValue to
        /// aMaxValue, which are values times aDivisor.
        /// </summary>
        public ChartYAxis(string aLongName, int aWidth, int aHeight, int aMinValue, int aMaxValue, int aDivisor)
        {
            Name = aLongName;
            Height = aHeight;
            Min = aMinValue;
            Max = aMaxValue > aMinValue ? aMaxValue : aMinValue + 1;
            Divisor = aDivisor;
            YOffset = 16;
            LabelOffset = 2;
        }

        /// <summary>
        /// Scale of the values (a value of 1 is stored as Divisor).
        /// </summary>
        public int Divisor { get; private set; }

        /// <summary>
        /// The y pixel of scaled value aValue.
        /// </summary>
        public int GetY(int aValue)
        {
            int lSpan = Height - YOffset - TopMargin;
            return TopMargin + (int)((long)(Max - aValue) * lSpan / (Max - Min));
        }

        /// <summary>
        /// Height of the chart in pixels.
        /// </summary>
        public int Height { get; private set; }

        /// <summary>
        /// Pixels between the axis panel's edge and the labels.
        /// </summary>
        public int LabelOffset { get; private set; }

        /// <summary>
        /// Highest scaled value.
        /// </summary>
        public int Max { get; private set; }

        /// <summary>
        /// Lowest scaled value.
        /// </summary>
        public int Min { get; private set; }

        /// <summary>
        /// The axis label.
        /// </summary>
        public string Name { get; private set; }

        /// <summary>
        /// X pixel of the axis line in the axis panel.
        /// </summary>
        public static float XOffset
        {
            get { return 23; }
        }

        /// <summary>
        /// Pixels under the lowest value left for the time axis label.
        /// </summary>
        public int YOffset { get; private set; }
    }
}
