/*
 * Builds the SQL text for one kind of database object by filling a column placeholder in the given
 * query with a fixed select list, and records which server versions that query supports.
 */
using System.Linq;
using SolroFen.Services.Connections;
using SolroFen.Utils;

namespace SolroFen.Services.DatabaseObjects.Queries
{
    public class DatabaseObjectQuery
    {
        public DatabaseObjectType Type { get; private set; }
        public ServerVersions SupportedServerVersions { get; private set; }
        public string Query { get; private set; }

        /// <summary>
        /// Lookups whose column matches none of the nine listed columns are ignored, and only the
        /// first lookup for a repeated column is used.
        /// </summary>
        public DatabaseObjectQuery(DatabaseObjectType type, ServerVersions supportedServerVersions, string query, params ColumnExpressionLookup[] lookups)
        {
            Type = type;
            SupportedServerVersions = supportedServerVersions;

            // Each column takes its lookup's expression or the literal null, so every query
            // selects the same columns in the same order. For example, a type of 3 with only a
            // Name lookup gives cast(3 as int) as [Kind],null [Database],null [Schema],<expr>
            // [Name] and so on.
            Query = StringUtils.Replace(query, "/* --- {COLUMNS} --- */", (new[] { $"cast({(int)type} as int) as [Kind]" }).Concat(
                    (new[] {
                        "[Database]",
                        "[Schema]",
                        "[Name]",
                        "[Parent Schema]",
                        "[Parent Name]",
                        "[Definition]",
                        "[Size In Mb]",
                        "[Created On]",
                        "[Modified On]"
                    }.Select(
                        column => Selector.Get(lookups.FirstOrDefault(it => it.Column == column), it => it == null ? "null" : it.Expression) + " " + column
                    ))
                ).Aggregate((result, it) => result + "," + it));
        }
    }
}
