/*
 * Holds the indent, space, alignment and text-case markers attached to one location, and renders
 * them as one comma-joined string in that order.
 */
using System.Collections.Generic;
using System.Linq;

namespace SolroFen.SqlFormatter.Markers
{
    /// <summary>
    /// Represents code markers attachable to specific format artifacts
    /// </summary>
    public class Marker
    {
        /// <summary>
        /// Shared empty instance that MarkersCollector returns for locations it has no marker for,
        /// so anything added to its lists shows up for every caller that receives it.
        /// </summary>
        public static readonly Marker Default = new Marker();

        private readonly IList<IndentMarker> _indentMarkers;
        private readonly IList<SpaceMarker> _spaceMarkers;
        private readonly IList<AlignmentMarker> _alignmentMarkers;
        private readonly IList<TextCaseMarker> _textCaseMarkers;

        public IList<IndentMarker> IndentMarkers => _indentMarkers;

        public IList<SpaceMarker> SpaceMarkers => _spaceMarkers;

        public IList<AlignmentMarker> AlignmentMarkers => _alignmentMarkers;

        public IList<TextCaseMarker> TextCaseMarkers => _textCaseMarkers;

        public Marker()
        {
            _indentMarkers = new List<IndentMarker>();
            _spaceMarkers = new List<SpaceMarker>();
            _alignmentMarkers = new List<AlignmentMarker>();
            _textCaseMarkers = new List<TextCaseMarker>();
        }

        //placed here rather than extension functions since should be available for debugger
        public override string ToString()
        {
            // Example: one indent marker and one space marker give their two ToString texts joined
            // by a comma, indent first; lists with no markers add nothing.
            return string.Join(",", IndentMarkers.Select(it => it.ToString())
                .Concat(SpaceMarkers.Select(it => it.ToString()))
                .Concat(AlignmentMarkers.Select(it => it.ToString()))
                .Concat(TextCaseMarkers.Select(it => it.ToString()))
                .ToArray());
        }
    }
}
