/*
 * Edits a list of sessions, each holding SQL files that may be tied to a connection, in two grids.
 * The left grid is bound to the sessions and the right grid to the current session's files. The
 * current session decides which file list the right grid shows, and every add, remove or edit ends
 * in SetButtonsReadOnly, which enables the buttons from both current items. The session list is
 * handed in by the constructor but bound only when the control loads, so both grids start empty.
 */
#region Usings

using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Microsoft.SqlServer.Management.Smo.RegSvrEnum;
using Microsoft.SqlServer.Management.UI.ConnectionDlg;
using Microsoft.SqlServer.Management.UI.VSIntegration;
using SolroFen.Connections;
using static System.Windows.Forms.DataGridViewAutoSizeColumnMode;
using static System.Windows.Forms.DataGridViewDataErrorContexts;
using static System.Windows.Forms.DataGridViewSelectionMode;
using static System.Windows.Forms.DialogResult;

#endregion

namespace SolroFen.Ssms.Sessions.UI
{
    public partial class SessionsEditor : UserControl
    {
        #region Constructors

        // Runtime constructor
        //
        public SessionsEditor(List<Session> value)
        {
            InitializeComponent();

            // Rebinds the file grid to the current session's Files, or to null when no session is
            // current, which empties it and makes AddFileButton do nothing; the Equals check skips
            // rebinding the list that is already shown.
            EventHandler sessionChanged = (e, m) =>
            {
                var model = (Session) SessionsBindings.Current;
                var files = model?.Files;

                if (!Equals(FilesBindings.DataSource, files))
                    FilesBindings.DataSource = files;

                // Deferred with BeginInvoke so the button states are computed after the binding
                // has finished moving, not in the middle of the change.
                BeginInvoke(new Action(SetButtonsReadOnly));
            };
            SessionsBindings.CurrentChanged += sessionChanged;
            FilesBindings.CurrentChanged += (e, m) => { BeginInvoke(new Action(SetButtonsReadOnly)); };

            //
            AddSessionButton.Click += (e, m) =>
            {
                // The new session is made current (Mono's AddNew leaves the position where it was),
                // and the grid's cursor is put on its row, which Mono leaves without one on an empty
                // list, so CurrentRow is its row.
                // The timestamp name, e.g. 20240101_093000, is a default that the user can edit at
                // once.
                SessionsBindings.Position = SessionsBindings.IndexOf(SessionsBindings.AddNew());
                SessionsView.CurrentCell = SessionsView[SessionsViewName.Index, SessionsBindings.Position];
                // Mono raises no CurrentChanged when the first item of an empty list becomes current.
                sessionChanged(this, EventArgs.Empty);

                if (SessionsView.CurrentRow != null)
                    SessionsView.CurrentRow.Cells[SessionsViewName.Index].Value =
                        DateTime.Now.ToString("yyyyMMdd_HHmmss");

                // Opens the name cell with its text selected, so typing replaces the timestamp
                // default.
                SessionsView.BeginEdit(true);
            };

            //
            RemoveSessionButtons.Click += (e, m) =>
            {
                if (SessionsBindings.Current == null) return;

                // Afterwards, the row that becomes current is marked selected so the highlight
                // follows the cursor.
                SessionsBindings.RemoveCurrent();

                if (SessionsView.CurrentRow != null)
                    SessionsView.CurrentRow.Selected = true;
            };

            DocumentsView.CellValueChanged += (e, m) => { BeginInvoke(new Action(SetButtonsReadOnly)); };

            //
            DocumentsView.CellFormatting += (e, m) =>
            {
                // Only the connection column is formatted: its cell holds a UIConnectionInfo,
                // shown as the presenter's title, or empty text for null.
                if (m.ColumnIndex != DocumentsViewDocumentConnection.Index)
                    return;

                var value = (UIConnectionInfo) m.Value;

                m.Value = value != null ? new ConnectionPresenter(value).Title : string.Empty;
                // Marks the text as final so the grid does not convert the object value again.
                m.FormattingApplied = true;
            };

            //
            DocumentsView.CellToolTipTextNeeded += (e, m) =>
            {
                if (m.ColumnIndex == DocumentsViewButtonsColumn.Index)
                {
                    m.ToolTipText = "Click on the cell to change file";
                    return;
                }

                if (m.ColumnIndex != DocumentsViewConnectionButtonsColumn.Index)
                {
                    return;
                }

                m.ToolTipText = "Click on the cell to change connection";
            };

            //
            AddFileButton.Click += (e, m) =>
            {
                // No current session means no file list to add to.
                if (FilesBindings.DataSource == null) return;

                var fileName = string.Empty;
                // The dialog comes first, so a cancelled pick adds no row.
                if (!PromptFileName(ref fileName)) return;

                FilesBindings.Position = FilesBindings.IndexOf(FilesBindings.AddNew());
                DocumentsView.CurrentCell = DocumentsView[DocumentsViewDocumentColumn.Index, FilesBindings.Position];

                if (DocumentsView.CurrentRow == null) return;

                // Writes the picked path into the cell bound to DisplayName, which sets that
                // property on the new SessionFile.
                DocumentsView.CurrentRow.Cells[DocumentsViewDocumentColumn.Index].Value = fileName;
            };

            //
            RemoveFileButton.Click += (s, e) =>
            {
                if (FilesBindings.DataSource == null || FilesBindings.Current == null)
                    return;

                FilesBindings.RemoveCurrent();

                if (DocumentsView.CurrentRow != null)
                {
                    DocumentsView.CurrentRow.Selected = true;
                }
            };

            //
            ClearConnectionButton.Click += (e, m) =>
            {
                if (DocumentsView.CurrentRow == null) return;

                DocumentsView.CurrentRow.Cells[DocumentsViewDocumentConnection.Index].Value = null;
                // Pushes the null into the bound SessionFile at once, and the resulting
                // CellValueChanged refreshes the buttons.
                DocumentsView.CommitEdit(DataGridViewDataErrorContexts.Commit);
            };

            // Click to set file or connection
            //
            DocumentsView.CellContentClick += (e, m) =>
            {
                if (m.ColumnIndex == DocumentsViewButtonsColumn.Index)
                {
                    // The current path seeds the dialog's starting folder; on cancel the method
                    // returns before writing, so the old name stays.
                    var fileName = (string) DocumentsView[DocumentsViewDocumentColumn.Index, m.RowIndex].Value;

                    if (!PromptFileName(ref fileName))
                        return;

                    DocumentsView[DocumentsViewDocumentColumn.Index, m.RowIndex].Value = fileName;
                    DocumentsView.CommitEdit(DataGridViewDataErrorContexts.Commit);

                    return;
                }

                if (m.ColumnIndex != DocumentsViewConnectionButtonsColumn.Index)
                    return;

                var connection =
                    (UIConnectionInfo) DocumentsView[DocumentsViewDocumentConnection.Index, m.RowIndex].Value;

                // On cancel the local is null but the cell is left untouched, because the method
                // returns first.
                if (!PromptUIConnectionInfo(ref connection))
                    return;

                DocumentsView[DocumentsViewDocumentConnection.Index, m.RowIndex].Value = connection;
                DocumentsView.CommitEdit(DataGridViewDataErrorContexts.Commit);
            };

            //
            Load += (sender, e) => SessionsBindings.DataSource = value;

            // Sets the initial states before any data is bound, leaving only AddSessionButton
            // enabled.
            SetButtonsReadOnly();
        }

