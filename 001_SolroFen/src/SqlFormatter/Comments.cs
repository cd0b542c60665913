namespace SolroFen.SqlFormatter
{
    /// <summary>
    /// A /* ... */ comment.
    /// </summary>
    public static class MultiLineComment
    {
        /// <summary>
        /// Token.Type of the comment.
        /// </summary>
        public const string Token = "multilinecomment";
    }

    /// <summary>
    /// A -- comment, which runs to the end of its line.
    /// </summary>
    public static class EndLineComment
    {
        /// <summary>
        /// Token.Type of the comment.
        /// </summary>
        public const string Token = "singlelinecomment";
    }
}
