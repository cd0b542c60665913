/*
 * Marks the untyped EXECUTE and ON words around an EXECUTE AS clause with the configured keyword
 * case. It acts only when the significant tokens at the element's start match an execute_as token.
 * It then marks every EXECUTE word that follows a statement end, and an ON word after the first
 * statement end. Each mark goes through MarkTextCase.
 */
#region

using System;
using System.Linq;
using System.Runtime.CompilerServices;
using Microsoft.SqlServer.Management.SqlParser.Parser;
using SolroFen.SqlFormatter.Formatters;
using SolroFen.SqlFormatter.Markers;
using SolroFen.SqlFormatter.Options;
using SolroFen.SqlFormatter.Utils;

#endregion

namespace SolroFen.SqlFormatter.TextCaseFormatters
{
    public class ExecuteNullFormatter : FormatterBase
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void FormatCore(SqlCodeObject element)
        {
            // TextCase.Unspecified means the user keeps the original letter case, so nothing is marked.
            var textCase = GetOptions().TextCase.KeywordsCase;
            if (textCase == TextCase.Unspecified)
                return;

            // A null result means the pattern did not match, so only elements opening with
            // execute_as go on.
            if (ExamineForwardSignificants(element.StartLocation, new Func<Token, bool>[]
                    { t => t.IsOfType("execute_as") }) == null)
                return;

            // Every statement end is checked, so an EXECUTE after each one is marked, not only the
            // first.
            foreach (var list in element.Tokens
                         .Where(t => t.IsOfType("statement end"))
                         .Select(t => ExamineForwardSignificants(t.EndLocation, new Func<Token, bool>[]
                             { s => s.IsOfType("null") && s.Text.ToLower() == "execute" }))
                         .Where(s => s != null))
                MarkTextCase(list[0].StartLocation, new TextCaseMarker(textCase));

            // ON is looked for only after the first statement end; with no statement end nothing
            // more is marked.
            var token = element.Tokens.FirstOrDefault(t => t.IsOfType("statement end"));
            if (token == null)
                return;

            var found = ExamineForwardSignificants(token.EndLocation, new Func<Token, bool>[]
                { t => t.IsOfType("null") && t.Text.ToLower() == "on" });
            if (found != null)
                MarkTextCase(found[0].StartLocation, new TextCaseMarker(textCase));
        }
    }
}
