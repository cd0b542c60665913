/*
 * Entry points that script database objects for the query editor. TryScriptObject and ScriptObject
 * each build a fresh command and run it, the second for an object already known by URN.
 * TryScriptObjectSelect resolves the name at the caret through SeekAndPerformObjectCommand,
 * limited to tables and views, and its callback InsertSelect reads the columns from SMO and writes
 * a SELECT over the selection of the same window frame. ScriptObjectAvailable is the test that
 * enables the caret commands: a query window with a single connection.
 */
using System;
using System.Linq;
using EnvDTE;
using Microsoft.SqlServer.Management.Common;
using Microsoft.SqlServer.Management.Sdk.Sfc;
using Microsoft.SqlServer.Management.Smo;
using Microsoft.SqlServer.Management.Smo.RegSvrEnum;
using Microsoft.VisualStudio.Shell.Interop;
using SolroFen.Commands.Specialized;
using SolroFen.Connections;
using SolroFen.Controllers.Tips;
using SolroFen.Data.Tips;
using SolroFen.SqlEditor;
using SolroFen.Ssms;
using SolroFen.Ssms.Editor;

namespace SolroFen.Features.Scripting
{
    /// <summary>
    /// Scripts objects: the one named at the caret of the query window, as CREATE in a new window
    /// or as a SELECT in place, or an object found elsewhere (the object search).
    /// </summary>
    public static class ScriptingService
    {
        /// <summary>
        /// Shown by the seeker when none of the objects it finds passes the Fit filter below.
        /// </summary>
        private const string OnlyTablesAndViews = "Only tables and views are scripted as SELECT.";

        public static void TryScriptObject()
        {
            new SqlWindowScriptObjectCommand().Execute();
        }

        /// <summary>
        /// Puts a SELECT of the table or view named at the caret in place of the selection.
        /// </summary>
        public static void TryScriptObjectSelect()
        {
            // The frame is captured once and reused by the callback, so the SELECT lands in the
            // window that was current when the command started.
            var frame = ShellUtilities.GetCurrentWindowFrame();
            var editor = EditorObject.CreateFrom(frame);
            // Windows with several connections, or none, are left alone; this matches the
            // ScriptObjectAvailable test.
            if (editor == null || !editor.SingleConnection || editor.Connection == null)
                return;

            // The core connection is taken now, but the Server is only built inside the callback,
            // so SMO is touched only after a table or view was picked; the connection the seeker
            // passes to the callback goes unused.
            var core = editor.Connection.ObtainCoreConnection();
            var seeker = new SeekAndPerformObjectCommand(frame, editor.Connection,
                (connection, urn) => InsertSelect(frame, () => new Server(new ServerConnection(core)), urn));
            // nameof gives the SMO class names "Table" and "View", which are compared with the
            // URN's type.
            seeker.Fit = it => it.Urn.Type == nameof(Table) || it.Urn.Type == nameof(View);
            seeker.NoSuitableObjectsMessage = OnlyTablesAndViews;
            seeker.Execute();
        }

        public static bool ScriptObjectAvailable()
        {
            return EditorObject.Examine(ShellUtilities.GetCurrentWindowFrame(), it => it != null && it.SingleConnection);
        }

        public static void ScriptObject(UIConnectionInfo connection, Func<Server> provideServer, Urn urn, bool forAlter)
        {
            new ScriptObjectCommand(connection, provideServer, urn) { ScriptForAlter = forAlter }.Execute();
        }

        private static void InsertSelect(IVsWindowFrame frame, Func<Server> provideServer, string urn)
        {
            try
            {
                // The cast relies on Fit having let only tables and views through; TableViewBase
                // is the SMO base of both, so Columns, Schema and Name read the same way.
                var table = (TableViewBase)provideServer().GetSmoObject(new Urn(urn));
                var columns = table.Columns.Cast<Column>().Select(it => DbObjectScanner.DelimitIdentifierIfNeeded(it.Name, false));
                // When no name needs delimiting, table Sales.Orders with columns Id and Total
                // gives "SELECT Id, Total", a line break, then "FROM Sales.Orders".
                var select = "SELECT " + string.Join(", ", columns) + Environment.NewLine + "FROM "
                             + DbObjectScanner.DelimitIdentifierIfNeeded(table.Schema, false) + "." + DbObjectScanner.DelimitIdentifierIfNeeded(table.Name, false);

                ((TextDocument)frame.GetWindow().Document.Object("TextDocument")).Selection.Text = select;
            }
            catch (Exception e)
            {
                // Any failure (lookup, cast or edit) ends as an error tip with a close button
                // instead of an exception leaving the command.
                TipsController.Instance.PlaceTip(new Tip(e.Message, TipKind.Error) { CloseButton = true }, 4000);
            }
        }
    }
}
