/*
 * Lays out the post-execution handlers page in code and keeps its controls in step with the
 * handler being edited. The handler list and its buttons dock on the left, and the current
 * handler's fields fill the rest. Save passes to the edit manager. Turning a handler off greys its
 * fields, and a grid scripter change goes into the handler at once.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using SolroFen.Features.GridScripting;
using SolroFen.Services.ListItems;
using SolroFen.Settings;

namespace SolroFen.Features.ExecutionPostHandling
{
    /// <summary>
    /// The part of the handlers page that the constructor's part lacks: its controls, laid out
    /// here (the older Designer part lays out another set of controls), its handlers and the page's
    /// saving. The list with its buttons is on the left, the current handler on the right.
    /// </summary>
    [SettingsEditor("Post-Execution Handlers", "execution", "post", "handler", "command", "script"), ToolboxItem(false)]
    public partial class ExecutionPostCommandsEditor : UserControl, ISettingsEditor
    {
        private readonly ExecutionPostCommandsRepository _repository;
        private readonly ListItemsEditorManager<ExecutionPostCommand, ExecutionPostCommandEditModel> _editManager;

        private DataGridView gridHandlers;
        private DataGridViewTextBoxColumn columnName;
        private Panel panelHandlersEditor, panelFileInfo;
        private Button btnAddHandler, btnDeleteHandler, btnMoveUp, btnMoveDown, btnSaveHandler, btnCancelHandler, btnCloneHandler,
            btnImportHandlers, btnExportHandlers;
        private Label labelFilePath, lblHintStoreStatus, lblHintName, lblHintStatusPattern, lblHintCommand, lblHintGrid;
        private CheckBox m_Enabled, chkTriggeredByDefault, chkStoreStatus, chkStoreExecutedScript, chkStoreExecutionMessages, chkStoreGrid;
        private TextBox m_Name, txtCommandPath, txtCommandArguments, txtStatusPath, txtStatusPattern, txtExecutedScriptPath, txtExecutionMessagesPath;
        private NumericUpDown numDurationFrom, numExecutedScriptMaxSize;
        private ComboBox cmbGridScripter;
        private TableLayoutPanel fields;

        public void Activate()
        {
        }

        public void Save()
        {
            _editManager.Save();
        }

        /// <summary>
        /// Fill controls are added before their docked siblings because WinForms docks from the
        /// last-added control first, so the list panel and the bottom rows take their room and the
        /// fill takes what is left.
        /// </summary>
        private void InitializeComponent()
        {
            gridHandlers = new DataGridView
            {
                Dock = DockStyle.Fill, AllowUserToAddRows = false, AllowUserToDeleteRows = false, ReadOnly = true, RowHeadersVisible = false,
                SelectionMode = DataGridViewSelectionMode.FullRowSelect, MultiSelect = false, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill
            };
            columnName = new DataGridViewTextBoxColumn { HeaderText = "Handler" };
            gridHandlers.Columns.Add(columnName);

            var listButtons = new FlowLayoutPanel { Dock = DockStyle.Bottom, AutoSize = true };
            listButtons.Controls.AddRange(new Control[]
            {
                btnAddHandler = Button("Add"), btnCloneHandler = Button("Clone"), btnDeleteHandler = Button("Delete"),
                btnMoveUp = Button("Up"), btnMoveDown = Button("Down"), btnImportHandlers = Button("Import..."), btnExportHandlers = Button("Export...")
            });
            var listPanel = new Panel { Dock = DockStyle.Left, Width = 220 };
            listPanel.Controls.Add(gridHandlers);
            listPanel.Controls.Add(listButtons);

            fields = new TableLayoutPanel { Dock = DockStyle.Top, AutoSize = true, ColumnCount = 2 };
            fields.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            fields.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
            Row(null, m_Enabled = new CheckBox { Text = "Enabled", AutoSize = true });
            Row("Name:", m_Name = new TextBox());
            lblHintName = Hint("The name the handlers selector lists.");
            Row(null, chkTriggeredByDefault = new CheckBox { Text = "Triggered by default in every query window", AutoSize = true });
            Row("Run when the execution lasts at least (sec):", numDurationFrom = new NumericUpDown { Maximum = 86400 });
            Row("Command:", txtCommandPath = new TextBox());
            Row("Arguments:", txtCommandArguments = new TextBox());
            lblHintCommand = Hint("Environment variables (%TEMP%) are expanded.");
            Row(null, chkStoreStatus = new CheckBox { Text = "Store the status", AutoSize = true });
            Row("Status file:", txtStatusPath = new TextBox());
            Row("Status pattern:", txtStatusPattern = new TextBox());
            lblHintStoreStatus = Hint("The status is written to the status file.");
            lblHintStatusPattern = Hint("The pattern of the status line.");
            Row(null, chkStoreExecutedScript = new CheckBox { Text = "Store the executed script", AutoSize = true });
            Row("Script file:", txtExecutedScriptPath = new TextBox());
            Row("Maximum script size (characters, 0: all):", numExecutedScriptMaxSize = new NumericUpDown { Maximum = int.MaxValue });
            Row(null, chkStoreExecutionMessages = new CheckBox { Text = "Store the execution messages", AutoSize = true });
            Row("Messages file:", txtExecutionMessagesPath = new TextBox());
            Row(null, chkStoreGrid = new CheckBox { Text = "Store the results grid", AutoSize = true });
            Row("Grid scripter:", cmbGridScripter = new ComboBox());
            cmbGridScripter.Items.AddRange(GridScriptingService.Instance.Items.Select(it => (object)it.Name).ToArray());
            lblHintGrid = Hint("The grid is written with the grid scripter's template.");

            panelFileInfo = new Panel { Dock = DockStyle.Bottom, Height = 24 };
            panelFileInfo.Controls.Add(labelFilePath = new Label { Dock = DockStyle.Fill, AutoEllipsis = true, Cursor = Cursors.Hand });
            var itemButtons = new FlowLayoutPanel { Dock = DockStyle.Bottom, AutoSize = true, FlowDirection = FlowDirection.RightToLeft };
            itemButtons.Controls.AddRange(new Control[] { btnCancelHandler = Button("Cancel"), btnSaveHandler = Button("Save") });
            panelHandlersEditor = new Panel { Dock = DockStyle.Fill, AutoScroll = true };
            panelHandlersEditor.Controls.Add(fields);
            panelHandlersEditor.Controls.Add(itemButtons);
            panelHandlersEditor.Controls.Add(panelFileInfo);

            Controls.Add(panelHandlersEditor);
            Controls.Add(listPanel);
            Size = new Size(720, 480);
        }

        private static Button Button(string text)
        {
            return new Button { Text = text, AutoSize = true };
        }

        /// <summary>
        /// Each call fills one row of the two-column table: a caption label (empty for a null
        /// caption), then the control stretched to its cell.
        /// </summary>
        private void Row(string caption, Control control)
        {
            control.Dock = DockStyle.Fill;
            fields.Controls.Add(new Label { Text = caption ?? string.Empty, AutoSize = true, Anchor = AnchorStyles.Left });
            fields.Controls.Add(control);
        }

        /// <summary>
        /// An empty label takes the caption column so the hint lands under the field it explains.
        /// </summary>
        private Label Hint(string text)
        {
            var hint = new Label { Text = text, AutoSize = true };
            fields.Controls.Add(new Label { AutoSize = true });
            fields.Controls.Add(hint);
            return hint;
        }

        /// <summary>
        /// Re-applies the greying when the edited handler changes, so the fields follow the new
        /// handler's Enabled value.
        /// </summary>
        private void OnEditModelChanged(ExecutionPostCommandEditModel model)
        {
            OnEnabledCheckedChanged(this, EventArgs.Empty);
        }

        /// <summary>
        /// A handler that is off keeps its settings but greys them.
        /// </summary>
        private void OnEnabledCheckedChanged(object sender, EventArgs e)
        {
            // Every control in the field table, labels and hints included, follows the Enabled
            // box; the box itself stays usable so the handler can be turned back on.
            foreach (Control control in fields.Controls)
                control.Enabled = control == m_Enabled || m_Enabled.Checked;
        }

        private void OnGridScripterSelectedIndexChanged(object sender, EventArgs e)
        {
            OnGridScripterTextChanged(sender, e);
        }

        /// <summary>
        /// A typed or chosen scripter goes into the handler at once.
        /// </summary>
        private void OnGridScripterTextChanged(object sender, EventArgs e)
        {
            // Writing the bindings now pushes the text into the handler as it changes.
            foreach (Binding binding in cmbGridScripter.DataBindings)
                binding.WriteValue();
        }

        private void OnHandlersGridDataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            // After the grid rebinds, the current row is highlighted so the selection shows the
            // handler being edited; an empty grid has no current row.
            if (gridHandlers.CurrentRow != null)
                gridHandlers.CurrentRow.Selected = true;
        }
    }
}
