/*
 * Resolves a dotted SQL identifier to SMO server, database, schema, object, linked-server,
 * linked-database and linked-object entities on a background thread, and reports each match
 * through a callback. The constructor wires the worker's DoWork to ConnectAndDiscover and
 * RunWorkerCompleted to the completion callback, so Do starts a run and Abort only raises a
 * cancellation flag. ConnectAndDiscover builds an SMO Server from the connection, then dispatches
 * on the selected identifier part to chained Discover methods. Each outer method finds a container
 * by case-insensitive name and passes it to an inner method through a callback. Each Discover step
 * that does its own lookup checks CancellationPending first, and a failing query in the object or
 * linked lookups yields no match instead of an error.
 */
using System;
using System.Text;
using System.Data;
using System.Linq;
using System.Collections.Generic;
using System.ComponentModel;
using SolroFen.Connections;
using Microsoft.SqlServer.Management.Smo;
using Microsoft.SqlServer.Management.Smo.RegSvrEnum;
using Microsoft.SqlServer.Management.Sdk.Sfc;
using Rule = Microsoft.SqlServer.Management.Smo.Rule;

namespace SolroFen.Ssms.Parsing
{
    public class SqlEntityDiscoveringWorker
    {
        #region Fields

        /// <summary>
        /// The one worker supplies both the thread and the cancellation flag that the Discover
        /// methods poll; the class keeps no other state between runs.
        /// </summary>
        private readonly BackgroundWorker _backgroundWorker;

        #endregion

        #region Constructors

        /// <summary>
        /// onDiscover receives this instance as its first argument, so a caller running several
        /// workers can tell which one reported. onComplete receives e.Error, which is null after a
        /// normal or cancelled run and holds any exception thrown inside ConnectAndDiscover
        /// otherwise.
        /// </summary>
        public SqlEntityDiscoveringWorker(UIConnectionInfo connection, SqlIdentifier identifier, Action<SqlEntityDiscoveringWorker, SqlEntity> onDiscover, Action<Exception> onComplete)
        {
            _backgroundWorker = new BackgroundWorker { WorkerSupportsCancellation = true };
            // DoWork runs on a thread-pool thread, so every onDiscover call happens off the thread
            // that called Do; handlers that touch UI must marshal themselves.
            _backgroundWorker.DoWork += (sender, e) => ConnectAndDiscover(connection, identifier, onDiscover);
            // BackgroundWorker raises RunWorkerCompleted through the synchronization context
            // captured when RunWorkerAsync was called, so on a UI thread onComplete comes back on
            // that thread.
            _backgroundWorker.RunWorkerCompleted += (sender, e) => onComplete(e.Error);
        }

        #endregion

        #region Public Members

        public bool IsBusy
        {
            // True from Do until the completion handler has run; check it before calling Do again.
            get { return _backgroundWorker.IsBusy; }
        }

        public void Do()
        {
            // RunWorkerAsync throws InvalidOperationException while a run is still active. After
            // completion the same instance can run again, with the same identifier and callbacks
            // given to the constructor.
            _backgroundWorker.RunWorkerAsync();
        }

        public void Abort()
        {
            // Cancellation is cooperative: a query already executing still finishes, and the run
            // stops at the next CancellationPending check. Entities already reported are not
            // withdrawn.
            _backgroundWorker.CancelAsync();
        }

        #endregion

        #region Discovering Methods

