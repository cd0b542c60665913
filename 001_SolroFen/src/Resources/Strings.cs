namespace SolroFen.Resources
{
    /// <summary>
    /// Texts of the command views.
    /// </summary>
    public static class Strings
    {
        /// <summary>
        /// What the host puts before the name of each of the add-in's commands (its ProgID and a
        /// dot), so a command's view is named as the host names the command.
        /// </summary>
        public const string CommandTitleResPrefix = "SolroFen.Connect.";
    }
}
