namespace SolroFen.Resources
{
    /// <summary>
    /// The URN types the scripting command keeps when it scripts an object for ALTER.
    /// </summary>
    public static class Lang
    {
        public const string UnsupportedObject__Alt_Table = "Table";
        public const string UnsupportedObject__Alt_Filegroup = "FileGroup";
        public const string UnsupportedObject__Alt_Index = "Index";
        public const string UnsupportedObject__Alt_Database = "Database";
        public const string UnsupportedObject__Alt_MemoryOptimizedFilegroup = "MemoryOptimizedFileGroup";
    }
}
