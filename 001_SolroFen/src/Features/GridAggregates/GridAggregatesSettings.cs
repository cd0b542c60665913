namespace SolroFen.Features.GridAggregates
{
    /// <summary>
    /// Options of the aggregates shown for the cells selected in a results grid.
    /// </summary>
    public class GridAggregatesSettings
    {
        public bool Enabled { get; set; }

        /// <summary>
        /// Show the aggregates window by itself when cells are selected.
        /// </summary>
        public bool AutoShow { get; set; }

        public GridAggregatesAutoHideMode AutoHideMode { get; set; }

        /// <summary>
        /// A larger selection is not aggregated.
        /// </summary>
        public long MaxCells { get; set; }

        /// <summary>
        /// Longest cell value, in characters, that is read for the aggregates.
        /// </summary>
        public int MaxValueSize { get; set; }

        public GridAggregatesSettings()
        {
            Enabled = true;
            AutoShow = true;
            AutoHideMode = GridAggregatesAutoHideMode.Never;
            MaxCells = 100000;
            MaxValueSize = 10240;
        }
    }
}
