/*
 * Applies the configured keyword case to the words GROUPING SETS. With a case set, it scans
 * forward from the element's start for the identifier grouping followed by sets and marks the
 * start of every token the scan returns.
 */
using Microsoft.SqlServer.Management.SqlParser.Parser;
using SolroFen.SqlFormatter.Markers;
using SolroFen.SqlFormatter.Options;
using SolroFen.SqlFormatter.Utils;

namespace SolroFen.SqlFormatter.TextCaseFormatters
{
    public class GroupingSetsFormatter : Formatters.FormatterBase
    {
        protected override void FormatCore(SqlCodeObject element)
        {
            var outputOptions = GetOptions();
            var keywordCase = outputOptions.TextCase.KeywordsCase;

            if (keywordCase == TextCase.Unspecified)
                return;

            var groupingSetsTokens = ExamineForwardSignificants(element.StartLocation,
                it => IsWord(it, "grouping"),
                it => IsWord(it, "sets"));

            // A null result means the pair was not found, so nothing is marked.
            if(groupingSetsTokens != null)
            {
                foreach(var token in groupingSetsTokens)
                    MarkTextCase(token.StartLocation, new TextCaseMarker(keywordCase));
            }
        }

        /// <summary>
        /// The text is lower-cased before comparing, so any casing of grouping or sets matches.
        /// </summary>
        private static bool IsWord(Token token, string word)
        {
            return token.IsOfType("identifier") && token.Text.ToLower() == word;
        }
    }
}
