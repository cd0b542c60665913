using System;
using System.Text;
using SolroFen.SqlFormatter.Markers;

namespace SolroFen.SqlFormatter
{
    /// <summary>
    /// The separator written in front of a token: the white space written there and the space markers of that
    /// place, folded together.
    /// </summary>
    public class Space
    {
        /// <summary>
        /// Token.Type of white space.
        /// </summary>
        public const string Token = "whitespace";

        /// <summary>
        /// Below every SpacePriority: the white space as written, with no marker.
        /// </summary>
        private const int Written = int.MaxValue;

        private readonly SpaceKind _kind;
        private readonly int _priority;
        private readonly string _written;

        private Space(SpaceKind kind, int priority, string written)
        {
            _kind = kind;
            _priority = priority;
            _written = written;
        }

        /// <summary>
        /// With no marker, written line breaks stay (blank lines too) and the indent after them is dropped for the
        /// formatter's own; any other written space becomes one space.
        /// </summary>
        public string Text
        {
            get
            {
                switch (_kind)
                {
                    case SpaceKind.NoSpace:
                        return string.Empty;
                    case SpaceKind.Space:
                        return " ";
                    case SpaceKind.Tab:
                        return "\t";
                    case SpaceKind.AtLeastLineBreak:
                        return ContainsLineBreaks(_written) ? LineBreaks(_written) : Environment.NewLine;
                    case SpaceKind.PreserveOriginal:
                        return _written;
                    default:
                        return ContainsLineBreaks(_written) ? LineBreaks(_written) : _written.Length > 0 ? " " : string.Empty;
                }
            }
        }

        /// <summary>
        /// True when the token after this space starts a line and so gets the indent. Preserved white space keeps
        /// its own indent.
        /// </summary>
        public bool BeginOfLine => _kind != SpaceKind.PreserveOriginal && ContainsLineBreaks(Text);

        public static bool ContainsLineBreaks(string text) => text.IndexOf('\n') >= 0;

        /// <summary>
        /// Adds written white space; null starts a new space.
        /// </summary>
        public static Space Combine(Space space, string text)
        {
            return space == null ? new Space(SpaceKind.Unspecified, Written, text) : new Space(space._kind, space._priority, space._written + text);
        }

        /// <summary>
        /// A marker of a higher priority (a lower value) replaces the kind; of the same priority the wider kind wins
        /// (NoSpace, Space, Tab, AtLeastLineBreak, PreserveOriginal); a lower one and an Unspecified one change
        /// nothing.
        /// </summary>
        public static Space Combine(Space space, SpaceMarker marker)
        {
            var priority = (int)marker.Priority;
            if (marker.Kind == SpaceKind.Unspecified)
                return space;
            if (space == null)
                return new Space(marker.Kind, priority, string.Empty);
            if (priority < space._priority || (priority == space._priority && marker.Kind > space._kind))
                return new Space(marker.Kind, priority, space._written);
            return space;
        }

        /// <summary>
        /// The line breaks of the text as written ("\r\n" or "\n"), without what lies between them.
        /// </summary>
        private static string LineBreaks(string text)
        {
            var result = new StringBuilder();
            for (var i = 0; i < text.Length; i++)
            {
                if (text[i] == '\n')
                    result.Append(i > 0 && text[i - 1] == '\r' ? "\r\n" : "\n");
            }
            return result.ToString();
        }
    }
}