        #endregion

        #region Methods

        // View
        //
        private void SetButtonsReadOnly()
        {
            AddSessionButton.Enabled = true;
            RemoveSessionButtons.Enabled = SessionsBindings.Current != null;
            // Files are added to the current session.
            AddFileButton.Enabled = SessionsBindings.Current != null;
            RemoveFileButton.Enabled = FilesBindings.Current != null;
            // Enabled only when the current file actually has a connection to clear.
            ClearConnectionButton.Enabled = FilesBindings.Current != null &&
                                            ((SessionFile) FilesBindings.Current).Connection != null;
        }

        //
        //
        private static bool PromptFileName(ref string value)
        {
            var path = string.Empty;

            // Starts the dialog in the folder of the existing path; for example, C:\q\a.sql opens
            // in C:\q, and an empty value gives an empty initial directory.
            if (!string.IsNullOrEmpty(value)) path = Path.GetDirectoryName(value);

            using (var dialog = new OpenFileDialog())
            {
                dialog.Filter = "SQL Files (*.sql)|*.sql";

                dialog.InitialDirectory = path;
                // Puts the process's current directory back after the dialog closes.
                dialog.RestoreDirectory = true;

                if (dialog.ShowDialog() == OK)
                    value = dialog.FileName;
                else
                    value = string.Empty;

                // Cancel or an empty name leaves value empty and returns false.
                return !string.IsNullOrEmpty(value);
            }
        }

        //
        //
        private static bool PromptUIConnectionInfo(ref UIConnectionInfo value)
        {
            using (var dialog = new ShellConnectionDialog())
            {
                dialog.AddServer(new SqlServerType());

                // The dialog edits a copy, or a new blank info when there was none, so a cancelled
                // dialog never changes the caller's object.
                var connection = value != null ? value.Copy() : new UIConnectionInfo();

                // On OK the edited copy becomes the result; any other outcome yields null and a
                // false return.
                value = ((ConnectionDialog) dialog).ShowDialogCollectValues(null, ref connection) == DialogResult.OK
                    ? connection
                    : null;

                return value != null;
            }
        }

        #endregion
    }
}
