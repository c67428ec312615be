/*
 * Draws a time-series chart for a horizontally scrollable view. Draw caches a Y axis on the chart
 * the first time, rebuilds the X axis from the chart's time span on every call, then paints the X
 * axis, one polyline per plot, a current-time marker and dotted reference lines, in that order so
 * later items sit on top. aXOffset and aXWidth choose which slice of each value array falls inside
 * the rectangle. DrawYAxis is called separately and draws nothing until Draw has built the Y axis.
 */
namespace SelnoRa.View
{
    using System;
    using System.Drawing;
    using System.Drawing.Drawing2D;

    using SelnoRa.Model;

    static class ChartPlotter
    {

        public static void Draw(Chart aChart, System.Drawing.Graphics aGraphics, System.Drawing.Rectangle aChartRect, System.DateTime aCurrentUtc, Color aForeColor, int aXOffset, int aXWidth)
        {

            aGraphics.SmoothingMode = SmoothingMode.AntiAlias;
            string lLongname = aChart.LongName;

            if (aChartRect.Height < 150)
            {
                lLongname = aChart.ShortName;
            }


            // The Y axis is built only when none is cached, so later calls with another rectangle
            // size keep the first width, height and name.
            if (aChart.YAxis == null)
            {
                aChart.YAxis = new ChartYAxis(lLongname, aChartRect.Width, aChartRect.Height, aChart.MinValue, aChart.MaxValue,  aChart.Divisor);
            }

            TimeSpan lSpan = aChart.MaxTime - aChart.MinTime;
            int lMaxMs = (int) lSpan.TotalMilliseconds;

            // The X axis lies on the pixel row of value zero and spans 0 to the span in
            // milliseconds; the 1000 divisor lets DrawXAxis work in seconds.
            aChart.XAxis = new ChartXAxis("Time", aChartRect.Width, aChartRect.Height, aChart.YAxis.GetY(0), 0, lMaxMs, 1000, aXOffset, aXWidth);

            DrawXAxis(aChart, aGraphics, aForeColor);


            using (Pen lLinePen = new Pen(aForeColor, 0.5f))
            {
                // Lines for plots
                for (int i = 0; i < aChart.PlotDataList.Count; i++)
                {
                    Chart.PlotData lPd = aChart.PlotDataList[i];
                    lLinePen.Color = Color.FromName(lPd.mLineColor);

                    // Values, PlotDataList and each plot's mRecords are read with the same
                    // indices, so they must stay aligned in length and order.
                    int[] lVals = aChart.Values[i];

                    // Maps the pixel scroll offset to an array index in proportion: with 1000
                    // values, aXWidth 2000 and aXOffset 500, lStart is 250, and a 400-pixel
                    // rectangle gives lCount 200.
                    int lStart = aXOffset * lVals.Length / aXWidth;
                    int lCount = (aChartRect.Width * lVals.Length) / aXWidth;
                    // Points past the visible slice are added so the line reaches the right edge:
                    // 550 left over (1000 - 450) adds two, giving 202, one left over adds one,
                    // otherwise the count is clipped to what remains after lStart.
                    int lDiff = lVals.Length - (lStart + lCount);
                    if (lDiff > 1)
                    {
                        lCount += 2;
                    }
                    else if (lDiff == 1)
                    {
                        lCount++;
                    }
                    else
                    {
                        lCount = lVals.Length - lStart;
                    }

                    Point[] lP = new Point[lCount];

                    // Create array of plot points
                    for (int j = 0; j < lCount; j++)
                    {
                        lSpan = lPd.mRecords[lStart + j].utc - aChart.MinTime;
                        int lX = aChart.XAxis.GetX((int)lSpan.TotalMilliseconds);
                        int lY = aChart.YAxis.GetY(lVals[lStart + j]);
                        // Once the second point is known, a first point left of the view is pulled
                        // to x = 0 with Y interpolated on the segment: (-10,100) to (10,50) gives
                        // 100 + (-50 * 10 / 20) = 75; equal X values skip the division.
                        if (j == 1 && lP[0].X < 0)
                        {
                            int lOldX = lP[0].X;
                            int lOldY = lP[0].Y;

                            lP[0].X = 0;
                            if (lX - lOldX != 0)
                            {
                                lP[0].Y = lOldY + ((lY - lOldY) * -lOldX / (lX - lOldX));
                            }
                        }
                        lP[j] = new Point(lX, lY);
                    }

                    if (lCount > 1)
                    {
                        if (lPd.mIsCurrent)
                        {
                            // The current plot is drawn at 2.5 and the width is then left at 1.5,
                            // so plots later in the list and the time marker below use 1.5, not
                            // the starting 0.5.
                            lLinePen.Width = 2.5f;
                            aGraphics.DrawLines(lLinePen, lP);
                            lLinePen.Width = 1.5f;
                        }
                        else
                        {
                            aGraphics.DrawLines(lLinePen, lP);
                        }
                    }
                }


                lLinePen.Color = Color.DarkGray;
                lSpan = aCurrentUtc - aChart.MinTime;
                // The marker runs from the zero line, or from MinValue when values go negative, up
                // to MaxValue.
                int lCurrentX = aChart.XAxis.GetX((int)lSpan.TotalMilliseconds);
                int lCurrentY = aChart.YAxis.GetY(0);

                if (aChart.MinValue < 0)
                {
                    lCurrentY = aChart.YAxis.GetY(aChart.MinValue);
                }

                aGraphics.DrawLine(lLinePen, lCurrentX, lCurrentY, lCurrentX, aChart.YAxis.GetY(aChart.MaxValue));

                int[] lLines = aChart.ReferenceLines;

                if (lLines != null)
                {
                    foreach (int line in lLines)
                    {
                        DrawReferenceLine(aChart, aGraphics, aChartRect, line);
                    }
                }
            } // using lLinePen

        }

