namespace SolroFen.Settings
{
    public enum ColumnNamesDelimitMode
    {
        /// <summary>
        /// The first member, so default(ColumnNamesDelimitMode) is Auto.
        /// </summary>
        Auto,
        Never,
        Always
    }
}
