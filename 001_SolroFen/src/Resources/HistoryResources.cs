namespace SolroFen.Resources
{
    /// <summary>
    /// The texts of an editor history file: a comment header (file, event, time, connections)
    /// before the saved text, and the file's name under the history folder (a folder a day, then
    /// the tab's Guid and revision, so a search of the active tab can match "{Guid}*").
    /// </summary>
    public static class HistoryResources
    {
        public const string ContentHeader = "/*\r\n";
        public const string ContentHeaderFile = "File: {0}\r\n";
        public const string ContentHeaderEvent = "Event: {0}\r\n";
        public const string ContentHeaderDateTime = "DateTime: {0:yyyy-MM-dd HH:mm:ss}\r\n";
        public const string ContentHeaderGroup = "Connections: ";
        public const string ContentHeaderSeparator = "*/\r\n";
        public const string FileNameFormat = "{0:yyyy-MM-dd}/{1}_{2}{3}";
    }
}
