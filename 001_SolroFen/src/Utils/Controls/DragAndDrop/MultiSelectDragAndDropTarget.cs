/*
 * Makes a DataGridView accept dropped MultiSelectDragAndDropData. While a drag is over the grid,
 * it scrolls the grid near its top or bottom edge, works out a drop place under the cursor and
 * draws an insertion indicator there. Launch must be called once to allow dropping, hook the drag
 * events and run OnPaint on the grid's WM_PAINT messages. mIndicatorIndex is the shared state:
 * DragOver sets it, DragDrop and DragLeave clear it, and OnPaint draws only while it is set. On a
 * drop, the place's row index and the dragged data go to the callback.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using SolroFen.Reflection;
using SolroFen.Win32;

namespace SolroFen.Utils.Controls.DragAndDrop
{
  public class MultiSelectDragAndDropTarget
  {
    private const int WM_PAINT = 0x000F;

    private readonly DataGridView                         mGrid;
    private readonly Action<int, MultiSelectDragAndDropData> mOnDrop;

    private static readonly Color sIndicatorColor = Color.MediumBlue;

    /// <summary>
    /// Time of the last auto-scroll step; zero means none yet, so the first step happens at once.
    /// </summary>
    private long      mLastDropPollingTicks;
    private DropPlace mIndicatorIndex;

    public MultiSelectDragAndDropTarget(DataGridView grid, Action<int, MultiSelectDragAndDropData> onDrop)
    {
      mGrid = grid;
      mOnDrop = onDrop;
    }

    public void Launch()
    {
      SetupGrid();

      mGrid.DragOver += OnDragOver;
      mGrid.DragDrop += OnDragDrop;
      mGrid.DragLeave += OnDragLeave;

      NativeWindowListenerEx gridListener = null;
      // gridListener is declared before it is assigned so this lambda can capture it and release
      // it when the handle goes away.
      mGrid.HandleDestroyed += (sender, e) => gridListener?.ReleaseHandle();
      gridListener = new NativeWindowListenerEx((int)mGrid.Handle, (Message e) =>
      {
        if(e.Msg == WM_PAINT)
          OnPaint();
      });
    }

    private void SetupGrid()
    {
      mGrid.SetNonPublicProperty("ShowEditingIcon", true);
      mGrid.AllowDrop = true;
    }

    private void OnDragOver(object e, DragEventArgs i)
    {
      i.Effect = DragDropEffects.Move;

      var cursor = mGrid.PointToClient( new Point(i.X, i.Y));

      var elapsed = new TimeSpan(Stopwatch.GetTimestamp() - mLastDropPollingTicks);

      // Scrolling is rate-limited by the stored timestamp and the 100 ms threshold, so holding the
      // cursor near an edge moves one row per step.
      if( (mLastDropPollingTicks == 0)
          || (elapsed.TotalMilliseconds >= 100))
      {
        int? newFirstDisplayedRow = null;

        var firstDisplayedRow = mGrid.FirstDisplayedScrollingRowIndex;

        // With first row 10 and 5 rows shown, the last visible index is 14, so the grid scrolls
        // down only if 14 < RowCount - 1.
        int lastRowIndex = (firstDisplayedRow + mGrid.DisplayedRowCount(false) - 1);

        if( (cursor.Y <= 25)
            && (firstDisplayedRow > 0))
          newFirstDisplayedRow = mGrid.FirstDisplayedScrollingRowIndex - 1;

        // On a grid too short for both bands, this check runs second and wins over scrolling up.
        if( (cursor.Y >= mGrid.ClientSize.Height - 25)
            && (lastRowIndex < mGrid.RowCount - 1))
          newFirstDisplayedRow = mGrid.FirstDisplayedScrollingRowIndex + 1;

        if(newFirstDisplayedRow.HasValue)
        {
          mGrid.FirstDisplayedScrollingRowIndex = newFirstDisplayedRow.Value;

          mLastDropPollingTicks = Stopwatch.GetTimestamp();
        }
      }

      mIndicatorIndex = DropPlace.Calculate(mGrid, cursor);

      // Repaints so the indicator follows the cursor.
      mGrid.Invalidate();
    }

    private void OnDragDrop(object sender, DragEventArgs e)
    {
      // Cleared before the place is computed so the indicator disappears even when the drop is
      // ignored.
      mIndicatorIndex = null;
      mGrid.Invalidate();

      var dropPlace = DropPlace.Calculate(mGrid, mGrid.PointToClient(new Point(e.X, e.Y)));

      if(dropPlace == null)
      {
        return;
      }

      mOnDrop?.Invoke(dropPlace.RowIndex, (MultiSelectDragAndDropData)e.Data.GetData(typeof(MultiSelectDragAndDropData)));
    }

    private void OnDragLeave(object e, EventArgs i)
    {
      mIndicatorIndex = null;

      mGrid.Invalidate();
    }

    private void OnPaint()
    {
      if(mIndicatorIndex == null)
        return;

      // Draws straight onto the grid's window on top of whatever the grid has painted.
      using(var src = System.Drawing.Graphics.FromHwnd(mGrid.Handle))
      using(var brush = new SolidBrush(sIndicatorColor))
      {
        src.FillRectangle(brush, mIndicatorIndex.BuildIndicator());
      }
    }
  }
}
