/*
 * Captures the current buffer snapshot, the caret mapped into that buffer and the span of visible
 * lines once, at construction, and exposes them read-only so highlighting code reads one
 * consistent state.
 */
namespace SolroFen.Features.Highlighting
{
    using Microsoft.VisualStudio.Text;
    using Microsoft.VisualStudio.Text.Editor;

    using NLog;

    using SolroFen.Utils;

    /// <summary>
    /// Represents source code editor content snapshot.
    /// </summary>
    public class Snapshot
    {
        #region Readonly & Static Fields 

        private readonly ITextSnapshot textSnapshot;

        private readonly SnapshotPoint? caret;

        private readonly SnapshotSpan screen;

        #endregion

        #region Constructors and Destructors

        public Snapshot(ITextView view)
        {
            var textSnapshot = (ITextSnapshot)view.TextBuffer.CurrentSnapshot;

            // The caret is mapped into the view's text buffer using its own affinity, and the
            // result stays nullable because that mapping can fail.
            var caret = view.Caret.Position.Get(@this => @this.Point.GetPoint(view.TextBuffer, @this.Affinity));

            var firstLine = view.TextViewLines.FirstVisibleLine.Start;

            var lastLine = view.TextViewLines.LastVisibleLine.End;

            // Spans from the start of the first visible line to the end of the last, so partly
            // shown lines at the top and bottom are included.
            var screen = new SnapshotSpan(firstLine, lastLine);

            this.textSnapshot = textSnapshot;
            this.caret = caret;
            this.screen = screen;
        }
        #endregion

        #region Public properties

        public ITextSnapshot TextSnapshot => this.textSnapshot;

        public SnapshotPoint? Caret => this.caret;

        public SnapshotSpan Screen => this.screen;

        #endregion
    }
}
