// SSMS host stand-in: the text of a query editor and the DTE text objects over it (TextDocument, TextSelection,
// EditPoint/VirtualPoint). Line breaks are kept as "\n", so AbsoluteCharOffset counts one per break as DTE does.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using EnvDTE;

namespace SsmsHost
{
    /// <summary>The editor's text and selection; edit points move with the edits as DTE's do.</summary>
    public sealed class TextBuffer
    {
        private readonly List<WeakReference<TextPos>> _points = new List<WeakReference<TextPos>>();

        public TextBuffer(string text)
        {
            Text = Normalize(text);
        }

        public string Text { get; private set; }

        /// <summary>The outlined sections (EditPoint.OutlineSection), as the text manager's hidden regions.</summary>
        public List<Outline> Outlines { get; } = new List<Outline>();

        public int Anchor { get; private set; }

        public int Active { get; private set; }

        /// <summary>Raised when the add-in changes the text (true) or only the selection (false).</summary>
        public event Action<bool> Changed;

        public static string Normalize(string s) => (s ?? string.Empty).Replace("\r\n", "\n").Replace('\r', '\n');

        public int Clamp(int offset) => Math.Max(0, Math.Min(Text.Length, offset));

        public void Select(int anchor, int active, bool raise = true)
        {
            Anchor = Clamp(anchor);
            Active = Clamp(active);
            if (raise)
                Changed?.Invoke(false);
        }

        /// <summary>The user typed: the text is taken as it is, without raising Changed.</summary>
        public void SetFromEditor(string text, int anchor, int active)
        {
            Text = Normalize(text);
            Select(anchor, active, false);
        }

        public int Replace(int start, int end, string text, TextPos mover = null)
        {
            text = Normalize(text);
            start = Clamp(Math.Min(start, end));
            end = Clamp(Math.Max(start, end));
            Text = Text.Substring(0, start) + text + Text.Substring(end);
            var delta = text.Length - (end - start);
            int Shift(int p) => p >= end ? p + delta : p > start ? start : p;
            _points.RemoveAll(w => !w.TryGetTarget(out _));
            foreach (var w in _points)
                if (w.TryGetTarget(out var p) && p != mover)
                    p.Offset = Shift(p.Offset);
            Anchor = Shift(Anchor);
            Active = Shift(Active);
            if (mover != null)
                mover.Offset = start + text.Length;
            Changed?.Invoke(true);
            return start + text.Length;
        }

        public TextPos Point(int offset, bool edit = true)
        {
            var p = new TextPos(this, Clamp(offset), edit);
            _points.Add(new WeakReference<TextPos>(p));
            return p;
        }

        public int LineStart(int offset) => Clamp(offset) == 0 ? 0 : Text.LastIndexOf('\n', Clamp(offset) - 1) + 1;

        public int LineEnd(int offset) => Text.IndexOf('\n', Clamp(offset)) is var i && i >= 0 ? i : Text.Length;

        public int LineOf(int offset) => Text.Take(Clamp(offset)).Count(c => c == '\n') + 1;

        public int OffsetOf(int line, int column)
        {
            var start = 0;
            for (var l = 1; l < line; l++)
            {
                var next = Text.IndexOf('\n', start);
                if (next < 0)
                    break;
                start = next + 1;
            }
            return Math.Min(start + Math.Max(0, column - 1), LineEnd(start));
        }

        /// <summary>A PointOrCount argument: another point, or a count of characters from <paramref name="from"/>.</summary>
        public int Resolve(int from, object pointOrCount) =>
            ComProxy.Unwrap(pointOrCount) is TextPos p ? p.Offset : Clamp(from + Convert.ToInt32(pointOrCount));

        public static bool IsWord(char c) => char.IsLetterOrDigit(c) || c == '_' || c == '#' || c == '@' || c == '$';
    }

    /// <summary>EditPoint (or, read-only, VirtualPoint) at a character offset; Line and LineCharOffset are 1-based.</summary>
    public sealed class TextPos : ComObject
    {
        private readonly TextBuffer _b;

        internal TextPos(TextBuffer buffer, int offset, bool edit) : base(edit ? typeof(EditPoint) : typeof(VirtualPoint))
        {
            _b = buffer;
            Offset = offset;
        }

        public int Offset { get; internal set; }

        public int Line => _b.LineOf(Offset);
        public int LineCharOffset => Offset - _b.LineStart(Offset) + 1;
        public int AbsoluteCharOffset => Offset + 1;
        public bool AtStartOfLine => Offset == _b.LineStart(Offset);
        public bool AtEndOfLine => Offset == _b.LineEnd(Offset);

        public TextPos CreateEditPoint() => _b.Point(Offset);

        public void CharLeft(int count) => Offset = _b.Clamp(Offset - count);
        public void CharRight(int count) => Offset = _b.Clamp(Offset + count);
        public void EndOfLine() => Offset = _b.LineEnd(Offset);
        public void MoveToLineAndOffset(int line, int offset) => Offset = _b.OffsetOf(line, offset);
        public void MoveToAbsoluteOffset(int offset) => Offset = _b.Clamp(offset - 1);

        public void WordRight(int count)
        {
            var t = _b.Text;
            for (var i = 0; i < count; i++)
            {
                while (Offset < t.Length && TextBuffer.IsWord(t[Offset])) Offset++;
                while (Offset < t.Length && !TextBuffer.IsWord(t[Offset]) && t[Offset] != '\n') Offset++;
            }
        }

        public void WordLeft(int count)
        {
            var t = _b.Text;
            for (var i = 0; i < count; i++)
            {
                while (Offset > 0 && !TextBuffer.IsWord(t[Offset - 1]) && t[Offset - 1] != '\n') Offset--;
                while (Offset > 0 && TextBuffer.IsWord(t[Offset - 1])) Offset--;
            }
        }

