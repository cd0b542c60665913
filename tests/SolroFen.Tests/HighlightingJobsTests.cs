/*
 * Tests the highlighting jobs against fake editor views: a RealProxy stands in for each Visual
 * Studio editor interface, answering every member, property getters included, with one function of
 * its name and arguments. View wires buffer, snapshot, selection, caret and one visible line over
 * a string, and the tests check the start positions of the spans SelectionJob and BeginEndJob
 * return, and that a snapshot not reported as current yields none.
 */
using System;
using System.Linq;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using Microsoft.VisualStudio.Text;
using Microsoft.VisualStudio.Text.Editor;
using Microsoft.VisualStudio.Text.Formatting;
using SolroFen.Features.Highlighting;
using SolroFen.Features.Highlighting.Jobs;
using Xunit;

namespace SolroFen.Tests
{
    public class HighlightingJobsTests
    {
        /// <summary>An editor interface whose every call is answered by one function of the member's name and arguments.</summary>
        private sealed class Fake : RealProxy
        {
            /// <summary>
            /// Gets member names as the runtime reports them, so properties arrive as "get_Length",
            /// "get_Caret" and so on.
            /// </summary>
            private readonly Func<string, object[], object> _answer;

            private Fake(Type type, Func<string, object[], object> answer) : base(type)
            {
                _answer = answer;
            }

            public static T Of<T>(Func<string, object[], object> answer) => (T)new Fake(typeof(T), answer).GetTransparentProxy();

            public override IMessage Invoke(IMessage msg)
            {
                var call = (IMethodCallMessage)msg;
                // Every call returns the function's value; nothing is thrown or passed to a real
                // object.
                return new ReturnMessage(_answer(call.MethodName, call.Args), null, 0, call.LogicalCallContext, call);
            }
        }

        /// <summary>An editor view over the text, the caret at the position, whole text on screen; selected span if given.</summary>
        private static ITextView View(string text, int caretAt, Span? selected = null)
        {
            // Declared first so the buffer's lambda can capture it before the snapshot fake is
            // assigned.
            ITextSnapshot snapshot = null;
            var buffer = Fake.Of<ITextBuffer>((m, a) => snapshot);
            // Length is the text's; GetText returns the whole text with no arguments or the given
            // span's substring; any other member answers with the buffer.
            snapshot = Fake.Of<ITextSnapshot>((m, a) => m == "get_Length" ? text.Length : m == "GetText" ? (a.Length == 0 ? text : text.Substring(((Span)a[0]).Start, ((Span)a[0]).Length)) : (object)buffer);
            var selection = Fake.Of<ITextSelection>((m, a) =>
                m == "get_Mode" ? TextSelectionMode.Stream : m == "get_IsEmpty" ? selected == null : (object)new VirtualSnapshotSpan(new SnapshotSpan(snapshot, selected ?? new Span())));
            // A single visible line from 0 to the text's end, so the whole text counts as on
            // screen.
            var screen = Fake.Of<ITextViewLine>((m, a) => new SnapshotPoint(snapshot, m == "get_Start" ? 0 : text.Length));
            var lines = Fake.Of<ITextViewLineCollection>((m, a) => screen);
            var caretPoint = Fake.Of<IMappingPoint>((m, a) => (SnapshotPoint?)new SnapshotPoint(snapshot, caretAt));
            var caret = Fake.Of<ITextCaret>((m, a) => new CaretPosition(new VirtualSnapshotPoint(snapshot, caretAt), caretPoint, PositionAffinity.Successor));
            // Any member other than selection, buffer and caret answers with the line collection.
            return Fake.Of<ITextView>((m, a) => m == "get_Selection" ? selection : m == "get_TextBuffer" ? buffer : m == "get_Caret" ? caret : (object)lines);
        }

        [Theory]
        [InlineData(false, "22,31")]
        [InlineData(true, "22")]
        public void SelectionJobMarksTheOtherPlacesOfTheSelectedWord(bool caseSensitive, string starts)
        {
            // "a" is selected at 7; the other "a" is at 22 and "A" at 31, the last counted only
            // when case is ignored.
            var view = View("SELECT a FROM t WHERE a = 1 OR A = 2", 8, new Span(7, 1));

            var current = new Snapshot(view);
            var job = new SelectionJob(view, () => current, () => caseSensitive);

            Assert.True(job.Suitable);
            Assert.Equal(starts, string.Join(",", job.GetSpans(current).Select(s => s.Start.Position)));
            // Spans come only for the snapshot the job's function reports; a fresh Snapshot is not
            // it.
            Assert.Empty(new SelectionJob(view, () => new Snapshot(view), () => caseSensitive).GetSpans(current));
        }

        [Theory]
        [InlineData("END\r\n", "0,69")]
        [InlineData("CASE", "16,43")]
        [InlineData("TRAN", "")]
        public void BeginEndJobMarksTheBeginAndTheEndThatClosesIt(string atCaret, string starts)
        {
            // The CASE at 16 closes at the END at 43; the "end" in quotes and after "--" is
            // skipped, BEGIN TRAN at 57 opens no block, and the last END at 69 pairs with BEGIN at
            // 0.
            const string text = "BEGIN\r\n  SELECT CASE WHEN a = 1 THEN 'end' END -- end\r\n  BEGIN TRAN\r\nEND\r\n";
            var view = View(text, text.LastIndexOf(atCaret, StringComparison.Ordinal));

            var current = new Snapshot(view);
            // The second function tells whether a snapshot is still current; here only the one
            // made above is.
            var job = new BeginEndJob(() => view.TextBuffer.CurrentSnapshot, s => s == current);

            Assert.Equal(starts, string.Join(",", job.GetSpans(current).Select(s => s.Start.Position)));
            Assert.Empty(job.GetSpans(new Snapshot(view)));
        }
    }
}