        /// <summary>
        /// Reads each part of the identifier in several roles at once and reports every role that
        /// matches, so one part can yield a server, a database and an object together. Parts[0] is
        /// the leftmost part.
        /// </summary>
        private void ConnectAndDiscover(UIConnectionInfo connection, SqlIdentifier identifier, Action<SqlEntityDiscoveringWorker, SqlEntity> onDiscover)
        {
            // A cancel that arrives before the thread starts skips connecting entirely.
            if (_backgroundWorker.CancellationPending)
                return;

            // The missing-connection failure is thrown so that it reaches onComplete as e.Error.
            if (connection == null)
                throw NotConnectedException();

            var sqlConnectionInfo = connection.ObtainCoreConnection() as Microsoft.SqlServer.Management.Common.SqlConnectionInfo;
            // Only SQL Server connections can be walked with SMO; any other core connection type
            // fails the same way as no connection.
            if (sqlConnectionInfo == null)
                throw NotConnectedException();

            // Each run builds its own Server object over a new ServerConnection.
            var server = new Server(new Microsoft.SqlServer.Management.Common.ServerConnection(sqlConnectionInfo));
            // The connection's current database, used wherever the identifier itself carries no
            // database part.
            var databaseName = connection.GetDatabaseName();

            // Binds this worker into the callback so the Discover methods only deal with
            // single-argument actions.
            Action<SqlEntity> onDiscoverProxy = it => onDiscover(this, it);
            switch (identifier.SelectedPart)
            {
                // With SelectedPart 0, for example "Orders", the part is tried as the connected
                // server's name, as a linked server, as a database, as a schema in the current
                // database, and as an object in the current database with no schema filter.
                case 0:
                    DiscoverServerOnly(server, identifier.Parts[0], onDiscoverProxy);
                    DiscoverLinkedServers(server, identifier.Parts[0], onDiscoverProxy);
                    // The Database handed to this callback is dropped, because only the entity is
                    // reported here.
                    DiscoverDatabaseOnly(server, identifier.Parts[0], (databaseEntity, database) => onDiscoverProxy(databaseEntity));
                    DiscoverSchemasOfDatabase(server, databaseName, identifier.Parts[0], onDiscoverProxy);
                    DiscoverObjectsOfDatabase(server, databaseName, identifier.Parts[0], string.Empty, onDiscoverProxy);
                    break;

                // With SelectedPart 1, for example "Sales.Orders", the code tries Sales as server
                // with database Orders, as linked server with database Orders, and as database
                // with schema Orders. It also tries Orders as an object in schema Sales of the
                // current database.
                case 1:
                    DiscoverDatabasesOfServer(server, identifier.Parts[0], identifier.Parts[1], (databaseEntity, database) => onDiscoverProxy(databaseEntity));
                    DiscoverLinkedDatabasesOfServer(server, identifier.Parts[0], identifier.Parts[1], onDiscoverProxy);
                    DiscoverSchemasOfDatabase(server, identifier.Parts[0], identifier.Parts[1], onDiscoverProxy);
                    DiscoverObjectsOfDatabase(server, databaseName, identifier.Parts[1], identifier.Parts[0], onDiscoverProxy);
                    break;

                // With SelectedPart 2, Parts[0..2] are read as server.database.schema for the
                // schema lookup and as database.schema.object for the object lookup.
                case 2:
                    DiscoverSchemasOfServer(server, identifier.Parts[0], identifier.Parts[1], identifier.Parts[2], onDiscoverProxy);
                    DiscoverObjectsOfDatabase(server, identifier.Parts[0], identifier.Parts[2], identifier.Parts[1], onDiscoverProxy);
                    // The linked-object lookup needs Parts[3] as its object name, so it only runs
                    // when a fourth part exists; otherwise indexing would go out of range.
                    if (identifier.Parts.Count() >= 4)
                    {
                        DiscoverLinkedObjectsOfServer(server, identifier.Parts[0], identifier.Parts[1], identifier.Parts[3], identifier.Parts[2], onDiscoverProxy);
                        break;
                    }
                    break;

                case 3:
                    // These signatures take objectName before schemaName, hence Parts[3] before
                    // Parts[2]; the full four-part name is matched on both the connected server
                    // and its linked servers.
                    DiscoverObjectsOfServer(server, identifier.Parts[0], identifier.Parts[1], identifier.Parts[3], identifier.Parts[2], onDiscoverProxy);
                    DiscoverLinkedObjectsOfServer(server, identifier.Parts[0], identifier.Parts[1], identifier.Parts[3], identifier.Parts[2], onDiscoverProxy);
                    break;

                default:
                    // Any higher SelectedPart reports nothing; onComplete still fires with a null
                    // error.
                    return; // Nothing to do here...
            }
        }

        /// <summary>
        /// Also acts as a gate: wrappers pass a callback that descends into databases only when
        /// this server matched. An empty name never matches.
        /// </summary>
        private void DiscoverServerOnly(Server server, string serverName, Action<SqlEntity> onDiscover)
        {
            if (_backgroundWorker.CancellationPending)
                return;

            if (!string.IsNullOrEmpty(serverName) && server.Name.Equals(serverName, StringComparison.OrdinalIgnoreCase))
            {
                onDiscover.Invoke(new SqlEntity(SqlEntityType.Server, server.Urn));
            }
        }

