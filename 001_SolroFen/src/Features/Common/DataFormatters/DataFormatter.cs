using System.ComponentModel;

namespace SolroFen.Features.Common.DataFormatters
{
    /// <summary>
    /// A formatter for numbers, dates, times and GUIDs: Format is the .NET format string the
    /// value is written with before it goes into Pattern; empty gives the type's default.
    /// </summary>
    public class DataFormatter : DataFormatterBase
    {
        public DataFormatter()
        {
            Format = string.Empty;
        }

        [Description(".NET format string of the value")]
        public string Format { get; set; }
    }
}
