using System;
using System.Drawing;
using System.Windows.Forms;
using SelnoRa.Model;
using SelnoRa.Model.Chart;

namespace SelnoRa.View
{
    /// <summary>
    /// The Charts tab's plot area: chart 1 above chart 2 (a chart of type Empty is left out and
    /// the other takes the whole height), each a time series per active boat with a cursor at the
    /// replay time. In stretch mode the whole time span fits the width; otherwise the plot is
    /// wider and scrolls, following the cursor during replay. The value axes are drawn by the
    /// ChartAxisPanel beside it.
    /// </summary>
    public partial class ChartPanel : UserControl
    {
        /// <summary>
        /// Seconds of replay per pixel when not stretched.
        /// </summary>
        private const int SecondsPerPixel = 2;

        private TrackDataList mTrackDataList;
        private ChartAxisPanel mAxisPanel;
        private ChartType mChart1Type = ChartType.Empty;
        private ChartType mChart2Type = ChartType.Leader;
        private bool mStretchMode;
        private Chart mChart1;
        private Chart mChart2;

        /// <summary>
        /// Creates the panel; it draws nothing until Initialise.
        /// </summary>
        public ChartPanel()
        {
            DoubleBuffered = true;
            AutoScroll = true;
        }

        /// <summary>
        /// Follows aTrackDataList and draws the value axes on aChartYAxisPanel.
        /// </summary>
        public void Initialise(TrackDataList aTrackDataList, ChartAxisPanel aChartYAxisPanel)
        {
            mTrackDataList = aTrackDataList;
            mAxisPanel = aChartYAxisPanel;
            mAxisPanel.ChartPanel = this;
            mTrackDataList.CurrentTrackDataChangedEvent += new TrackDataList.TrackDataChanged(Populate);
            mTrackDataList.ActiveTrackDataChangedEvent += new TrackDataList.TrackDataChanged(Populate);
            mTrackDataList.TrackNavigationEvent += new TrackData.TrackNavigation(HandleTrackNavigation);
        }

        /// <summary>
        /// Type of the upper chart.
        /// </summary>
        public ChartType PlotChart1Type
        {
            get { return mChart1Type; }
            set
            {
                mChart1Type = value;
                Populate();
            }
        }

        /// <summary>
        /// Type of the lower chart.
        /// </summary>
        public ChartType PlotChart2Type
        {
            get { return mChart2Type; }
            set
            {
                mChart2Type = value;
                Populate();
            }
        }

        /// <summary>
        /// When set the whole time span fits the width; otherwise the plot scrolls.
        /// </summary>
        public bool StretchMode
        {
            get { return mStretchMode; }
            set
            {
                mStretchMode = value;
                Populate();
            }
        }

        /// <summary>
        /// The upper chart, or null when none is drawn.
        /// </summary>
        internal Chart Chart1
        {
            get { return mChart1; }
        }

        /// <summary>
        /// The lower chart, or null when none is drawn.
        /// </summary>
        internal Chart Chart2
        {
            get { return mChart2; }
        }

        /// <summary>
        /// Height in pixels of each chart drawn.
        /// </summary>
        internal int ChartHeight
        {
            get { return mChart1 != null && mChart2 != null ? ClientSize.Height / 2 : ClientSize.Height; }
        }

        /// <summary>
        /// Rebuilds the charts from the tracks and redraws.
        /// </summary>
        public void Populate()
        {
            if (mTrackDataList == null)
            {
                return;
            }
            mChart1 = Shown(mChart1Type) ? new Chart(mTrackDataList, mChart1Type) : null;
            mChart2 = Shown(mChart2Type) ? new Chart(mTrackDataList, mChart2Type) : null;
            Chart lChart = mChart1 ?? mChart2;
            int lWidth = lChart == null || mStretchMode ? 0 : (int)((lChart.MaxTime - lChart.MinTime).TotalSeconds / SecondsPerPixel);
            AutoScrollMinSize = new Size(lWidth, 0);
            Redraw();
        }

        /// <summary>
        /// Sets the background and line colours of the charts and their axes.
        /// </summary>
        public void SetColors(Color aBackColor, Color aForeColor)
        {
            BackColor = aBackColor;
            ForeColor = aForeColor;
            if (mAxisPanel != null)
            {
                mAxisPanel.BackColor = aBackColor;
                mAxisPanel.ForeColor = aForeColor;
            }
            Redraw();
        }

        /// <summary>
        /// True when a chart of aType can be drawn: not Empty, and the distance charts need a
        /// race with a course.
        /// </summary>
        private bool Shown(ChartType aType)
        {
            return mTrackDataList.Count > 0 && (aType == ChartType.Speed
                || ((aType == ChartType.Current || aType == ChartType.Leader) && mTrackDataList.IsRaceEvent));
        }

        /// <summary>
        /// Drops the axes (they depend on the size) and redraws the charts and axes.
        /// </summary>
        private void Redraw()
        {
            foreach (Chart lChart in new Chart[] { mChart1, mChart2 })
            {
                if (lChart != null)
                {
                    lChart.YAxis = null;
                }
            }
            Invalidate();
            if (mAxisPanel != null)
            {
                mAxisPanel.Invalidate();
            }
        }

        /// <summary>
        /// Redraws for the new size.
        /// </summary>
        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            Redraw();
        }

        /// <summary>
        /// Redraws the axes when scrolled.
        /// </summary>
        protected override void OnScroll(ScrollEventArgs se)
        {
            base.OnScroll(se);
            Invalidate();
        }

        /// <summary>
        /// Draws the charts, one under the other.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Track lTrack = mTrackDataList == null ? null : mTrackDataList.CurrentTrack;
            if (lTrack == null)
            {
                return;
            }
            DateTime lNow = lTrack[lTrack.CurrentIndex].utc + lTrack.CurrentInterval;
            int lHeight = ChartHeight;
            int lWidth = ClientSize.Width;
            int lFullWidth = Math.Max(lWidth, AutoScrollMinSize.Width);
            int lTop = 0;
            foreach (Chart lChart in new Chart[] { mChart1, mChart2 })
            {
                if (lChart == null)
                {
                    continue;
                }
                e.Graphics.TranslateTransform(0, lTop);
                ChartPlotter.Draw(lChart, e.Graphics, new Rectangle(0, 0, lWidth, lHeight), lNow, ForeColor, -AutoScrollPosition.X, lFullWidth);
                e.Graphics.ResetTransform();
                lTop += lHeight;
            }
            // The value axes exist once the charts are drawn.
            mAxisPanel.Invalidate();
        }

        private void HandleTrackNavigation(TrackData aTrackData, int aOldIndex, int aOldLeg, int aOldTack, int aNewLeg, int aNewTack)
        {
            Chart lChart = mChart1 ?? mChart2;
            Track lTrack = mTrackDataList.CurrentTrack;
            if (lChart != null && lTrack != null && lChart.XAxis != null && !mStretchMode)
            {
                // The plot scrolls to keep the cursor in view.
                int lX = lChart.XAxis.GetX((int)(lTrack[lTrack.CurrentIndex].utc + lTrack.CurrentInterval - lChart.MinTime).TotalMilliseconds);
                if (lX < 0 || lX > ClientSize.Width)
                {
                    AutoScrollPosition = new Point(Math.Max(0, lX - AutoScrollPosition.X - ClientSize.Width / 4), 0);
                }
            }
            Invalidate();
        }
    }
}
