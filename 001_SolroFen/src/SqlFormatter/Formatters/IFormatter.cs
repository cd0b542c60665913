/*
 * Contract pairing a void Format over a SqlCodeObject with option suggestions for that same
 * element.
 */
using System.Collections.Generic;
using SolroFen.SqlFormatter.Options;
using SolroFen.SqlFormatter.Utils;

namespace SolroFen.SqlFormatter.Formatters
{
    public interface IFormatter
    {
        void Format(SqlCodeObject element);

        IEnumerable<OptionSuggestion> SuggestOptions(SqlCodeObject element);
    }
}
