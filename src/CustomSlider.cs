/*
 * Draws a horizontal track with a round knob and turns mouse presses, drags and wheel steps into a
 * numeric value. SliderMode selects one of four layouts: a plain or discrete slider clamped to
 * [Min, Max], a centre-zero throttle clamped to [-Max, Max], or a speed gauge that also prints the
 * value with Units. Each paint recomputes the track width mWidth, and OffsetToValue and
 * ValueToOffset both map through that stored width, so pointer input is read against the latest
 * layout. The mouse handlers track hover and left-button state, and that state also changes the
 * knob's shading. The derived Throttle class keeps its value in a Navigator's Speed and switches
 * between throttle and gauge modes as playback starts and stops.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace SelnoRa.View
{
  class CustomSlider : Control
  {
    public event EventHandler SliderValueChangedEvent;

    public enum Mode
    {
      Slider,
      Throttle, // Speed Control
      SpeedGauge,
      Discrete  // Equally spaced graduations
    };
    public Mode SliderMode { get; set; }

    public double Min { get; set; }
    public double Max { get; set; }
    /// <summary>
    /// Virtual so a derived class can keep the value elsewhere. The base setter ignores an
    /// unchanged value, clamps, repaints and raises SliderValueChangedEvent. In Throttle mode the
    /// lower bound is -Max instead of Min, so with Max 50 an input of -70 becomes -50.
    /// </summary>
    public virtual double Value
    {
      get
      {
        return mValue;
      }
      set
      {
        if (mValue != value)
        {
          if (SliderMode == Mode.Throttle)
          {
            if (value > Max)
            {
              mValue = Max;
            }
            else if (value < -Max)
            {
              mValue = -Max;
            }
            else
            {
              mValue = value;
            }
          }
          else
          {
            if (value > Max)
            {
              mValue = Max;
            }
            else if (value < Min)
            {
              mValue = Min;
            }
            else
            {
              mValue = value;
            }
          }
          Invalidate();
          if (SliderValueChangedEvent != null) SliderValueChangedEvent(this, new EventArgs());
        }
      }
    }

    public string Units { get; set; }
    public string ToolTip
    {
      set
      {
        mToolTip.SetToolTip(this, value);
      }
    }

    // Handlers for derived classes
    protected virtual void Start() { }
    protected virtual void Stop() { }
    /// <summary>
    /// True only in Throttle mode while the left button is held after a press accepted by
    /// OnMouseDown.
    /// </summary>
    protected bool Started
    {
      get
      {
        return (SliderMode == Mode.Throttle && mLeftMouseDown);
      }
    }
    /// <summary>
    /// Assigning Value here goes through the virtual setter, so a derived override runs before the
    /// derived constructor body. Because mValue starts at 10.0, setting 0.0 passes the base
    /// setter's change check.
    /// </summary>
    public CustomSlider()
    {
      SliderMode = Mode.Slider;
      Min = 0.0;
      Max = 50.0;
      Units = "";
      Value = 0.0;
      InitializeComponent();
      SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
    }

    /// <summary>
    /// mLMargin is the pixel inset of the track's left end. mWidth is the track length, recomputed
    /// by each Draw method and reused by the coordinate mappings between paints.
    /// </summary>
    int mLMargin = 10;
    int mVMargin = 8;
    int mWidth = 60;
    double mValue = 10.0;
    private System.ComponentModel.IContainer components = null;
    ToolTip mToolTip = new ToolTip();

    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      this.Size = new System.Drawing.Size(80, 30); // Size when not using the docking property
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    protected override void OnPaint(PaintEventArgs e)
    {
      base.OnPaint(e);

      Graphics lGraphics = e.Graphics;
      lGraphics.SmoothingMode = SmoothingMode.AntiAlias;

      Color lBackColour = this.BackColor;
      using (SolidBrush lSolidBrush = new SolidBrush(lBackColour))
      {
        lGraphics.FillRectangle(lSolidBrush, e.ClipRectangle);
      }

      if (SliderMode == Mode.SpeedGauge)
      {
        DrawSpeedGauge(lGraphics);
      }
      else if (SliderMode == Mode.Throttle)
      {
        DrawThrottle(lGraphics);
      }
      else
      {
        DrawSlider(lGraphics);
      }
    }

    /// <summary>
    /// Centre-zero track: the darker left half stands for negative values and the lighter right
    /// half for positive ones. Widths outside 1 to 1000 draw nothing.
    /// </summary>
    private void DrawThrottle(Graphics aGraphics)
    {
      mWidth = this.ClientRectangle.Width - (mLMargin + mLMargin);
      if (mWidth <= 0 || mWidth > 1000)
      {
        return;
      }
      int lHalfWidth = mWidth / 2;
      int lHeight = 8;
      aGraphics.FillRectangle(Brushes.DimGray, mLMargin, mVMargin, lHalfWidth, lHeight);
      aGraphics.FillEllipse(Brushes.DimGray, mLMargin - lHeight / 2, mVMargin, lHeight, lHeight);
      aGraphics.FillRectangle(Brushes.DarkGray, mLMargin + lHalfWidth, mVMargin, lHalfWidth, lHeight);
      aGraphics.FillEllipse(Brushes.DarkGray, mWidth + mLMargin - lHeight / 2, mVMargin, lHeight, lHeight);

      DrawSliderBall(aGraphics, lHeight, mVMargin);

      aGraphics.DrawString("Throttle", Font, Brushes.Black, mLMargin + 8, lHeight + mVMargin + 4);               
    }

    /// <summary>
    /// Reserves 30 pixels on the right instead of a second margin so the rounded value and Units
    /// fit after the track, e.g. "12x" for Value 12 with Units "x".
    /// </summary>
    private void DrawSpeedGauge(Graphics aGraphics)
    {
      int lControlMargin = 30;
      mWidth = this.ClientRectangle.Width - (mLMargin + lControlMargin);
      if (mWidth <= 0 || mWidth > 1000)
      {
        return;
      }
      int lHeight = 8;
      aGraphics.FillRectangle(Brushes.DarkGray, mLMargin, mVMargin, mWidth, lHeight);
      aGraphics.FillEllipse(Brushes.DarkGray, mLMargin - lHeight / 2, mVMargin, lHeight, lHeight);
      aGraphics.FillEllipse(Brushes.DarkGray, mLMargin + mWidth - lHeight / 2, mVMargin, lHeight, lHeight);

      DrawSliderBall(aGraphics, lHeight, mVMargin);

      aGraphics.DrawString(Value.ToString("F0") + Units, Font, Brushes.Black, mLMargin + mWidth + 3, mVMargin - 3);

      int lExtraMargin = Text.Length > 10 ? 0 : 8;
      aGraphics.DrawString(Text, Font, Brushes.Black, mLMargin + lExtraMargin, lHeight + mVMargin + 4);
    }

    private void DrawSlider(Graphics aGraphics)
    {
      mWidth = this.ClientRectangle.Width - (mLMargin + mLMargin);
      if (mWidth <= 0 || mWidth > 1000)
      {
        return;
      }
      int lHeight = 8;
      aGraphics.FillRectangle(Brushes.DarkGray, mLMargin, mVMargin, mWidth, lHeight);
      aGraphics.FillEllipse(Brushes.DarkGray, mLMargin - lHeight / 2, mVMargin, lHeight, lHeight);
      aGraphics.FillEllipse(Brushes.DarkGray, mLMargin + mWidth - lHeight / 2, mVMargin, lHeight, lHeight);

      // Draws one tick per whole number from 0 to (int)Max, using the same mapping as the knob.
      // With Min 0, Max 10 and a 100-pixel track, ticks fall every 10 pixels.
      if (SliderMode == Mode.Discrete)
      {
        using (Pen lPen = new Pen(Brushes.DarkGray, 0.5f))
        {
          for (int i = 0; i <= (int)Max; i++)
          {
            int x = ValueToOffset(i);
            aGraphics.DrawLine(lPen, x, lHeight + mVMargin, x, lHeight + mVMargin + 5);
          }
        }
      }
      DrawSliderBall(aGraphics, lHeight, mVMargin);

      int lExtraMargin = Text.Length > 10 ? -3 : 5;
      aGraphics.DrawString(Text, Font, Brushes.Black, mLMargin + lExtraMargin, lHeight + mVMargin + 4);
    }

    /// <summary>
    /// The knob's diameter is 16 for the 8-pixel track, and it starts 4 pixels above the track, so
    /// its centre sits on the track's centre line. The gradient runs from IndianRed at the lower
    /// right to White at the upper left. Hovering pulls both ends 2 pixels inward, and hovering
    /// with the button held sets the padding to the full diameter, which swaps the two ends and
    /// reverses the shading.
    /// </summary>
    private void DrawSliderBall(Graphics aGraphics, int aHeight, int aVMargin)
    {
      int lXPos = ValueToOffset(Value);
      int lRadius = (aHeight + 8) / 2;
      int lDiameter = lRadius + lRadius;
      int lX = lXPos - lRadius;
      int lY = aVMargin - 4;
      int lDispPadding = 0;
      if (mMouseHover)
      {
        if (mLeftMouseDown)
        {
          lDispPadding = lDiameter;
        }
        else
        {
          lDispPadding = 2;
        }
      }
      
      Point lLightPoint = new Point(lX + lDiameter - lDispPadding, lY + lDiameter - lDispPadding);
      Point lDarkPoint = new Point(lX + lDispPadding, lY + lDispPadding);
      
      using (LinearGradientBrush lCircleBrush = new LinearGradientBrush(lLightPoint, lDarkPoint, Color.IndianRed, Color.White))
      {
        aGraphics.FillEllipse(lCircleBrush, lX, lY, lDiameter, lDiameter);
      }
    }

    private bool mLeftMouseDown = false;
    private bool mMouseHover = false;
    protected override void OnMouseEnter(EventArgs e)
    {
      mMouseHover = true;
      Focus();
      Invalidate();
    }

    protected override void OnMouseLeave(EventArgs e)
    {
      mMouseHover = false;
      Invalidate();
    }

    /// <summary>
    /// A press counts only when the pointer is over the control. In Throttle mode Start runs before
    /// Value moves to the pressed position, so a derived Start sees the value from before the
    /// press.
    /// </summary>
    protected override void OnMouseDown(MouseEventArgs e)
    {
      base.OnMouseDown(e);
      if (e.Button == MouseButtons.Left && mMouseHover)
      {
        if (SliderMode == Mode.Throttle)
        {
          Start();
        }

        Value = OffsetToValue(e.X);
        if (!mLeftMouseDown)
        {
          mLeftMouseDown = true;
          Invalidate();
        }

        if (SliderValueChangedEvent != null) SliderValueChangedEvent(this, new EventArgs());
      }
    }

    protected override void OnMouseUp(MouseEventArgs e)
    {
      base.OnMouseUp(e);
      if (e.Button == MouseButtons.Left && mLeftMouseDown)
      {
        mLeftMouseDown = false;
        Value = OffsetToValue(e.X);
        if (SliderMode == Mode.Throttle)
        {
          Stop();
        }
        Invalidate();

        if (SliderValueChangedEvent != null) SliderValueChangedEvent(this, new EventArgs());
      }
    }

    protected override void OnMouseMove(MouseEventArgs e)
    {
      base.OnMouseMove(e);
      if (e.Button == MouseButtons.Left && mLeftMouseDown)
      {
        Value = OffsetToValue(e.X);
        if (SliderValueChangedEvent != null) SliderValueChangedEvent(this, new EventArgs());
      }
    }

    /// <summary>
    /// Each wheel notch moves the value by exactly 1, whatever the size of Delta. The result is
    /// held between 0 and Max before the setter applies its own clamping.
    /// </summary>
    protected override void OnMouseWheel(MouseEventArgs e)
    {
      base.OnMouseWheel(e);
      double lNewValue = Value;
      if (e.Delta > 0)
      {
        lNewValue += 1;
      }
      else
      {
        lNewValue -= 1;
      }

      if (lNewValue < 0)
      {
        Value = 0;
      }
      else if (lNewValue > Max)
      {
        Value = Max;
      }
      else
      {
        Value = lNewValue;
      }
    }

    /// <summary>
    /// Inverse of ValueToOffset: the pointer x is clamped to the track, then mapped non-linearly.
    /// Slider example: with Min 0, Max 50 and mWidth 100, a point 50 pixels in gives (50 × √50 /
    /// 100)² = 12.5, a quarter of Max at the midpoint.
    /// </summary>
    private double OffsetToValue(int aOffset)
    {
      if (aOffset < mLMargin)
      {
        aOffset = mLMargin;
      }
      else if (aOffset > mLMargin + mWidth)
      {
        aOffset = mLMargin + mWidth;
      }
      // Signed square about the centre. With mWidth 100 (half 50) and Max 50, 25 pixels right of
      // centre gives 25 × √50 / 50 ≈ 3.54, squared to 12.5, and 25 pixels left gives -12.5. The
      // ends reach ±Max.
      if (SliderMode == Mode.Throttle)
      {
        double lHalfWidth = mWidth / 2;
        double lValue = (aOffset - (mLMargin + lHalfWidth)) * Math.Sqrt(Max) / lHalfWidth;
        return lValue * Math.Abs(lValue);
      }
      else if (SliderMode == Mode.Discrete)
      {
        // Linear and rounded down to whole steps: with Max 10 and mWidth 100, a point 37 pixels in
        // gives 3.7, so the result is Min + 3.
        double lValue = (aOffset - mLMargin) * Max / mWidth;
        return Min + Math.Floor(lValue);        
      }
      else
      {
        double lValue = (aOffset - mLMargin) * Math.Sqrt(Max) / mWidth;
        return Min + lValue * lValue;
      }
    }

    /// <summary>
    /// Undoes the squaring in OffsetToValue: with Min 0, Max 50 and mWidth 100, Value 12.5 gives
    /// √12.5 × 100 / √50 = 50 pixels right of mLMargin. In Throttle mode the magnitude is laid on
    /// the half width and the sign picks the side, so -12.5 lands 25 pixels left of centre.
    /// </summary>
    private int ValueToOffset(double aValue)
    {
      if (SliderMode == Mode.Throttle)
      {
        double lAbsValue = Math.Sqrt(Math.Abs(aValue));
        int lHalfWidth = mWidth / 2;
        int lChange = aValue < 0 ? -1 : 1;
        return mLMargin + lHalfWidth + lChange * (int)(lAbsValue * lHalfWidth / Math.Sqrt(Max));
      }
      else if (SliderMode == Mode.Discrete)
      {
        return (int)(mLMargin + Math.Floor(aValue - Min) * mWidth / Max);
      }
      else
      {
        double lDiff = Math.Sqrt(Math.Abs(aValue - Min));
        return (int)(mLMargin + lDiff * mWidth / Math.Sqrt(Max));
      }
    }
  }

  /// <summary>
  /// Binds the slider to a Navigator. Dragging in Throttle mode drives a temporary play through
  /// Start and Stop, and during playback the control becomes a SpeedGauge showing Speed with Max
  /// 100.
  /// </summary>
  class Throttle : CustomSlider
  {
    private Model.TrackDataList mTrackDataList;
    private Navigator mNavigator;
    public Throttle()
    {
    }

    /// <summary>
    /// Until this runs mNavigator is null, so Value reads 0 and writes are ignored. After
    /// subscribing to list and navigator events it settles on Throttle mode with Max 50 and Units
    /// "x".
    /// </summary>
    public void Initialise(Model.TrackDataList aTrackDataList, Navigator aNavigator)
    {
      mTrackDataList = aTrackDataList;
      mTrackDataList.TrackDataChangedEvent += new Model.TrackDataList.TrackDataChanged(HandleTrackDataChanged);
      mTrackDataList.CurrentTrackDataChangedEvent += new Model.TrackDataList.TrackDataChanged(HandleTrackDataChanged);
      mTrackDataList.TrackNavigationEvent += new Model.TrackData.TrackNavigation(HandleTrackNavigation);
      mTrackDataList.EventDataChangedEvent += new Model.TrackDataList.TrackDataChanged(HandleTrackDataChanged);

      mNavigator = aNavigator;
      mNavigator.StartedEvent += new Navigator.NavigatorChanged(HandlePlayStarted);
      mNavigator.StoppedEvent += new Navigator.NavigatorChanged(HandlePlayStopped);
      mNavigator.SpeedChangedEvent += new Navigator.NavigatorChanged(HandleSpeedChanged);

      Max = Math.Sqrt(mNavigator.MaxSpeed);
      SliderMode = Mode.Throttle;
      Units = "x";
      Max = 50.0;
      Invalidate();
    }

    /// <summary>
    /// If a throttle drag is in progress when play starts, the temporary play is stopped first. The
    /// control then switches to gauge mode with a range up to 100.
    /// </summary>
    private void HandlePlayStarted()
    {
      if (Started)
      {
        if (mNavigator != null)
        {
          mNavigator.StopTempPlay();
        }
      }

      SliderMode = Mode.SpeedGauge;
      Max = 100.0;
      Invalidate();
    }

    private void HandlePlayStopped()
    {
      SliderMode = Mode.Throttle;
      Max = 50.0;
      Invalidate();
    }

    private void HandleSpeedChanged()
    {
      Invalidate();
    }

    /// <summary>
    /// Picks the layout from mNavigator.Enabled, so track and event changes reset the mode and
    /// range.
    /// </summary>
    private void HandleTrackDataChanged()
    {
      if (mNavigator.Enabled)
      {
        SliderMode = Mode.SpeedGauge;
        Max = 100.0;
      }
      else
      {
        SliderMode = Mode.Throttle;
        Max = 50.0;
      }
      Invalidate();
    }

    void HandleTrackNavigation(Model.TrackData aTrackData, int aOldIndex, int aOldLeg, int aOldTack, int aNewLeg, int aNewTack)
    {
      Invalidate();
    }

    /// <summary>
    /// Starts temporary play at the current speed truncated to int. This runs before OnMouseDown
    /// moves the value to the pressed point.
    /// </summary>
    protected override void Start()
    {
      if (mNavigator != null)
      {
        mNavigator.StartTempPlay((int)Value);
        Invalidate();
      }
    }
    protected override void Stop()
    {
      if (mNavigator != null)
      {
        mNavigator.StopTempPlay();
        Invalidate();
      }
    }

    /// <summary>
    /// The value lives in the navigator rather than mValue, so the base clamping, change check and
    /// SliderValueChangedEvent are bypassed. Values above Max are cut to Max, and in gauge mode
    /// values below 1 are raised to 1. The int cast truncates toward zero, so 12.5 becomes 12 and
    /// -12.5 becomes -12.
    /// </summary>
    public override double Value
    {
      get
      {
        if (mNavigator == null) return 0.0;
        return mNavigator.Speed;
      }
      set
      {
        if (mNavigator == null) return;
        double lNewValue = value;
        if (lNewValue > Max)
        {
          lNewValue = Max;
        }
        else if (SliderMode == Mode.SpeedGauge && lNewValue < 1.0)
        {
          lNewValue = 1.0;
        }
        mNavigator.Speed = (int)lNewValue;
        Invalidate();
      }
    }
  }
}