        private void DiscoverDatabasesOfServer(Server server, string serverName, string databaseName, Action<SqlEntity, Database> onDiscover)
        {
            // The server entity itself is ignored; a name match is only a precondition for the
            // database search.
            DiscoverServerOnly(server, serverName, serverEntity =>
                {
                    DiscoverDatabaseOnly(server, databaseName, onDiscover);
                });
        }

        /// <summary>
        /// Scans server.Databases linearly and takes the first case-insensitive name match. The
        /// callback receives both the entity and the SMO Database, so a caller can continue into
        /// its schemas or objects.
        /// </summary>
        private void DiscoverDatabaseOnly(Server server, string databaseName, Action<SqlEntity, Database> onDiscover)
        {
            if (_backgroundWorker.CancellationPending)
                return;

            if (!string.IsNullOrEmpty(databaseName))
            {
                var database = server.Databases.Cast<Database>()
                    .FirstOrDefault(it => it.Name.Equals(databaseName, StringComparison.OrdinalIgnoreCase));

                if (database != null)
                {
                    onDiscover(new SqlEntity(SqlEntityType.Database, database.Urn), database);
                }
            }
        }

        private void DiscoverSchemasOfServer(Server server, string serverName, string databaseName, string schemaName, Action<SqlEntity> onDiscover)
        {
            // Reports only the schema; the server and database entities found along the way are
            // not reported.
            DiscoverDatabasesOfServer(server, serverName, databaseName, (databaseEntity, database) =>
                {
                    DiscoverSchemasOfDatabase(database, schemaName, onDiscover);
                });
        }

        /// <summary>
        /// Same chain without the server check, for identifiers where the database is the first
        /// part.
        /// </summary>
        private void DiscoverSchemasOfDatabase(Server server, string databaseName, string schemaName, Action<SqlEntity> onDiscover)
        {
            DiscoverDatabaseOnly(server, databaseName, (databaseEntity, database) => 
                {
                    DiscoverSchemasOfDatabase(database, schemaName, onDiscover);
                });
        }

        /// <summary>
        /// An empty schema name falls back to database.DefaultSchema, so a bare "Orders" can still
        /// report the default schema.
        /// </summary>
        private void DiscoverSchemasOfDatabase(Database database, string schemaName, Action<SqlEntity> onDiscover)
        {
            if (_backgroundWorker.CancellationPending)
                return;

            if (database != null)
            {
                if (string.IsNullOrEmpty(schemaName))
                {
                    schemaName = database.DefaultSchema;
                }

                // On servers whose major version is 8 or lower, the Users collection is searched
                // in place of Schemas.
                IEnumerable<NamedSmoObject> schemas = database.Parent.VersionMajor > 8 ? database.Schemas.Cast<NamedSmoObject>() : database.Users.Cast<NamedSmoObject>();
                var schema = schemas.FirstOrDefault(it => it.Name.Equals(schemaName, StringComparison.OrdinalIgnoreCase));
                if (schema != null)
                {
                    onDiscover(new SqlEntity(SqlEntityType.Schema, schema.Urn));
                }
            }
        }

        private void DiscoverObjectsOfServer(Server server, string serverName, string databaseName, string objectName, string schemaName, Action<SqlEntity> onDiscover)
        {
            // Combines the server gate, the database lookup and the object query; only the objects
            // themselves are reported.
            DiscoverDatabasesOfServer(server, serverName, databaseName, (databaseEntity, database) =>
                {
                    DiscoverObjectsOfDatabase(database, objectName, schemaName, onDiscover);
                });
        }

        private void DiscoverObjectsOfDatabase(Server server, string databaseName, string objectName, string schemaName, Action<SqlEntity> onDiscover)
        {
            DiscoverDatabaseOnly(server, databaseName, (databaseEntity, database) =>
                {
                    DiscoverObjectsOfDatabase(database, objectName, schemaName, onDiscover);
                });
        }

