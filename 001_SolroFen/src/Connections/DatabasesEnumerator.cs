/*
 * Reads database names with one query over a server-level copy of the connection. The names are
 * collected into a list, which is returned after the connection is closed.
 */
using System.Collections.Generic;
using Microsoft.SqlServer.Management.Common;
using Microsoft.SqlServer.Management.Smo.RegSvrEnum;

namespace SolroFen.Connections
{
    public static class DatabasesEnumerator
    {
        private const string DatabasesSql = "select [name] from sys.databases order by [name]";

        /// <summary>
        /// In sys.databases, state 0 means online, and has_dbaccess returns 1 when the current
        /// login can use the database.
        /// </summary>
        private const string AccessibleDatabasesSql =
            "select [name] from sys.databases where [state] = 0 and has_dbaccess([name]) = 1 order by [name]";

        /// <summary>
        /// The names of the server's databases, asked of the server; with onlyAccessible only the
        /// online databases the login may use.
        /// </summary>
        public static IEnumerable<string> GetDatabasesNames(UIConnectionInfo connection, bool onlyAccessible)
        {
            var names = new List<string>();
            // The copy drops the connection's database, so the query does not depend on that
            // database being reachable.
            var serverConnection = new ServerConnection(connection.GetServerOnlyConnection().ObtainCoreConnection());
            try
            {
                using (var reader = serverConnection.ExecuteReader(onlyAccessible ? AccessibleDatabasesSql : DatabasesSql))
                {
                    while (reader.Read())
                        names.Add(reader.GetString(0));
                }
            }
            finally
            {
                // The disconnect runs even when the query or the read throws; the names are
                // already copied into the list, so they survive the close.
                serverConnection.Disconnect();
            }

            return names;
        }
    }
}
