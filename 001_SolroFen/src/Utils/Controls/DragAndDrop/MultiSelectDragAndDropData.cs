namespace SolroFen.Utils.Controls.DragAndDrop
{
  /// <summary>
  /// What a multi-select drag carries to a MultiSelectDragAndDropTarget; the target hands it on
  /// to its drop action with the row index the items go to.
  /// </summary>
  public class MultiSelectDragAndDropData
  {
  }
}
