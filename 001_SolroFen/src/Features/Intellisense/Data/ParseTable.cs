using Microsoft.SqlServer.Management.Smo.RegSvrEnum;
using SolroFen.Services.Parser.Dom;

namespace SolroFen.Features.Intellisense.Data
{
    /// <summary>
    /// A table of the FROM clause of the query being organized.
    /// </summary>
    public class ParseTable
    {
        private readonly CodeObject _table;

        public ParseTable(UIConnectionInfo connection, CodeObject table)
        {
            _table = table;
        }

        /// <summary>
        /// The table as written, its alias included.
        /// </summary>
        public string Text => _table.Sql.Trim();

        public bool UseAlias { get; set; }
    }
}
