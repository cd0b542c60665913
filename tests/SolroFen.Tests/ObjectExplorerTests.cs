/*
 * Exercises the add-in's object features in the shared host: reading the name at a caret,
 * scripting, locating, editing top rows, object search, dropping cached objects on refresh, and
 * building Object Explorer paths from catalog rows. Most tests pass a body to Run. Run writes two
 * temp scripts and opens them, connects the second editor to srv2.db2 with a Windows login and the
 * first to srv1.db1, activates the first, runs the body, and closes everything in a finally block.
 * Tip polls the open tip windows for a matching text, so tips that show up asynchronously can
 * still be asserted. Name turns a string with a '|' caret mark into the parser's line and column,
 * then renders the identifier found as its dot-joined parts plus the index of the part under the
 * caret.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Microsoft.SqlServer.Management.Smo.RegSvrEnum;
using SolroFen.Commands.Specialized;
using SolroFen.Connections;
using SolroFen.Controllers.Data;
using SolroFen.Data;
using SolroFen.Features.Locating;
using SolroFen.Features.ObjectSearch;
using SolroFen.Features.Scripting;
using SolroFen.Services.DatabaseObjects;
using SolroFen.Services.DatabaseObjects.Queries;
using SolroFen.Ssms.ObjectExplorer;
using SolroFen.Ssms.Parsing;
using SolroFen.UI.Tips;
using SsmsHost;
using Xunit;
using static SolroFen.Tests.SharedHost;

namespace SolroFen.Tests
{
    /// <summary>
    /// Object Explorer, scripting, locating and object search through the add-in in the host stand-in: editor A
    /// (dbo.Orders.sql) on srv1.db1 (login sa), editor B on srv2.db2 (Windows login), A active. No server can be had, so
    /// the jobs that ask one end at that point with their own tip.
    /// </summary>
    [Collection("Host")]
    public class ObjectExplorerTests
    {
        [Fact]
        public void NameUnderTheCaretIsReadFromTheStatement() => Run(Names);

        private static void Names(Host host, QueryEditor a, QueryEditor b)
        {
            // Worked cases: the caret in Orders selects part 1, and in dbo part 0. Brackets are
            // dropped but the space in "usp Get" is kept. A four-part name with the caret in T
            // selects part 3. The alias-free t1 is read on its own. A literal gives no identifier.
            Assert.Equal("dbo.Orders|1", Name("SELECT * FROM dbo.Or|ders o"));
            Assert.Equal("dbo.Orders|0", Name("SELECT * FROM d|bo.Orders o"));
            Assert.Equal("Sales.usp Get|1", Name("SELECT 1;\nEXEC [Sales].[usp |Get] 5"));
            Assert.Equal("srv1.db1.dbo.T|3", Name("UPDATE srv1.db1.dbo.T| SET a = 1"));
            Assert.Equal("t1|0", Name("SELECT a FROM t|1 JOIN dbo.t2 ON 1 = 1"));
            Assert.Null(Name("SELECT |1"));

            // GetIdentifierExact reads the whole content as one name. Spaces around the dots are
            // allowed and the bracketed part keeps its space, but a trailing alias makes the
            // content no identifier at all, so the result is null.
            var parser = SsmsSqlParserOne.CreateInstance();
            parser.Content = "db1 . dbo.[Order Details]";
            Assert.Equal(new[] { "db1", "dbo", "Order Details" }, parser.GetIdentifierExact().Parts);
            parser.Content = "dbo.Orders o";
            Assert.Null(parser.GetIdentifierExact());
        }

        [Fact]
        public void ScriptLocateAndEditTopRowsFindTheNameThenStopAtTheServerWithATip() => Run(Seek);

        private static void Seek(Host host, QueryEditor a, QueryEditor b)
        {
            Assert.True(ScriptingService.ScriptObjectAvailable() && LocatingService.LocateObjectAvailable() && SqlWindowEditTopRowsCommand.IsEnabled());
            // Offset 2 falls inside the keyword SELECT, where no object name stands, so scripting
            // answers with the "No suitable object found." tip.
            a.UserEdit(a.Buffer.Text, 2, 2);
            ScriptingService.TryScriptObject();
            Assert.NotNull(Tip(it => it.StartsWith("No suitable object found.")));

            // "SELECT * FROM " is 14 characters and "dbo." 4 more, so offset 20 falls inside
            // Orders and the name dbo.Orders is found.
            a.UserEdit(a.Buffer.Text, 20, 20);
            foreach (var job in new Action[] { ScriptingService.TryScriptObject, ScriptingService.TryScriptObjectSelect, LocatingService.LocateObject, SqlWindowEditTopRowsCommand.Execute })
            {
                // Tips left by the previous job are closed first, so Tip cannot match a stale one.
                Application.OpenForms.OfType<TipWindow>().ToList().ForEach(it => it.Close());
                job();
                // Each job gets as far as a server call and reports the SqlClient type initializer
                // failure in its "Search error:" tip.
                Assert.StartsWith("Search error: The type initializer for 'Microsoft.Data.SqlClient", Tip(it => it.StartsWith("Search error:")));
            }
        }

        [Fact]
        public void LocatingGoesAsFarAsObjectExplorerLetsIt() => Run(Locate);

        private static void Locate(Host host, QueryEditor a, QueryEditor b)
        {
            // When the node cannot be reached through Object Explorer, LocateObject reports this
            // with a tip rather than throwing.
            LocatingService.LocateObject(a.ConnectionInfo, "Server[@Name='srv1']/Database[@Name='db1']/Table[@Name='Orders' and @Schema='dbo']");
            Assert.NotNull(Tip(it => it == "Can't locate object on server, result is outdated"));

            // Selecting the db1 node makes its connection the one ObjectExplorerService reports,
            // with the title written as server.database (login).
            host.ObjectExplorer.Select(host.ObjectExplorer.Find("Server[@Name='srv1']/Database[@Name='db1']"));
            Assert.Equal("srv1.db1 (sa)", new ConnectionPresenter(ObjectExplorerService.Connection).Title);
            // With auto-locate on, activating editor B shows a tip naming B's connection.
            // Activating A again moves the tracked group back to srv1, and no tip about srv1
            // appears. Auto-locate is turned off again at the end.
            SqlWindowAutoLocateConnectionCommand.Execute(true);
            host.Activate(b);
            Assert.NotNull(Tip(it => it == "Located connection 'srv2.db2 (WINDOWS)'"));
            host.Activate(a);
            Assert.True(Until(() => DocumentsConnectionTracker.Instance.ActiveConnectionGroup?.First().ServerName == "srv1"));
            Assert.DoesNotContain(Application.OpenForms.OfType<TipWindow>(), it => it.Tip.Text.Contains("srv1"));
            SqlWindowAutoLocateConnectionCommand.Execute(false);
        }

        [Fact]
        public void ObjectSearchOpensWithTheDocumentsMaskAndFiltersTheModel() => Run(Search);

        private static void Search(Host host, QueryEditor a, QueryEditor b)
        {
            Assert.True(ObjectSearchService.ObjectSearchWithDocumentMaskAvailable());
            ObjectSearchService.InvokeObjectSearchWithDocumentMask();
            // Object search opens as the host's only tool window. Row 0 of its grid is the filter
            // row, so its Schema and Name cells hold the mask taken from dbo.Orders.sql, and the
            // Name cell is open for editing.
            var window = (SearchToolWindow)host.ToolWindows.Single().Object;
            var grid = All(window).OfType<DataGridView>().Single();
            Assert.Equal(new object[] { "dbo", "Orders", "Orders" }, new[] { grid.Rows[0].Cells["Schema"].Value, grid.Rows[0].Cells["Name"].Value, grid.EditingControl?.Text });

            var tree = All(window).OfType<TreeView>().Single();
            tree.Nodes[0].Expand();
            // The preferred connections that other tests saved are listed too.
            Assert.True(Until(() => tree.Nodes[0].Nodes.Count >= 2));
            Assert.Subset(new HashSet<string>(tree.Nodes[0].Nodes.Cast<TreeNode>().Select(it => it.Text)), new HashSet<string> { "srv1 (sa)", "srv2 (WINDOWS)" });

            // Three databases are built: db1 and db2 on srv1 with login sa, and db1 on srv2 with a
            // Windows login. An Orders exists in both db1 databases.
            var s1 = new ServerInfo(Conn("srv1", null));
            var db1 = new DatabaseInfo(s1, "db1");
            var db2 = new DatabaseInfo(s1, "db2");
            var s2db1 = new DatabaseInfo(new ServerInfo(Conn("srv2", null, windows: true)), "db1");
            var control = All(window).OfType<AdvDataModelControl>().Single();
            // Reads the control's private delegate field so that object arrays can be fed in as if
            // the model had loaded them.
            var changed = (Action<IEnumerable<ObjectInfo[]>, object>)typeof(AdvDataModelControl).GetField("VisibleDatabasesObjectArraysChanged", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(control);
            changed(new[]
            {
                new[] { Object(db1, "dbo", "Orders", "Table"), Object(db1, "dbo", "OrderLines", "Table"), Object(db1, "sales", "usp_Orders", "StoredProcedure") },
                new[] { Object(db2, "dbo", "Customers", "Table") },
                new[] { Object(s2db1, "dbo", "Orders", "View") }
            }, DataModel.Instance);
            // Under the "Orders" mask only the two Orders objects, one per server, are listed, and
            // the Server column is shown.
            Assert.Equal(new[] { "srv1 (sa) db1 Orders Table", "srv2 (WINDOWS) db1 Orders View" }, Rows(grid));
            Assert.True(grid.Columns["Server"].Visible);

            // Worked example: "Order?*" needs at least one character after "Order". Orders,
            // OrderLines and usp_Orders all qualify, the last one because a match need not start
            // at the name's beginning. Customers has no "Order" and is dropped.
            window.ApplyMask(string.Empty, "Order?*");
            Assert.Equal(new[] { "srv1 (sa) db1 Orders Table", "srv1 (sa) db1 OrderLines Table", "srv1 (sa) db1 usp_Orders StoredProcedure", "srv2 (WINDOWS) db1 Orders View" }, Rows(grid));

            // A name holding a closing bracket is inserted delimited, the bracket doubled. (Mono's grid lacks the internals
            // that let fewer rows keep the filter cell's edit, so the edit ends first.)
            grid.EndEdit();
            // Feeds one object from db1 whose name holds ']'. With the mask cleared, row 1 is that
            // object's row, the first after the filter row.
            changed(new[] { new[] { Object(db1, "dbo", "Or]ders", "Table") } }, db1);
            window.ApplyMask(string.Empty, string.Empty);
            grid.CurrentCell = grid.Rows[1].Cells["Schema"];
            var insert = All(window).OfType<Button>().Single(it => it.Name == "btnInsertNames");
            // The insert button is enabled only after the grid reacts to the new current cell, so
            // Until waits for it.
            Assert.True(Until(() => insert.Enabled));
            insert.PerformClick();
            Assert.Contains("dbo.[Or]]ders]", a.Buffer.Text);
        }

        /// <summary>
        /// Builds the ObjectInfo with an Object Explorer path of the form Server/Database/type,
        /// keyed by name and schema.
        /// </summary>
        private static ObjectInfo Object(DatabaseInfo database, string schema, string name, string type) =>
            new ObjectInfo(database, name, "Server[@Name='" + database.Server.Connection.ServerName + "']/Database[@Name='" + database.Name + "']/" + type + "[@Name='" + name + "' and @Schema='" + schema + "']", schema, type);

        /// <summary>
        /// Skips row 0, the filter row, and reads the remaining RowCount - 1 rows as space-joined
        /// Server, Database, Name and Type values.
        /// </summary>
        private static IEnumerable<string> Rows(DataGridView grid) =>
            Enumerable.Range(1, grid.RowCount - 1).Select(row => string.Join(" ", new[] { "Server", "Database", "Name", "Type" }.Select(column => grid.Rows[row].Cells[column].Value)));

        [Fact]
        public void ObjectExplorerRefreshDropsTheCachedObjectsOfItsDatabases() => Run(Reload);

        private static void Reload(Host host, QueryEditor a, QueryEditor b)
        {
            // Gives srv1's ServerInfo two databases through its private _databases field, loads
            // both, then refreshes Object Explorer nodes. Refreshing db1's node clears only db1's
            // private m_Loaded flag; refreshing the Databases folder clears both.
            DataModelReloader.EnsureAlive();
            var server = DataModel.Instance.RefreshServers().Single(it => it.Connection.ServerName == "srv1");
            var databases = new[] { new DatabaseInfo(server, "db1"), new DatabaseInfo(server, "db2") };
            typeof(ServerInfo).GetField("_databases", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(server, databases);
            Array.ForEach(databases, it => it.GetObjects());
            Func<IEnumerable<bool>> loaded = () => databases.Select(it => (bool)typeof(DatabaseInfo).GetField("m_Loaded", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(it));

            host.ObjectExplorer.Refresh(host.ObjectExplorer.Find("Server[@Name='srv1']/Database[@Name='db1']"));
            Assert.Equal(new[] { false, true }, loaded());
            host.ObjectExplorer.Refresh(host.ObjectExplorer.Find("Server[@Name='srv1']/Folder[@Type='Database']"));
            Assert.Equal(new[] { false, false }, loaded());
        }

        [Fact]
        public void CatalogRowsBecomeObjectExplorerPathsAndEachKindHasItsQuery()
        {
            var table = new DataTable();
            table.Columns.Add("type", typeof(int));
            foreach (var column in new[] { "urn_type", "name", "schema_name", "parent_type", "parent_name", "parent_schema", "child_type", "child_name", "child_schema" })
                table.Columns.Add(column, typeof(string));
            table.Rows.Add(1013, "Table", "Orders", "dbo");
            table.Rows.Add(1029, "Trigger", "trOrders", null, "Table", "Orders", "dbo");
            table.Rows.Add(1, "Column", "Total", null, "Table", "Orders", "dbo", "Default", "DF_Total");
            // Invokes the private static GetDatabaseObject for each row, with the database path as
            // prefix. A table row gives its own path, and a trigger row nests under its parent
            // table. A column row with child values gets its child appended under it. Objects with
            // no schema get no @Schema in their step.
            var read = typeof(ObjectsSearchService).GetMethod("GetDatabaseObject", BindingFlags.Static | BindingFlags.NonPublic);
            var urns = new List<string>();
            using (var reader = table.CreateDataReader())
                while (reader.Read())
                    urns.Add(((DatabaseObject)read.Invoke(null, new object[] { "Server[@Name='srv1']/Database[@Name='db1']", reader })).Urn);
            const string orders = "Server[@Name='srv1']/Database[@Name='db1']/Table[@Name='Orders' and @Schema='dbo']";
            Assert.Equal(new[] { orders, orders + "/Trigger[@Name='trOrders']", orders + "/Column[@Name='Total']/Default[@Name='DF_Total']" }, urns);

            // Of the queries meant for SQL Server 2008, each selects its own DatabaseObjectType
            // number cast as [Kind], none still holds the {COLUMNS} placeholder, and the table
            // query begins by naming its result columns type and urn_type.
            var queries = new DatabaseObjectQueriesFactory().GetAllQueries().Where(it => (it.SupportedServerVersions & ServerVersions.SqlServer2008) > 0).ToList();
            Assert.All(queries, it => Assert.Contains("cast(" + (int)it.Type + " as int) as [Kind]", it.Query));
            Assert.DoesNotContain(queries, it => it.Query.Contains("{COLUMNS}"));
            Assert.StartsWith("select x.[Kind] as [type], N'Table' as [urn_type]", queries.Single(it => it.Type == DatabaseObjectType.Table).Query);
        }

        private static string Name(string marked)
        {
            var parser = SsmsSqlParserOne.CreateInstance();
            parser.Content = marked.Replace("|", "");
            var before = marked.Substring(0, marked.IndexOf('|')).Split('\n');
            var identifier = parser.GetIdentifier(before.Length, before.Last().Length + 1);
            return identifier == null ? null : string.Join(".", identifier.Parts) + "|" + identifier.SelectedPart;
        }

        private static void Run(Action<Host, QueryEditor, QueryEditor> job)
        {
            var files = new[] { "dbo.Orders.sql", "oe-b.sql" }.Select(it => Path.Combine(Path.GetTempPath(), it)).ToArray();
            File.WriteAllText(files[0], "SELECT * FROM dbo.Orders WHERE id = 1");
            File.WriteAllText(files[1], string.Empty);
            var host = SharedHost.Open(files);
            try
            {
                var b = host.Editors[1];
                // B is connected first and A activated last, so A is the active editor when the
                // body starts.
                host.SetConnection(b, Conn("srv2", "db2", windows: true));
                var a = host.Editors[0];
                host.SetConnection(a, Conn("srv1", "db1"));
                host.Activate(a);
                job(host, a, b);
            }
            finally
            {
                SharedHost.CloseAll();
            }
        }

        private static string Tip(Func<string, bool> match)
        {
            string tip = null;
            // Remembers the first matching tip text on each poll; tip stays null if none matched
            // before Until stopped.
            Until(() => (tip = Application.OpenForms.OfType<TipWindow>().Select(it => it.Tip.Text).FirstOrDefault(match)) != null);
            return tip;
        }
    }
}
