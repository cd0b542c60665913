/*
 * Holds the options for a grid search: recent search strings, case matching, wildcard use, scope
 * and traversal order. The static constructor builds a shared Default instance from the
 * parameterless constructor's values.
 */
namespace SolroFen.Ssms.Editor.Search
{
    public class GridSearchSettings
    {
        /// <summary>
        /// Created once in the static constructor, but its properties have public setters, so
        /// changes through this field are seen by every user of Default.
        /// </summary>
        public static readonly GridSearchSettings Default;

        public string[] RecentSearchStrings { get; set; }
        public bool MatchCase { get; set; }
        public bool UseWildcards { get; set; }
        public GridDataScope Scope { get; set; }
        public GridTraverseOrder Order { get; set; }

        public GridSearchSettings()
        {
            RecentSearchStrings = new string[0];
            MatchCase = false;
            UseWildcards = true;
            Scope = GridDataScope.CurrentGrid;
            Order = GridTraverseOrder.RowByRow;
        }

        static GridSearchSettings()
        {
            Default = new GridSearchSettings();
        }
    }
}
