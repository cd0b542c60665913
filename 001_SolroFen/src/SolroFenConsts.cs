namespace SolroFen
{
    /// <summary>
    /// Names the add-in writes into its own files. A saved session file entry is an element with
    /// its original path as an attribute and its connection as a child element.
    /// </summary>
    public static class SolroFenConsts
    {
        public const string SessionFileOriginalPathElementAttribute = "Path";

        public const string SessionConnectionElement = "Connection";
    }
}
