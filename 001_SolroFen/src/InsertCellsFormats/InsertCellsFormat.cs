/*
 * Registers, through a MEF export, a user-visible editor marker format that paints a cornsilk
 * background and takes its display name from resources.
 */
using System.Windows.Media;
using Microsoft.VisualStudio.Text.Classification;
using Microsoft.VisualStudio.Utilities;
using System.ComponentModel.Composition;
using SolroFen;

namespace InsertCellsFormats
{
	[Export(typeof(EditorFormatDefinition))]
	[Name("InsertCellsFormatDefinition")]
	[UserVisible(true)]
	internal class InsertCellsFormat : MarkerFormatDefinition
	{
		public InsertCellsFormat()
		{
			DisplayName = InsertCellsFormatDefinitionResources.FormatDefinition;
		    BackgroundColor = Colors.Cornsilk;
		    // Only the background color can be changed by the user; the text color stays fixed.
		    ForegroundCustomizable = false;
		}
	}
}
