/*
 * Highlights the matching cells of the INSERT statement under the caret: the column name, the
 * value in each VALUES row, or the select-list item that sits at the same position. GetSpans first
 * regex-scans the whole text for INSERT starts, then takes the statement slice around the caret as
 * the parse area and parses it into a code object tree. It then finds the caret's cell index and
 * yields one span per row at that index. The scan and the parse are cached in two fields and
 * rebuilt only when the text snapshot or the parse area changes.
 */
namespace SolroFen.Features.Highlighting.Jobs
{
    using System.Collections.Generic;
    using System.Linq;
    using SolroFen.Services.Parser;
    using SolroFen.Services.Parser.Dom;
    using SolroFen.Services.Scanner;
    using SolroFen.Settings;

    public class InsertJob : ITagsJob
    {
        /// <summary>
        /// Guards the replacement of the cached _scan and _parseResult when several callers run
        /// GetSpans at once.
        /// </summary>
        private readonly object _dataLock;
        private readonly System.Func<Snapshot> _getSnapshot;
        private Scan _scan;
        private ParseResult _parseResult;

        public Microsoft.VisualStudio.Text.Tagging.TextMarkerTag Tag
        {
            get
            {
                // A new tag is built on every read, so it uses the format name from the current
                // settings.
                return new Microsoft.VisualStudio.Text.Tagging.TextMarkerTag(SolroFenSettings.Instance.Highlighting.InsertCellsFormatName);
            }
        }

        public bool Suitable
        {
            get
            {
                return true;
            }
        }

        public InsertJob(System.Func<Snapshot> getSnapshot)
        {
            _dataLock = new object();
            _getSnapshot = getSnapshot;
        }

        public IEnumerable<Microsoft.VisualStudio.Text.SnapshotSpan> GetSpans(Snapshot snapshot)
        {
            // Runs lazily when the caller enumerates, and only for the snapshot that _getSnapshot
            // still reports as current and that has a caret.
            if (snapshot == _getSnapshot() && Suitable && snapshot.Caret != null)
            {
                lock (_dataLock)
                {
                    if (_scan == null || _scan.Snapshot != snapshot.TextSnapshot)
                        _scan = Scan.Create(snapshot);
                }

                // The scan may take time, so work stops if a newer snapshot has replaced this one
                // meanwhile.
                if (snapshot != _getSnapshot())
                    yield break;

                var area = (Microsoft.VisualStudio.Text.SnapshotSpan?)null;
                var spans = _scan.Items.ToArray();
                // With no INSERT matches the area stays null, so nothing is yielded below.
                if (spans.Any())
                    area = GetParseArea(snapshot, spans);

                lock (_dataLock)
                {
                    // The tree is reparsed only when the computed area differs from the cached
                    // one; a null area caches a null tree.
                    if (_parseResult == null || _parseResult.ParseArea != area)
                        _parseResult = ParseResult.Create(area);
                }

                // Same staleness check as above, repeated after the possibly costly parse.
                if (snapshot != _getSnapshot())
                    yield break;

                if (area != null && _parseResult.CodeObject != null)
                {
                    foreach (var span in GetSpans(snapshot, snapshot.Caret.Value, area.Value, _parseResult.CodeObject))
                        yield return span;
                }
            }
        }

        private static System.Nullable<Microsoft.VisualStudio.Text.SnapshotSpan> GetParseArea(Snapshot snapshot, IList<Microsoft.VisualStudio.Text.SnapshotSpan> spans)
        {
            var result = (Microsoft.VisualStudio.Text.SnapshotSpan?)null;
            if (snapshot.Caret != null)
            {
                // Counts the leading matches that start at or before the caret; the last of them
                // is the statement holding the caret. For example, with starts 0, 50 and 120 and
                // the caret at 70, the count is 2 and the index is 1.
                var index = spans.TakeWhile(it => it.Start.Position <= snapshot.Caret?.Position).Count() - 1;
                // Index -1 means the caret lies before every match, so the result stays null.
                // Otherwise the area runs to the next match's start, or to the end of the text for
                // the last match, e.g. [50,120) in the example above.
                if (index != -1)
                    result = new Microsoft.VisualStudio.Text.SnapshotSpan(spans[index].Start, index + 1 < spans.Count ? spans[index + 1].Start : new Microsoft.VisualStudio.Text.SnapshotPoint(snapshot.TextSnapshot, snapshot.TextSnapshot.Length));
            }

            return result;
        }

        private static Location GetLocation(Microsoft.VisualStudio.Text.SnapshotPoint start, Microsoft.VisualStudio.Text.SnapshotPoint caret)
        {
            // Converts the caret into a 1-based line and column relative to the area start. On the
            // start's own line the column counts from the start, e.g. 3 chars after it gives
            // (1,4); on later lines it counts from the line start, e.g. 5 chars into the second
            // line below gives (3,6).
            return new Location(caret.GetContainingLine().LineNumber - start.GetContainingLine().LineNumber + 1, caret.GetContainingLine().LineNumber == start.GetContainingLine().LineNumber ? 
                (caret - start) + 1 : 
                (caret - caret.GetContainingLine().Start) + 1);
        }

        private static Microsoft.VisualStudio.Text.SnapshotPoint GetPoint(Microsoft.VisualStudio.Text.SnapshotPoint start, Location location)
        {
            var lineStart = location.Line == 1 ? 
                start : 
                start.Snapshot.GetLineFromLineNumber(start.GetContainingLine().LineNumber + location.Line - 1).Start;
            return lineStart + (location.Column - 1);
        }

