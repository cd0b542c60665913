/*
 * Formats a parsed CodeObject under the given FormatOptions by producing LocationMarkerPair
 * entries.
 */
using System.Collections.Generic;
using SolroFen.Services.Parser.Dom;

using SolroFen.SqlFormatter.Markers;
using SolroFen.SqlFormatter.Options;

namespace SolroFen.SqlFormatter.Formatters.Interfaces
{
    public interface IFormatter
    {
        IEnumerable<LocationMarkerPair> Format( CodeObject element, FormatOptions formatOptions );
    }
}
