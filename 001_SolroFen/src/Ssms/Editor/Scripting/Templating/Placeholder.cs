using System;

namespace SolroFen.Features.GridScripting.Templating
{
    /// <summary>Describes a template placeholder</summary>
    public class Placeholder
    {
        /// <summary>
        /// Position of the matched placeholder in the array passed to Template, or -1 if the match
        /// text is not an element of it.
        /// </summary>
        public int Index { get; private set; }

        /// <summary>Initializes this instance.</summary>
        public Placeholder(int index)
        {
            this.Index = index;
        }
    }
}
