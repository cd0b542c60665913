namespace SolroFen.Resources
{
    /// <summary>
    /// The texts of an editor history file: a comment header (a saved tab's file, event, an unsaved
    /// tab's time as the twelve digits the search takes for the header, connections) before the
    /// saved text, and the file's name under the history folder (a folder a day, then the tab's
    /// Guid, revision and file name, so a search of the active tab can match "{Guid}*" and a file
    /// path filter the saved tab's name).
    /// </summary>
    public static class HistoryResources
    {
        public const string ContentHeader = "/*\r\n";
        public const string ContentHeaderFile = "File: {0}\r\n";
        public const string ContentHeaderEvent = "Event: {0}\r\n";
        public const string ContentHeaderDateTime = "DateTime: {0:yyyyMMddHHmm}\r\n";
        public const string ContentHeaderGroup = "Connections: ";
        public const string ContentHeaderSeparator = "*/\r\n";
        public const string FileNameFormat = "{0:yyyy-MM-dd}/{1}_{2}_{3}";
    }
}
