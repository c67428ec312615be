/*
 * Shows events as owner-drawn rows, one EventItem per EventData. Each row is painted with a marker
 * image and dimmed text when TrackLibrarian reports the event's path as locked. Populate replaces
 * the whole list, and every selection change repaints the control.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using SelnoRa.Model;
using System.Drawing;
using System.Collections;
using Microsoft.Win32;
using System.Threading;

namespace SelnoRa.View
{
  public class EventItem
  {
    #region Properties
    public EventData EventData { get; private set; }
    #endregion

    public EventItem(EventData aEventData)
    {
      EventData = aEventData;
    }

    #region Event Lock Method
    /// <summary>
    /// Not cached: each read asks TrackLibrarian about the event's current path, so every repaint
    /// of the row reflects the lock state at that moment.
    /// </summary>
    public bool Locked
    {
      get { return TrackLibrarian.IsEventLocked(TrackLibrarian.GetEventPath(EventData)); }
    }

    public void Lock()
    {
      TrackLibrarian.LockEvent(TrackLibrarian.GetEventPath(EventData));
    }

    public bool Unlock()
    {
      return TrackLibrarian.UnlockEvent(TrackLibrarian.GetEventPath(EventData));
    }
    #endregion Event Lock Method

    /// <summary>
    /// OnDrawItem paints this text, so it is what the user sees for each row.
    /// </summary>
    public override string ToString()
    {
      return EventData.FullNameContext;
    }
  }

  public class EventListBox : ListBox
  {
    public EventListBox()
    {
      // With OwnerDrawFixed the control paints nothing itself; OnDrawItem draws every row at the
      // fixed item height.
      DrawMode = DrawMode.OwnerDrawFixed;
      Items.Clear();
    }

    #region Population

    public void Populate(IEnumerable<EventData> aEvents)
    {
      Items.Clear();
      foreach (EventData eventData in aEvents)
      {
        Items.Add(new EventItem(eventData));
      }
      Invalidate();
    }

    #endregion Population

    #region Drawing adornments

    protected override void OnSelectedIndexChanged(EventArgs e)
    {
      base.OnSelectedIndexChanged(e);
      // Repainting everything clears the highlight from rows that were just deselected, since each
      // row's selection is read from SelectedIndices only while drawing.
      Invalidate();
    }

    protected override void OnDrawItem(DrawItemEventArgs e)
    {
      base.OnDrawItem(e);
      // Windows can ask for index -1, for example when the list is empty, and there is no item to
      // draw then.
      if ((e.Index < 0) || (e.Index >= Items.Count))
      {
        return;
      }

      EventItem item = Items[e.Index] as EventItem;
      Rectangle rect = e.Bounds;
      bool isSelected = SelectedIndices.Contains(e.Index);
      bool locked = item.Locked;

      e.Graphics.FillRectangle(Brushes.GhostWhite, rect);
      if (isSelected)
      {
        e.Graphics.FillRectangle(SystemBrushes.Highlight, rect);
      }

      Image img = null;
      // The image comes from the first open MainForm. If none is open, img stays null and locked
      // rows get no marker.
      foreach (Form form in Application.OpenForms)
      {
        if (form is MainForm)
        {
          MainForm mForm = (MainForm)form as MainForm;
          img = mForm.TrackImages.Images[9];
          break;
        }
      }

      if (null != img)
      {
        if (locked)
        {
          e.Graphics.DrawImageUnscaled(img, rect.X + 1, rect.Y + 3);
        }
      }

      // Selection wins over the lock state, so a selected locked row uses the highlight text
      // colour, not grey.
      Brush b = Brushes.Black;
      if (isSelected)
      {
        b = SystemBrushes.HighlightText;
      }
      else if (locked)
      {
        b = Brushes.DimGray;
      }
      // The text starts 20 pixels in, which leaves room for the marker drawn at x+1.
      e.Graphics.DrawString(item.ToString(), Font, b, rect.X + 20, rect.Y + 3);
    }

    #endregion Drawing adornments
  }
}
