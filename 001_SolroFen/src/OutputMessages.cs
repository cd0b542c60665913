namespace SolroFen
{
    /// <summary>
    /// Texts the add-in writes to its log.
    /// </summary>
    public static class OutputMessages
    {
        public const string Highlighting_UpdateAsyncError = "Error while updating the editor highlighting.";
    }
}
