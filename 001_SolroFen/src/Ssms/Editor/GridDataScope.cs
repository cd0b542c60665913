/*
 * Grid data scope, from the current grid to all grids; CurrentGrid is the default.
 */
namespace SolroFen.Ssms.Editor
{
    public enum GridDataScope
    {
        CurrentGrid,
        CurrentGridSelection,
        AllGrids
    }
}
