namespace SolroFen.Features.Regions
{
    /// <summary>
    /// Options of the Regions feature: the marker lines that open and close a region, and what
    /// happens to them when a document is opened.
    /// </summary>
    public class RegionsSettings
    {
        public string StartMarker { get; set; }

        public string EndMarker { get; set; }

        /// <summary>
        /// Outline the marked regions of a document as soon as it is opened.
        /// </summary>
        public bool AutoRegionsOnDocumentOpened { get; set; }

        /// <summary>
        /// Leave the regions outlined on open expanded; applies only with AutoRegionsOnDocumentOpened.
        /// </summary>
        public bool ExpandRegionsOnDocumentOpened { get; set; }

        /// <summary>
        /// The markers are the ones CreateRegion writes and the outlining scan looks for.
        /// </summary>
        public RegionsSettings()
        {
            StartMarker = "#region";
            EndMarker = "#endregion";
            AutoRegionsOnDocumentOpened = true;
            ExpandRegionsOnDocumentOpened = true;
        }
    }
}
