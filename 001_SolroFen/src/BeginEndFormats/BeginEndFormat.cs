/*
 * Registers, through a MEF export, a user-visible editor marker format that paints a red
 * background and takes its display name from resources.
 */
using System.ComponentModel.Composition;
using System.Windows.Media;
using Microsoft.VisualStudio.Text.Classification;
using Microsoft.VisualStudio.Utilities;
using SolroFen;

namespace BeginEndFormats
{
	[Export(typeof(EditorFormatDefinition))]
	[Name("BeginEndFormatDefinition")]
	[UserVisible(true)]
	internal class BeginEndFormat: MarkerFormatDefinition
	{
		public BeginEndFormat()
		{
			DisplayName = BeginEndFormatDefinitionResources.FormatDefinition;
		    BackgroundColor = Colors.Red;
		    // Only the background color can be changed by the user; the text color stays fixed.
		    ForegroundCustomizable = false;
		}
	}
}
