/*
 * Applies the configured keyword case to one token found after a function's name or parameters.
 * FormatCore chooses an anchor token, then uses GetForward to search from the anchor's end up to
 * the element's end. It records a text case marker at the found token's start.
 */
using SolroFen.SqlFormatter.Formatters;
using SolroFen.SqlFormatter.Options;
using SolroFen.SqlFormatter.Utils;
using System.Linq;
using System.Runtime.CompilerServices;

namespace SolroFen.SqlFormatter.TextCaseFormatters
{
    /// <summary>
    /// Formats function names.
    /// </summary>
    public class FunctionFormatter : FormatterBase
    {
        /// <summary>
        /// Formats selected function.
        /// </summary>
        /// <param name="element">Element to format.</param>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        protected override void FormatCore(SqlCodeObject element)
        {
            var currentTextCase = GetOptions().TextCase.KeywordsCase;

            if (currentTextCase == default(TextCase))
            {
                return;
            }

            // The anchor is the last parameter when Parameters is non-null and non-empty;
            // otherwise the search starts after Name.
            var lastToken = element.Parameters != null && element.Parameters.Any() ? element.Parameters.Last() : element.Name;

            var functionToken = GetForward(
                lastToken.EndLocation,
                token => token.IsOfType(Keywords.KEYWORD) && token.Text.ToLower() == "(",
                element.EndLocation);

            // When the search returns null, no marker is recorded.
            if (functionToken != null)
            {
                MarkTextCase(functionToken.StartLocation, new Markers.TextCaseMarker(currentTextCase));
            }
        }
    }
}
