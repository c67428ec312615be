/*
 * Draws a horizontal time axis with a run of consecutive segments, given as a start time plus a
 * list of durations, and lets the user drag the segment boundaries with the mouse. Times map to
 * pixels through a view window (ViewStart, ViewSpan) inside fixed side margins, via GetX and its
 * inverse GetTS. The property setters and SetSegmentStart shrink segments no further than
 * MinSpacing when boundaries move, widen the view to keep the run visible, and report changes
 * through NotifyChanged, which repaints and raises TimeSplitterChangedEvent. Mouse moves pick the
 * handle under the pointer. A left-button press starts a drag and a timer that scrolls while the
 * pointer sits in a margin; release stops the timer and may zoom the view to the segments.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

namespace SelnoRa.View
{
    public class TimeSplitter : UserControl
    {
        /// <summary>
        /// Pixels reserved at the left and right edges; the time axis spans the width between them,
        /// and a pointer held in either margin during a drag drives the auto-scroll in OnTimerTick.
        /// </summary>
        private readonly int mXMargin = 20;
        /// <summary>
        /// Radius in pixels of the boundary handles; also the hit-test tolerance in OnMouseMove,
        /// both horizontally and vertically.
        /// </summary>
        private readonly int mBallRadius = 8;

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // TimeSplister
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.BackColor = System.Drawing.Color.Transparent;
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "TimeSplistter";
            this.Size = new System.Drawing.Size(334, 40);
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// Only the date part is kept (the RefDate setter also truncates); StartDate adds the
        /// time-of-day offsets to it.
        /// </summary>
        private DateTime mRefDate = DateTime.Now.Date;
        /// <summary>
        /// Durations of consecutive segments; boundary k lies at mSegStart plus the sum of the
        /// first k durations, so boundary 0 is the start and boundary Count the end.
        /// </summary>
        private List<TimeSpan> mSegments = new List<TimeSpan>();
        private bool mBindFirstSegment;
        /// <summary>
        /// Vertical centre of the handles; it is assigned only in OnPaint, so mouse hit-testing
        /// uses the layout from the last paint.
        /// </summary>
        private int mBallY;
        private TimeSpan mMinSpacing;
        private TimeSpan mDefaultSpacing;
        private TimeSpan mDataStart;
        private TimeSpan mDataSpan;
        /// <summary>
        /// Time of boundary 0; changing it alone shifts every boundary by the same amount because
        /// the durations stay the same.
        /// </summary>
        private TimeSpan mSegStart;

        /// <summary>
        /// mViewStart maps to the left edge of the inner area and mViewStart + mViewSpan to the
        /// right edge, see GetX and GetTS.
        /// </summary>
        private TimeSpan mViewStart;
        private TimeSpan mViewSpan;
        private bool mMouseEnter;
        /// <summary>
        /// Pointer x during a drag, read by OnTimerTick; null until the first move after the button
        /// goes down, so the timer does nothing before the pointer moves.
        /// </summary>
        private int? mMouseX = null;
        /// <summary>
        /// Index of the boundary under the pointer, in the numbering of GetSegmentStart (0 = start,
        /// SegmentCount = end), or -1 for none; during a drag it is the boundary being moved.
        /// </summary>
        private int mHoverBall = -1;
        private bool mLeftMouseDown;
        /// <summary>
        /// Ticks every 300 ms while the left button is held on a handle, to scroll the dragged
        /// boundary when the pointer sits in a margin.
        /// </summary>
        private Timer mTimer = new Timer();

        /// <summary>
        /// Set by SetSegmentStart while it makes several property changes, so NotifyChanged raises
        /// the event once at the end instead of for each step.
        /// </summary>
        private bool mSuppressNotification;
        private event EventHandler mTimeSplitterChanged;
        /// <summary>
        /// Public add/remove accessors forward to the private event, which only NotifyChanged
        /// raises.
        /// </summary>
        public event EventHandler TimeSplitterChangedEvent
        {
            add { mTimeSplitterChanged += value; }
            remove { mTimeSplitterChanged -= value; }
        }

        /// <summary>
        /// Order matters: MinSpacing is set before SegmentCount because SegmentCount divides by it,
        /// and ViewStart/ViewSpan before it because with no segments yet SegmentCount splits
        /// ViewSpan. Traced: a 60-minute span at 5 minutes allows up to 12 segments, so the result
        /// is 3 segments of 20 minutes from 12:00.
        /// </summary>
        public TimeSplitter()
        {
            this.InitializeComponent();
            // Default mode: only the start and end handles react to the mouse, and inner
            // boundaries are drawn as outlines.
            InnerSegmentsFixed = true;
            MinSpacing = TimeSpan.FromMinutes(5);
            DefaultSpacing = TimeSpan.FromMinutes(10);
            HasData = false;
            DataColor = Color.White;
            SegmentColor = Color.IndianRed;
            // Assigned to the field directly so ViewStart can start at the same time without
            // running the SegStart setter.
            mSegStart = TimeSpan.FromHours(12);
            ViewStart = mSegStart;
            ViewSpan = TimeSpan.FromMinutes(60);
            SegmentCount = 3;
            mTimer.Interval = 300;
            mTimer.Tick += new EventHandler(OnTimerTick);
            // User painting with double buffering, and a full repaint whenever the control is
            // resized.
            SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
        }

        /// <summary>
        /// Note: set this value and HasData to true at the same time so the other
        /// views will use the value.
        /// </summary>
        public TimeSpan DataStart
        {
            get { return mDataStart; }
            set
            {
                // A new start also moves the segment start and the view start to it and marks the
                // control as having data; an equal value changes nothing, not even HasData.
                if (mDataStart != value)
                {
                    HasData = true;
                    mDataStart = value;
                    mSegStart = value;
                    ViewStart = value;
                    NotifyChanged();
                }
            }
        }

        /// <summary>
        /// Note: set this value before setting DataStart so the other views
        /// will use the new value.
        /// </summary>
        public bool HasData { get; set; }

        /// <summary>
        /// Data span
        /// </summary>
        public TimeSpan DataSpan
        {
            get { return mDataSpan; }
            set
            {
                if (mDataSpan != value)
                {
                    mDataSpan = value;
                    // Spans below MinSpacing fall back to a 60-minute view; either way the
                    // ViewSpan setter then stretches it to cover the segments and to at least one
                    // hour. That setter already notifies, so listeners are told by both calls.
                    if (mDataSpan >= MinSpacing)
                        ViewSpan = mDataSpan;
                    else
                        ViewSpan = TimeSpan.FromMinutes(60);
                    NotifyChanged();
                }
            }
        }

        /// <summary>
        /// RefDate Reference date path set to another date than Start date.
        /// </summary>
        public DateTime RefDate
        {
            get { return mRefDate; }
            set { mRefDate = value.Date; }
        }

        /// <summary>
        /// Start date.
        /// </summary>
        public DateTime StartDate
        {
            // Date of the segment start: offsets of 24 hours or more roll into later days, e.g. a
            // SegStart of 26 hours on reference day D gives day D+1. The setter shifts RefDate by
            // the whole-day difference, so the getter then returns the date part of the given
            // value.
            get { return mRefDate.Add(mSegStart).Date; }
            set
            { mRefDate = mRefDate.Add(value.Date - StartDate); }
        }

        /// <summary>
        /// Time on x=0
        /// </summary>
        public TimeSpan ViewStart
        {
            get { return mViewStart; }
            set
            {
                // Only repaints; unlike ViewSpan it neither clamps the value nor raises the change
                // event.
                mViewStart = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Span presented
        /// </summary>
        public TimeSpan ViewSpan
        {
            get { return mViewSpan; }
            set
            {
                mViewSpan = value;
                // The span is stretched so the segment end stays visible, then floored at one
                // hour. Example: a view from 12:00 asked to span 30 minutes, with segments ending
                // at 12:45, becomes 45 minutes, then 60.
                if (mViewStart + mViewSpan < mSegStart + SegSpan)
                    mViewSpan = (mSegStart + SegSpan) - mViewStart;
                if (mViewSpan < TimeSpan.FromHours(1))
                    mViewSpan = TimeSpan.FromHours(1);
                Invalidate();
                NotifyChanged();
            }
        }

        /// <summary>
        /// Color of data
        /// </summary>
        public Color DataColor { get; set; }

        /// <summary>
        /// Color of segment slider bars and balls
        /// </summary>
        public Color SegmentColor { get; set; }

        /// <summary>
        /// true=inner segments have fixed points, and only bounds can be move,
        /// false=all segments can be moves as if they were a byte array
        /// </summary>
        public bool InnerSegmentsFixed { get; set; }

        /// <summary>
        /// Segment start time.
        /// </summary>
        public TimeSpan SegStart
        {
            get { return mSegStart; }
            set
            {
                if (mSegStart != value)
                {
                    mSegStart = value;
                    // Only the left side of the view follows: the view start moves back if the
                    // segments now begin before it, but a later end is not brought into view here.
                    if (mSegStart < ViewStart)
                        ViewStart = mSegStart;
                    NotifyChanged();
                }
            }
        }

        /// <summary>
        /// Segment span.
        /// </summary>
        public TimeSpan SegSpan
        {
            get
            {
                // Total of all durations; zero when there are no segments.
                TimeSpan result = TimeSpan.FromMinutes(0);
                foreach (TimeSpan seg in mSegments)
                    result += seg;
                return result;
            }

            set
            {
                TimeSpan curr = SegSpan;
                // Changing the total moves the end boundary through SetSegmentStart, so the last
                // segment absorbs a growth, while a shrink is cut from the end backwards, each
                // segment down to MinSpacing.
                if (curr != value)
                    SetSegmentStart(mSegments.Count, SegStart + value);
            }
        }

        /// <summary>
        /// Segments to initialize as.
        /// </summary>
        public int SegmentCount
        {
            get { return mSegments.Count; }

            set
            {
                // Zero and the current count are ignored.
                if (value == 0 || value == mSegments.Count)
                    return;
                TimeSpan span = SegSpan;
                // With no segments yet, the current view span is divided instead of SegSpan.
                if (mSegments.Count == 0)
                    span = ViewSpan;
                // The request is capped so each segment can be at least MinSpacing: 60 minutes at
                // 5 minutes allows 12.
                int maxSegments = (int)(span.TotalMinutes / MinSpacing.TotalMinutes);
                int newCount = value > maxSegments ? maxSegments : value;

                if (newCount > mSegments.Count)
                {
                    // increase
                    TimeSpan last = TimeSpan.FromMinutes(0);
                    if (mSegments.Count != 0)
                        last = mSegments[mSegments.Count - 1];
                    // Growing from three segments to four gives 2: the last segment is split into
                    // two equal parts, one replacing it and the loop adding newCount - Count more,
                    // so the total span and all earlier boundaries stay the same.
                    int additionalCount = (newCount + 1) - mSegments.Count;
                    if (mSegments.Count > 1 && additionalCount > 0)
                    {
                        // The quick split needs at least two existing segments and a last segment
                        // long enough that each part still reaches MinSpacing, e.g. a 30-minute
                        // last segment at 5 minutes allows up to 6 parts; otherwise everything is
                        // recomputed below.
                        if ((additionalCount) <= last.TotalMinutes / MinSpacing.TotalMinutes)
                        {
                            // Deduct from last segment
                            double newSeg = last.TotalMinutes / additionalCount;
                            mSegments[mSegments.Count - 1] = TimeSpan.FromMinutes(newSeg);
                            for (int i = 1; i < additionalCount; i++)
                                mSegments.Add(TimeSpan.FromMinutes(newSeg));
                            NotifyChanged();
                            return;
                        }
                    }

                    // Full recalc
                    if (mBindFirstSegment == true && newCount > 1)
                    {
                        // Bound mode: the first segment stays at MinSpacing and the rest of the
                        // span is shared evenly by the others, e.g. 60 minutes in 3 gives 5, 27.5
                        // and 27.5.
                        mSegments.Clear();
                        mSegments.Add(MinSpacing);
                        double seg = ((span - MinSpacing).TotalMinutes / (newCount - 1));
                        TimeSpan time = TimeSpan.FromMinutes(seg);
                        for (int i = 1; i < newCount; i++)
                            mSegments.Add(time);
                    }
                    else
                    {
                        // Integer division yields whole minutes per segment, so the sum can fall
                        // short of the span: 60 minutes in 7 gives 8 minutes each, 56 in total.
                        double seg = (int)span.TotalMinutes / newCount;
                        TimeSpan time = TimeSpan.FromMinutes(seg);
                        mSegments.Clear();
                        for (int i = 0; i < newCount; i++)
                            mSegments.Add(time);
                    }
                }
                else
                {
                    // decrease
                    int count = mSegments.Count - newCount;
                    // Segments beyond the new count are dropped and the last kept one is stretched
                    // to the old end. Example: 20, 20, 20 from 12:00 cut to two gives 20 and 40,
                    // still ending at 13:00.
                    mSegments.RemoveRange(newCount, count);
                    TimeSpan prev = GetSegmentStart(newCount - 1);
                    mSegments[newCount - 1] = SegStart + span - prev;
                }
                NotifyChanged();
            }
        }

        /// <summary>
        /// List of segment durations.
        /// </summary>
        public IList<TimeSpan> Segments
        {
            // A read-only wrapper over the live list: callers cannot change the durations, but
            // they see later changes without calling again.
            get { return mSegments.AsReadOnly(); }
        }

        /// <summary>
        /// Set to true to bind the first segment to the minimum spacing; the
        /// remainder is moved to the second segment.
        /// </summary>
        public bool BindFirstSegmentMinutes
        {
            get { return mBindFirstSegment; }
            set
            {
                mBindFirstSegment = value;
                if (mBindFirstSegment == true && mSegments.Count > 1)
                {
                    // The excess of the first segment over MinSpacing goes to the second, so
                    // boundary 1 moves but boundary 2 onward stay put: 20, 20 at 5 minutes becomes
                    // 5, 35.
                    TimeSpan over = mSegments[0] - MinSpacing;
                    mSegments[0] = MinSpacing;
                    mSegments[1] += over;
                    NotifyChanged();
                }
            }
        }

        /// <summary>
        /// Minimum allowable time per segment.
        /// </summary>
        public TimeSpan MinSpacing
        {
            get { return mMinSpacing; }
            set
            {
                if (mMinSpacing != value)
                {
                    mMinSpacing = value;
                    // In bound mode the first segment is resized to the new minimum and the start
                    // moved the opposite way, keeping boundary 1 in place; e.g. raising 5 to 10
                    // minutes moves the start 5 minutes earlier.
                    if (mBindFirstSegment == true && MinSpacing != mSegments[0])
                    {
                        TimeSpan over = mMinSpacing - mSegments[0];
                        mSegments[0] = mMinSpacing;
                        mSegStart -= over;
                    }
                    // Other segments below the new minimum are lengthened, which pushes later
                    // boundaries and the end outward; the first segment is left to the bound-mode
                    // step above.
                    for (int i = 1; i < mSegments.Count; i++)
                    {
                        if (mSegments[i] < MinSpacing)
                            mSegments[i] = MinSpacing;
                    }
                    NotifyChanged();
                }
                if (mDefaultSpacing < mMinSpacing)
                    mDefaultSpacing = mMinSpacing;
            }
        }

        /// <summary>
        /// Kept no smaller than MinSpacing, here and in the MinSpacing setter, which applies the
        /// rule even when MinSpacing itself did not change.
        /// </summary>
        public TimeSpan DefaultSpacing
        {
            get { return mDefaultSpacing; }
            set
            {
                mDefaultSpacing = value;
                if (mDefaultSpacing < mMinSpacing)
                    mDefaultSpacing = mMinSpacing;
            }
        }

        /// <summary>
        /// Returns start time of segment
        /// </summary>
        /// <param name="aSegment"></param>
        /// <returns></returns>
        public TimeSpan GetSegmentStart(int aSegment)
        {
            // Boundary aSegment is the start plus the first aSegment durations: with 20, 10, 20
            // from 12:00, boundary 2 is 12:30. Indexes past the end stop at the end time, and 0 or
            // a negative index gives the start.
            TimeSpan start = SegStart;
            for (int i = 0; i < aSegment && i < mSegments.Count; i++)
                start += mSegments[i];
            return start;
        }

        /// <summary>
        /// Set the start time of segment aSegment, neighbouring segments
        /// will be adjusted down to the minimum spacing.
        /// </summary>
        /// <param name="aSegment"></param>
        /// <param name="aNewSegStart"></param>
        /// <returns></returns>
        public TimeSpan SetSegmentStart(int aSegment, TimeSpan aNewSegStart)
        {
            // aSegment is a boundary index as in GetSegmentStart (0 start, Count end). The
            // neighbouring segments absorb the move, and once one reaches MinSpacing the rest
            // cascades into the next. If that side cannot give up enough time, the dragged
            // boundary stops short and the far end shifts by the remainder.
            TimeSpan oldSegStart = GetSegmentStart(aSegment);
            if (aNewSegStart == oldSegStart)
                return aNewSegStart; // nothing changed

            // Held until the view has been adjusted below, so the SegStart and ViewSpan setters
            // called meanwhile repaint but raise no event.
            mSuppressNotification = true;
            if (aNewSegStart < oldSegStart)
            {
                // Moved towards zero
                TimeSpan remaining = oldSegStart - aNewSegStart;
                // Moving the start earlier lengthens the first segment, so the end and all inner
                // boundaries stay put; in bound mode the second grows instead, so boundary 1
                // travels with the start.
                if (aSegment == 0)
                {
                    SegStart = aNewSegStart;
                    if (mBindFirstSegment && mSegments.Count > 1)
                        mSegments[1] += remaining;
                    else
                        mSegments[0] += remaining;
                }
                else if (aSegment == 1 && mBindFirstSegment)
                {
                    // In bound mode boundary 1 is tied to the start, so dragging it moves the
                    // start by the same amount and the second segment takes up the difference.
                    SegStart -= remaining;
                    mSegments[1] += remaining;
                }
                else
                {
                    // Boundary Count is the end and has no segment after it to lengthen.
                    if (aSegment != mSegments.Count)
                        mSegments[aSegment] += remaining;
                    // The time is taken from earlier segments, nearest first, each down to
                    // MinSpacing. Example at 5 minutes with 20, 10, 20 from 12:00: boundary 2
                    // dragged from 12:30 to 12:10 makes the third 40, the second 5 and the first
                    // 5, so the boundaries land at 12:05 and 12:10.
                    for (int i = aSegment - 1; i >= 0; i--)
                    {
                        TimeSpan segAvail = mSegments[i] - MinSpacing;
                        if (remaining <= segAvail)
                        {
                            mSegments[i] -= remaining;
                            break;
                        }
                        else
                        {
                            remaining -= segAvail;
                            mSegments[i] = MinSpacing;
                        }
                    }
                }
            }
            else if (aNewSegStart > oldSegStart)
            {
                // Moving the end later just lengthens the last segment.
                if (aSegment == mSegments.Count)
                    mSegments[aSegment - 1] += (aNewSegStart - oldSegStart);
                else
                {
                    TimeSpan remaining = aNewSegStart - oldSegStart;
                    // For the start, and for boundary 1 in bound mode, the whole run start moves;
                    // otherwise the segment before the boundary grows. Either way the later
                    // segments then give up the time, nearest first, down to MinSpacing.
                    if (aSegment == 0 || (aSegment == 1 && mBindFirstSegment))
                        SegStart += remaining;
                    else
                        mSegments[aSegment - 1] += remaining;

                    for (int i = aSegment; i < mSegments.Count; i++)
                    {
                        TimeSpan segAvail = mSegments[i] - MinSpacing;
                        if (remaining <= segAvail)
                        {
                            mSegments[i] -= remaining;
                            break;
                        }
                        else
                        {
                            remaining -= segAvail;
                            mSegments[i] = MinSpacing;
                        }
                    }
                }
            }
            // After the move the view is widened, never narrowed, so the whole run stays visible.
            if (SegStart < ViewStart)
                ViewStart = SegStart;
            if (SegStart + SegSpan > ViewStart + ViewSpan)
                ViewSpan = (SegStart + SegSpan) - ViewStart;
            // Cleared before the final NotifyChanged, so listeners get one event for the whole
            // move.
            mSuppressNotification = false;
            NotifyChanged();
            // The requested time is returned as given, even when the cascade stopped short of it.
            return (aNewSegStart);
        }

        private void ResetScale()
        {
            // Zooms in when the segments fill less than half the view: an 8-hour view over 2 hours
            // of segments becomes a view from the segment start spanning those 2 hours. ViewStart
            // is set first so the ViewSpan setter's stretch check uses the new start; the one-hour
            // floor still applies.
            TimeSpan limit = TimeSpan.FromMilliseconds(ViewSpan.TotalMilliseconds / 2); // minimum x2 scale
            if (SegSpan < limit)
            {
                ViewStart = SegStart;
                ViewSpan = SegSpan;
            }
        }

        private string FormatHHMM(TimeSpan aSeg)
        {
            // Uses the hour and minute components only: days are dropped, so 26 hours shows as
            // 02:00, and minus 90 minutes shows as -01:30.
            string sign = aSeg < TimeSpan.FromSeconds(0) ? "-" : "";
            return string.Format("{0}{1:D2}:{2:D2}", sign, Math.Abs(aSeg.Hours), Math.Abs(aSeg.Minutes));
        }

        private void OnTimerTick(object sender, EventArgs e)
        {
            if (mHoverBall != -1 && mMouseX.HasValue)
            {
                // While a handle is held with the pointer in a margin, each tick moves it by 30
                // seconds per pixel into the margin, cut to whole minutes: 15 pixels gives 450
                // seconds, applied as 7 minutes. A single pixel gives no move.
                if (mMouseX < mXMargin)
                {
                    int sec = 60 * ((30 * (mXMargin - mMouseX.Value)) / 60);
                    TimeSpan start = GetSegmentStart(mHoverBall);
                    SetSegmentStart(mHoverBall, start - TimeSpan.FromSeconds(sec));
                }
                else if (mMouseX > ClientRectangle.Width - mXMargin)
                {
                    int sec = 60 * ((30 * (mMouseX.Value - (ClientRectangle.Width - mXMargin))) / 60);
                    TimeSpan start = GetSegmentStart(mHoverBall);
                    SetSegmentStart(mHoverBall, start + TimeSpan.FromSeconds(sec));
                }
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            // The drawing area is inset by mXMargin on both sides, matching GetX.
            Rectangle rect = new Rectangle(
                ClientRectangle.X + mXMargin,
                ClientRectangle.Y,
                ClientRectangle.Width - (2 * mXMargin),
                ClientRectangle.Height);
            Color color2 = BackColor;
            using (SolidBrush color2Brush = new SolidBrush(color2))
            {
                e.Graphics.FillRectangle(color2Brush, rect);
            }

            // Bottom scale
            int yStart2 = 29;
            int yStart = 15;
            mBallY = rect.Y + 25;
            int xStart = rect.X;
            // The grey bar is 15 pixels high with its bottom 29 pixels above the bottom of the
            // control, leaving room for the tick scale drawn below it.
            int yTop = rect.Y + rect.Height - yStart2 - yStart;
            e.Graphics.FillRectangle(Brushes.DarkGray, xStart, yTop, rect.Width, yStart);

            // Segment bar
            int hgt = 2;
            int xSegStart = GetX(mSegStart);
            int xSegEnd = GetX(mSegStart + SegSpan);
            // The darker inner bar covers the segment run, inset 2 pixels top and bottom.
            e.Graphics.FillRectangle(Brushes.DimGray, xSegStart, yTop + hgt, xSegEnd - xSegStart, yStart - hgt - hgt);

            using (Pen handlePen = new Pen(Brushes.Gray, 1))
            {
                DrawTickScale(e.Graphics, handlePen, yTop + yStart);

                if (HasData)
                {
                    handlePen.Color = DataColor;
                    handlePen.Width = 2;
                    // The data range is drawn through the middle of the bar, its ends clamped to
                    // the margins by LimitX.
                    e.Graphics.DrawLine(
                        handlePen,
                        LimitX(GetX(mDataStart)),
                        yTop + (yStart / 2),
                        LimitX(GetX(mDataStart + mDataSpan)),
                        yTop + (yStart / 2)
                        );
                }

                handlePen.Color = SegmentColor;
                handlePen.Width = 2;
                // x of the last drawn time label; a new label is drawn only more than 46 pixels to
                // the right of it, so labels do not overlap. The starting -50 lets the first label
                // through.
                int prevTextX = -50;

                // draw segment start vertical indicator
                e.Graphics.DrawLine(handlePen, xSegStart, yTop + yStart, xSegStart, mBallY + mBallRadius);
                DrawEndMarker(e.Graphics, xSegStart, true, mHoverBall == 0);

                // draw segment start time
                if (mLeftMouseDown == false || mHoverBall == 0)
                {
                    // During a drag only the dragged handle keeps its time label.
                    e.Graphics.DrawString(
                        FormatHHMM(mSegStart),
                        Font,
                        Brushes.Black,
                        xSegStart - 16,
                        mBallY - 22);
                    prevTextX = xSegStart - 16;
                }

                TimeSpan time = mSegStart;
                // Boundaries 1 to Count: inner ones get a numbered ball and the last gets the end
                // marker, with selection matched against mHoverBall's boundary numbering.
                for (int i = 0; i < mSegments.Count; i++)
                {
                    time += mSegments[i];
                    int x = GetX(time);

                    e.Graphics.DrawLine(handlePen, x, yTop + yStart, x, mBallY + mBallRadius);

                    bool sel = (i + 1) == mHoverBall;
                    if ((i + 1) == mSegments.Count)
                        DrawEndMarker(e.Graphics, x, false, sel);
                    else
                    {
                        DrawSliderBall(e.Graphics, x, sel);
                        // The number colour follows the mode: black on the outlined fixed balls,
                        // white on the filled movable ones.
                        Brush brush = InnerSegmentsFixed ? Brushes.Black : Brushes.White;
                        e.Graphics.DrawString((i + 1).ToString(), Font, brush, x - 5, mBallY - mBallRadius + 1);
                    }
                    if ((prevTextX + 46) < x)
                    {
                        // draw text if not moving this time index else Mouse down is true
                        if (mLeftMouseDown == false || sel)
                        {
                            e.Graphics.DrawString(
                                FormatHHMM(time),
                                Font,
                                Brushes.Black,
                                x - 16,
                                mBallY - 24);
                            prevTextX = x - 16;
                        }
                    }
                }
            }
        }

        private void DrawTickScale(Graphics aGraphics, Pen aPen, int aYTop)
        {
            // Tick spacing in minutes grows with the visible span: every 10 under 2 hours, every
            // 30 under 10 hours, then 60, 120, 180, and 360 from 48 hours.
            if (ViewSpan.TotalHours < 2)
                DrawTicks(aGraphics, aPen, aYTop, 10);
            else if (ViewSpan.TotalHours < 10)
                DrawTicks(aGraphics, aPen, aYTop, 30);
            else if (ViewSpan.TotalHours < 16)
                DrawTicks(aGraphics, aPen, aYTop, 60);
            else if (ViewSpan.TotalHours < 32)
                DrawTicks(aGraphics, aPen, aYTop, 120);
            else if (ViewSpan.TotalHours < 48)
                DrawTicks(aGraphics, aPen, aYTop, 180);
            else
                DrawTicks(aGraphics, aPen, aYTop, 360);
        }

        private void DrawTicks(Graphics aGraphics, Pen aPen, int aYTop, int aTickInterval)
        {
            // The first tick is the next multiple of the interval after ViewStart: 12:07 with
            // 10-minute ticks gives 12:10, and a ViewStart of exactly 12:00 also starts at 12:10.
            TimeSpan t = TimeSpan.FromMinutes(aTickInterval + (Math.Floor(ViewStart.TotalMinutes / aTickInterval) * aTickInterval));
            int last = 0;
            int lastHHX = -30;
            for (; t < ViewStart + ViewSpan; t = t.Add(TimeSpan.FromMinutes(aTickInterval)))
            {
                int x = GetX(t);
                // Whole hours get a labelled mark and midnight (hour component zero) a double long
                // mark; hour labels need more than 30 pixels of room.
                if (t.Minutes == 0)
                {
                    if (t.Hours == 0)
                    {
                        // Draw long mark for day boundary.
                        aGraphics.DrawLine(aPen, x, aYTop, x, aYTop + 20);
                        aGraphics.DrawLine(aPen, x + 1, aYTop, x + 1, aYTop + 20);
                    }
                    else
                    {
                        // Draw short mark and hour
                        aGraphics.DrawLine(aPen, x, aYTop, x, aYTop + 10);
                        if (x - lastHHX > 30)
                        {
                            string s = string.Format("{0:D2}:00", t.Hours);
                            aGraphics.DrawString(s, Font, Brushes.Gray, x - 16, aYTop + 11);
                            lastHHX = x;
                        }
                    }
                }
                else
                {
                    // Draw small tick mark.
                    aGraphics.DrawLine(aPen, x, aYTop, x, aYTop + 4);
                    // Minute labels appear only with 10-minute ticks and more than 20 pixels
                    // apart; last starts at 0, so a label within 20 pixels of x = 0 is skipped.
                    if (aTickInterval < 30 && x - last > 20)
                    {
                        // Draw minutes.
                        string s = string.Format("{0:D2}", t.Minutes);
                        aGraphics.DrawString(s, Font, Brushes.Gray, x - 8, aYTop + 5);
                        last = x;
                    }
                }
            }
        }

        private void DrawSliderBall(Graphics aGraphics, int aX, bool aIsSelected)
        {
            int hgt = mBallRadius + mBallRadius;
            int x = aX - mBallRadius;
            int y = mBallY - mBallRadius;
            int subhgt = 0;

            // Fixed inner boundaries cannot be dragged and get only an outline.
            if (InnerSegmentsFixed)
            {
                using (SolidBrush brush = new SolidBrush(SegmentColor))
                using (Pen pen = new Pen(brush, 1.5f))
                    aGraphics.DrawEllipse(pen, x, y, hgt, hgt);
                return;
            }

            // A ball being dragged is filled solid; a hovered one has its gradient ends pulled 2
            // pixels inward. Otherwise the gradient runs from SegmentColor at the bottom right to
            // white at the top left.
            if (aIsSelected == true)
            {
                if (mLeftMouseDown == true)
                {
                    using (SolidBrush brush = new SolidBrush(SegmentColor))
                        aGraphics.FillEllipse(brush, x, y, hgt, hgt);
                    return;
                }
                else // Mouse over
                    subhgt = 2;
            }
            Point p = new Point(x + hgt - subhgt, y + hgt - subhgt);
            Point p2 = new Point(x + subhgt, y + subhgt);
            using (System.Drawing.Drawing2D.LinearGradientBrush brush = new System.Drawing.Drawing2D.LinearGradientBrush(p, p2, SegmentColor, Color.White))
                aGraphics.FillEllipse(brush, x, y, hgt, hgt);
        }

        private void DrawEndMarker(Graphics aGraphics, int aX, bool aIsStart, bool aIsSelected)
        {
            using (System.Drawing.Drawing2D.GraphicsPath path = new System.Drawing.Drawing2D.GraphicsPath())
            {
                path.StartFigure();
                int hgt = mBallRadius + mBallRadius;
                // Triangle with its flat side one pixel inside the boundary line and its tip a
                // ball diameter outward: left for the start, right for the end.
                int h = aIsStart ? aX + 1 : aX - 1;
                int v = mBallY - mBallRadius;
                int dir = aIsStart ? -hgt : hgt;
                path.AddLine(h, v, h + dir, v + mBallRadius);
                path.AddLine(h + dir, v + mBallRadius, h, v + hgt);
                path.CloseFigure();

                int subv = 4;
                // The start marker is only outlined when it cannot be dragged, matching the hover
                // test in OnMouseMove, which skips boundary 0 when InnerSegmentsFixed and
                // BindFirstSegmentMinutes are both set.
                if (aIsStart == true && InnerSegmentsFixed == true && BindFirstSegmentMinutes == true)
                {
                    using (SolidBrush brush = new SolidBrush(SegmentColor))
                    using (Pen pen = new Pen(brush, 1.5f))
                        aGraphics.DrawPath(pen, path);
                    return;
                }

                // A dragged marker is filled solid; hovering moves the white end of the vertical
                // gradient from 4 pixels above the marker to its top edge.
                if (aIsSelected == true)
                {
                    if (mLeftMouseDown == true)
                    {
                        using (SolidBrush brush = new SolidBrush(SegmentColor))
                            aGraphics.FillPath(brush, path);
                        return;
                    }
                    else // Mouse over
                        subv = 0;
                }
                Point p = new Point(h, v + hgt);
                Point p2 = new Point(h, v - subv);
                using (System.Drawing.Drawing2D.LinearGradientBrush brush = new System.Drawing.Drawing2D.LinearGradientBrush(p, p2, SegmentColor, Color.White))
                    aGraphics.FillPath(brush, path);
            }
        }

        private int GetX(TimeSpan aTs)
        {
            // Linear map of a time to pixels: with a 334-pixel control, 294 pixels inside the
            // margins and a 60-minute view, 30 minutes after ViewStart lands at 20 + 147 = 167.
            // Times outside the view map outside the inner area, and the fraction is truncated
            // toward zero.
            double width = ClientRectangle.Width - mXMargin - mXMargin;
            double xts = (aTs - mViewStart).TotalMinutes / mViewSpan.TotalMinutes;
            return ClientRectangle.X + mXMargin + (int)(width * xts);
        }

        private int LimitX(int aX)
        {
            // Clamps an x to the band between the two margins, measured from the control's left
            // edge.
            if (aX < mXMargin)
                return mXMargin;
            if (aX > ClientRectangle.Width - mXMargin)
                return ClientRectangle.Width - mXMargin;
            return aX;
        }

        private TimeSpan GetTS(int aXOffset)
        {
            int width = ClientRectangle.Width - mXMargin - mXMargin;
            int x = aXOffset - ClientRectangle.X - mXMargin;
            // Inverse of GetX in integer arithmetic, so dragged boundaries snap to whole minutes
            // and the view span is first truncated to whole minutes: x = 167 in the example above
            // gives 147 * 60 / 294 = 30 minutes after ViewStart.
            return mViewStart + TimeSpan.FromMinutes(x * (int)mViewSpan.TotalMinutes / width);
        }

        private void NotifyChanged()
        {
            // Repaints on every call, even while the event is suppressed.
            Invalidate();
            if (mSuppressNotification == false && mTimeSplitterChanged != null)
                mTimeSplitterChanged(this, new EventArgs());
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);
            mMouseEnter = true;
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            mMouseEnter = false;
            // Clearing mMouseEnter above makes OnMouseMove ignore the pointer until it enters
            // again; here the hover highlight is dropped.
            if (mHoverBall != -1)
            {
                mHoverBall = -1;
                Invalidate();
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (e.Button == MouseButtons.Left)
            {
                // A drag starts only when the button goes down over a handle; mMouseX is cleared
                // so the auto-scroll timer waits for the first move.
                if (mHoverBall != -1)
                {
                    mLeftMouseDown = true;
                    mMouseX = null;
                    mTimer.Start();
                    Invalidate();
                }
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (e.Button == MouseButtons.Left)
            {
                mLeftMouseDown = false;
                mMouseX = null;
                mTimer.Stop();
                // mHoverBall is not cleared here, so the released handle stays highlighted; after
                // a handle drag the view may zoom in through ResetScale.
                if (mHoverBall != -1)
                {
                    ResetScale();
                    Invalidate();
                }
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);

            if (mMouseEnter)
            {
                // mouse is down
                if (mLeftMouseDown)
                {
                    if (mHoverBall != -1)
                    {
                        mMouseX = e.X; // for TimeTick
                        // Inside the inner area the boundary follows the pointer directly; in a
                        // margin only mMouseX is kept and the timer scrolls instead.
                        if (e.X >= mXMargin && e.X < ClientRectangle.Width - mXMargin)
                        {
                            TimeSpan newTs = GetTS(e.X);
                            SetSegmentStart(mHoverBall, newTs);
                        }
                    }
                }
                else if (Math.Abs(e.Y - ClientRectangle.Y - mBallY) <= mBallRadius)
                {
                    // mouse is not down, verify if placed on ball
                    int ballIndex = -1;
                    // Hit-test within mBallRadius of each handle; the start is checked first, so
                    // it wins when it overlaps boundary 1. With InnerSegmentsFixed and
                    // BindFirstSegmentMinutes both set the start is not selectable.
                    if (Math.Abs(e.X - GetX(SegStart)) <= mBallRadius)
                    {
                        if (!InnerSegmentsFixed || !BindFirstSegmentMinutes)
                            ballIndex = 0;
                    }
                    else if (InnerSegmentsFixed)
                    {
                        // Only accept to slide end
                        if (Math.Abs(e.X - GetX(SegStart + SegSpan)) <= mBallRadius)
                            ballIndex = SegmentCount;
                    }
                    else
                    {
                        // Movable mode: the first boundary within reach from 1 to Count is taken,
                        // in the same numbering SetSegmentStart uses.
                        int i = 1;
                        TimeSpan ts = SegStart;
                        foreach (TimeSpan seg in mSegments)
                        {
                            ts += seg;
                            if (Math.Abs(e.X - GetX(ts)) <= mBallRadius)
                            {
                                ballIndex = i;
                                break;
                            }
                            i++;
                        }
                    }
                    // Repaints only when the hovered handle changes.
                    if (mHoverBall != ballIndex)
                    {
                        mHoverBall = ballIndex;
                        Invalidate();
                    }
                }
                else if (mHoverBall != -1)
                {
                    // A pointer away from the handle row clears the hover.
                    mHoverBall = -1;
                    Invalidate();
                }
            }
        }
    }
}
