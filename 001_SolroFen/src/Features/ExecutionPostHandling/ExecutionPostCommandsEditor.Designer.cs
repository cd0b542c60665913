namespace SolroFen.Features.ExecutionPostHandling
{
    using SolroFen.Services.ListItems;
    using System.Runtime.CompilerServices;

    partial class ExecutionPostCommandsEditor
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ExecutionPostCommandsEditor()
        {
            _repository = new ExecutionPostCommandsRepository();
            FormHelpers.Prepare(this);
            InitializeComponent();

            _editManager = new ListItemsEditorManager<ExecutionPostCommand, ExecutionPostCommandEditModel>(
                _repository,
                null,
                file => new ExecutionPostCommandEditModel(file),
                panelHandlersEditor,
                gridHandlers,
                btnAddHandler,
                btnDeleteHandler,
                btnMoveUp,
                btnMoveDown,
                btnSaveHandler,
                btnCancelHandler,
                btnCloneHandler,
                "Trigger settings",
                btnImportHandlers,
                btnExportHandlers,
                labelFilePath,
                panelFileInfo,
                OnEditModelChanged);

            columnName.DataPropertyName = _editManager.GetBindingName(m => m.Name);

            _editManager.Bind(m_Enabled, c => c.Checked, i => i.Enabled);
            _editManager.Bind(m_Name, t => t.Text, i => i.Name);
            _editManager.Bind(chkTriggeredByDefault, c => c.Checked, i => i.TriggeredByDefault);
            _editManager.Bind(numDurationFrom, n => n.Value, i => i.DurationFrom);
            _editManager.Bind(txtCommandPath, t => t.Text, i => i.CommandPath);
            _editManager.Bind(txtCommandArguments, t => t.Text, i => i.CommandArguments);
            _editManager.Bind(chkStoreStatus, c => c.Checked, i => i.StoreStatus);
            _editManager.Bind(txtStatusPath, t => t.Text, i => i.StatusPath);
            _editManager.Bind(txtStatusPattern, t => t.Text, i => i.StatusPattern);
            _editManager.Bind(chkStoreExecutedScript, c => c.Checked, i => i.StoreExecutedScript);
            _editManager.Bind(txtExecutedScriptPath, t => t.Text, i => i.ExecutedScriptPath);
            _editManager.Bind(numExecutedScriptMaxSize, n => n.Value, i => i.ExecutedScriptMaxSize);
            _editManager.Bind(chkStoreExecutionMessages, c => c.Checked, i => i.StoreExecutionMessages);
            _editManager.Bind(txtExecutionMessagesPath, t => t.Text, i => i.ExecutionMessagesPath);
            _editManager.Bind(chkStoreGrid, c => c.Checked, i => i.StoreGrid);
            _editManager.Bind(cmbGridScripter, c => c.Text, i => i.GridScripter);

            m_Enabled.CheckedChanged += OnEnabledCheckedChanged;
            cmbGridScripter.SelectedIndexChanged += OnGridScripterSelectedIndexChanged;
            cmbGridScripter.TextChanged += OnGridScripterTextChanged;

            FormHelpers.ApplyHintStyle(lblHintStoreStatus);
            FormHelpers.ApplyHintStyle(lblHintName);
            FormHelpers.ApplyHintStyle(lblHintStatusPattern);
            FormHelpers.ApplyHintStyle(lblHintCommand);
            FormHelpers.ApplyHintStyle(lblHintGrid);

            gridHandlers.DataBindingComplete += OnHandlersGridDataBindingComplete;
        }
    }
}
