/*
 * Defines two text-marker formats that the editor finds through MEF export and looks up by their
 * Name attribute; each sets a default background color and a label, and UserVisible lets users
 * restyle them in Fonts and Colors.
 */
using Microsoft.VisualStudio.Text.Classification;
using System.Windows.Media;
using System.Windows;
using System.ComponentModel.Composition;
using Microsoft.VisualStudio.Utilities;

namespace SolroFen.Features.SqlAssist.Classifications
{
    //-- Marker for InsertCells
    [Export(typeof(EditorFormatDefinition))]
    [Name("InsertCellsFormatDefinition")]
    [UserVisible(true)]
    internal class InsertCellsFormatDefinition : MarkerFormatDefinition
    {
        public InsertCellsFormatDefinition()
        {
            // Only the background stays user-adjustable, since the marker shades behind the text.
            ForegroundCustomizable = false;

            BackgroundColor = Colors.Cornsilk;
            // This is the label shown in the Fonts and Colors list, not the lookup key.
            DisplayName = "solrofen.InsertCellSelection";
        }
    }

    //-- Marker for BeginEnd
    [Export(typeof(EditorFormatDefinition))]
    [Name("BeginEndFormatDefinition")]
    [UserVisible(true)]
    internal class BeginEndFormatDefinition : MarkerFormatDefinition
    {
        public BeginEndFormatDefinition()
        {
            ForegroundCustomizable = false;

            // Red is only the default; a user's Fonts and Colors setting overrides it.
            BackgroundColor = Colors.Red;
            DisplayName = "solrofen.BeginEndSelection";
        }
    }
}