        /// <summary>
        /// Builds one query from SqlEntityDiscoverer fragments chosen by server version. From
        /// version 9 up it appends select, a column list (one for 10 and up, another for 9), from,
        /// a name filter and an optional schema filter; below 9 it uses a separate select and
        /// schema filter. Values are lowercased and single quotes are doubled before formatting, so
        /// O'Brien becomes o''brien.
        /// </summary>
        private void DiscoverObjectsOfDatabase(Database database, string objectName, string schemaName, Action<SqlEntity> onDiscover)
        {
            if (_backgroundWorker.CancellationPending)
                return;

            if (database != null && !string.IsNullOrEmpty(objectName))
            {
                IEnumerable<DataRow> rows;
                try
                {
                    var sql = new StringBuilder();
                    if (database.Parent.VersionMajor >= 9)
                    {
                        sql.Append(SqlEntityDiscoverer.ObjectsSelectSQL);
                        if (database.Parent.VersionMajor >= 10)
                        {
                            sql.Append(SqlEntityDiscoverer.ObjectsColumns2008SQL);
                        }
                        else
                        {
                            sql.Append(SqlEntityDiscoverer.ObjectsColumns2005SQL);
                        }
                        sql.Append(SqlEntityDiscoverer.ObjectsFromSQL);
                        sql.AppendFormat(SqlEntityDiscoverer.ObjectsNameFilterSQL, objectName.Replace("'", "''").ToLower());
                        if (!string.IsNullOrEmpty(schemaName))
                        {
                            sql.AppendFormat(SqlEntityDiscoverer.ObjectsSchemaFilterSQL, schemaName.Replace("'", "''").ToLower());
                        }
                    }
                    else
                    {
                        sql.Append(SqlEntityDiscoverer.ObjectsSelect2000SQL);
                        sql.AppendFormat(SqlEntityDiscoverer.ObjectsNameFilterSQL, objectName.Replace("'", "''").ToLower());
                        if (!string.IsNullOrEmpty(schemaName))
                        {
                            sql.AppendFormat(SqlEntityDiscoverer.ObjectsSchemaFilter2000SQL, schemaName.Replace("'", "''").ToLower());
                        }
                    }

                    // Any failure while building or running the query leaves rows empty, so errors
                    // here never reach onComplete.
                    rows = database.ExecuteWithResults(sql.ToString()).Tables[0].AsEnumerable();
                }
                catch (System.Exception)
                {
                    rows = Enumerable.Empty<DataRow>();
                }

                foreach (var row in rows)
                {
                    // Rows whose type code does not map to a known name are skipped.
                    var typeName = ExtractObjectTypeName(row.Field<string>("type"));
                    if (!string.IsNullOrEmpty(typeName))
                    {
                        // A non-null schemaId marks a child object. Its value goes through the
                        // same type mapping to give the parent's type, and the row is skipped when
                        // that mapping is empty.
                        if (!row.IsNull("schemaId"))
                        {
                            string parentTypeName = ExtractObjectTypeName(row.Field<string>("schemaId"));
                            if (parentTypeName != string.Empty)
                            {
                                // Triggers need a second query, built from the searched name,
                                // whose first cell supplies a middle URN segment between the
                                // parent and the trigger's own name. Any failure, including an
                                // empty result, silently skips the row.
                                if (typeName == "Trigger")
                                {
                                    try
                                    {
                                        string sqltr = string.Format(SqlEntityDiscoverer.ObjectNameForTrigger, objectName.Replace("'", "''").ToLower());
                                        string objName = (string)database.ExecuteWithResults(sqltr).Tables[0].Rows[0][0];
                                        onDiscover(new SqlEntity(SqlEntityType.ChildObject, database.Urn + "/" + SqlEntity.BuildUrnPart(parentTypeName, row.Field<string>("parentName"), !row.IsNull("schemaName") ? row.Field<string>("schemaName") : string.Empty) + "/" + SqlEntity.BuildUrnPart(typeName, objName, string.Empty) + "/" + SqlEntity.BuildUrnPart(typeName, row.Field<string>("name"), string.Empty)));
                                        continue;
                                    }
                                    catch (System.Exception)
                                    {
                                        continue;
                                    }
                                }

                                // Child URNs are database, then parent (name plus schema), then
                                // child with no schema.
                                onDiscover(new SqlEntity(SqlEntityType.ChildObject, database.Urn + "/" + SqlEntity.BuildUrnPart(parentTypeName, row.Field<string>("parentName"), !row.IsNull("schemaName") ? row.Field<string>("schemaName") : string.Empty) + "/" + SqlEntity.BuildUrnPart(typeName, row.Field<string>("name"), string.Empty)));
                            }
                        }
                        else
                        {
                            // Top-level objects get a single segment carrying both the name and,
                            // when present, the schema.
                            onDiscover(new SqlEntity(SqlEntityType.Object, database.Urn + "/" + SqlEntity.BuildUrnPart(typeName, row.Field<string>("name"), !row.IsNull("schemaName") ? row.Field<string>("schemaName") : string.Empty)));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Linked servers are matched by case-insensitive name, in the same way as the connected
        /// server.
        /// </summary>
        private void DiscoverLinkedServers(Server server, string serverName, Action<SqlEntity> onDiscover)
        {
            if (_backgroundWorker.CancellationPending)
                return;

            if (!string.IsNullOrEmpty(serverName))
            {
                var linkedServer = server.LinkedServers.Cast<LinkedServer>()
                    .FirstOrDefault(it => it.Name.Equals(serverName, StringComparison.OrdinalIgnoreCase));

                if (linkedServer != null)
                {
                    onDiscover.Invoke(new SqlEntity(SqlEntityType.LinkedServer, linkedServer.Urn));
                }
            }
        }

        private void DiscoverLinkedDatabasesOfServer(Server server, string serverName, string databaseName, Action<SqlEntity> onDiscover)
        {
            DiscoverLinkedServers(server, serverName, serverEntity =>
                {
                    // The linked server's Urn carries its name to the database query.
                    DiscoverLinkedDatabases(server, serverEntity.Urn, databaseName, onDiscover);
                });
        }

        /// <summary>
        /// Runs LinkedDatabasesSQL with the linked server's Name attribute, doubling its quotes,
        /// and takes the first row whose Name matches case-insensitively. The reported Urn is the
        /// server Urn plus the formatted LinkedDatabasesPath.
        /// </summary>
        private void DiscoverLinkedDatabases(Server server, Urn serverUrn, string databaseName, Action<SqlEntity> onDiscover)
        {
            if (_backgroundWorker.CancellationPending)
                return;

            if (!string.IsNullOrEmpty(databaseName))
            {
                // Shared by the match and the path, so both read the same column.
                Func<DataRow, string> getDatabaseName = it => it.Field<string>("Name");

                DataRow database;
                try
                {
                    var table = server.ConnectionContext.ExecuteWithResults(string.Format(SqlEntityDiscoverer.LinkedDatabasesSQL,
                        serverUrn.GetAttribute("Name").Replace("'", "''"))).Tables[0];

                    database = table.AsEnumerable().FirstOrDefault(it =>
                        string.Equals(getDatabaseName(it), databaseName, StringComparison.OrdinalIgnoreCase));
                }
                catch (System.Exception)
                {
                    // A failed query is treated as no match.
                    database = null;
                }

                if (database != null)
                {
                    onDiscover.Invoke(new SqlEntity(SqlEntityType.LinkedDatabase, serverUrn + "/" +
                        string.Format(SqlEntityDiscoverer.LinkedDatabasesPath, getDatabaseName(database).Replace("'", "''"))));
                }
            }
        }

        private void DiscoverLinkedObjectsOfServer(Server server, string serverName, string databaseName, string objectName, string schemaName, Action<SqlEntity> onDiscover)
        {
            // The linked database's Urn becomes the parent for the object lookup.
            DiscoverLinkedDatabasesOfServer(server, serverName, databaseName, databaseEntity =>
                {
                    DiscoverLinkedObjects(server, databaseEntity.Urn, objectName, schemaName, onDiscover);
                });
        }

        /// <summary>
        /// Reads the linked server name from databaseUrn.Parent and the database name from
        /// databaseUrn itself. The object name must match; the schema must also match unless it is
        /// empty.
        /// </summary>
        private void DiscoverLinkedObjects(Server server, Urn databaseUrn, string objectName, string schemaName, Action<SqlEntity> onDiscover)
        {
            if (_backgroundWorker.CancellationPending)
                return;

            if (!string.IsNullOrEmpty(objectName))
            {
                Func<DataRow, string> getSchemaName = it => it.Field<string>("SQL_SCHEMA_NAME");
                Func<DataRow, string> getObjectName = it => it.Field<string>("SQL_NAME");
                Func<DataRow, string> getSQLType = it => it.Field<string>("SQL_TYPE");

                DataRow database;
                try
                {
                    var table = server.ConnectionContext.ExecuteWithResults(string.Format(SqlEntityDiscoverer.LinkedObjectsSQL,
                        databaseUrn.Parent.GetAttribute("Name").Replace("'", "''"),
                        databaseUrn.GetAttribute("Name").Replace("'", "''"))).Tables[0];

                    database = table.AsEnumerable().FirstOrDefault(it =>
                        string.Equals(getObjectName(it), objectName, StringComparison.OrdinalIgnoreCase) &&
                        ((string.IsNullOrEmpty(schemaName) || string.Equals(getSchemaName(it), schemaName, StringComparison.OrdinalIgnoreCase))));
                }
                catch (System.Exception)
                {
                    // Any failure is treated as no match.
                    database = null;
                }

                if (database != null)
                {
                    string type = string.Empty;
                    // Only type codes FN and IF (Function) and P and RF (StoredProcedure) are
                    // reported; any other code leaves type empty and nothing is reported.
                    switch (getSQLType(database).ToUpper())
                    {
                        case "FN":
                        case "IF":
                            type = "Function";
                            break;

                        case "P":
                        case "RF":
                            type = "StoredProcedure";
                            break;
                    }

                    if (type != string.Empty)
                    {
                        onDiscover.Invoke(new SqlEntity(SqlEntityType.LinkedObject, databaseUrn + "/" +
                            string.Format(SqlEntityDiscoverer.LinkedObjectsPath, type, getObjectName(database).Replace("'", "''"), getSchemaName(database).Replace("'", "''"))));
                    }
                }
            }
        }

        #endregion

        #region Helpers

        /// <summary>
        /// Reaches the caller as e.Error in onComplete.
        /// </summary>
        private static Exception NotConnectedException()
        {
            return new ApplicationException("Connection failed...");
        }

        /// <summary>
        /// Maps a type code to an SMO class name through nameof, so the result is a string such as
        /// "View" that BuildUrnPart receives. Trim lets fixed-width codes padded with spaces still
        /// match. An unknown code returns an empty string, which callers treat as skip.
        /// </summary>
        private static string ExtractObjectTypeName(string objectTypeName)
        {
            switch (objectTypeName.Trim())
            {
                case SqlEntityDiscoverer.View: return nameof(View);
                case SqlEntityDiscoverer.Table: return nameof(Table);
                case SqlEntityDiscoverer.Index: return nameof(Index);
                case SqlEntityDiscoverer.Statistic: return nameof(Statistic);
                case SqlEntityDiscoverer.StoredProcedure:
                case SqlEntityDiscoverer.ClrStoredProcedure: return nameof(StoredProcedure);
                case SqlEntityDiscoverer.ScalarFunction:
                case SqlEntityDiscoverer.InlineTableFunction:
                case SqlEntityDiscoverer.TableFunction:
                case SqlEntityDiscoverer.ClrScalarFunction:
                case SqlEntityDiscoverer.ClrTableFunction: return nameof(UserDefinedFunction);
                case SqlEntityDiscoverer.UserDataType: return nameof(UserDefinedDataType);
                case SqlEntityDiscoverer.SequenceObject: return nameof(Sequence);
                case SqlEntityDiscoverer.Synonym: return nameof(Synonym);
                case SqlEntityDiscoverer.Trigger:
                // Plain and CLR triggers both map to the literal "Trigger", the value that
                // DiscoverObjectsOfDatabase compares against to run its second query.
                case SqlEntityDiscoverer.ClrTrigger: return "Trigger";
                case SqlEntityDiscoverer.TriggerOnServer: return nameof(ServerDdlTrigger);
                case SqlEntityDiscoverer.TriggerOnDatabase: return nameof(DatabaseDdlTrigger);
                case SqlEntityDiscoverer.Default: return nameof(Default);
                case SqlEntityDiscoverer.Rule: return nameof(Rule);
                case SqlEntityDiscoverer.ExtendedProperty: return nameof(ExtendedProperty);
                // This code passes its own constant through unchanged instead of an SMO class
                // name.
                case SqlEntityDiscoverer.Defaults: return SqlEntityDiscoverer.Defaults;
            }

            return string.Empty;
        }

        #endregion
    }
}
