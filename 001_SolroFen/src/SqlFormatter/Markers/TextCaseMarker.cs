using SolroFen.SqlFormatter.Options;

namespace SolroFen.SqlFormatter.Markers
{
    /// <summary>
    /// Sets the letter case of the token at its location.
    /// </summary>
    public class TextCaseMarker
    {
        public TextCaseMarker(TextCase value)
        {
            Value = value;
        }

        public TextCase Value { get; }

        public override string ToString() => "case " + Value;
    }
}
