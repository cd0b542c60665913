using System.ComponentModel;

namespace SolroFen.Features.Common.DataFormatters
{
    /// <summary>
    /// How a grid scripting template writes the values of one data type: Pattern is the text
    /// written for a value, with the value placeholder where the value goes. Empty, not null,
    /// until set, so a new template writes nothing for the type.
    /// </summary>
    public class DataFormatterBase
    {
        public DataFormatterBase()
        {
            Pattern = string.Empty;
        }

        [Description("Text written for a value; the value placeholder stands for the value")]
        public string Pattern { get; set; }
    }
}
