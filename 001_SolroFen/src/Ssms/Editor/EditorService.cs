// The add-in calls the host from the host's UI thread (commands, events, timers); the add-in model
// has no JoinableTaskFactory, so the analyzer's main-thread check does not apply.
#pragma warning disable VSTHRD010
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using EnvDTE;
using Microsoft.SqlServer.Management.Smo.RegSvrEnum;
using Microsoft.SqlServer.Management.UI.VSIntegration;
using Microsoft.SqlServer.Management.UI.VSIntegration.Editors;
using Microsoft.VisualStudio;
using Microsoft.VisualStudio.Shell.Interop;
using Microsoft.VisualStudio.TextManager.Interop;
using SolroFen.Shell;
using SolroFen.Win32;

namespace SolroFen.Ssms.Editor
{
    /// <summary>
    /// The host's query editors through its automation objects: new and opened scripts, and the
    /// text, selection, caret and connections of a document frame.
    /// </summary>
    public static class EditorService
    {
        /// <summary>
        /// The host's new-file item for a SQL script: the same query editor File > New > Query
        /// opens.
        /// </summary>
        private const string SqlFileItem = @"General\Sql File";

        private const string SqlFileExtension = ".sql";

        /// <summary>
        /// Opens a new query window on the connection, holding the text; without a connection the
        /// window gets the connection the host gives every new query.
        /// </summary>
        public static void CreateSqlScript(UIConnectionInfo connection, string content)
        {
            if (connection == null)
            {
                CreateDocument(string.Empty, content);
                return;
            }

            ServiceCache.ScriptFactory.CreateNewBlankScript(ScriptType.Sql, connection, null);
            InsertContent(Dte.Instance.ActiveDocument, content);
        }

        /// <summary>
        /// Opens a new query window on the first connection of the group, holding the text.
        /// </summary>
        public static void CreateSqlScript(UIConnectionGroupInfo connectionGroup, string content)
        {
            CreateSqlScript(connectionGroup != null ? connectionGroup.FirstOrDefault() : null, content);
        }

        /// <summary>
        /// Opens a new query window named after title (kind names it when title is empty), holding
        /// the content: a scripted object opens as "dbo.Orders.sql", connected to the first
        /// connection of the group when one is given.
        /// </summary>
        public static void CreateDocumentEx(string kind, string content, string title, UIConnectionGroupInfo connectionGroup)
        {
            var name = string.IsNullOrEmpty(title) ? kind : title;
            if (!string.IsNullOrEmpty(name) && !name.EndsWith(SqlFileExtension, StringComparison.OrdinalIgnoreCase))
                name += SqlFileExtension;

            CreateDocument(name, content);
            var connection = connectionGroup != null ? connectionGroup.FirstOrDefault() : null;
            if (connection != null)
                SetActiveDocumentConnection(connection);
        }

        /// <summary>
        /// Opens the file in the host's editor (the host activates it when it is open already).
        /// viewKind null opens the primary view.
        /// </summary>
        public static Window OpenDocument(string path, string viewKind)
        {
            return Dte.Instance.ItemOperations.OpenFile(path, viewKind ?? EnvDTE.Constants.vsViewKindPrimary);
        }

        /// <summary>
        /// The same as OpenDocument.
        /// </summary>
        public static Window Open(string path, string viewKind)
        {
            return OpenDocument(path, viewKind);
        }

        /// <summary>
        /// Opens a script file of a session; the opened window is then bound to the connection when
        /// one is given.
        /// </summary>
        public static Window OpenSqlScriptFile(UIConnectionInfo connection, string path)
        {
            var window = OpenDocument(path, null);
            if (connection != null)
                SetActiveDocumentConnection(connection);
            return window;
        }

        /// <summary>
        /// True when a document window shows the file (paths compared ignoring case).
        /// </summary>
        public static bool IsSqlScriptFileAlreadyOpened(string path)
        {
            return GetDocumentFrame(path) != null;
        }

