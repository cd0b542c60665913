using System.Collections.Generic;
using System.Linq;
using Microsoft.SqlServer.Management.Common;
using Microsoft.SqlServer.Management.Sdk.Sfc;
using SolroFen.Connections;
using SolroFen.Services.Connections;
using SolroFen.Services.DatabaseObjects.Queries;
using SolroFen.Utils;
using System.Runtime.CompilerServices;
using System.Data;
using Microsoft.Data.SqlClient;

namespace SolroFen.Services.DatabaseObjects
{
    /// <summary>
    /// The service to search objects in SQL database
    /// </summary>
    public class ObjectsSearchService
    {
        /// <summary>
        /// Find database objects in selected database connection.
        /// </summary>
        /// <param name="connection">The SQL connection.</param>
        /// <param name="name">The object name to be searched.</param>
        /// <param name="schema">The object schema name to be searched. If the parameter is not null or empty - searching will be processed in selected schema only.</param>
        /// <returns>Returns objects found in database.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public IEnumerable<DatabaseObject> FindAll(
            Microsoft.SqlServer.Management.Smo.RegSvrEnum.UIConnectionInfo connection,
            string name,
            string schema)
        {
            using (var sqlConnection = (SqlConnection)connection.CreateDbConnection())
            {
                foreach (var databaseObject in FindAll(new ServerConnection(sqlConnection), name, schema))
                    yield return databaseObject;
            }
        }

        /// <summary>
        /// Find database objects in selected database connection.
        /// </summary>
        /// <param name="connection">The SQL connection.</param>
        /// <param name="name">The object name to be searched.</param>
        /// <param name="schema">The object schema name to be searched. If the parameter is not null or empty - searching will be processed in selected schema only.</param>
        /// <returns>Returns objects found in database.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public IEnumerable<DatabaseObject> FindAll(
            ServerConnection connection,
            string name,
            string schema)
        {
            // Every returned Urn starts with this prefix, e.g.
            // Server[@Name='srv']/Database[@Name='db'].
            string urnPrefix = string.Format("Server[@Name='{0}']", Urn.EscapeString(connection.TrueName)) +
                               string.Format("/Database[@Name='{0}']", Urn.EscapeString(connection.DatabaseName));

            string query = GetCommonQueryString(connection.GetServerVersion(), name, schema);

            // The iterator is lazy: the query runs on first enumeration, and the reader stays open
            // until enumeration ends or the enumerator is disposed.
            using (var reader = connection.ExecuteReader(query))
            {
                while (reader.Read())
                    yield return GetDatabaseObject(urnPrefix, reader);
            }
        }

        /// <summary>
        /// Builds one query from every version-appropriate fragment, combined with union all and
        /// wrapped as derived table t. Each fragment must return the same columns in the same
        /// order, since the outer filter and the record reader address them by name.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static string GetCommonQueryString(ServerVersions serverVersion, string name, string schema)
        {
            // The bitwise test keeps a fragment when its supported-version flags share any bit
            // with the server's version. If no fragment matches, Aggregate without a seed throws
            // InvalidOperationException.
            string queryString = "select * " +
                   "from (\r\n" +
                   new DatabaseObjectQueriesFactory()
                       .GetAllQueries()
                       .Where(it => (it.SupportedServerVersions & serverVersion) > 0)
                       .Select(it => it.Query)
                       .Aggregate((result, it) => result + " union all\r\n" + it) +
                   ") as t ";

            // A null or empty name returns every object, and the schema filter is then ignored
            // even when given.
            if (string.IsNullOrEmpty(name))
                return queryString;

            // The name is wrapped in % on both sides, so it matches anywhere in the object name.
            // It is lowered before being embedded.
            queryString += "where " +
                    string.Format("(name LIKE '%' + '{0}' + '%') ", SqlUtils.BuildSqlString(name).ToLower());

            if (string.IsNullOrEmpty(schema))
                return queryString;

            // The schema must match exactly, after being lowered, and is applied only together
            // with a name filter.
            queryString += "and " +
                    string.Format("(schema_name = '{0}') ", SqlUtils.BuildSqlString(schema).ToLower());

            return queryString;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static DatabaseObject GetDatabaseObject(string urnPrefix, IDataRecord record)
        {
            var databaseObject = new DatabaseObject();

            databaseObject.Type = (DatabaseObjectType)record.GetInt32(record.GetOrdinal("type"));

            // Parent, object and child segments are appended in that order, and empty ones are
            // skipped. For example, a row with no parent gives prefix/Table[@Name='t' and
            // @Schema='dbo'].
            databaseObject.Urn = (Urn)new[]
                {
                    GetColumnValues(record, "parent_type", "parent_name", "parent_schema"),
                    GetColumnValues(record, "urn_type", "name", "schema_name"),
                    GetColumnValues(record, "child_type", "child_name", "child_schema")
                }
                .Where(it => string.IsNullOrEmpty(it) == false)
                .Aggregate(urnPrefix, (result, it) => result + "/" + it);

            return databaseObject;
        }

        /// <summary>
        /// Returns an empty string when the type column is null, which drops the segment. Returns
        /// the type alone when the name is null, and omits the schema predicate when the schema is
        /// null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static string GetColumnValues(IDataRecord record, string typeColumnName, string nameColumnName, string schemaColumnName)
        {
            string result = string.Empty;

            var typeIndex = record.GetOrdinal(typeColumnName);
            if (record.IsDBNull(typeIndex))
                return result;
            result = record.GetString(typeIndex);

            var nameIndex = record.GetOrdinal(nameColumnName);
            if (record.IsDBNull(nameIndex))
                return result;
            result += string.Format("[@Name='{0}'", Urn.EscapeString(record.GetString(nameIndex)));

            var schemaIndex = record.GetOrdinal(schemaColumnName);
            if (!record.IsDBNull(schemaIndex))
                result += string.Format(" and @Schema='{0}'", Urn.EscapeString(record.GetString(schemaIndex)));

            result += "]";
            return result;
        }
    }
}
