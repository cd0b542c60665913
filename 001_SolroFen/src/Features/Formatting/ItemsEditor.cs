/*
 * A settings page for listing, creating, duplicating, pasting, exporting to the clipboard and
 * editing format styles kept by a FormatStylesRepository. The constructor loads the stored styles
 * into a sortable binding list behind a BindingSource. The grid, the name box, the options grid
 * and the link labels all follow that source's current item. Save deletes styles removed since the
 * last snapshot, writes the rest, hands them to the formatting service and takes a new snapshot.
 * PersistState records and restores the selected style by its name.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using SolroFen.ComponentModel;
using SolroFen.Properties;
using SolroFen.Controllers.Tips;
using SolroFen.Data.Tips;
using SolroFen.Settings;
using SolroFen.UI.OptionsGrid;
using SolroFen.Utils;

namespace SolroFen.Features.Formatting
{
    [SettingsEditor("Styles", new[] { "format", "template", "poor", "style" }, ParentEditorType = typeof(FormattingSettingsControl))]
    [ToolboxItem(false)]
    public class ItemsEditor : UserControl, ISettingsEditor, ISupportPersistState
    {
        readonly SqlFormattingService _formattingService;
        readonly FormatStylesRepository _repository;
        readonly ErrorProvider _errorProvider;
        // Snapshot that Save compares with _bindingList. It is replaced by a fresh array after
        // every Save.
        PersistFormatStyle[] _items;
        IList<PersistFormatStyle> _bindingList;
        IContainer components;
        DataGridView dataGridView;
        Panel _leftPanel;
        BindingNavigator _toolStrip;
        ToolStripButton _newItemButton;
        ToolStripButton _copyItemToClipButton;
        Label _namelableLabel;
        TextBox m_Name;
        BindingSource _bindingSource;
        Panel _rightPanel;
        LinkLabel _goSettingsLinkLabel;
        ToolStripSeparator _separatorToolStripSeparator;
        ToolStripButton _moveItemDownButton;
        ToolStripButton _moveItemUpButton;
        ToolStripButton _removeItemButton;
        DataGridViewTextBoxColumn _nameColumn;
        FlowLayoutPanel _containerFlowLayoutPanel;
        Label _settingsForLabel;
        LinkLabel _documentationLinkLabel;
        LinkLabel _downloadLinkLabel;
        LinkLabel _shareLinkLabel;
        OptionsGrid _configurationParameters;

        #region ISupportPersistState

        // Yields the current style's name, or null when nothing is selected. The setter selects
        // the first style whose name matches exactly.
        public string PersistState
        {
            get { return (_bindingSource.Current as PersistFormatStyle)?.Name; }
            set
            {
                // A null or empty name leaves the current selection as it is.
                if (string.IsNullOrEmpty(value))
                {
                    return;
                }

                // Indexes follow the BindingSource's own enumeration, which is the same order
                // Position uses. They stay valid under the Name sort.
                var bindingEntries = _bindingSource.Cast<PersistFormatStyle>()
                    .Select((it, index) => new { Name = it.Name, Index = index });

                var persistedItem = bindingEntries.FirstOrDefault(it => it.Name == value);

                // An unknown name, for example a style deleted since the state was saved, leaves
                // the position unchanged.
                if (persistedItem != null)
                {
                    _bindingSource.Position = persistedItem.Index;
                }
            }
        }

        #endregion

        // InitializeCustomComponent needs both the designer controls and _repository, so it runs
        // last.
        public ItemsEditor(IServiceProvider serviceProvider)
        {
            InitializeComponent();

            _formattingService = SqlFormattingService.Instance;

            _repository = new FormatStylesRepository();

            _errorProvider = (ErrorProvider)serviceProvider.GetService(typeof(ErrorProvider));

            InitializeCustomComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Initialize Component

        // Builds the layout: the style grid and its navigator on the left, and the name box, link
        // row and options grid on the right. Two folder links sit at the bottom. The navigator's
        // DeleteItem is _removeItemButton, so the navigator removes the current item by itself.
        // Every other built-in navigator item is nulled.
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            var resources = new ComponentResourceManager(typeof(ItemsEditor));
            dataGridView = new System.Windows.Forms.DataGridView();
            _nameColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            _bindingSource = new System.Windows.Forms.BindingSource(components);
            _leftPanel = new System.Windows.Forms.Panel();
            _toolStrip = new System.Windows.Forms.BindingNavigator(components);
            _removeItemButton = new System.Windows.Forms.ToolStripButton();
            _newItemButton = new System.Windows.Forms.ToolStripButton();
            _separatorToolStripSeparator = new System.Windows.Forms.ToolStripSeparator();
            _copyItemToClipButton = new System.Windows.Forms.ToolStripButton();
            _moveItemUpButton = new System.Windows.Forms.ToolStripButton();
            _moveItemDownButton = new System.Windows.Forms.ToolStripButton();
            _namelableLabel = new System.Windows.Forms.Label();
            m_Name = new System.Windows.Forms.TextBox();
            _rightPanel = new System.Windows.Forms.Panel();
            _containerFlowLayoutPanel = new System.Windows.Forms.FlowLayoutPanel();
            _settingsForLabel = new System.Windows.Forms.Label();
            _documentationLinkLabel = new System.Windows.Forms.LinkLabel();
            _downloadLinkLabel = new System.Windows.Forms.LinkLabel();
            _goSettingsLinkLabel = new System.Windows.Forms.LinkLabel();
            _shareLinkLabel = new System.Windows.Forms.LinkLabel();
            _configurationParameters = new OptionsGrid();

            ((System.ComponentModel.ISupportInitialize)(dataGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(_bindingSource)).BeginInit();
            _leftPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(_toolStrip)).BeginInit();
            _toolStrip.SuspendLayout();
            _rightPanel.SuspendLayout();
            _containerFlowLayoutPanel.SuspendLayout();
            SuspendLayout();

            // _dataGridView
            dataGridView.AllowUserToAddRows = false;
            dataGridView.AllowUserToDeleteRows = false;
            dataGridView.AllowUserToResizeColumns = false;
            dataGridView.AllowUserToResizeRows = false;
            dataGridView.AutoGenerateColumns = false;
            dataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] { _nameColumn });
            dataGridView.DataSource = _bindingSource;
            dataGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            dataGridView.Location = new System.Drawing.Point(0, 0);
            dataGridView.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            dataGridView.Name = "_dataGridView";
            dataGridView.ReadOnly = true;
            dataGridView.RowHeadersVisible = false;
            dataGridView.Size = new System.Drawing.Size(224, 530);
            dataGridView.TabIndex = 0;

            // _nameColumn
            _nameColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            _nameColumn.DataPropertyName = "Name";
            _nameColumn.HeaderText = "Name";
            _nameColumn.Name = "Name";
            _nameColumn.ReadOnly = true;
            _nameColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;

            // _leftPanel
            _leftPanel.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            _leftPanel.Controls.Add(dataGridView);
            _leftPanel.Controls.Add(_toolStrip);
            _leftPanel.Location = new System.Drawing.Point(0, 0);
            _leftPanel.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            _leftPanel.Name = "_leftPanel";
            _leftPanel.Size = new System.Drawing.Size(224, 557);
            _leftPanel.TabIndex = 2;

            // _toolStrip
            _toolStrip.AddNewItem = null;
            _toolStrip.BindingSource = _bindingSource;
            _toolStrip.CountItem = null;
            _toolStrip.DeleteItem = _removeItemButton;
            _toolStrip.Dock = System.Windows.Forms.DockStyle.Bottom;
            _toolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            _toolStrip.ImageScalingSize = new System.Drawing.Size(20, 20);
            _toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            _newItemButton,
            _removeItemButton,
            _separatorToolStripSeparator,
            _copyItemToClipButton,
            _moveItemUpButton,
            _moveItemDownButton});
            _toolStrip.Location = new System.Drawing.Point(0, 530);
            _toolStrip.MoveFirstItem = null;
            _toolStrip.MoveLastItem = null;
            _toolStrip.MoveNextItem = null;
            _toolStrip.MovePreviousItem = null;
            _toolStrip.Name = "_toolStrip";
            _toolStrip.PositionItem = null;
            _toolStrip.Size = new System.Drawing.Size(224, 27);
            _toolStrip.TabIndex = 1;

            // _removeItemButton
            _removeItemButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            _removeItemButton.Image = ((System.Drawing.Image)(resources.GetObject("_removeItemButton.Image")));
            _removeItemButton.Name = "_removeItemButton";
            _removeItemButton.RightToLeftAutoMirrorImage = true;
            _removeItemButton.Size = new System.Drawing.Size(24, 24);
            _removeItemButton.Text = "Remove";

            // _newItemButton
            _newItemButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            _newItemButton.Image = ((System.Drawing.Image)(resources.GetObject("_newItemButton.Image")));
            _newItemButton.Name = "_newItemButton";
            _newItemButton.RightToLeftAutoMirrorImage = true;
            _newItemButton.Size = new System.Drawing.Size(24, 24);
            _newItemButton.Text = "Create a new style";

            // _separatorToolStripSeparator
            this._separatorToolStripSeparator.Name = "_separatorToolStripSeparator";
            this._separatorToolStripSeparator.Size = new System.Drawing.Size(6, 27);

            // _copyItemToClipButton
            _copyItemToClipButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            _copyItemToClipButton.Image = Properties.Resources.Duplicate;
            _copyItemToClipButton.ImageTransparentColor = Color.Magenta;
            _copyItemToClipButton.Name = "_copyItemToClipButton";
            _copyItemToClipButton.Size = new System.Drawing.Size(24, 24);
            _copyItemToClipButton.Text = "Create a copy";

            // _moveItemUpButton
            _moveItemUpButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            _moveItemUpButton.Image = Properties.Resources.ToClipboard;
            _moveItemUpButton.ImageTransparentColor = Color.Magenta;
            _moveItemUpButton.Name = "_moveItemUpButton";
            _moveItemUpButton.Size = new System.Drawing.Size(24, 24);
            _moveItemUpButton.Text = "To clipboard";

            // _moveItemDownButton
            _moveItemDownButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            _moveItemDownButton.Image = Properties.Resources.FromClipboard;
            _moveItemDownButton.ImageTransparentColor = Color.Magenta;
            _moveItemDownButton.Name = "_moveItemDownButton";
            _moveItemDownButton.Size = new System.Drawing.Size(24, 24);
            _moveItemDownButton.Text = "From clipboard";

            // _namelableLabel
            _namelableLabel.AutoSize = true;
            _namelableLabel.Font = new Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            _namelableLabel.Location = new Point(8, 4);
            _namelableLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            _namelableLabel.Name = "_namelableLabel";
            _namelableLabel.Size = new System.Drawing.Size(93, 17);
            _namelableLabel.TabIndex = 0;
            _namelableLabel.Text = "Configuration:";

            // m_Name
            m_Name.Location = new Point(113, 0);
            m_Name.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            m_Name.Name = "m_Name";
            m_Name.Size = new System.Drawing.Size(204, 22);
            m_Name.TabIndex = 1;

            // _rightPanel
            _rightPanel.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            _rightPanel.Controls.Add(_configurationParameters);
            _rightPanel.Controls.Add(_containerFlowLayoutPanel);
            _rightPanel.Controls.Add(_namelableLabel);
            _rightPanel.Controls.Add(m_Name);
            _rightPanel.Location = new System.Drawing.Point(224, 0);
            _rightPanel.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            _rightPanel.Name = "_rightPanel";
            _rightPanel.Size = new System.Drawing.Size(799, 577);
            _rightPanel.TabIndex = 0;

            // _containerFlowLayoutPanel
            _containerFlowLayoutPanel.AutoSize = true;
            _containerFlowLayoutPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            _containerFlowLayoutPanel.Controls.Add(_settingsForLabel);
            _containerFlowLayoutPanel.Controls.Add(_documentationLinkLabel);
            _containerFlowLayoutPanel.Controls.Add(_downloadLinkLabel);
            _containerFlowLayoutPanel.Location = new System.Drawing.Point(327, 4);
            _containerFlowLayoutPanel.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            _containerFlowLayoutPanel.Name = "_containerFlowLayoutPanel";
            _containerFlowLayoutPanel.Size = new System.Drawing.Size(288, 17);
            _containerFlowLayoutPanel.TabIndex = 13;

            // _settingsForLabel
            _settingsForLabel.AutoSize = true;
            _settingsForLabel.Location = new Point(4, 0);
            _settingsForLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            _settingsForLabel.Name = "_settingsForLabel";
            _settingsForLabel.Size = new System.Drawing.Size(105, 17);
            _settingsForLabel.TabIndex = 11;
            _settingsForLabel.Text = "Group configuration parameters:";

            // _documentationLinkLabel
            _documentationLinkLabel.AutoSize = true;
            _documentationLinkLabel.Location = new Point(117, 0);
            _documentationLinkLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            _documentationLinkLabel.Name = "_documentationLinkLabel";
            _documentationLinkLabel.Size = new System.Drawing.Size(79, 17);
            _documentationLinkLabel.TabIndex = 3;
            _documentationLinkLabel.TabStop = true;
            _documentationLinkLabel.Text = "Documentation";

            // _downloadLinkLabel
            _downloadLinkLabel.AutoSize = true;
            _downloadLinkLabel.Location = new Point(204, 0);
            _downloadLinkLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            _downloadLinkLabel.Name = "_downloadLinkLabel";
            _downloadLinkLabel.Size = new System.Drawing.Size(80, 17);
            _downloadLinkLabel.TabIndex = 12;
            _downloadLinkLabel.TabStop = true;
            _downloadLinkLabel.Text = "Download";

            // _goSettingsLinkLabel
            _goSettingsLinkLabel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            _goSettingsLinkLabel.AutoSize = true;
            _goSettingsLinkLabel.Location = new Point(4, 561);
            _goSettingsLinkLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            _goSettingsLinkLabel.Name = "_goSettingsLinkLabel";
            _goSettingsLinkLabel.Size = new System.Drawing.Size(123, 17);
            _goSettingsLinkLabel.TabIndex = 4;
            _goSettingsLinkLabel.TabStop = true;
            _goSettingsLinkLabel.Text = "Export";

            // _shareLinkLabel
            _shareLinkLabel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            _shareLinkLabel.AutoSize = true;
            _shareLinkLabel.Location = new Point(133, 561);
            _shareLinkLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            _shareLinkLabel.Name = "_shareLinkLabel";
            _shareLinkLabel.Size = new System.Drawing.Size(80, 17);
            _shareLinkLabel.TabIndex = 5;
            _shareLinkLabel.TabStop = true;
            _shareLinkLabel.Text = "Download";

            // _configurationParameters
            _configurationParameters.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            _configurationParameters.Location = new Point(3, 29);
            _configurationParameters.Name = "_configurationParameters";
            _configurationParameters.Size = new System.Drawing.Size(793, 545);
            _configurationParameters.SourceObject = null;
            _configurationParameters.TabIndex = 14;

            // ItemsEditor
            AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(_shareLinkLabel);
            Controls.Add(_goSettingsLinkLabel);
            Controls.Add(_rightPanel);
            Controls.Add(_leftPanel);
            Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            Name = "ItemsEditor";
            Size = new System.Drawing.Size(1023, 577);

            ((System.ComponentModel.ISupportInitialize)(dataGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(_bindingSource)).EndInit();
            _leftPanel.ResumeLayout(false);
            _leftPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(_toolStrip)).EndInit();
            _toolStrip.ResumeLayout(false);
            _toolStrip.PerformLayout();
            _rightPanel.ResumeLayout(false);
            _rightPanel.PerformLayout();
            _containerFlowLayoutPanel.ResumeLayout(false);
            _containerFlowLayoutPanel.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }

        // Binds controls and events to the loaded styles. The right panel and two buttons stay off
        // until a current item exists.
        private void InitializeCustomComponent()
        {
            _rightPanel.Visible = false;
            _moveItemUpButton.Enabled = false;
            _copyItemToClipButton.Enabled = false;

            // The handler is subscribed before DataSource is assigned, so selecting the first
            // loaded style already updates the panel and buttons.
            _bindingSource.CurrentChanged += EhBindingSourceCurrentChanged;

            // _items is the snapshot taken at load time and refreshed on each Save, so Save can
            // tell removed styles from kept ones by comparing it with the binding list.
            _items = _repository.LoadItems().ToArray();
            _bindingList = new SortableBindingList<PersistFormatStyle>(_items);
            _bindingSource.DataSource = _bindingList;
            // Set once the list is there: Mono's BindingSource refuses a sort while its list cannot sort.
            _bindingSource.Sort = "Name";

            // These bindings follow the current item: the name box edits Name, and the link row
            // shows only when Stored is true. The documentation link shows FileName, and the
            // options grid edits the Formatting object.
            m_Name.DataBindings.Add("Text", _bindingSource, "Name");
            _containerFlowLayoutPanel.DataBindings.Add("Visible", _bindingSource, "Stored");
            _documentationLinkLabel.DataBindings.Add("Text", _bindingSource, "FileName");
            _documentationLinkLabel.LinkClicked += EhLinkLabelLinkClicked;
            _downloadLinkLabel.LinkClicked += EhDownloadLinkLabelLinkClicked;
            _configurationParameters.DataBindings.Add("SourceObject", _bindingSource, "Formatting");
            _documentationLinkLabel.LinkClicked += EhDocumentationLinkLabelLinkClicked;

            _newItemButton.Click += EhNewItemButtonClick;
            _copyItemToClipButton.Click += EhCopyItemToClipClick;
            // The up and down buttons carry the "To clipboard" and "From clipboard" actions. The
            // copy button duplicates the current style.
            _moveItemUpButton.Click += EhMoveItemUpButtonClick;
            _moveItemDownButton.Click += EhMoveItemDownButtonClick;

            // The bottom links open the repository folder and copy its path.
            _goSettingsLinkLabel.Click += EhGoSettingsLinkLabelClick;
            _shareLinkLabel.Click += ShareConfigurationClickHandler;

            this.UpdateLinkButtonsState();
        }

        #endregion

        #region ISettingsEditor implementation

        // Nothing to refresh on activation, because all state is loaded in the constructor.
        public void Activate()
        {
        }

        public void Save()
        {
            // Styles that were loaded or last saved but are no longer in the list are deleted from
            // the folder first, then every remaining style is saved.
            _repository.DeleteItems(_items.Except(_bindingList).ToArray());
            _repository.SaveItems(_bindingList);
            // The service gets a separate array, so adding or removing styles afterwards does not
            // change its list until the next Save.
            _formattingService.Items = _bindingList.ToArray();
            _items = _bindingList.ToArray();

            // Link visibility is rechecked here because it depends on whether the repository
            // folder exists at this moment.
            this.UpdateLinkButtonsState();
        }

        #endregion

        #region Private

        // Both bottom links are shown only while the repository folder exists.
        private void UpdateLinkButtonsState()
        {
            var linkState = Directory.Exists(_repository.RepositoryPath);

            this._shareLinkLabel.Visible = linkState;
            this._goSettingsLinkLabel.Visible = linkState;
        }

        // Adds a style named from "New Format", made unique among the current names, and selects
        // its row.
        private void CreateNewItem()
        {
            var newbie = new PersistFormatStyle();
            newbie.Name = generateUniqueItemName("New Format");
            _bindingSource.Add(newbie);
            // The row is found by its bound object, not by index, so selection lands on the new
            // style wherever the list order puts it.
            dataGridView.CurrentCell = dataGridView.Rows.Cast<DataGridViewRow>().First(it => it.DataBoundItem == newbie).Cells[0];
            dataGridView.Invalidate();
        }

        // A failure to open the folder is reported in a message box instead of being thrown.
        private void OpenRepositoryFolder()
        {
            FileUtils.OpenDirectory(_repository.RepositoryPath,
                exception => MessageBox.Show("Could not open the folder: " + exception.Message, "SolroFen", MessageBoxButtons.OK, MessageBoxIcon.Hand));
        }

        // Copies the current style into a new one named after the original and made unique. With
        // no current item it does nothing.
        private void DuplicateCurrentItem()
        {
            var current = (PersistFormatStyle)_bindingSource.Current;
            if (current == null)
            {
                return;
            }

            var newbie = new PersistFormatStyle(current, string.Empty);
            newbie.Name = generateUniqueItemName(current.Name);
            _bindingSource.Add(newbie);
            dataGridView.CurrentCell = dataGridView.Rows.Cast<DataGridViewRow>().First(it => it.DataBoundItem == newbie).Cells[0];
            dataGridView.Invalidate();
        }

        // Puts the current style on the clipboard as XML text, serialized as a FormatStyle built
        // from it.
        private void CopyCurrentItemToClipboard()
        {
            var current = (PersistFormatStyle)_bindingSource.Current;
            if (current == null)
            {
                return;
            }

            Clipboard.SetText(XmlUtils.Serialize(new FormatStyle(current)));
            TipsController.Instance.PlaceTip("Set copied to clipboard", TipKind.Info, Tip.ShowForFiveSeconds);
        }

        // Reads a FormatStyle back from the clipboard XML. Any failure to parse shows an error tip
        // and adds nothing.
        private void PasteItemFromClipboard()
        {
            if (_bindingSource.List == null)
            {
                return;
            }

            PersistFormatStyle newbie = null;
            try
            {
                newbie = new PersistFormatStyle(XmlUtils.Deserialize<FormatStyle>(Clipboard.GetText()), string.Empty);
            }
            catch
            {
                TipsController.Instance.PlaceTip("Set is not from ConceptSettingsStore", TipKind.Error, Tip.ShowForFiveSeconds);
            }

            if (newbie == null)
            {
                return;
            }

            // A pasted style may share a name with an existing one, so its name is made unique
            // before it is added.
            newbie.Name = generateUniqueItemName(newbie.Name);
            _bindingSource.Add(newbie);
            dataGridView.CurrentCell = dataGridView.Rows.Cast<DataGridViewRow>().First(it => it.DataBoundItem == newbie).Cells[0];
            dataGridView.Invalidate();
        }

        // Uniqueness is checked against every style in the binding source, including unsaved ones,
        // with " " passed as the separator.
        private string generateUniqueItemName(string baseName)
        {
            return UniqueNameGenerator.Build(_bindingSource.Cast<PersistFormatStyle>().Select(it => it.Name), baseName, " ");
        }

        private void CopyRepositoryPathToClipboard()
        {
            Clipboard.SetText(_repository.RepositoryPath);
            TipsController.Instance.PlaceTip("Folder path copied to clipboard", TipKind.Info, Tip.ShowForFiveSeconds);
        }

        // Only the right panel and the duplicate and To clipboard buttons follow the selection.
        // Paste stays enabled, since it needs no current item.
        private void EhBindingSourceCurrentChanged(object sender, EventArgs e)
        {
            bool enabledButtons = _bindingSource.Current != null;
            _rightPanel.Visible = enabledButtons;
            _moveItemUpButton.Enabled = enabledButtons;
            _copyItemToClipButton.Enabled = enabledButtons;
        }

        private void EhLinkLabelLinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            _repository.ShowInExplorer((PersistFormatStyle)_bindingSource.Current);
        }

        // Uses the current style and delegates the copying of its path to the repository.
        private void EhDownloadLinkLabelLinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            _repository.CopyItemPath((PersistFormatStyle)_bindingSource.Current);
        }

        private void EhDocumentationLinkLabelLinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            _repository.ShowInExplorer((PersistFormatStyle)_bindingSource.Current);
        }

        private void EhNewItemButtonClick(object sender, EventArgs e)
        {
            CreateNewItem();
        }

        private void EhCopyItemToClipClick(object sender, EventArgs e)
        {
            DuplicateCurrentItem();
        }

        private void EhMoveItemUpButtonClick(object sender, EventArgs e)
        {
            CopyCurrentItemToClipboard();
        }

        private void EhMoveItemDownButtonClick(object sender, EventArgs e)
        {
            PasteItemFromClipboard();
        }

        private void EhGoSettingsLinkLabelClick(object sender, EventArgs e)
        {
            OpenRepositoryFolder();
        }

        private void ShareConfigurationClickHandler(object sender, EventArgs e)
        {
            CopyRepositoryPathToClipboard();
        }

        #endregion
    }
}
