/*
 * Marks the PERCENT keyword for keyword casing when a keyword case is configured. It finds the
 * first QueryStart token inside the element and scans forward from that token's end.
 */
using System;
using System.Linq;
using Microsoft.SqlServer.Management.SqlParser.Parser;
using SolroFen.Utils;
using SolroFen.SqlFormatter.Formatters;
using SolroFen.SqlFormatter.Markers;
using SolroFen.SqlFormatter.Options;
using SolroFen.SqlFormatter.Utils;

namespace SolroFen.SqlFormatter.TextCaseFormatters
{
    public class TopFormatter
        : FormatterBase
    {
        protected override void FormatCore(SqlCodeObject element)
        {
            var textCase = GetOptions().TextCase.KeywordsCase;
            if (textCase == default(TextCase))
                return;

            var queryElement = element.Tokens.FirstOrDefault(it => it.IsOfType(TokenType.QueryStart));

            if (queryElement != null)
            {
                // Get maps a null scan result to null and otherwise takes the first matching
                // token, so a missing PERCENT skips marking.
                var percentToken = ExamineForwardSignificants(queryElement.EndLocation, it => it.IsOfType(TokenType.Keyword) && it.Text.ToLower() == "percent").Get(it => it == null ? null : it.First());

                if (percentToken != null)
                    MarkTextCase(percentToken.StartLocation, new TextCaseMarker(textCase));
            }
        }
    }
}
