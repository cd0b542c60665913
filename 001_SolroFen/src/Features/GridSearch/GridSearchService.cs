using SolroFen.Ssms.Editor;
using SolroFen.Ssms.Editor.Search;

namespace SolroFen.Features.GridSearch
{
    /// <summary>
    /// Opens the search in the results grids (GridSearchForm).
    /// </summary>
    public class GridSearchService
    {
        public static readonly GridSearchService Instance = new GridSearchService();

        private GridSearchService()
        {
        }

        public void ShowToolWindow()
        {
            GridSearchForm.EnsureDisplayed();
        }

        /// <summary>
        /// True when the active editor has results grids.
        /// </summary>
        public bool ShowToolWindowAvailable()
        {
            return GridObject.Current != null;
        }
    }
}
