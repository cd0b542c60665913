using SolroFen.SqlFormatter.Markers;

namespace SolroFen.SqlFormatter
{
    /// <summary>
    /// A piece of the formatted text. An empty piece with an Alignment is where AlignmentsCalculator pads.
    /// </summary>
    public class OutputToken
    {
        public OutputToken(string text)
        {
            Text = text;
        }

        public string Text { get; set; }

        public Alignment Alignment { get; set; }

        /// <summary>
        /// The piece is the indent of a new line.
        /// </summary>
        public bool BeginOfLine { get; set; }
    }

    /// <summary>
    /// A place to pad, of the marker's kind.
    /// </summary>
    public class Alignment
    {
        public Alignment(AlignmentMarker marker)
        {
            Kind = marker.Kind;
        }

        public AlignmentKind Kind { get; }
    }
}
