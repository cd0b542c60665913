using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.VisualStudio.Text;
using Microsoft.VisualStudio.Text.Tagging;
using SolroFen.Services.Scanner;
using SolroFen.Settings;

namespace SolroFen.Features.Highlighting.Jobs
{
    /// <summary>
    /// Highlights a BEGIN (or CASE) and the END that closes it when the caret is at either of them.
    /// </summary>
    public class BeginEndJob : ITagsJob
    {
        private readonly Func<ITextSnapshot> _getTextSnapshot;
        private readonly Func<Snapshot, bool> _isCurrent;

        public TextMarkerTag Tag => new TextMarkerTag(SolroFenSettings.Instance.Highlighting.BeginEndFormatName);

        public bool Suitable => true;

        public BeginEndJob(Func<ITextSnapshot> getTextSnapshot, Func<Snapshot, bool> isCurrent)
        {
            _getTextSnapshot = getTextSnapshot;
            _isCurrent = isCurrent;
        }

        public IEnumerable<SnapshotSpan> GetSpans(Snapshot snapshot)
        {
            // Nothing for a stale snapshot, an edited text or no caret.
            if (!_isCurrent(snapshot) || snapshot.TextSnapshot != _getTextSnapshot() || snapshot.Caret == null)
                yield break;

            var textSnapshot = snapshot.TextSnapshot;
            var caret = snapshot.Caret.Value.Position;
            var opened = new Stack<ScanItem>();
            foreach (var item in SqlRegexScanner.Scan(textSnapshot.GetText(), new[] { PatternKind.Begin, PatternKind.End }))
            {
                if (item.Kind == PatternKind.Begin)
                {
                    opened.Push(item);
                }
                else if (opened.Any())
                {
                    // An END closes the latest open BEGIN; the caret may stand in the word or right after it.
                    var begin = opened.Pop();
                    if (new[] { begin, item }.Any(it => it.Index <= caret && caret <= it.Index + it.Length))
                    {
                        yield return new SnapshotSpan(textSnapshot, begin.Index, begin.Length);
                        yield return new SnapshotSpan(textSnapshot, item.Index, item.Length);
                        yield break;
                    }
                }
            }
        }
    }
}