        public string GetText(object pointOrCount)
        {
            var other = _b.Resolve(Offset, pointOrCount);
            return _b.Text.Substring(Math.Min(Offset, other), Math.Abs(other - Offset));
        }

        public string GetLines(int start, int exclusiveEnd)
        {
            var from = _b.OffsetOf(start, 1);
            var to = exclusiveEnd > _b.LineOf(_b.Text.Length) ? _b.Text.Length : _b.OffsetOf(exclusiveEnd, 1) - 1;
            return _b.Text.Substring(from, Math.Max(0, to - from));
        }

        public void Insert(string text) => _b.Replace(Offset, Offset, text, this);
        public void Delete(object pointOrCount) => _b.Replace(Offset, _b.Resolve(Offset, pointOrCount), string.Empty, this);
        /// <summary>
        /// The flags argument is ignored in this stub. Unlike DTE's EditPoint.ReplaceText, the
        /// vsEPReplaceTextOptions (such as keeping markers or autoformatting) never take effect,
        /// and the range is just swapped for the new text.
        /// </summary>
        public void ReplaceText(object pointOrCount, string text, int flags) => _b.Replace(Offset, _b.Resolve(Offset, pointOrCount), text, this);

        /// <summary>Moves here to the match start; <paramref name="endPoint"/> gets the match end.</summary>
        public bool FindPattern(string pattern, int flags, ref object endPoint, ref object tags)
        {
            var options = RegexOptions.Multiline | ((flags & (int)vsFindOptions.vsFindOptionsMatchCase) != 0 ? RegexOptions.None : RegexOptions.IgnoreCase);
            if ((flags & (int)vsFindOptions.vsFindOptionsRegularExpression) == 0)
                pattern = Regex.Escape(pattern);
            if ((flags & (int)vsFindOptions.vsFindOptionsMatchWholeWord) != 0)
                pattern = @"\b" + pattern + @"\b";
            var from = (flags & (int)vsFindOptions.vsFindOptionsFromStart) != 0 ? 0 : Offset;
            var match = new Regex(pattern, options).Match(_b.Text, from);
            if (!match.Success)
                return false;
            Offset = match.Index;
            endPoint = _b.Point(match.Index + match.Length);
            return true;
        }

        /// <summary>Outlines (collapses) the text between here and the other point; the stand-in only keeps the section.</summary>
        public void OutlineSection(object pointOrCount)
        {
            var other = _b.Resolve(Offset, pointOrCount);
            _b.Outlines.Add(new Outline(_b, Math.Min(Offset, other), Math.Max(Offset, other)));
        }
    }

    /// <summary>TextSelection: anchor and active end of the buffer's selection.</summary>
    public sealed class Selection : ComObject
    {
        private readonly TextBuffer _b;

        public Selection(TextBuffer buffer) : base(typeof(TextSelection))
        {
            _b = buffer;
        }

        private int Top => Math.Min(_b.Anchor, _b.Active);
        private int Bottom => Math.Max(_b.Anchor, _b.Active);

        public string Text
        {
            get => _b.Text.Substring(Top, Bottom - Top);
            set => Insert(value, (int)vsInsertFlags.vsInsertFlagsContainNewText);
        }

        public bool IsEmpty => _b.Anchor == _b.Active;
        public TextPos ActivePoint => _b.Point(_b.Active, false);
        public TextPos AnchorPoint => _b.Point(_b.Anchor, false);
        public TextPos TopPoint => _b.Point(Top, false);
        public TextPos BottomPoint => _b.Point(Bottom, false);
        public int CurrentLine => _b.LineOf(_b.Active);

        public void Insert(string text, int flags)
        {
            var start = Top;
            var end = _b.Replace(Top, Bottom, text);
            if ((flags & (int)vsInsertFlags.vsInsertFlagsContainNewText) != 0)
                _b.Select(start, end);
            else if ((flags & (int)vsInsertFlags.vsInsertFlagsCollapseToStart) != 0)
                _b.Select(start, start);
            else
                _b.Select(end, end);
        }

        /// <summary>Replaces every occurrence inside the selection.</summary>
        public bool ReplaceText(string pattern, string replace, int flags)
        {
            var text = Text;
            if (string.IsNullOrEmpty(pattern) || !text.Contains(pattern))
                return false;
            Insert(text.Replace(pattern, replace), (int)vsInsertFlags.vsInsertFlagsContainNewText);
            return true;
        }

        public void SelectAll() => _b.Select(0, _b.Text.Length);
        public void Cancel() => _b.Select(_b.Active, _b.Active);
        public void MoveToLineAndOffset(int line, int offset, bool extend) => Move(_b.OffsetOf(line, offset), extend);
        public void MoveToAbsoluteOffset(int offset, bool extend) => Move(offset - 1, extend);

        private void Move(int to, bool extend) => _b.Select(extend ? _b.Anchor : to, to);
    }

    /// <summary>TextDocument: what Document.Object("TextDocument") hands out.</summary>
    public sealed class TextDoc : ComObject
    {
        private readonly TextBuffer _b;

        public TextDoc(Doc parent, TextBuffer buffer) : base(typeof(TextDocument))
        {
            Parent = parent;
            _b = buffer;
            Selection = new Selection(buffer);
        }

        public Doc Parent { get; }
        public Selection Selection { get; }
        public TextPos StartPoint => _b.Point(0, false);
        public TextPos EndPoint => _b.Point(_b.Text.Length, false);

        public TextPos CreateEditPoint(object point) => _b.Point(point == null ? 0 : _b.Resolve(0, point));
    }
}
