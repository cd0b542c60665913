using System.Drawing;
using System.Windows.Forms;

namespace SolroFen.Utils.Controls.DragAndDrop
{
  /// <summary>
  /// Where a drop over a grid lands: the row index the dropped items are inserted at, and the
  /// line drawn between the rows to show it.
  /// </summary>
  public class DropPlace
  {
    private const int IndicatorHeight = 2;

    private readonly Rectangle mIndicator;

    private DropPlace(int rowIndex, Rectangle indicator)
    {
      RowIndex = rowIndex;
      mIndicator = indicator;
    }

    public int RowIndex { get; private set; }

    public Rectangle BuildIndicator()
    {
      return mIndicator;
    }

    /// <summary>
    /// A point on the upper half of a row drops before it, on the lower half after it; a point
    /// below the last row drops at the end. Null when the point is outside the grid's rows.
    /// </summary>
    public static DropPlace Calculate(DataGridView grid, Point clientPoint)
    {
      if(!grid.ClientRectangle.Contains(clientPoint))
        return null;

      var hit = grid.HitTest(clientPoint.X, clientPoint.Y);

      // The line sits on the top edge of the row the items go before, or on the bottom edge of
      // the row they go after.
      int rowIndex;
      int lineY;
      if(hit.RowIndex >= 0)
      {
        var row = grid.GetRowDisplayRectangle(hit.RowIndex, false);
        bool after = clientPoint.Y >= row.Top + row.Height / 2;
        rowIndex = after ? hit.RowIndex + 1 : hit.RowIndex;
        lineY = after ? row.Bottom : row.Top;
      }
      else if( (hit.Type == DataGridViewHitTestType.None)
               && (grid.RowCount > 0)
               && (grid.GetRowDisplayRectangle(grid.RowCount - 1, false).Height > 0))
      {
        rowIndex = grid.RowCount;
        lineY = grid.GetRowDisplayRectangle(grid.RowCount - 1, false).Bottom;
      }
      else
      {
        return null;
      }

      return new DropPlace(rowIndex, new Rectangle(0, lineY - IndicatorHeight / 2, grid.ClientSize.Width, IndicatorHeight));
    }
  }
}
