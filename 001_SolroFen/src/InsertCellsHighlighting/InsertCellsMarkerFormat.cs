/*
 * Registers, through a MEF export, a marker format that the editor can apply to text spans, with a
 * cornsilk background and a display name shown to users; the Name string is the key for looking it
 * up.
 */
using Microsoft.VisualStudio.Text.Classification;
using System.ComponentModel.Composition;
using Microsoft.VisualStudio.Utilities;
using System.Windows.Media;

namespace InsertCellsHighlighting
{
    [Export(typeof(EditorFormatDefinition))]
    [Name("InsertCellsFormatDefinition")]
    [UserVisible(true)] //This should be visible to the end user
    internal class InsertCellsMarkerFormat : MarkerFormatDefinition
    {
        public InsertCellsMarkerFormat()
        {
            this.BackgroundColor = Colors.Cornsilk;
            // Users can change only the background in the colour settings, not the foreground.
            this.ForegroundCustomizable = false;
            this.DisplayName = "Added in Snapshot";
        }
    }
}
