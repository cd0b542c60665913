namespace SolroFen.Utils
{
    /// <summary>
    /// Patterns of the links that help texts show.
    /// </summary>
    public static class ApplicationRegExConstants
    {
        public const string HttpOrHttpsLinks = @"https?://[^\s""'<>]+";

        public const string FileOrFolderStartingFromDrive = @"[A-Za-z]:\\[^\s""'<>|*?]*";
    }
}
