/*
 * Gives GridVisualizer items a list-item repository whose default entries come straight from
 * GridVisualizer.GetDefaults.
 */
using SolroFen.Services.ListItems;
using System.Collections.Generic;

#pragma warning disable VSTHRD010

namespace SolroFen.Features.GridVisualizing
{
    public class GridVisualizersRepository : ListItemsRepository<GridVisualizer>
    {
        /// <summary>
        /// Passes the sequence from GridVisualizer.GetDefaults through unchanged, with no filtering
        /// here.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] public override IEnumerable<GridVisualizer> GetDefaults()
        {
            return GridVisualizer.GetDefaults();
        }
        /// <summary>
        /// Has an empty body, so construction only runs the base constructor.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] public GridVisualizersRepository()
        {
        }
    }
}
