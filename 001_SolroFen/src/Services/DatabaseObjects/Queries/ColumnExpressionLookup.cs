using System;
using System.Linq;

namespace SolroFen.Services.DatabaseObjects.Queries
{
    /// <summary>
    /// Lookup between real column on which operation needs to be performed and expression to use instead of.
    /// </summary>
    public class ColumnExpressionLookup
    {
        /// <summary>
        /// String used to specify column on which check against SQL Server variables
        /// has to be performed.
        /// </summary>
        public string Column
        {
            // Get-only, so this can be set only in the constructor and the pair never changes
            // after the lookup is created.
            get;
        }

        /// <summary>
        /// Expression to be used instead of column in the query.
        /// </summary>
        public string Expression
        {
            get;
        }

        /// <summary>
        /// Creates the column-expression lookup.
        /// </summary>
        /// <param name="column">String used to specify column on which check against SQL Server variables
        /// has to be performed.</param>
        /// <param name="expression">Expression to be used instead of column in the query.</param>
        public ColumnExpressionLookup(string column, string expression)
        {
            // Both values are stored as given, with no checks; null or empty strings are accepted
            // here, so the code that builds the query must handle them.
            this.Column = column;
            this.Expression = expression;
        }
    }
}
