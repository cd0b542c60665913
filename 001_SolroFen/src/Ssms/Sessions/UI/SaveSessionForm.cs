/*
 * Lets the user store open SQL script windows, and files from a session saved earlier, into either
 * a new session or an existing one. The constructor collects the open SQL documents once. The
 * updateFiles closure then merges them with the chosen session's files into FileView rows and
 * binds those rows to the grid. It runs on Load and whenever the new/existing choice or the picked
 * session changes. Grid handlers gray out rows with no open document, flag unsaved documents, and
 * let the "..." button save them. UpdateControls allows Save only when at least one row is checked
 * and no checked row is unsaved.
 */
using Microsoft.SqlServer.Management.Smo.RegSvrEnum;
using Microsoft.SqlServer.Management.UI.VSIntegration;
using Microsoft.SqlServer.Management.UI.VSIntegration.Editors;
using Microsoft.VisualStudio.Shell.Interop;
using SolroFen.Connections;
using SolroFen.Properties;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace SolroFen.Ssms.Sessions.UI {
    public class SaveSessionForm : Form {
        private IContainer components;
        private Button btnCancel;
        private FlowLayoutPanel panel4;
        private Button btnSave;
        private DataGridView gridFiles;
        private Panel panel1;
        private FlowLayoutPanel panel2;
        private RadioButton rdNewSession;
        private Label label1;
        private TextBox txtNewSessionName;
        private RadioButton rdExistingSession;
        private Label label2;
        private ComboBox cbSessions;
        private FlowLayoutPanel panel3;
        private CheckBox chkSelectAll;
        private DataGridViewTextBoxColumn colFileName;
        private DataGridViewButtonColumn colConnection;
        private DataGridViewTextBoxColumn colConnectionName;
        private DataGridViewCheckBoxColumn colSelected;
        private Label lblNoFilesFound;

        /// <summary>
        /// Only rdNewSession and rdExistingSession share panel2, so they act as one radio group.
        /// When no sessions exist they are hidden and rdNewSession stays checked, so this returns
        /// true.
        /// </summary>
        public bool NewSession { get { return this.rdNewSession.Checked; } }

        public string NewSessionName { get { return (string)this.txtNewSessionName.Text; } }

        /// <summary>
        /// Returns null when the combo box has no selection.
        /// </summary>
        public Session ExistingSession { get { return (Session)this.cbSessions.SelectedItem; } }

        /// <summary>
        /// Lazy query that reads the grid each time it is enumerated, so read it before the form is
        /// disposed. Each checked row yields a new SessionFile whose path and connection come from
        /// the open document when there is one, otherwise from the stored file.
        /// </summary>
        public IEnumerable<SessionFile> Files {
            get {
                return gridFiles
                    .Rows.Cast<DataGridViewRow>()
                    .Select(e => (FileView)e.DataBoundItem)
                    .Where(e => e.Selected)
                    .Select(e => new SessionFile() {
                        Path = e.Path,
                        Connection = e.Connection
                    });
            }
        }

        public SaveSessionForm() {
            Action updateFiles;
            IEnumerable<SqlDocument> shellSqlDocuments;
            DataGridViewCellFormattingEventHandler gridFilesCellFormatting;
            DataGridViewCellPaintingEventHandler gridFilesCellPaint;
            EventHandler updateFilesHandler;
            DataGridViewCellEventHandler saveFileOnConnectionClickHandler;

            InitializeComponent();

            this.Icon = Properties.Resources.Rocket;

            // Built once and materialised, so each later updateFiles call reuses the same wrappers
            // instead of querying the shell frames again. Frames that are not .sql script windows
            // produce null and are dropped here.
            shellSqlDocuments = ShellUtilities.GetDocumentFrames()
                .Select(frame => SqlDocument.FromFrame(this, frame))
                .Where(sqlDocument => sqlDocument != null)
                .ToArray();

            updateFiles = () => {
                Session existingSession;
                IEnumerable<SessionFile> sessionFiles;

                sessionFiles = Enumerable.Empty<SessionFile>();

                // For a new session sessionFiles stays empty, so only the open documents are
                // listed.
                if (this.rdExistingSession.Checked) {
                    existingSession = (Session)this.cbSessions.SelectedItem;

                    if (existingSession != null) {
                        sessionFiles = existingSession.Files;
                    }
                }

                this.gridFiles.AutoGenerateColumns = false;

                // Left outer join on path, using default case-sensitive string equality. Only the
                // first match per document carries the document and starts checked. For example,
                // open document A matched by stored files f1 and f2 gives the rows (A, f1,
                // checked) and (null, f2, unchecked). A document with no match gives the single
                // row (A, null, checked).
                var fileViews = shellSqlDocuments
                    .GroupJoin(sessionFiles, sqlDocument => sqlDocument.GetPath(), file => (string)file.Path, (sqlDocument, files) => files.DefaultIfEmpty().Select((file, ix) => new FileView(ix == 0 ? sqlDocument : null, file, ix == 0)))
                    .SelectMany(filesViews => filesViews);

                // Stored files with no open document at the same path become grayed, unchecked
                // rows appended after the open documents.
                var nonSqlDocumentFileViews = sessionFiles
                    .GroupJoin(shellSqlDocuments, file => (string)file.Path, sqlDocument => sqlDocument.GetPath(), (file, sqlDocuments) => new {
                        File = file,
                        Abandoned = !sqlDocuments.Any()
                    })
                    .Where(it => it.Abandoned)
                    .Select(it => new FileView(null, it.File, false));

                // Rebinding replaces the FileView objects, so checkbox changes made before
                // switching session or mode are lost.
                this.gridFiles.DataSource = fileViews.Concat(nonSqlDocumentFileViews).ToArray();

                UpdateControls();
            };

            // One CheckedChanged subscription on rdNewSession is enough, because switching the
            // radio group also unchecks that button.
            updateFilesHandler = (s, e) => updateFiles();

            this.rdNewSession.CheckedChanged += updateFilesHandler;

            this.txtNewSessionName.Text = DateTime.Now.ToString("yyyy-MM-dd HH:mm");

            if (SolroFenSettings.Instance.Sessions.Any()) {
                // The selection handler is attached after binding, so binding does not run
                // updateFiles; the first run comes from Load.
                this.cbSessions.DataSource = SolroFenSettings.Instance.Sessions;

                this.cbSessions.SelectedIndexChanged += updateFilesHandler;
            } else {
                this.rdNewSession.Visible = false;
                this.rdExistingSession.Visible = false;
                this.label2.Visible = false;
                this.cbSessions.Visible = false;
            }

            // Gray text marks rows whose file is not open in the shell. An unsaved document shows
            // an error icon on its file-name cell.
            gridFilesCellFormatting = (s, e) => {
                FileView fileView;
                UIConnectionInfo connection = null;

                if (e.RowIndex >= 0) {
                    fileView = (FileView)this.gridFiles.Rows[e.RowIndex].DataBoundItem;

                    if (fileView.SqlDocument == null) {
                        e.CellStyle.SelectionForeColor = Color.Gray;
                        e.CellStyle.ForeColor = Color.Gray;
                    }

                    this.gridFiles[this.colFileName.Index, e.RowIndex].ErrorText = fileView.SqlDocument != null && fileView.SqlDocument.IsNew() ?
                        "This file has not been saved yet" :
                        string.Empty;

                    if (e.ColumnIndex == this.colFileName.Index) {
                        // chkSelectAll toggles between the full path and the bare file name; its
                        // CheckedChanged handler invalidates the grid so this reruns.
                        e.Value = this.chkSelectAll.Checked ? fileView.Path : Path.GetFileName(fileView.Path);
                        e.FormattingApplied = true;

                        return;
                    }

                    // The button and checkbox columns keep their default formatting.
                    if (e.ColumnIndex != this.colConnectionName.Index) {
                        return;
                    }

                    connection = (UIConnectionInfo)e.Value;
                }

                // A null connection, or a negative row index that skipped the lookup above, shows
                // an empty string instead of a title.
                e.Value = connection != null ?
                    new ConnectionPresenter(connection).Title :
                    string.Empty;
                e.FormattingApplied = true;
            };

            this.gridFiles.CellFormatting += gridFilesCellFormatting;

            // The "..." button is drawn only for unsaved documents. Every other row paints
            // background alone, which hides the button.
            gridFilesCellPaint = (s, e) => {
                FileView fileView;

                if (e.RowIndex < 0) {
                    return;
                }

                if (e.ColumnIndex != this.colConnection.Index) {
                    return;
                }

                fileView = (FileView)this.gridFiles.Rows[e.RowIndex].DataBoundItem;

                if (fileView.SqlDocument != null && fileView.SqlDocument.IsNew()) {
                    return;
                }

                e.PaintBackground(e.ClipBounds, true);
                e.Handled = true;
            };

            this.gridFiles.CellPainting += gridFilesCellPaint;

            // Commits a checkbox toggle immediately. This makes CellValueChanged, and therefore
            // UpdateControls, fire on the click rather than when the cell loses focus.
            this.gridFiles.CurrentCellDirtyStateChanged += (s, e) => this.gridFiles.CommitEdit(DataGridViewDataErrorContexts.Commit);

            this.gridFiles.CellValueChanged += (s, e) => UpdateControls();

            // Hidden buttons still receive clicks, so the checks below let only unsaved open
            // documents reach the save dialog.
            saveFileOnConnectionClickHandler = (s, e) => {
                FileView fileView;

                if (e.RowIndex < 0) {
                    return;
                }

                if (e.ColumnIndex != this.colConnection.Index) {
                    return;
                }

                fileView = (FileView)this.gridFiles.Rows[e.RowIndex].DataBoundItem;

                if (fileView.SqlDocument == null) {
                    return;
                }

                if (fileView.SqlDocument.IsNew() == false) {
                    return;
                }

                // IsNew and GetPath are read live from the document, so after a successful save
                // the repaint drops the button and error icon and shows the new path.
                fileView.SqlDocument.Save();

                this.gridFiles.Invalidate();

                UpdateControls();
            };

            this.gridFiles.CellContentClick += saveFileOnConnectionClickHandler;

            this.chkSelectAll.CheckedChanged += (s, e) => this.gridFiles.Invalidate();

            Load += updateFilesHandler;
        }

        private void UpdateControls() {
            IEnumerable<FileView> selectedFileViews;
            bool unsavedFilesSelected;

            this.txtNewSessionName.Enabled = this.rdNewSession.Checked;
            this.cbSessions.Enabled = this.rdExistingSession.Checked;

            // Rows without an open document are counted if checked, so stored files alone can
            // enable Save.
            selectedFileViews = this.gridFiles.Rows.Cast<DataGridViewRow>().Select(e => (FileView)e.DataBoundItem).Where(e => e.Selected).ToArray();

            unsavedFilesSelected = selectedFileViews.Any(e => e.SqlDocument != null && e.SqlDocument.IsNew());

            this.lblNoFilesFound.Visible = unsavedFilesSelected;

            // Three checked rows with one unsaved disables Save and shows the red label. Zero
            // checked rows disables Save with the label hidden.
            this.btnSave.Enabled = selectedFileViews.Any() && !unsavedFilesSelected;
        }

        protected override void Dispose(bool disposing) {
            if (disposing && this.components != null) {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// colFileName, colConnectionName and colSelected bind to FileView.Path, Connection and
        /// Selected through DataPropertyName, which the handlers above depend on. btnSave and
        /// btnCancel close the dialog with OK and Cancel and act as its accept and cancel buttons.
        /// </summary>
        private void InitializeComponent() {
            this.btnCancel = new System.Windows.Forms.Button();
            this.panel4 = new System.Windows.Forms.FlowLayoutPanel();
            this.btnSave = new System.Windows.Forms.Button();
            this.lblNoFilesFound = new System.Windows.Forms.Label();
            this.gridFiles = new System.Windows.Forms.DataGridView();
            this.colFileName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colConnection = new System.Windows.Forms.DataGridViewButtonColumn();
            this.colConnectionName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colSelected = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel3 = new System.Windows.Forms.FlowLayoutPanel();
            this.chkSelectAll = new System.Windows.Forms.CheckBox();
            this.panel2 = new System.Windows.Forms.FlowLayoutPanel();
            this.rdNewSession = new System.Windows.Forms.RadioButton();
            this.label1 = new System.Windows.Forms.Label();
            this.txtNewSessionName = new System.Windows.Forms.TextBox();
            this.rdExistingSession = new System.Windows.Forms.RadioButton();
            this.label2 = new System.Windows.Forms.Label();
            this.cbSessions = new System.Windows.Forms.ComboBox();
            this.panel4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridFiles)).BeginInit();
            this.panel1.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();

            // btnCancel
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(614, 3);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;

            // panel4
            this.panel4.AutoSize = true;
            this.panel4.Controls.Add(this.btnCancel);
            this.panel4.Controls.Add(this.btnSave);
            this.panel4.Controls.Add(this.lblNoFilesFound);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel4.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
            this.panel4.Location = new System.Drawing.Point(0, 337);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(692, 29);
            this.panel4.TabIndex = 2;

            // btnSave
            this.btnSave.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnSave.Location = new System.Drawing.Point(533, 3);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 0;
            this.btnSave.Text = "Save";
            this.btnSave.UseVisualStyleBackColor = true;

            // lblNoFilesFound
            this.lblNoFilesFound.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblNoFilesFound.AutoSize = true;
            this.lblNoFilesFound.ForeColor = System.Drawing.Color.Red;
            this.lblNoFilesFound.Location = new System.Drawing.Point(202, 8);
            this.lblNoFilesFound.Name = "lblNoFilesFound";
            this.lblNoFilesFound.Size = new System.Drawing.Size(325, 13);
            this.lblNoFilesFound.TabIndex = 2;
            this.lblNoFilesFound.Text = "No files found. Save the files you are working on before proceeding";

            // gridFiles
            this.gridFiles.AllowUserToAddRows = false;
            this.gridFiles.AllowUserToDeleteRows = false;
            this.gridFiles.AllowUserToResizeRows = false;
            this.gridFiles.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridFiles.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colFileName,
            this.colConnection,
            this.colConnectionName,
            this.colSelected});
            this.gridFiles.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridFiles.Location = new System.Drawing.Point(5, 5);
            this.gridFiles.MultiSelect = false;
            this.gridFiles.Name = "gridFiles";
            this.gridFiles.RowHeadersVisible = false;
            this.gridFiles.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.gridFiles.Size = new System.Drawing.Size(682, 251);
            this.gridFiles.TabIndex = 0;

            // colFileName
            this.colFileName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.colFileName.DataPropertyName = nameof(FileView.Path);
            this.colFileName.HeaderText = "FileName";
            this.colFileName.Name = "colFileName";
            this.colFileName.ReadOnly = true;

            // colConnection
            this.colConnection.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.colConnection.HeaderText = "";
            this.colConnection.Name = "colConnection";
            this.colConnection.Text = "...";
            this.colConnection.UseColumnTextForButtonValue = true;
            this.colConnection.Width = 5;

            // colConnectionName
            this.colConnectionName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.colConnectionName.DataPropertyName = nameof(FileView.Connection);
            this.colConnectionName.FillWeight = 50F;
            this.colConnectionName.HeaderText = "Connection";
            this.colConnectionName.Name = "colConnectionName";
            this.colConnectionName.ReadOnly = true;

            // colSelected
            this.colSelected.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.ColumnHeader;
            this.colSelected.DataPropertyName = nameof(FileView.Selected);
            this.colSelected.HeaderText = "";
            this.colSelected.Name = "colSelected";
            this.colSelected.Width = 43;

            // panel1
            this.panel1.Controls.Add(this.gridFiles);
            this.panel1.Controls.Add(this.panel3);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 53);
            this.panel1.Name = "panel1";
            this.panel1.Padding = new System.Windows.Forms.Padding(5);
            this.panel1.Size = new System.Drawing.Size(692, 284);
            this.panel1.TabIndex = 1;

            // panel3
            this.panel3.AutoSize = true;
            this.panel3.Controls.Add(this.chkSelectAll);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel3.Location = new System.Drawing.Point(5, 256);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(682, 23);
            this.panel3.TabIndex = 1;

            // chkSelectAll
            this.chkSelectAll.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.chkSelectAll.AutoSize = true;
            this.chkSelectAll.Checked = true;
            this.chkSelectAll.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkSelectAll.Location = new System.Drawing.Point(3, 3);
            this.chkSelectAll.Name = "chkSelectAll";
            this.chkSelectAll.Size = new System.Drawing.Size(67, 17);
            this.chkSelectAll.TabIndex = 0;
            this.chkSelectAll.Text = "Select all";
            this.chkSelectAll.UseVisualStyleBackColor = true;

            // panel2
            this.panel2.AutoSize = true;
            this.panel2.Controls.Add(this.rdNewSession);
            this.panel2.Controls.Add(this.label1);
            this.panel2.Controls.Add(this.txtNewSessionName);
            this.panel2.Controls.Add(this.rdExistingSession);
            this.panel2.Controls.Add(this.label2);
            this.panel2.Controls.Add(this.cbSessions);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.panel2.Size = new System.Drawing.Size(692, 53);
            this.panel2.TabIndex = 0;

            // rdNewSession
            this.rdNewSession.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.rdNewSession.AutoSize = true;
            this.rdNewSession.Checked = true;
            this.rdNewSession.Location = new System.Drawing.Point(13, 6);
            this.rdNewSession.Name = "rdNewSession";
            this.rdNewSession.Size = new System.Drawing.Size(14, 13);
            this.rdNewSession.TabIndex = 0;
            this.rdNewSession.TabStop = true;
            this.rdNewSession.UseVisualStyleBackColor = true;

            // label1
            this.label1.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(33, 6);
            this.label1.MinimumSize = new System.Drawing.Size(85, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(85, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "Create new Set;";

            // txtNewSessionName
            this.txtNewSessionName.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.panel2.SetFlowBreak(this.txtNewSessionName, true);
            this.txtNewSessionName.Location = new System.Drawing.Point(124, 3);
            this.txtNewSessionName.Name = "txtNewSessionName";
            this.txtNewSessionName.Size = new System.Drawing.Size(250, 20);
            this.txtNewSessionName.TabIndex = 2;

            // rdExistingSession
            this.rdExistingSession.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.rdExistingSession.AutoSize = true;
            this.rdExistingSession.Location = new System.Drawing.Point(13, 33);
            this.rdExistingSession.Name = "rdExistingSession";
            this.rdExistingSession.Size = new System.Drawing.Size(14, 13);
            this.rdExistingSession.TabIndex = 3;
            this.rdExistingSession.TabStop = true;
            this.rdExistingSession.UseVisualStyleBackColor = true;

            // label2
            this.label2.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(33, 33);
            this.label2.MinimumSize = new System.Drawing.Size(85, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(85, 13);
            this.label2.TabIndex = 4;
            this.label2.Text = "Choose existing;";

            // cbSessions
            this.cbSessions.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbSessions.FormattingEnabled = true;
            this.cbSessions.Location = new System.Drawing.Point(124, 29);
            this.cbSessions.Name = "cbSessions";
            this.cbSessions.Size = new System.Drawing.Size(250, 21);
            this.cbSessions.TabIndex = 5;

            // SaveSessionForm
            this.AcceptButton = this.btnSave;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(692, 366);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(700, 400);
            this.Name = "SaveSessionForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Save Session";
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridFiles)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Row model. An open document takes precedence over the stored file for path and
        /// connection; with neither, the path is empty and the connection null.
        /// </summary>
        private class FileView {
            public FileView(SqlDocument sqlDocument, SessionFile file, bool selected) {
                this.SqlDocument = sqlDocument;
                this.File = file;
                this.Selected = selected;
            }

            public SqlDocument SqlDocument { get; private set; }

            public SessionFile File { get; private set; }

            public string Path {
                get {
                    if (this.SqlDocument == null) {
                        if (this.File == null) {
                            return string.Empty;
                        }

                        return (string)this.File.Path;
                    }

                    return this.SqlDocument.GetPath();
                }
            }

            public UIConnectionInfo Connection {
                get {
                    if (this.SqlDocument == null) {
                        if (this.File == null) {
                            return null;
                        }

                        return (UIConnectionInfo)this.File.Connection;
                    }

                    return this.SqlDocument.Connection;
                }
            }

            public bool Selected { get; set; }
        }

        /// <summary>
        /// Wraps one script window. Path and saved state are delegates evaluated on each call,
        /// while the connection is read once when the wrapper is built.
        /// </summary>
        private class SqlDocument {
            public SqlDocument(Func<string> getPath, UIConnectionInfo connection, Func<bool> isNew, Action save) {
                this.GetPath = getPath;
                this.Connection = connection;
                this.IsNew = isNew;
                this.Save = save;
            }

            public Func<string> GetPath { get; private set; }

            public UIConnectionInfo Connection { get; private set; }

            public Func<bool> IsNew { get; private set; }

            public Action Save { get; private set; }

            /// <summary>
            /// Returns null unless the frame's view has a connection, its window has a Document,
            /// and the name ends in ".sql", compared case-insensitively.
            /// </summary>
            public static SqlDocument FromFrame(SaveSessionForm owner, IVsWindowFrame frame) {
                ISqlScriptWindowWithConnection scriptWindow;
                EnvDTE.Document document;

                scriptWindow = ShellUtilities.GetView(frame) as ISqlScriptWindowWithConnection;

                if (scriptWindow == null) {
                    return null;
                }

                document = ((EnvDTE.Window)ShellUtilities.GetWindow(frame)).Document;

                if (document == null) {
                    return null;
                }

                if (!document.Name.EndsWith(".sql", StringComparison.OrdinalIgnoreCase)) {
                    return null;
                }

                // When the document name matches its project item name, the path is the full file
                // name and IsNew is false. Otherwise the path is the project item name and IsNew
                // is true.
                return new SqlDocument(
                    () => document.Name.Equals(document.ProjectItem.Name, StringComparison.OrdinalIgnoreCase) ? (string)document.FullName : (string)document.ProjectItem.Name,
                    (UIConnectionInfo)((ISqlToolsWindowWithConnectionState)scriptWindow).Connection,
                    () => !document.Name.Equals(document.ProjectItem.Name, StringComparison.OrdinalIgnoreCase),
                    () => {
                        // Declared outside the try so the finally can dispose the dialog even if
                        // showing it throws. Cancelling leaves the document unsaved, so IsNew
                        // stays true.
                        SaveFileDialog d = null;

                        try {
                            var dialog = d = new SaveFileDialog();

                            dialog.Filter = "SQL Files (*.sql)|*.sql";
                            dialog.RestoreDirectory = true;

                            if (dialog.ShowDialog() == DialogResult.OK) {
                                document.Save(dialog.FileName);
                            }
                        } finally {
                            if (d != null) {
                                d.Dispose();
                            }
                        }
                    });
            }
        }
    }
}
