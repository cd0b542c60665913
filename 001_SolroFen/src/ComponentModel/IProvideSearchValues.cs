using System.Collections.Generic;
using System.ComponentModel.Design;

namespace SolroFen.ComponentModel
{
    /// <summary>
    /// This interface can be implemented by Win component and provide values which would be used
    /// when search for components 
    /// </summary>
    public interface IProvideSearchValues
    {
        /// <summary>
        /// May return several strings for one component, and any of them can match during a search.
        /// </summary>
        IEnumerable<string> GetSearchValues( object component );
    }

    
}
