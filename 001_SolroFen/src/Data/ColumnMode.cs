namespace SolroFen.Data
{
    /// <summary>
    /// Indicates whether a column-like item is scripted as parameter or as column.
    /// </summary>
    public enum ColumnMode
    {
        /// <summary>
        /// Parameter is the zero value, so a default ColumnMode means Parameter.
        /// </summary>
        Parameter = 0,
        Column = 1,
    }
}
