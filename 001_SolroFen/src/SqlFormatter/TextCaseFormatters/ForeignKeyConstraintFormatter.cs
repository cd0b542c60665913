/*
 * Marks the untyped FOREIGN and REFERENCES words of constraints with the configured keyword case.
 * It walks each CONSTRAINT token between the element's start and end. For each one it checks the
 * significant tokens after it against a three-step pattern and marks the second and third matches.
 * Bounding searches by element.EndLocation keeps other elements' constraints untouched.
 */
#region

using System;
using System.Runtime.CompilerServices;
using Microsoft.SqlServer.Management.SqlParser.Parser;
using SolroFen.SqlFormatter.Formatters;
using SolroFen.SqlFormatter.Markers;
using SolroFen.SqlFormatter.Options;
using SolroFen.SqlFormatter.Utils;

#endregion

namespace SolroFen.SqlFormatter.TextCaseFormatters
{
    public class ForeignKeyConstraintFormatter : FormatterBase
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void FormatCore(SqlCodeObject element)
        {
            // TextCase.Unspecified leaves the original letter case, so nothing is marked.
            var textCase = GetOptions().TextCase.KeywordsCase;
            if (textCase == TextCase.Unspecified)
                return;

            var token = GetForward(element.StartLocation, t => t.IsOfType("CONSTRAINT"),
                new Location?(element.EndLocation));

            while (token != null)
            {
                // The pattern is a KEY or placeholder token, then foreign, then references; text
                // is lowered, so FOREIGN and Foreign both match.
                var list = ExamineForwardSignificants(token.EndLocation, new Func<Token, bool>[]
                {
                    t => t.IsOfType("KEY") || t.IsOfType("TOKEN_PLACEHOLDER"),
                    t => t.IsOfType("null") && t.Text.ToLower() == "foreign",
                    t => t.IsOfType("null") && t.Text.ToLower() == "references"
                });

                if (list != null)
                {
                    MarkTextCase(list[1].StartLocation, new TextCaseMarker(textCase));
                    MarkTextCase(list[2].StartLocation, new TextCaseMarker(textCase));
                }

                // Searching from this CONSTRAINT's end moves the loop forward, and it stops when
                // none remains before the element end.
                token = GetForward(token.EndLocation, t => t.IsOfType("CONSTRAINT"),
                    new Location?(element.EndLocation));
            }
        }
    }
}