        /// <summary>
        /// Dotted horizontal line across the full chart width at a value, colored like the first
        /// plot flagged current, or DimGray when none is; nothing is drawn without a cached Y axis.
        /// </summary>
        private static void DrawReferenceLine(Chart aChart, Graphics aGraphics, Rectangle aChartRect, Int32 aValue)
        {
            if (aChart.YAxis == null)
            {
                return;
            }

            int lY = aChart.YAxis.GetY(aValue);
            Color lPlotColor;

            // Match the reference line to a plot color
            Color lPlotColorCurrent = Color.DimGray;
            foreach (Chart.PlotData p in aChart.PlotDataList)
            {
                if (p.mIsCurrent)
                {
                    lPlotColorCurrent = Color.FromName(p.mLineColor);
                    break;
                }
            }
            lPlotColor = lPlotColorCurrent;

            using (Pen lLinePen = new Pen(lPlotColor, 0.5f))
            {
                lLinePen.DashStyle = DashStyle.Dot;
                aGraphics.DrawLine(lLinePen, 0, lY, aChartRect.Width, lY);
            }
        }


        private static void DrawXAxis(Chart aChart, Graphics aGraphics, Color aForeColor)
        {
            double lTickWidth = 1.0;
            ChartXAxis lAxis = aChart.XAxis;
            using (Pen lLinePen = new Pen(aForeColor, 1.0f))
            {
                // Draw the X axis
                aGraphics.DrawLine(lLinePen, 0, lAxis.YPosition, lAxis.Width, lAxis.YPosition);

                // Ticks fall every 20 pixels of DisplayWidth, rounded up to a multiple of 5
                // seconds: a 600000 ms range is 600 s, and a 1200-pixel display gives 20 * 600 /
                // 1200 = 10 s; 3.2 would become 5, and a zero range gives no ticks.
                double lLabelWidth = lAxis.Range / lAxis.Divisor;   // In seconds

                // Tick marks every 20 pixels
                lTickWidth = (20 * lLabelWidth) / (double)lAxis.DisplayWidth;  // in seconds

                // Narrow to something reasonable
                lTickWidth = (double)5 * Math.Ceiling(lTickWidth / 5);

                // Final tick marks
                for (double tick = lTickWidth; tick < lLabelWidth; tick += lTickWidth)
                {
                    // Converts the tick's seconds to a pixel column through the axis Factor, minus
                    // Start; each tick spans 1 pixel above to 3 below the axis line.
                    int lX = (int)(tick * (100d * lAxis.Divisor) / lAxis.Factor) - lAxis.Start;
                    aGraphics.DrawLine(lLinePen, lX, lAxis.YPosition - 1, lX, lAxis.YPosition + 3);
                }
            } // using lLinePen

            // Draw the X label
            Font lFont = new Font("Microsoft Sans Serif", 8, FontStyle.Regular);
            Point lLocation = new Point(lAxis.Width - 100, lAxis.YPosition + lAxis.LabelOffset);
            string lString = lAxis.Name + " (tick=" + lTickWidth.ToString("F0") + "sec)";
            using (Brush lBrush = new SolidBrush(aForeColor))
            {
                aGraphics.DrawString(lString, lFont, lBrush, lLocation);
            }
            lFont.Dispose();
        }


        /// <summary>
        /// Draws the Y axis line, its rotated name and the max and negative-min value labels, all
        /// shifted down by aYShift.
        /// </summary>
        public static void DrawYAxis(Chart aChart, Graphics aGraphics, int aYShift, Color aForecolor)
        {
            ChartYAxis lAxis = aChart.YAxis;
            if (lAxis == null)
            {
                return;
            }

            // Line for Y axis 
            using (Pen lLinePen = new Pen(aForecolor, 1.0f))
            {
                aGraphics.DrawLine(lLinePen, ChartYAxis.XOffset, aYShift + lAxis.Height - lAxis.YOffset, ChartYAxis.XOffset, 0);
            }

            using (Font lFont = new Font("Microsoft Sans Serif", 8, FontStyle.Regular))
            {
                // Y axis label
                Point lLocation = new Point(20 + lAxis.YOffset - lAxis.Height, lAxis.LabelOffset);
                // After translating by aYShift and rotating -90 degrees, local (x, y) lands at
                // screen (y, aYShift - x), so the name starts 20 pixels above the axis bottom at x
                // = LabelOffset and reads upward; the state is restored so value labels are
                // upright.
                System.Drawing.Drawing2D.GraphicsState lState = aGraphics.Save();

                aGraphics.TranslateTransform(0, aYShift);
                aGraphics.RotateTransform(-90);
                using (Brush lBrush = new SolidBrush(aForecolor))
                {
                    aGraphics.DrawString(lAxis.Name, lFont, lBrush, lLocation);
                    aGraphics.Restore(lState);

                    lLocation = new Point(0, aYShift + lAxis.LabelOffset);
                    int lVal = (int)(lAxis.Max / lAxis.Divisor);
                    aGraphics.DrawString(lVal.ToString(), lFont, lBrush, lLocation);

                    // The minimum is labeled only when negative, 15 pixels above the axis bottom.
                    if (lAxis.Min < 0)
                    {
                        lLocation = new Point(0, aYShift + lAxis.Height - 15);
                        lVal = (int)(lAxis.Min / lAxis.Divisor);
                        aGraphics.DrawString(lVal.ToString(), lFont, lBrush, lLocation);
                    }
                } // using lBrush
            } // using lFont
        }

    } // class ChartPlotter
} // namespace
