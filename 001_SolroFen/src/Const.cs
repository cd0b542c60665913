namespace SolroFen
{
    /// <summary>
    /// Keys the add-in reads from the headers of its own files.
    /// </summary>
    public static class Const
    {
        public const string TagAnnotation = "Annotation";
    }
}
