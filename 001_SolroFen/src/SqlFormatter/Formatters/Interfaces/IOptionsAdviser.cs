/*
 * Suggests formatting options as OptionAdvice for a parsed CodeObject, given the caret Location.
 */
using System.Collections.Generic;
using SolroFen.Services.Parser.Dom;
using SolroFen.UI.OptionsGrid;

namespace SolroFen.SqlFormatter.Formatters.Interfaces
{
    public interface IOptionsAdviser
    {
        IEnumerable<OptionAdvice> AdviseOptions( CodeObject element, Location caret );
    }
}
