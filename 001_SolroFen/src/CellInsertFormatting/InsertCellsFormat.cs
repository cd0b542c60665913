using System.ComponentModel.Composition;
using System.Windows;
using System.Windows.Media;

using Microsoft.VisualStudio.Text.Classification;
using Microsoft.VisualStudio.Utilities;

namespace CellInsertFormatting
{
    #region Format definition
    /// <summary>
    /// Defines an editor format for the InsertCells type that has a cornsilk background.
    /// </summary>
    [Export(typeof(EditorFormatDefinition))]
    [Name("InsertCellsFormatDefinition")]
    [UserVisible(true)]
    internal class InsertCellsFormat : MarkerFormatDefinition
    {
        public InsertCellsFormat()
        {
            BackgroundColor = Colors.Cornsilk;
            // This is the name users see among editor display items, since the definition is
            // exported as user-visible.
            DisplayName = "InsertCells Marker";
            // Foreground colour is not user-adjustable, so only the cornsilk background appears as
            // customizable in the editor's font and colour settings.
            ForegroundCustomizable = false;
        }
    }
    #endregion //Format definition
}
