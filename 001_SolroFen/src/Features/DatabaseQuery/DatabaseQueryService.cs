using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using Microsoft.SqlServer.Management.Smo.RegSvrEnum;
using SolroFen.Connections;
using SolroFen.Controllers.Tips;
using SolroFen.Data.Tips;
using SolroFen.Ssms;
using SolroFen.Ssms.Editor;
using SolroFen.Statistics;
using SolroFen.Utils;
using Feature = SolroFen.Common.Features.Feature;

namespace SolroFen.Features.DatabaseQuery
{
    /// <summary>
    /// Runs the active query window's query in Excel: it is written, with the window's
    /// connection, to a database query file (.dqy), which the system opens with Excel.
    /// </summary>
    public class DatabaseQueryService
    {
        /// <summary>
        /// A query window with one connection is active.
        /// </summary>
        public static bool DatabaseQueryAvailable()
        {
            var editor = EditorObject.Create();
            return editor != null && editor.SingleConnection;
        }

        /// <summary>
        /// Writes the window's selection (its whole text when nothing is selected) to a .dqy file
        /// named after the window, in the temporary folder, and opens it.
        /// </summary>
        public void CreateDatabaseQuery()
        {
            var editor = EditorObject.Create();
            if (editor == null || !editor.SingleConnection)
            {
                TipsController.Instance.PlaceTip("Open a query window connected to a server first.", TipKind.Warning, Tip.ShowForFiveSeconds);
                return;
            }

            var query = EditorService.GetDocumentSelection(editor.WindowFrame);
            if (string.IsNullOrWhiteSpace(query))
                query = EditorService.GetDocumentContent(editor.WindowFrame) ?? string.Empty;

            var name = Path.GetFileNameWithoutExtension(ShellUtilities.GetDocumentFilePath(editor.WindowFrame));
            var path = Path.Combine(Path.GetTempPath(), (string.IsNullOrEmpty(name) ? "Query" : name) + ".dqy");
            File.WriteAllText(path, BuildDatabaseQuery(editor.Connection, query));
            FeatureCounters.Instance.Invoked(Feature.RunAsDatabaseQuery);

            FileUtils.OpenFile(path, e => TipsController.Instance.PlaceTip("The database query could not be opened: " + e.Message, TipKind.Error, Tip.ShowForFiveSeconds));
        }

        /// <summary>
        /// Excel's format: "XLODBC", the format version, the ODBC connection string and the query
        /// on one line. The password is not written: Excel asks for it.
        /// </summary>
        private static string BuildDatabaseQuery(UIConnectionInfo connection, string query)
        {
            var parts = new List<string> { "DRIVER=SQL Server", "SERVER=" + OdbcValue(connection.ServerName) };
            parts.Add(connection.IsWindowsAuthentication() ? "Trusted_Connection=Yes" : "UID=" + OdbcValue(connection.UserName));
            var database = connection.GetDatabaseName();
            if (!string.IsNullOrEmpty(database))
                parts.Add("DATABASE=" + OdbcValue(database));

            return string.Join("\r\n", "XLODBC", "1", string.Join(";", parts), Regex.Replace(query, @"\s*[\r\n]+\s*", " ").Trim(), string.Empty);
        }

        /// <summary>
        /// A value holding ';' or braces is enclosed in braces, as ODBC reads it.
        /// </summary>
        private static string OdbcValue(string value)
        {
            value = value ?? string.Empty;
            return value.IndexOfAny(new[] { ';', '{', '}' }) < 0 ? value : "{" + value.Replace("}", "}}") + "}";
        }
    }
}
