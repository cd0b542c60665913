using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.SqlServer.Management.SqlParser.Parser;
using SolroFen.SqlFormatter.Markers;
using SolroFen.SqlFormatter.Options;
using SolroFen.SqlFormatter.Utils;

namespace SolroFen.SqlFormatter.Formatters
{
    /// <summary>
    /// Base of the formatters. SqlFormatter makes one of each for a run and shows it every node of the parse tree; a
    /// formatter named XFormatter formats the parser's SqlX nodes (and the kinds made from them), any other formatter
    /// the whole script. Formatting only puts markers on token locations; SqlFormatter writes the text from them.
    /// </summary>
    public abstract class FormatterBase : IFormatter
    {
        private const string Suffix = "Formatter";

        private Func<FormatOptions> _getOptions;
        private NavigableTokens _tokens;
        private MarkersCollector _markers;
        private List<string[]> _suggestions;

        internal IFormatter Initialize(Func<FormatOptions> getOptions, NavigableTokens tokens, MarkersCollector markers)
        {
            _getOptions = getOptions;
            _tokens = tokens;
            _markers = markers;
            return this;
        }

        public void Format(SqlCodeObject element)
        {
            if (Formats(element))
                FormatCore(element);
        }

        /// <summary>
        /// The options this formatter would use on the element: it is formatted aside, and the options behind the
        /// markers it gets are told (the keyword case, for the text case markers).
        /// </summary>
        public IEnumerable<OptionSuggestion> SuggestOptions(SqlCodeObject element)
        {
            if (!Formats(element))
                return Enumerable.Empty<OptionSuggestion>();
            var markers = _markers;
            _markers = new MarkersCollector();
            _suggestions = new List<string[]>();
            try
            {
                FormatCore(element);
                return _suggestions.Select(it => new OptionSuggestion(it)).ToArray();
            }
            finally
            {
                _markers = markers;
                _suggestions = null;
            }
        }

        protected abstract void FormatCore(SqlCodeObject element);

        protected FormatOptions GetOptions() => _getOptions();

        protected void MarkTextCase(Location location, TextCaseMarker marker)
        {
            _markers.GetMarkerOrCreate(location).TextCaseMarkers.Add(marker);
            _suggestions?.Add(new[] { nameof(FormatOptions.TextCase), nameof(TextCaseOptions.KeywordsCase) });
        }

        protected void MarkSpace(Location location, SpaceKind kind, SpacePriority priority)
        {
            _markers.GetMarkerOrCreate(location).SpaceMarkers.Add(new SpaceMarker(kind, priority));
        }

        protected void MarkIndent(Location location, int value)
        {
            _markers.GetMarkerOrCreate(location).IndentMarkers.Add(new IndentMarker(value));
        }

        protected IList<Token> ExamineForwardSignificants(Location location, params Func<Token, bool>[] predicates)
        {
            return _tokens.ExamineForwardSignificants(location, predicates);
        }

        protected IList<Token> ExamineBackwardSignificants(Location location, params Func<Token, bool>[] predicates)
        {
            return _tokens.ExamineBackwardSignificants(location, predicates);
        }

        protected Token GetForward(Location location, Func<Token, bool> predicate, Location? until)
        {
            return _tokens.GetForward(location, predicate, until);
        }

        private bool Formats(SqlCodeObject element)
        {
            var name = GetType().Name;
            return element.IsInstanceOf(".Sql" + (name.EndsWith(Suffix) ? name.Substring(0, name.Length - Suffix.Length) : "Script"));
        }
    }
}
