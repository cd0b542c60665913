/*
 * Marks keyword positions in column definitions with the configured keyword case, and does nothing
 * when that case is Ignore. ColumnDefinitionFormatter marks its own column-keyword tokens whose
 * lowercased text equals one of two marked words. ComputedColumnDefinitionFormatter scans forward
 * from the end of the computed column definition and marks the first significant token the scan
 * returns.
 */
using System;
using System.Linq;
using System.Runtime.CompilerServices;
using SolroFen.SqlFormatter.Formatters;
using SolroFen.SqlFormatter.Markers;
using SolroFen.SqlFormatter.Markers.Api;
using SolroFen.SqlFormatter.Options;
using SolroFen.SqlFormatter.Parser.Contracts;
using SolroFen.SqlFormatter.Utils;
namespace SolroFen.SqlFormatter.TextCaseFormatters
{
    public partial class ColumnDefinitionFormatter : FormatterBase
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void FormatCore(SqlCodeObject element)
        {
            var textCase = GetOptions().TextCase.KeywordsCase;
            if (textCase == TextCase.Ignore)
            {
                return;
            }

            // Tokens contained in any child are dropped, so only tokens belonging directly to this
            // element are checked; each token is tested against every child.
            var tokens = from it in element.Tokens
                         where element.Children.All(child => !child.Contains(it))
                         where it.IsOfType(Keywords.Column)
                         select it;
            var enumerator = tokens.GetEnumerator();
            try
            {
                while (enumerator.MoveNext())
                {
                    var t = enumerator.Current;
                    // ToLower uses the current culture, so "Column" and "COLUMN" give the same
                    // string for comparison.
                    string s = t.Text.ToLower();
                    if (s == FirstMarkedWord || s == SecondMarkedWord)
                    {
                        MarkTextCase(t.StartLocation, new TextCaseMarker(textCase));
                    }
                }
            }
            finally
            {
                if (enumerator != null)
                    enumerator.Dispose();
            }
        }
    }

    public partial class ComputedColumnDefinitionFormatter : FormatterBase
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void FormatCore(SqlCodeObject element)
        {
            var textCase = GetOptions().TextCase.KeywordsCase;
            if (textCase == TextCase.Ignore)
            {
                return;
            }

            var computedColumnDefinition = element.GetObject("computedColumnDefinition");
            // Without a computedColumnDefinition object there is no place to start the scan, so
            // nothing is marked.
            if (computedColumnDefinition is null)
            {
                return;
            }

            // The predicate matches an As keyword whose lowercased text equals MarkedKeyword.
            var expressionSignificants = ExamineForwardSignificants(computedColumnDefinition.EndLocation, endTokenNotReached =>
                endTokenNotReached.IsOfType(Keywords.As) && endTokenNotReached.Text.ToLower() == MarkedKeyword);
            // A null result means the scan gave nothing to mark.
            if (expressionSignificants is null)
            {
                return;
            }

            MarkTextCase(expressionSignificants[0].StartLocation, new TextCaseMarker(textCase));
        }
    }

}
