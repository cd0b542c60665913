namespace SolroFen.Features.ObjectSearch
{
    /// <summary>
    /// Texts of the object search window's tree and commands.
    /// </summary>
    internal static class Constants
    {
        public const string Servers = "Servers";
        public const string ReloadModelCmd = "Reload";

        /// <summary>{0} is the node's name.</summary>
        public const string ServersRefreshing = "{0} (refreshing...)";

        public const string ObjectsLoading = "{0} (loading...)";
        public const string ObjectsRefreshing = "{0} (refreshing...)";
        public const string ActiveServerDatabaseNotFound = "The active query window is not connected to a database.";
        public const string RequestDatabaseFailed = "The database of the active query window could not be requested: ";
    }
}
