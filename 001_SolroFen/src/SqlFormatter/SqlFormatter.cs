/*
 * Formats SQL text by parsing it, letting every formatter in the assembly record markers on the
 * parse tree, and then rebuilding the text from the token stream with those markers applied.
 * Format drives the whole run, in this order: parse, walk the tree with the formatters, turn
 * tokens into output tokens, compute alignments, and join the text. The formatters and the output
 * stage talk only through a shared MarkersCollector, keyed by token location. Markers set indent
 * depth, spacing, alignment points and keyword case. The per-run fields are replaced on each
 * Format call, so one instance holds one run's state at a time.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using Microsoft.SqlServer.Management.SqlParser.Parser;
using SolroFen.Reflection;
using SolroFen.SqlFormatter.Exceptions;
using SolroFen.SqlFormatter.Formatters;
using SolroFen.SqlFormatter.Markers;
using SolroFen.SqlFormatter.Options;
using SolroFen.SqlFormatter.Utils;
using SolroFen.Utils;

namespace SolroFen.SqlFormatter
{
    public class SqlFormatter
    {
        private const string ParseResultPropertyName = "Script";

        /// <summary>
        /// Formatters read this through a delegate each time they ask, so they see the value
        /// current at that moment rather than a copy taken at initialization.
        /// </summary>
        public FormatOptions Options { [MethodImpl(MethodImplOptions.NoInlining)]get; [MethodImpl(MethodImplOptions.NoInlining)]set; }
        /// <summary>
        /// Passed only to AlignmentsCalculator; indentation itself is written as one tab character
        /// per indent level.
        /// </summary>
        public int TabSize { [MethodImpl(MethodImplOptions.NoInlining)]get; [MethodImpl(MethodImplOptions.NoInlining)]set; }

        /// <summary>
        /// Set by each Format call and read by GetOutputTokens, so they must be assigned before
        /// output generation starts.
        /// </summary>
        private SqlCodeObject codeObject;
        private NavigableTokens navigableTokens;
        private MarkersCollector markersCollector;
        private IFormatter[] formatters;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public SqlFormatter()
        {
            Options = FormatOptions.Default;
            TabSize = 4;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string Format(string text)
        {
            // Null and empty input return an empty string without calling the parser.
            if (string.IsNullOrEmpty(text))
            {
                return string.Empty;
            }
            // The parse tree is read from the "Script" property by reflection, public if present
            // and otherwise non-public.
            object parseTree = Selector.Get<ParseResult, object>(Parser.Parse(text), (ParseResult it) =>
                ReflectionExtensions.PropertyExists(it, ParseResultPropertyName)
                    ? ReflectionExtensions.GetProperty(it, ParseResultPropertyName)
                    : ReflectionExtensions.GetNonPublicProperty(it, ParseResultPropertyName));
            codeObject = new SqlCodeObject(parseTree);
            // Any parse error stops formatting before any formatter runs, and all errors are
            // passed into the exception.
            if (codeObject.Errors.Any())
            {
                throw new SqlParserException(codeObject.Errors);
            }

            navigableTokens = new NavigableTokens(codeObject.Tokens);
            markersCollector = new MarkersCollector();
            Func<FormatOptions> getOptions = GetOptions;
            // Every non-abstract type in this assembly that implements IFormatter is created
            // through its parameterless constructor and cast to FormatterBase. A formatter type
            // that is not a FormatterBase would fail this cast. All of them share the same tokens
            // and markers collector.
            formatters = (from it in GetType().Assembly.GetTypes()
                where it.GetInterfaces().Contains(typeof(IFormatter)) && !it.IsAbstract
                select it).Select((Type it) => ((FormatterBase)Activator.CreateInstance(it)).Initialize(getOptions, navigableTokens, markersCollector))
                .ToArray();
            // Markers must all be collected before GetOutputTokens runs, because output reads them
            // by token location.
            ApplyFormatters(codeObject);
            OutputToken[] source = GetOutputTokens().ToArray();
            // Alignment tokens are resolved in place on the materialized array, so the join below
            // sees the adjusted text.
            new AlignmentsCalculator(source, Options.AlignmentStyle, TabSize).Do();
            return source.Aggregate(new StringBuilder(), delegate(StringBuilder result, OutputToken it)
                {
                    return result.Append(it.Text);
                }).ToString();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ApplyFormatters(SqlCodeObject e)
        {
            foreach (IFormatter formatter in formatters)
            {
                formatter.Format(e);
            }
            foreach (SqlCodeObject child in e.Children)
            {
                ApplyFormatters(child);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private IEnumerable<OutputToken> GetOutputTokens()
        {
            int indent = 0;
            // Whitespace seen since the last group, merged with any space markers; null means
            // nothing to emit before the next group.
            Space space = null;
            AlignmentMarker[] alignments = null;
            bool first = true;
            Token[] tokens = codeObject.Tokens;
            int index = 0;
            while (index < tokens.Count())
            {
                Token nav = tokens[index++];
                ApplyMarker(markersCollector.GetMarkerOrDefault(nav.StartLocation), ref indent, ref space, ref alignments);
                // Raw whitespace is not output directly; it is only merged into the pending space,
                // which decides the separator and line start.
                if (nav.IsSpace())
                {
                    space = (Space)Space.Combine(space, nav.Text);
                    continue;
                }
                Queue<Token> queue = new Queue<Token>(new Token[1] { nav });
                // True once the group contains a significant token; later tokens join only if they
                // are non-significant or a semicolon.
                bool flag = nav.IsSignificant;
                int pendingIndent = 0;
                Space pendingSpace = null;
                AlignmentMarker[] pendingAlignments = null;
                bool done = false;
                while (!done)
                {
                    int next = index;
                    List<Token> list = new List<Token>();
                    // Looks ahead past whitespace to the next real token without consuming
                    // anything yet.
                    while (next < tokens.Count() && tokens[next].IsSpace())
                    {
                        list.Add(tokens[next++]);
                    }
                    Token token2 = next >= tokens.Count() ? null : tokens[next++];
                    // For example, with "a ;" the group starts at a, flag is true, the single
                    // space has no line break and the next token has Id ';'. Both tokens join the
                    // queue and index moves past them. A line break in the whitespace always ends
                    // the group.
                    if (!list.Any((Token it) => Space.ContainsLineBreaks(it.Text)) && token2 != null
                        && (!token2.IsSignificant || token2.Id == ';' || !flag))
                    {
                        Token[] tokens2 = list.Concat(new Token[1] { token2 }).ToArray();
                        // Before a significant token is reached, glued tokens' markers affect this
                        // group's own indent and space. After it, they go to pending state applied
                        // only after the group is written.
                        if (!flag)
                        {
                            foreach (Marker mark in tokens2.Select(GetMarker))
                            {
                                ApplyMarker(mark, ref indent, ref space, ref alignments);
                            }
                        }
                        else
                        {
                            foreach (Marker item in tokens2.Select(GetFollowingMarker))
                            {
                                ApplyMarker(item, ref pendingIndent, ref pendingSpace, ref pendingAlignments);
                            }
                        }

                        Array.ForEach(tokens2, queue.Enqueue);
                        flag = flag || token2.IsSignificant;
                        index = next;
                        continue;
                    }
                    done = true;
                }
                if (alignments != null)
                {
                    foreach (AlignmentMarker alignment in alignments.Where(delegate (AlignmentMarker it)
                    {
                        return !it.IsFront();
                    }))
                    {
                        yield return new OutputToken(string.Empty)
                        {
                            Alignment = new Alignment(alignment)
                        };
                    }
                }
                // The first group never gets leading whitespace, but it always gets the indent
                // tabs below.
                if (!first && space != null)
                {
                    yield return new OutputToken(space.Text);
                }
                if (first || (space != null && space.BeginOfLine))
                {
                    yield return new OutputToken(new string('\t', indent))
                    {
                        BeginOfLine = true
                    };
                }
                // Front alignments are placed after the indentation, while the others are placed
                // before the whitespace.
                if (alignments != null)
                {
                    foreach (AlignmentMarker alignment2 in alignments.Where(delegate (AlignmentMarker it)
                    {
                        return it.IsFront();
                    }))
                    {
                        yield return new OutputToken(string.Empty)
                        {
                            Alignment = new Alignment(alignment2)
                        };
                    }
                }
                while (queue.Any())
                {
                    Token t = queue.Dequeue();
                    // Any run of whitespace inside a group collapses to one space, dropping its
                    // original width.
                    if (t.IsSpace())
                    {
                        while (queue.Any() && queue.Peek().IsSpace())
                        {
                            queue.Dequeue();
                        }

                        yield return new OutputToken(" ");
                    }
                    else if (t.IsMultiLineComment())
                    {
                        // Each line of a block comment is trimmed and re-indented to the current
                        // tab depth. The line break token ends the line, and the tab token is
                        // flagged as a line start.
                        string[] s = t.Text.Split('\n').Select((string it) => it.Trim()).ToArray();
                        yield return new OutputToken(s.First());
                        foreach (string line in s.Skip(1))
                        {
                            yield return new OutputToken(Environment.NewLine);
                            yield return new OutputToken(new string('\t', indent))
                            {
                                BeginOfLine = true
                            };
                            yield return new OutputToken(line);
                        }
                    }
                    else if (t.IsEndLineComment())
                    {
                        // Only trailing whitespace is removed, so the comment's leading text stays
                        // as written.
                        yield return new OutputToken(t.Text.TrimEnd());
                    }
                    else
                    {
                        string text = ApplyTextCase(t);
                        // Lines after the first are marked as line starts but receive no added
                        // indentation, unlike block comments.
                        string[] s = text.Split('\n').ToArray();
                        yield return new OutputToken(s.First());
                        foreach (string line in s.Skip(1))
                        {
                            yield return new OutputToken("\n");
                            yield return new OutputToken(line)
                            {
                                BeginOfLine = true
                            };
                        }
                    }
                }
                // Pending markers from glued tokens take effect for the next group. Space is
                // replaced rather than merged, so it becomes null when no pending space was set.
                indent += pendingIndent;
                space = pendingSpace;
                alignments = pendingAlignments;
                first = false;
            }
            if (tokens.Any())
            {
                // Markers at the end location of the last token can still add trailing alignment
                // points.
                ApplyMarker(markersCollector.GetMarkerOrDefault(tokens.Last().EndLocation), ref indent, ref space, ref alignments);
                if (alignments != null)
                {
                    foreach (AlignmentMarker alignment3 in alignments.Where(delegate (AlignmentMarker it)
                    {
                        return !it.IsFront();
                    }))
                    {
                        yield return new OutputToken(string.Empty)
                        {
                            Alignment = new Alignment(alignment3)
                        };
                    }
                }
            }
            // The stream always ends with an empty token, even when there were no tokens.
            yield return new OutputToken("");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void ApplyMarker(Marker marker, ref int indent, ref Space space, ref AlignmentMarker[] alignments)
        {
            indent = marker.IndentMarkers.Aggregate(indent, (int result, IndentMarker it) => result + it.Value);
            space = marker.SpaceMarkers.Aggregate(space, Space.Combine);
            alignments = (alignments ?? new AlignmentMarker[0]).Concat(marker.AlignmentMarkers).ToArray();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private string ApplyTextCase(Token e)
        {
            IList<TextCaseMarker> source = markersCollector.GetMarkerOrDefault(e.StartLocation).TextCaseMarkers;
            if (source.Any())
            {
                TextCase tc = source.First().Value;
                if (tc == TextCase.UpperCase)
                {
                    return e.Text.ToUpper();
                }
                if (tc == TextCase.LowerCase)
                {
                    return e.Text.ToLower();
                }
            }
            return e.Text;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private FormatOptions GetOptions()
        {
            return Options;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private Marker GetMarker(Token it)
        {
            return markersCollector.GetMarkerOrDefault(it.StartLocation);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private Marker GetFollowingMarker(Token it)
        {
            return markersCollector.GetMarkerOrDefault(it.StartLocation);
        }
    }
}
