using SolroFen.Data;

namespace SolroFen.Features.ExecutionHistory
{
    /// <summary>
    /// How a search text is matched: not at all (any value passes), as a part, or as the whole value.
    /// </summary>
    public enum TextMatch
    {
        Any,
        Contains,
        Exact
    }

    /// <summary>
    /// What the execution history search looks for, as the search form shows it and keeps it
    /// between sessions. The durations are in milliseconds and count only when specified.
    /// </summary>
    public class ExecutionHistorySearchSettings
    {
        public ExecutionHistorySearchSettings()
        {
            Folder = ExecutionHistorySearchWorker.GetDefaultFolder();
            Text = string.Empty;
            TextMatch = TextMatch.Contains;
            Server = string.Empty;
            ServerMatch = TextMatch.Any;
            DateRange = new DateRange();
        }

        public string Folder { get; set; }

        public string Text { get; set; }

        public bool MatchCase { get; set; }

        public TextMatch TextMatch { get; set; }

        public string Server { get; set; }

        public TextMatch ServerMatch { get; set; }

        public DateRange DateRange { get; set; }

        public bool MinDurationSpecified { get; set; }

        public int MinDuration { get; set; }

        public bool MaxDurationSpecified { get; set; }

        public int MaxDuration { get; set; }
    }
}
