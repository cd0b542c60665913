/*
 * Forces a line break, at the highest priority, after two kinds of token: a line-break space
 * directly followed by a comment, and an end-of-line comment that is not the last token.
 */
using Microsoft.SqlServer.Management.SqlParser.Parser;
using SolroFen.SqlFormatter.Markers;
using SolroFen.SqlFormatter.Utils;
using System.Linq;

namespace SolroFen.SqlFormatter.Formatters
{
    public class BreakLinesPreserver : FormatterBase
    {
        protected override void FormatCore(SqlCodeObject element)
        {
            var tokens = element.Tokens;
            for (var i = 0; i < tokens.Count(); i++)
            {
                var token = tokens[i];
                var nextToken = i + 1 < tokens.Count()
                    ? tokens[i + 1]
                    : null;

                if (token.IsLineBreaksSpace() && nextToken != null && nextToken.IsComment())
                {
                    MarkSpace(token.EndLocation, SpaceKind.AtLeastLineBreak, SpacePriority.Highest);
                    continue;
                }

                // Checking nextToken skips the last token, so a closing comment adds no trailing
                // break.
                if (nextToken != null && token.IsEndLineComment())
                {
                    MarkSpace(token.EndLocation, SpaceKind.AtLeastLineBreak, SpacePriority.Highest);
                    continue;
                }
            }
        }
    }
}
