using System.Windows.Forms;

namespace SelnoRa.View
{
    /// <summary>
    /// The strip left of the Charts tab's plot area that shows the value axes of its charts.
    /// </summary>
    public partial class ChartAxisPanel : UserControl
    {
        /// <summary>
        /// Creates the strip.
        /// </summary>
        public ChartAxisPanel()
        {
            DoubleBuffered = true;
        }

        /// <summary>
        /// The plot area whose axes are drawn (set by ChartPanel.Initialise).
        /// </summary>
        internal ChartPanel ChartPanel { get; set; }

        /// <summary>
        /// Draws the value axis of each chart beside it.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (ChartPanel == null)
            {
                return;
            }
            int lShift = 0;
            foreach (Chart lChart in new Chart[] { ChartPanel.Chart1, ChartPanel.Chart2 })
            {
                if (lChart != null)
                {
                    ChartPlotter.DrawYAxis(lChart, e.Graphics, lShift, ForeColor);
                    lShift += ChartPanel.ChartHeight;
                }
            }
        }
    }
}
