namespace SolroFen.Data
{
    /// <summary>
    /// Represents column of table-like (in other words, record-like) object. 
    /// Can be Column or Parameter.
    /// </summary>
    public class ColumnInfo
    {
        /// <summary>
        /// Parent database object that contains this column or parameter.
        /// </summary>
        public ObjectInfo Object { get; }

        /// <summary>
        /// Gets name of the column.
        /// </summary>
        public string Name { get; }

        /// <summary>
        /// Indicates whether scripting should be done as column or parameter.
        /// </summary>
        public ColumnMode Mode { get; }

        /// <summary>
        /// Initializes new instance of ColumnInfo.
        /// </summary>
        public ColumnInfo( ObjectInfo parent, string name, ColumnMode mode )
        {
            // The constructor stores the parent, name and mode exactly as passed, with no checks,
            // so a null parent or name stays null here and surfaces only where it is used.
            Object = parent;
            Name = name;
            Mode = mode;
        }
    }
}
