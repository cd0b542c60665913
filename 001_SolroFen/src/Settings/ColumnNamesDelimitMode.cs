namespace SolroFen.Settings
{
    public enum ColumnNamesDelimitMode
    {
        /// <summary>
        /// The first member, so default(ColumnNamesDelimitMode) is IfNeeded: a name is bracketed
        /// only where it needs it.
        /// </summary>
        IfNeeded,
        Never,
        Always
    }
}
