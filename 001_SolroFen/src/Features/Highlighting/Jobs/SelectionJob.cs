/*
 * Finds other occurrences of the selected text around the visible screen and yields their spans
 * for the selection marker tag. Nothing is yielded if the snapshot passed in is stale, the
 * selection is empty or a box selection, or the selected text fails the configured selection
 * pattern.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Microsoft.VisualStudio.Text;
using Microsoft.VisualStudio.Text.Editor;
using Microsoft.VisualStudio.Text.Tagging;
using SolroFen.Settings;

namespace SolroFen.Features.Highlighting.Jobs
{
    public class SelectionJob : ITagsJob
    {
        private readonly ITextView _view;
        private readonly Func<Snapshot> _getSnapshot;
        private readonly Func<bool> _getCaseSensitive;

        public TextMarkerTag Tag => new TextMarkerTag(SolroFenSettings.Instance.Highlighting.SelectionFormatName);

        public bool Suitable => _view.Selection.Mode == TextSelectionMode.Stream && !_view.Selection.IsEmpty;

        public SelectionJob(ITextView view, Func<Snapshot> getSnapshot, Func<bool> getCaseSensitive)
        {
            _view = view;
            _getSnapshot = getSnapshot;
            _getCaseSensitive = getCaseSensitive;
        }

        public IEnumerable<SnapshotSpan> GetSpans(Snapshot snapshot)
        {
            // The snapshot is compared by reference with the current one from the delegate, so a
            // call with any older snapshot yields nothing.
            if (!ReferenceEquals(snapshot, _getSnapshot()) || !Suitable)
                yield break;

            var selectionSpan = _view.Selection.StreamSelectionSpan.SnapshotSpan;
            var selectionText = selectionSpan.GetText();
            var settings = (HighlightingSettings)SolroFenSettings.Instance.Highlighting;
            // This check always ignores case, whatever the case-sensitivity setting says.
            if (!Regex.IsMatch(selectionText, settings.SelectionRegex, RegexOptions.IgnoreCase))
                yield break;

            var textSnapshot = snapshot.TextSnapshot;
            // Widening each screen edge by the selection length catches matches that cross the
            // edge. For example, screen start 3 with a 5-character selection gives 3 - 5 ≤ 0, so
            // the search starts at 0.
            var start = snapshot.Screen.Start.Position - selectionText.Length <= 0
                ? new SnapshotPoint(textSnapshot, 0)
                : snapshot.Screen.Start - selectionText.Length;
            var end = snapshot.Screen.End.Position + selectionText.Length >= textSnapshot.Length
                ? new SnapshotPoint(textSnapshot, textSnapshot.Length)
                : snapshot.Screen.End + selectionText.Length;
            var searchArea = new SnapshotSpan(start, end);

            var options = _getCaseSensitive() ? RegexOptions.None : RegexOptions.IgnoreCase;
            // Escaping makes the selection match literally, not as a pattern.
            var foundSpans = Regex.Matches(searchArea.GetText(), Regex.Escape(selectionText), options)
                .Cast<Match>()
                .Select(it => new SnapshotSpan(snapshot.TextSnapshot, (searchArea.Start + it.Index).Position, it.Length))
                .Where(it => !it.OverlapsWith(selectionSpan));

            foreach (var span in foundSpans)
                yield return span;
        }
    }
}