        private static System.Collections.Generic.IEnumerable<Microsoft.VisualStudio.Text.SnapshotSpan> GetSpans(Snapshot snapshot, Microsoft.VisualStudio.Text.SnapshotPoint caret, Microsoft.VisualStudio.Text.SnapshotSpan parseArea, CodeObject parseResult)
        {
            var start = parseArea.Start;
            var screen = snapshot.Screen;
            // Only statements that start before the end of the visible screen are examined.
            if (start < screen.End)
            {
                var caretLocation = GetLocation(start, caret);

                var row = (CodeObject)parseResult.FindRecursive(caretLocation, it => it.IsInstanceOf("insertRow"));
                if (row != null)
                {
                    // The first row holds the column list; value rows and select columns follow in
                    // that order.
                    var rows = new List<CodeObject[]> { row.GetObjectCollectionProperty("<insertColumns>").ToArray() };

                    var valueRows = row.GetObjectProperty("values")?.As("rowValue")?.GetObjectProperty("<rowsProperty>")?.GetObjectCollectionProperty("<rowsCollection>")
                        .Select(it => it.GetObjectCollectionProperty("cells").ToArray());
                    if (valueRows != null)
                        rows.AddRange(valueRows);

                    var selectColumns = row.GetObjectProperty("values")?.As("<selectType>")?.GetObjectProperty("<selectProperty>")?.GetObjectProperty("<columnsProperty>")?.As("<columnListType>")?.GetObjectProperty("<columnListProperty>")?.GetObjectCollectionProperty("<columnItems>")
                        .ToArray();
                    if (selectColumns != null)
                        rows.Add(selectColumns);

                    // The index is the position of the first cell containing the caret within its
                    // own row, whichever row that is.
                    var cellIndex = rows.SelectMany(cells => cells.Select((cell, index) => new { Cell = cell, Index = index })).FirstOrDefault(it => caretLocation.Within(it.Cell))?.Index;
                    if (cellIndex != null)
                    {
                        // Rows too short to have that index are skipped, so rows of uneven length
                        // still yield the cells they have.
                        foreach (var value in rows.Select(cells => cells.ElementAtOrDefault(cellIndex.Value)).Where(it => it != null))
                            yield return new Microsoft.VisualStudio.Text.SnapshotSpan(GetPoint(start, value.StartLocation), GetPoint(start, value.EndLocation));
                    }
                }
            }
        }

        private class Scan
        {
            /// <summary>
            /// Start/length spans of INSERT matches, kept with the text snapshot they were taken
            /// from so GetSpans can tell when they are stale.
            /// </summary>
            private readonly Microsoft.VisualStudio.Text.SnapshotSpan[] _items;
            private readonly Microsoft.VisualStudio.Text.ITextSnapshot _snapshot;

            public Microsoft.VisualStudio.Text.ITextSnapshot Snapshot
            {
                get
                {
                    return _snapshot;
                }
            }

            public Microsoft.VisualStudio.Text.SnapshotSpan[] Items
            {
                get
                {
                    return _items;
                }
            }

            private Scan(Microsoft.VisualStudio.Text.ITextSnapshot snapshot, Microsoft.VisualStudio.Text.SnapshotSpan[] items)
            {
                _snapshot = snapshot;
                _items = items;
            }

            public static Scan Create(Snapshot snapshot)
            {
                var textSnapshot = snapshot.TextSnapshot;
                // Scans the full text for the Insert pattern only and maps each match's index and
                // length onto the same snapshot.
                return new Scan(textSnapshot, SqlRegexScanner.Scan(textSnapshot.GetText(), new[] { SolroFen.Services.Scanner.PatternKind.Insert }).Select(it => new Microsoft.VisualStudio.Text.SnapshotSpan(textSnapshot, it.Index, it.Length)).ToArray());
            }
        }

        private class ParseResult
        {
            /// <summary>
            /// Prefix lengths tried before parsing the whole area, in increasing order.
            /// </summary>
            private static readonly int[] PartialParseLengths = { 10240, 102400 };

            private readonly System.Nullable<Microsoft.VisualStudio.Text.SnapshotSpan> _parseArea;
            private readonly CodeObject _parseResult;

            public System.Nullable<Microsoft.VisualStudio.Text.SnapshotSpan> ParseArea
            {
                get
                {
                    return _parseArea;
                }
            }

            public CodeObject CodeObject
            {
                get
                {
                    return _parseResult;
                }
            }

            private ParseResult(System.Nullable<Microsoft.VisualStudio.Text.SnapshotSpan> parseArea, CodeObject parseResult)
            {
                _parseArea = parseArea;
                _parseResult = parseResult;
            }

            public static ParseResult Create(System.Nullable<Microsoft.VisualStudio.Text.SnapshotSpan> parseArea)
            {
                var parseResult = (CodeObject)null;
                if (parseArea != null)
                {
                    var parser = SqlParserFactory.CreateParser();
                    // Prefixes are parsed lazily, shortest first, and only those shorter than the
                    // area. The first prefix is accepted if its root has more than one child or
                    // its first child has more than one. For a 50000-char area only 10240 is
                    // tried; for a 5000-char area none are.
                    var parseResult2 = PartialParseLengths.Where(it => it < parseArea.Value.Length).Select(it => (CodeObject)parser.Parse(new Microsoft.VisualStudio.Text.SnapshotSpan(parseArea.Value.Start, it).GetText())).FirstOrDefault(it => it.Children.Count() > 1 || it.Children.FirstOrDefault()?.Children.Count() > 1);
                    if (parseResult2 == null)
                        parseResult2 = parser.Parse(parseArea.Value.GetText());

                    parseResult = parseResult2;
                }

                return new ParseResult(parseArea, parseResult);
            }
        }
    }
}
