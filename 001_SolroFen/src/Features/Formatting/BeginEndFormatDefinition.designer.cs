using System.Windows.Media;
using Microsoft.VisualStudio.Text.Classification;
using System.Windows;
using System.ComponentModel.Composition;
using Microsoft.VisualStudio.Utilities;

namespace SolroFen.Features.Formatting
{
    [Export(typeof(EditorFormatDefinition))]
    [Name("BeginEndFormatDefinition")]
    [UserVisible(true)]
    internal class BeginEndFormatDefinition : MarkerFormatDefinition
    {
        public BeginEndFormatDefinition()
        {
            this.DisplayName = "Begin/End Statement";
            this.BackgroundColor = Colors.Red;
            ForegroundCustomizable = false;
        }
    }
}
