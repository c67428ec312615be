namespace SelnoRa.Model
{
    /// <summary>
    /// Time axis of a chart: maps milliseconds from the chart's first time to pixels of a plot
    /// that may be wider than the chart and scrolled.
    /// </summary>
    public class ChartXAxis
    {
        /// <summary>
        /// Creates the axis named aName for a chart aWidth by aHeight pixels, drawn at height
        /// aYPosition, for times aMinMs to aMaxMs in units of aDivisor milliseconds per label
        /// unit, on a plot aXWidth pixels wide scrolled by aXOffset pixels.
        /// </summary>
        public ChartXAxis(string aName, int aWidth, int aHeight, int aYPosition, int aMinMs, int aMaxMs, int aDivisor, int aXOffset, int aXWidth)
        {
            Name = aName;
            Width = aWidth;
            YPosition = aYPosition;
            mMinMs = aMinMs;
            Range = System.Math.Max(1, aMaxMs - aMinMs);
            Divisor = aDivisor;
            Start = aXOffset;
            DisplayWidth = System.Math.Max(1, aXWidth);
            Factor = 100.0 * Range / DisplayWidth;
            LabelOffset = 2;
        }

        private int mMinMs;

        /// <summary>
        /// Width in pixels of the whole plot.
        /// </summary>
        public double DisplayWidth { get; private set; }

        /// <summary>
        /// Milliseconds per label unit (1000: seconds).
        /// </summary>
        public double Divisor { get; private set; }

        /// <summary>
        /// A hundred times the milliseconds per pixel.
        /// </summary>
        public double Factor { get; private set; }

        /// <summary>
        /// The x pixel of the chart for aTotalMilliseconds after the chart's first time.
        /// </summary>
        public int GetX(int aTotalMilliseconds)
        {
            return (int)((aTotalMilliseconds - mMinMs) * DisplayWidth / Range) - Start;
        }

        /// <summary>
        /// Pixels between the axis and its label.
        /// </summary>
        public int LabelOffset { get; private set; }

        /// <summary>
        /// The axis label.
        /// </summary>
        public string Name { get; private set; }

        /// <summary>
        /// Milliseconds the whole plot spans.
        /// </summary>
        public double Range { get; private set; }

        /// <summary>
        /// Pixels the plot is scrolled by.
        /// </summary>
        public int Start { get; private set; }

        /// <summary>
        /// Width of the chart in pixels.
        /// </summary>
        public int Width { get; private set; }

        /// <summary>
        /// Height in pixels at which the axis is drawn.
        /// </summary>
        public int YPosition { get; private set; }
    }
}
