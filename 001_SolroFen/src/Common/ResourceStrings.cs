namespace SolroFen.Common
{
    /// <summary>
    /// Texts of the About dialog.
    /// </summary>
    public static class ResourceStrings
    {
        /// <summary>
        /// {0} is the address that was copied.
        /// </summary>
        public const string About_ClipboardCopyErr = "The address has been copied to the clipboard: {0}";

        /// <summary>
        /// Messages of the search in the results grids.
        /// </summary>
        public const string SearchEngine_NothingWasFound = "Nothing was found";

        public const string SearchEngine_MaxResultRowsAreFound = "Max result rows are found";

        public const string SearchEngine_Failed = "Search failed";
    }
}
