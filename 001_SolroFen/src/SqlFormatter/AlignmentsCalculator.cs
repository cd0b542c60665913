using System.Collections.Generic;
using System.Linq;
using SolroFen.SqlFormatter.Markers;
using SolroFen.SqlFormatter.Options;

namespace SolroFen.SqlFormatter
{
    /// <summary>
    /// Pads the alignment pieces of the formatted text. The n-th alignments of consecutive lines, when they are of
    /// one kind, are padded so that what follows them starts in one column, the rightmost of them; first, second and
    /// later alignments are done in turn, each seeing the padding before it.
    /// </summary>
    public class AlignmentsCalculator
    {
        private readonly List<List<OutputToken>> _lines = new List<List<OutputToken>>();
        private readonly AlignmentStyle _style;
        private readonly int _tabSize;

        public AlignmentsCalculator(IEnumerable<OutputToken> tokens, AlignmentStyle style, int tabSize)
        {
            _style = style;
            _tabSize = tabSize > 0 ? tabSize : 4;
            foreach (var token in tokens)
            {
                if (token.BeginOfLine || !_lines.Any())
                    _lines.Add(new List<OutputToken>());
                _lines.Last().Add(token);
            }
        }

        public void Do()
        {
            for (var n = 0; ; n++)
            {
                var found = false;
                for (var i = 0; i < _lines.Count;)
                {
                    var kind = KindAt(i, n);
                    if (kind == null)
                    {
                        i++;
                        continue;
                    }
                    found = true;
                    var run = Enumerable.Range(i, _lines.Count - i).TakeWhile(it => KindAt(it, n) == kind).ToArray();
                    var column = run.Max(it => ColumnAt(it, n));
                    if (_style == AlignmentStyle.Tabs)
                        column = (column + _tabSize - 1) / _tabSize * _tabSize;
                    foreach (var line in run)
                        Pad(Alignments(line).ElementAt(n), ColumnAt(line, n), column);
                    i += run.Length;
                }
                if (!found)
                    return;
            }
        }

        private IEnumerable<OutputToken> Alignments(int line) => _lines[line].Where(it => it.Alignment != null);

        private AlignmentKind? KindAt(int line, int n) => Alignments(line).ElementAtOrDefault(n)?.Alignment.Kind;

        /// <summary>
        /// The column where the n-th alignment of the line stands, tabs counted to their stops.
        /// </summary>
        private int ColumnAt(int line, int n)
        {
            var alignment = Alignments(line).ElementAt(n);
            var column = 0;
            foreach (var c in _lines[line].TakeWhile(it => it != alignment).SelectMany(it => it.Text))
            {
                column = c == '\n' ? 0 : c == '\t' ? (column / _tabSize + 1) * _tabSize : c == '\r' ? column : column + 1;
            }
            return column;
        }

        private void Pad(OutputToken alignment, int from, int to)
        {
            alignment.Text = _style == AlignmentStyle.Tabs
                ? new string('\t', to / _tabSize - from / _tabSize)
                : new string(' ', to - from);
        }
    }
}
