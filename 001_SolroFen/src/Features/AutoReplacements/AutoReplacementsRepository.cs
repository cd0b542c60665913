/*
 * Specializes the generic list-items repository for auto-replacements, taking its default entries
 * from AutoReplacement.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using SolroFen.Services.ListItems;

namespace SolroFen.Features.AutoReplacements
{
    public class AutoReplacementsRepository : ListItemsRepository<AutoReplacement>
    {
        /// <summary>
        /// The JIT is told never to inline this override.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override IEnumerable<AutoReplacement> GetDefaults()
        {
            return AutoReplacement.GetDefaults();
        }
    }
}
