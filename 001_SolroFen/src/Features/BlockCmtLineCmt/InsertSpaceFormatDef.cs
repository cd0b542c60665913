/*
 * Registers, by MEF export, a user-visible marker format for the Visual Studio editor that paints
 * marked text on a Cornsilk background, with the foreground colour fixed so users cannot customize
 * it.
 */
using Microsoft.VisualStudio.Text;
using Microsoft.VisualStudio.Text.Classification;
using Microsoft.VisualStudio.Text.Editor;
using Microsoft.VisualStudio.Utilities;
using System.ComponentModel.Composition;
using System.Windows.Media;

namespace SolroFen.Features.BlockCmtLineCmt
{
    [Export(typeof(EditorFormatDefinition))]
    [UserVisible(true)]
    [Name("InsertCellsFormatDefinition")]
    class InsertSpaceFormatDef : MarkerFormatDefinition
    {
        public InsertSpaceFormatDef()
        {
            this.DisplayName = "DisplayName";
            this.BackgroundColor = Colors.Cornsilk;
            this.ForegroundCustomizable = false;
        }
    }
}
