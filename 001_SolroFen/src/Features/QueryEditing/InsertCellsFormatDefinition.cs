using System.ComponentModel.Composition;
using System.Windows.Media;
using Microsoft.VisualStudio.Text.Classification;
using Microsoft.VisualStudio.Utilities;

namespace SolroFen.Features.QueryEditing
{
    /// <summary>
    /// Defines an editor format for insert cells.
    /// </summary>
    [Export(typeof(EditorFormatDefinition))]
    [UserVisible(true)]
    [Name("InsertCellsFormatDefinition")]
    internal class InsertCellsFormatDefinition : MarkerFormatDefinition
    {
        /// <summary>
        /// Defines insert cells background color.
        /// </summary>
        public InsertCellsFormatDefinition()
        {
            // Cornsilk marks inserted cells in the editor; only the background is set, since the
            // foreground cannot be customized.
            this.BackgroundColor = Colors.Cornsilk;
            this.ForegroundCustomizable = false;

            // Label shown to users among editor colour settings, because the definition is user
            // visible.
            this.DisplayName = "Insert Cells";
        }
    }
}
