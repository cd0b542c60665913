namespace SolroFen.SqlFormatter.Markers
{
    /// <summary>
    /// Lines up its location with the same kind of location on the lines around it (AlignmentsCalculator).
    /// </summary>
    public class AlignmentMarker
    {
        public AlignmentKind Kind { get; }

        /// <summary>
        /// A positive kind marks where an aligned part starts, so the padding goes in front of the token; a negative
        /// one marks where a part ends, so the padding goes after the token before it.
        /// </summary>
        public bool IsFront() => Kind > 0;

        public override string ToString() => "align " + Kind;
    }
}
