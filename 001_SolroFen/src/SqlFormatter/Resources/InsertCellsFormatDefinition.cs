/*
 * Exported through MEF as an editor format definition, so the Visual Studio editor can look up
 * this marker style by its Name attribute.
 */
using System.ComponentModel.Composition;
using System.Windows.Media;

using Microsoft.VisualStudio.Text.Classification;
using Microsoft.VisualStudio.Utilities;

namespace SolroFen.SqlFormatter.Resources
{
    #region Provide adornment for cells to insert marker format definition

    /// <summary>
    /// Defines a user-visible editor marker format for inserted cells
    /// with a cornsilk background.
    /// </summary>
    [Export(typeof(EditorFormatDefinition))]
    [Name("InsertCellsFormatDefinition")]
    [UserVisible(true)]
    internal class InsertCellsFormatDefinition : MarkerFormatDefinition
    {
        public InsertCellsFormatDefinition()
        {
            this.BackgroundColor = Colors.Cornsilk;
            // Users may not change this marker's foreground color in the editor's color settings.
            this.ForegroundCustomizable = false;
            // Label shown to users; lookups use the Name attribute instead.
            this.DisplayName = "SqlFormatter - replaced new line";
        }
    }
    #endregion //Marker format definition
}
