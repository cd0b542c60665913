namespace SolroFen.SqlFormatter.Markers
{
    /// <summary>
    /// Changes the indent, in tabs, from its location on: values add up, so +1 at the start of a part and -1 at its
    /// end indent the lines of that part once.
    /// </summary>
    public class IndentMarker
    {
        public IndentMarker(int value)
        {
            Value = value;
        }

        public int Value { get; }

        public override string ToString() => "indent " + Value;
    }
}
