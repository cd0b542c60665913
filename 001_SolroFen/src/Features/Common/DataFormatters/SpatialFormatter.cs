using System.ComponentModel;

namespace SolroFen.Features.Common.DataFormatters
{
    /// <summary>
    /// A geometry or geography value is written as its text (well-known text) with AsText, as
    /// the grid shows it otherwise.
    /// </summary>
    public class SpatialFormatter : DataFormatterBase
    {
        [Description("Write the value as text (WKT) instead of as the grid shows it")]
        public bool AsText { get; set; }
    }
}
