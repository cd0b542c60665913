namespace SolroFen.Framework
{
    public enum StringId
    {
        ExecutionHistory_ExamplePlaceholder
    }

    /// <summary>
    /// The texts the code reads by id. The first commit holds no string table, so each text is
    /// its id's plain name, as with Properties.Resources.
    /// </summary>
    public static class Strings
    {
        public static string Get(StringId id)
        {
            return id.ToString();
        }
    }
}
