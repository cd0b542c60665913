namespace SolroFen.Features.GridScripting
{
    /// <summary>
    /// The names of a grid scripter template's placeholders, written [%Name%]: they take the
    /// names of GridCopyTemplate's tokens ({Selections}, {SelectionN}...), and ColumnType adds the
    /// column's SQL type.
    /// </summary>
    public static class ScriptingDocumentTemplateContext
    {
        /// <summary>
        /// In Document: the selections, joined by SelectionsSeparator.
        /// </summary>
        public const string BlockSeparator = "Selections";

        /// <summary>
        /// In Selection: its number, from 1.
        /// </summary>
        public const string SelectionInfo = "SelectionN";

        /// <summary>
        /// In Selection: a Header per column, joined by HeadersSeparator.
        /// </summary>
        public const string RowHeader = "HeadersRow";

        /// <summary>
        /// In Selection: its rows, joined by RowsSeparator.
        /// </summary>
        public const string RowEntries = "Rows";

        public const string ColumnName = "ColumnName";

        public const string ColumnType = "ColumnType";

        /// <summary>
        /// In Row: the row's number in the grid, from 1.
        /// </summary>
        public const string RowNumber = "RowN";

        /// <summary>
        /// In Row: a ColumnName per column, joined by ColumnNamesSeparator.
        /// </summary>
        public const string ColumnNames = "ColumnNames";

        /// <summary>
        /// In Row: a Value per column, joined by ValuesSeparator.
        /// </summary>
        public const string ColumnEntries = "Values";

        public const string Value = "Value";

        public static string Placeholder(string name)
        {
            return "[%" + name + "%]";
        }
    }
}
