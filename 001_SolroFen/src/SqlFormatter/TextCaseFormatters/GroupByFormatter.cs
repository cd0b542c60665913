/*
 * Applies the configured keyword case to the BY that follows GROUP. With a case set, it finds the
 * element's first group token, scans forward from its end for matching identifier tokens, and
 * places a case marker at the start of each one found.
 */
using System.Linq;

using Microsoft.SqlServer.Management.SqlParser.Parser;
using SolroFen.SqlFormatter.Markers;
using SolroFen.SqlFormatter.Options;
using SolroFen.SqlFormatter.Utils;
using SolroFen.Utils;

namespace SolroFen.SqlFormatter.TextCaseFormatters
{
    public class GroupByFormatter : Formatters.FormatterBase
    {
        protected override void FormatCore(SqlCodeObject element)
        {
            var outputOptions = GetOptions();
            var keywordCase = outputOptions.TextCase.KeywordsCase;

            // With no keyword case configured, the method returns before placing any marker.
            if (keywordCase == TextCase.Unspecified)
                return;

            // Only the first group-typed token is used; an element without one is left unchanged.
            var groupByToken = element.Tokens.FirstOrDefault(it => it.IsOfType("group"));
            if(groupByToken == null)
                return;

            // A null scan result yields a null token, and otherwise only its first token is taken,
            // so at most one BY gets a marker.
            var byToken = ExamineForwardSignificants(groupByToken.EndLocation,
                it => IsWord(it, "by")).Get(it => it == null ? null : it.First());

            if(byToken != null)
                MarkTextCase(byToken.StartLocation, new TextCaseMarker(keywordCase));

            var followingToken = ExamineForwardSignificants(groupByToken.EndLocation,
                it => IsWord(it, "keyword")).Get(it => it == null ? null : it.First());

            if(followingToken != null)
                MarkTextCase(followingToken.StartLocation, new TextCaseMarker(keywordCase));
        }

        /// <summary>
        /// BY, By and by all match because the text is lower-cased first, so the word argument must
        /// be lower case.
        /// </summary>
        private static bool IsWord(Token token, string word)
        {
            return token.IsOfType("identifier") && token.Text.ToLower() == word;
        }
    }
}
