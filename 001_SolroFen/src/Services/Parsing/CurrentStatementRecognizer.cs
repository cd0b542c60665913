using System.Collections.Generic;
using System.Text.RegularExpressions;
using EnvDTE;
using SolroFen.Ssms;
using SolroFen.Statistics;

namespace SolroFen.Services.Parsing
{
    /// <summary>
    /// Recognises the statement around the caret of the active document: the text between the
    /// statement boundaries before and after the caret, without the white space around it. A
    /// boundary is a semicolon (it ends the statement before it), a blank line or a GO line;
    /// inside strings, quoted names and comments there is none.
    /// </summary>
    public static class CurrentStatementRecognizer
    {
        private static readonly Regex GoLine = new Regex(@"^GO(\s+\d+)?(\s*--.*)?$", RegexOptions.IgnoreCase);

        public static bool IsEnabled()
        {
            return GetTextDocument() != null;
        }

        /// <summary>
        /// Tells in the host's status bar which lines the statement at the caret spans.
        /// </summary>
        public static void Execute()
        {
            var textDocument = GetTextDocument();
            int start, end;
            if (textDocument == null || !FindStatement(textDocument, out start, out end))
                return;

            var startPoint = textDocument.CreateEditPoint(null);
            startPoint.MoveToAbsoluteOffset(start + 1);
            var endPoint = textDocument.CreateEditPoint(null);
            endPoint.MoveToAbsoluteOffset(end + 1);
            Dte.Instance.StatusBar.Text = string.Format("Current statement: lines {0}-{1}", startPoint.Line, endPoint.Line);
        }

        public static void SelectCurrentStatement()
        {
            var textDocument = GetTextDocument();
            int start, end;
            if (textDocument == null || !FindStatement(textDocument, out start, out end))
                return;

            FeatureCounters.Instance.Invoked(Common.Features.Feature.SelectCurrentStatement);
            textDocument.Selection.MoveToAbsoluteOffset(start + 1, false);
            textDocument.Selection.MoveToAbsoluteOffset(end + 1, true);
        }

        /// <summary>
        /// The statement at the caret offset of the text (line breaks as "\n"): its start and end
        /// offsets. False when the caret is in no statement (on blank lines, or in empty text).
        /// </summary>
        public static bool FindStatement(string text, int caret, out int start, out int end)
        {
            // Ranges of text that separate statements: blank and GO lines, and the empty range
            // after each semicolon.
            var boundaries = new List<int[]>();
            var lineStart = 0;
            var lineFree = true;
            for (var i = 0; i <= text.Length; i++)
            {
                if (i == text.Length || text[i] == '\n')
                {
                    var line = text.Substring(lineStart, i - lineStart).Trim();
                    if (lineFree && (line.Length == 0 || GoLine.IsMatch(line)))
                        boundaries.Add(new[] { lineStart, i });
                    lineStart = i + 1;
                    lineFree = true;
                    continue;
                }

                var skipTo = SkipQuoted(text, i);
                if (skipTo > i)
                {
                    // A line that begins inside a string or comment is no blank or GO line.
                    var lastBreak = text.LastIndexOf('\n', skipTo - 1, skipTo - i);
                    if (lastBreak >= 0)
                    {
                        lineStart = lastBreak + 1;
                        lineFree = false;
                    }
                    i = skipTo - 1;
                }
                else if (text[i] == ';')
                {
                    boundaries.Add(new[] { i + 1, i + 1 });
                }
            }

            // The caret belongs to the first statement whose range holds it, so a caret just after
            // a semicolon is in the statement that semicolon ends.
            var from = 0;
            boundaries.Add(new[] { text.Length, text.Length });
            foreach (var boundary in boundaries)
            {
                if (caret >= from && caret <= boundary[0])
                {
                    start = from;
                    end = boundary[0];
                    while (start < end && char.IsWhiteSpace(text[start]))
                        start++;
                    while (end > start && char.IsWhiteSpace(text[end - 1]))
                        end--;
                    return end > start;
                }
                from = boundary[1];
            }

            start = end = caret;
            return false;
        }

        /// <summary>
        /// The offset just past the string ('...'), quoted name ([...], "...") or comment (-- or
        /// /* */) that begins at the offset; the offset itself when none begins there.
        /// </summary>
        internal static int SkipQuoted(string text, int i)
        {
            var rest = text.Length - i;
            string close = null;
            if (text[i] == '\'' || text[i] == '"')
                close = text[i].ToString();
            else if (text[i] == '[')
                close = "]";
            else if (rest > 1 && text[i] == '-' && text[i + 1] == '-')
                close = "\n";
            else if (rest > 1 && text[i] == '/' && text[i + 1] == '*')
                close = "*/";
            if (close == null)
                return i;

            var at = text.IndexOf(close, i + (close == "*/" ? 2 : 1), System.StringComparison.Ordinal);
            // A comment line ends before its line break, which stays for the line check.
            return at < 0 ? text.Length : close == "\n" ? at : at + close.Length;
        }

        private static bool FindStatement(TextDocument textDocument, out int start, out int end)
        {
            // DTE counts a line break as one character, so the text is read with "\n" breaks.
            var text = textDocument.StartPoint.CreateEditPoint().GetText(textDocument.EndPoint).Replace("\r\n", "\n");
            return FindStatement(text, textDocument.Selection.ActivePoint.AbsoluteCharOffset - 1, out start, out end);
        }

        private static TextDocument GetTextDocument()
        {
            var document = Dte.Instance.ActiveDocument;
            return document != null ? document.Object("TextDocument") as TextDocument : null;
        }
    }
}
