namespace SolroFen.Features.Common.DataFormatters
{
    /// <summary>
    /// A bit value is written as TrueString or FalseString.
    /// </summary>
    public class BooleanFormatter : DataFormatterBase
    {
        public BooleanFormatter()
        {
            TrueString = "1";
            FalseString = "0";
        }

        public string TrueString { get; set; }

        public string FalseString { get; set; }
    }
}
