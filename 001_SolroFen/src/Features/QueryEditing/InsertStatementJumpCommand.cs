using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;
using EnvDTE;
using Microsoft.VisualStudio.Text;
using SolroFen.Services.Parsing;
using SolroFen.Ssms;
using SolroFen.Statistics;

namespace SolroFen.Features.QueryEditing
{
    /// <summary>
    /// Jumps between a column of an INSERT statement's column list and its value in the VALUES
    /// rows: from a column to its value in the first row, from a value back to its column.
    /// </summary>
    public class InsertStatementJumpCommand
    {
        private static readonly Regex Insert = new Regex(@"\bINSERT\b", RegexOptions.IgnoreCase);
        private static readonly Regex ColumnList = new Regex(@"\G\s+(?:INTO\s+)?(?:\[[^\]]*\]|""[^""]*""|[\w@#$.])+\s*(?=\()", RegexOptions.IgnoreCase);
        private static readonly Regex Values = new Regex(@"\G\s*VALUES\s*(?=\()", RegexOptions.IgnoreCase);
        private static readonly Regex NextRow = new Regex(@"\G\s*,\s*(?=\()");

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Execute()
        {
            var document = Dte.Instance.ActiveDocument;
            var textDocument = document != null ? document.Object("TextDocument") as TextDocument : null;
            if (textDocument == null)
                return;

            FeatureCounters.Instance.Invoked(SolroFen.Common.Features.Feature.InsertStatementJumpBetweenColumnAndValue);

            // DTE counts a line break as one character, so the text is read with "\n" breaks.
            var text = textDocument.StartPoint.CreateEditPoint().GetText(textDocument.EndPoint).Replace("\r\n", "\n");
            var caret = textDocument.Selection.ActivePoint.AbsoluteCharOffset - 1;
            var cells = GetCells(text, caret);
            if (cells.Count < 2)
                return;

            var target = cells[0].Start <= caret && caret <= cells[0].End ? cells[1] : cells[0];
            textDocument.Selection.MoveToAbsoluteOffset(target.Start + 1, false);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool IsEnabled()
        {
            return Dte.Instance.ActiveDocument != null;
        }

        /// <summary>
        /// The cells of the INSERT statement at the caret that stand at the caret cell's place:
        /// first the column, then its value in each VALUES row (a row with fewer values gives
        /// none). Empty when the caret is in no column or value.
        /// </summary>
        public static IList<Span> GetCells(string text, int caret)
        {
            // The INSERT is the last one that begins before the caret.
            var insert = Insert.Matches(text).Cast<Match>().LastOrDefault(it => it.Index <= caret);
            var columns = insert != null ? ColumnList.Match(text, insert.Index + insert.Length) : Match.Empty;
            if (!columns.Success)
                return new Span[0];

            var rows = new List<List<Span>>();
            var at = ReadRow(text, columns.Index + columns.Length, rows);
            var values = Values.Match(text, at);
            if (values.Success)
            {
                at = ReadRow(text, values.Index + values.Length, rows);
                for (var next = NextRow.Match(text, at); next.Success; next = NextRow.Match(text, at))
                    at = ReadRow(text, next.Index + next.Length, rows);
            }

            var index = rows.Select(row => row.FindIndex(it => it.Start <= caret && caret <= it.End)).Where(it => it >= 0).DefaultIfEmpty(-1).First();
            if (index < 0)
                return new Span[0];

            return rows.Where(row => index < row.Count).Select(row => row[index]).ToList();
        }

        /// <summary>
        /// Reads the parenthesised list that opens at the offset into a row of cells (each without
        /// the white space around it), split at its own commas; gives the offset after it.
        /// </summary>
        private static int ReadRow(string text, int open, List<List<Span>> rows)
        {
            var row = new List<Span>();
            var depth = 0;
            var cellStart = open + 1;
            var i = open;
            for (; i < text.Length; i++)
            {
                var skipTo = CurrentStatementRecognizer.SkipQuoted(text, i);
                if (skipTo > i)
                {
                    i = skipTo - 1;
                    continue;
                }

                var c = text[i];
                if (c == '(')
                    depth++;
                else if (c == ')' && --depth == 0 || c == ',' && depth == 1)
                {
                    var start = cellStart;
                    var end = i;
                    while (start < end && char.IsWhiteSpace(text[start]))
                        start++;
                    while (end > start && char.IsWhiteSpace(text[end - 1]))
                        end--;
                    row.Add(Span.FromBounds(start, end));
                    cellStart = i + 1;
                    if (c == ')')
                        break;
                }
            }

            rows.Add(row);
            return i + 1;
        }
    }
}