        /// <summary>
        /// The frame of the open document for the file; null when the file is not open.
        /// </summary>
        public static IVsWindowFrame GetDocumentFrame(string path)
        {
            if (string.IsNullOrEmpty(path))
                return null;

            return ShellUtilities.GetDocumentFrames()
                .FirstOrDefault(it => string.Equals(ShellUtilities.GetDocumentFilePath(it), path, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// Binds the focused query editor to the connection; nothing happens when the focus is not
        /// in a query editor. See EditorObject.SetConnection.
        /// </summary>
        public static void SetActiveDocumentConnection(UIConnectionInfo connection)
        {
            var editor = EditorObject.FromCurrentWindow();
            if (editor != null)
                editor.SetConnection(connection);
        }

        /// <summary>
        /// The connections of the frame's query editor; null when the frame shows none.
        /// </summary>
        public static UIConnectionGroupInfo GetConnectionGroup(IVsWindowFrame frame)
        {
            var editor = EditorObject.CreateFrom(frame);
            return editor != null ? new UIConnectionGroupInfo(editor.Connections) : null;
        }

        /// <summary>
        /// The whole text of the frame's document; null when it holds no text.
        /// </summary>
        public static string GetDocumentContent(IVsWindowFrame frame)
        {
            var textDocument = GetTextDocument(frame);
            return textDocument != null
                ? textDocument.StartPoint.CreateEditPoint().GetText(textDocument.EndPoint)
                : null;
        }

        /// <summary>
        /// The selected text of the frame's document: empty without a selection, null when the
        /// document holds no text.
        /// </summary>
        public static string GetDocumentSelection(IVsWindowFrame frame)
        {
            var textDocument = GetTextDocument(frame);
            return textDocument != null ? textDocument.Selection.Text : null;
        }

        /// <summary>
        /// The caret of the frame's document, zero-based: the first character of the text is line
        /// 0, column 0. False, with -1 and -1, when the document holds no text.
        /// </summary>
        public static bool GetDocumentCaret(IVsWindowFrame frame, out int line, out int column)
        {
            var textDocument = GetTextDocument(frame);
            if (textDocument == null)
            {
                line = -1;
                column = -1;
                return false;
            }

            var caret = textDocument.Selection.ActivePoint;
            line = caret.Line - 1;
            column = caret.LineCharOffset - 1;
            return true;
        }

        /// <summary>
        /// The point just below the caret of the frame's text view, where a pop-up list goes: in
        /// screen coordinates when screenCoordinates is set, otherwise in the view's own
        /// coordinates. False, with an empty point, when the frame has no text view.
        /// </summary>
        public static bool GetDocumentCaretPoint(IVsWindowFrame frame, bool screenCoordinates, out Point point)
        {
            point = Point.Empty;

            var textView = GetTextView(frame);
            if (textView == null)
                return false;

            int line, column, lineHeight;
            var points = new Microsoft.VisualStudio.OLE.Interop.POINT[1];
            if (!ErrorHandler.Succeeded(textView.GetCaretPos(out line, out column))
                || !ErrorHandler.Succeeded(textView.GetPointOfLineColumn(line, column, points))
                || !ErrorHandler.Succeeded(textView.GetLineHeight(out lineHeight)))
                return false;

            point = new Point(points[0].x, points[0].y + lineHeight);
            if (!screenCoordinates)
                return true;

            var handle = textView.GetWindowHandle();
            var control = Control.FromHandle(handle);
            if (control != null)
            {
                point = control.PointToScreen(point);
                return true;
            }

            try
            {
                return NativeMethods.ClientToScreen(handle, ref point);
            }
            catch (Exception e) when (e is DllNotFoundException || e is EntryPointNotFoundException)
            {
                // Without user32 (Mono off Windows) a native view's point cannot be mapped.
                point = Point.Empty;
                return false;
            }
        }

        /// <summary>
        /// The caret point of the active document; see GetDocumentCaretPoint.
        /// </summary>
        public static Point GetCaretPosition(bool screenCoordinates)
        {
            Point point;
            GetDocumentCaretPoint(ShellUtilities.GetCurrentDocumentFrame(), screenCoordinates, out point);
            return point;
        }

        /// <summary>
        /// The text view of the frame; null when the frame shows no text.
        /// </summary>
        public static IVsTextView GetTextView(IVsWindowFrame frame)
        {
            return TextUtilities.GetTextView(frame);
        }

        /// <summary>
        /// The column headers of the active editor's current results grid: all of them, or those
        /// of the columns the selection covers, in the grid's order. Null without an editor or a
        /// grid, which callers treat as "no grid".
        /// </summary>
        public static string[] GetGridHeaders(bool allHeaders)
        {
            var grid = GridObject.Current;
            if (grid == null)
                return null;

            var columns = allHeaders
                ? Enumerable.Range(0, grid.ColumnCount)
                : grid.GetSelectedBlocks().SelectMany(it => it.GetColumns()).Distinct().OrderBy(it => it);
            return columns.Select(it => grid.GetColumn(it).Name).ToArray();
        }

        private static TextDocument GetTextDocument(IVsWindowFrame frame)
        {
            var window = ShellUtilities.GetWindow(frame);
            var document = window != null ? window.Document : null;
            return document != null ? document.Object("TextDocument") as TextDocument : null;
        }

        private static void CreateDocument(string name, string content)
        {
            var window = Dte.Instance.ItemOperations.NewFile(SqlFileItem, name, EnvDTE.Constants.vsViewKindPrimary);

            InsertContent(window != null ? window.Document : Dte.Instance.ActiveDocument, content);
        }

        private static void InsertContent(Document document, string content)
        {
            if (string.IsNullOrEmpty(content))
                return;

            var textDocument = document != null ? document.Object("TextDocument") as TextDocument : null;
            if (textDocument != null)
                textDocument.StartPoint.CreateEditPoint().Insert(content);
        }
    }
}
