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
            private readonly Func<string, object[], object> _answer;

            private Fake(Type type, Func<string, object[], object> answer) : base(type)
            {
                _answer = answer;
            }

            public static T Of<T>(Func<string, object[], object> answer) => (T)new Fake(typeof(T), answer).GetTransparentProxy();

            public override IMessage Invoke(IMessage msg)
            {
                var call = (IMethodCallMessage)msg;
                return new ReturnMessage(_answer(call.MethodName, call.Args), null, 0, call.LogicalCallContext, call);
            }
        }

        [Theory]
        [InlineData(false, "22,31")]
        [InlineData(true, "22")]
        public void SelectionJobMarksTheOtherPlacesOfTheSelectedWord(bool caseSensitive, string starts)
        {
            const string text = "SELECT a FROM t WHERE a = 1 OR A = 2";
            ITextSnapshot snapshot = null;
            var buffer = Fake.Of<ITextBuffer>((m, a) => snapshot);
            snapshot = Fake.Of<ITextSnapshot>((m, a) => m == "get_Length" ? text.Length : m == "GetText" ? text.Substring(((Span)a[0]).Start, ((Span)a[0]).Length) : (object)buffer);
            var selection = Fake.Of<ITextSelection>((m, a) =>
                m == "get_Mode" ? TextSelectionMode.Stream : m == "get_IsEmpty" ? false : (object)new VirtualSnapshotSpan(new SnapshotSpan(snapshot, 7, 1)));
            var screen = Fake.Of<ITextViewLine>((m, a) => new SnapshotPoint(snapshot, m == "get_Start" ? 0 : text.Length));
            var lines = Fake.Of<ITextViewLineCollection>((m, a) => screen);
            var caretPoint = Fake.Of<IMappingPoint>((m, a) => (SnapshotPoint?)new SnapshotPoint(snapshot, 8));
            var caret = Fake.Of<ITextCaret>((m, a) => new CaretPosition(new VirtualSnapshotPoint(snapshot, 8), caretPoint, PositionAffinity.Successor));
            var view = Fake.Of<ITextView>((m, a) => m == "get_Selection" ? selection : m == "get_TextBuffer" ? buffer : m == "get_Caret" ? caret : (object)lines);

            var current = new Snapshot(view);
            var job = new SelectionJob(view, () => current, () => caseSensitive);

            Assert.True(job.Suitable);
            Assert.Equal(starts, string.Join(",", job.GetSpans(current).Select(s => s.Start.Position)));
            Assert.Empty(new SelectionJob(view, () => new Snapshot(view), () => caseSensitive).GetSpans(current));
        }
    }
}
