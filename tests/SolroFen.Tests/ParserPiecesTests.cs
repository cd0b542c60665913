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
    public class ParserPiecesTests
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
        [InlineData("END\r\n", "0,69")]
        [InlineData("CASE", "16,43")]
        [InlineData("TRAN", "")]
        public void BeginEndJobMarksTheBeginAndTheEndThatClosesIt(string atCaret, string starts)
        {
            const string text = "BEGIN\r\n  SELECT CASE WHEN a = 1 THEN 'end' END -- end\r\n  BEGIN TRAN\r\nEND\r\n";
            var caretAt = text.LastIndexOf(atCaret, StringComparison.Ordinal);
            ITextSnapshot snapshot = null;
            var buffer = Fake.Of<ITextBuffer>((m, a) => snapshot);
            snapshot = Fake.Of<ITextSnapshot>((m, a) => m == "get_Length" ? text.Length : m == "GetText" ? (a.Length == 0 ? text : text.Substring(((Span)a[0]).Start, ((Span)a[0]).Length)) : (object)buffer);
            var screen = Fake.Of<ITextViewLine>((m, a) => new SnapshotPoint(snapshot, m == "get_Start" ? 0 : text.Length));
            var lines = Fake.Of<ITextViewLineCollection>((m, a) => screen);
            var caretPoint = Fake.Of<IMappingPoint>((m, a) => (SnapshotPoint?)new SnapshotPoint(snapshot, caretAt));
            var caret = Fake.Of<ITextCaret>((m, a) => new CaretPosition(new VirtualSnapshotPoint(snapshot, caretAt), caretPoint, PositionAffinity.Successor));
            var view = Fake.Of<ITextView>((m, a) => m == "get_TextBuffer" ? buffer : m == "get_Caret" ? caret : (object)lines);

            var current = new Snapshot(view);
            var job = new BeginEndJob(() => view.TextBuffer.CurrentSnapshot, s => s == current);

            Assert.Equal(starts, string.Join(",", job.GetSpans(current).Select(s => s.Start.Position)));
            Assert.Empty(job.GetSpans(new Snapshot(view)));
        }
    }
}
