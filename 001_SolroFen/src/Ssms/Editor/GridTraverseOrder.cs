/*
 * Grid cell visiting order; ColumnByColumn is zero, the default.
 */
namespace SolroFen.Ssms.Editor
{
    public enum GridTraverseOrder
    {
        ColumnByColumn,
        RowByRow
    }
}
