using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace SolroFen.Features.Intellisense {

	partial class PivotBuilderForm {

		private IContainer components;
		private Button btnCopy;
		private Button btnCancel;
		private DataGridViewTextBoxColumn valueColumn;
		private DataGridView valuesDataGridView;
		private TableLayoutPanel buttonsPanel;
		private TableLayoutPanel tableLayoutPanel1;
		private Label aggregateLabel;
		private ComboBox aggregateComboBox;
		private Label groupLabel;
		private ComboBox groupComboBox;
		private Label aggregateAliasLabel;
		private Label groupAliasLabel;
		private TextBox aggregateAliasTextBox;
		private TextBox groupAliasTextBox;
		private DataGridView groupsDataGridView;
		private DataGridViewCheckBoxColumn colSelected;
		private DataGridViewTextBoxColumn colName;
		private DataGridViewTextBoxColumn colAlias;
		private BindingSource pivotBindingSource;
		private Label sqlLabel;
		private TextBox txtSQL;
		private Timer timer1;
		private Label valuesLabel;
		private Label groupsLabel;
		private ErrorProvider errorsProvider;

		protected override void Dispose(bool disposing) {
			if (disposing && components != null) {
				components.Dispose();
			}

			base.Dispose(disposing);
		}

		private void InitializeComponent() {
			components = new Container();
			var dataGridViewCellStyle1 = new DataGridViewCellStyle();
			var dataGridViewCellStyle2 = new DataGridViewCellStyle();
			btnCopy = new Button();
			btnCancel = new Button();
			valueColumn = new DataGridViewTextBoxColumn();
			valuesDataGridView = new DataGridView();
			buttonsPanel = new TableLayoutPanel();
			tableLayoutPanel1 = new TableLayoutPanel();
			aggregateLabel = new Label();
			aggregateComboBox = new ComboBox();
			aggregateAliasLabel = new Label();
			aggregateAliasTextBox = new TextBox();
			groupLabel = new Label();
			groupComboBox = new ComboBox();
			groupAliasLabel = new Label();
			groupAliasTextBox = new TextBox();
			groupsDataGridView = new DataGridView();
			colSelected = new DataGridViewCheckBoxColumn();
			colName = new DataGridViewTextBoxColumn();
			colAlias = new DataGridViewTextBoxColumn();
			pivotBindingSource = new BindingSource(components);
			sqlLabel = new Label();
			txtSQL = new TextBox();
			timer1 = new Timer(components);
			valuesLabel = new Label();
			groupsLabel = new Label();
			errorsProvider = new ErrorProvider(components);
			((ISupportInitialize) valuesDataGridView).BeginInit();
			buttonsPanel.SuspendLayout();
			tableLayoutPanel1.SuspendLayout();
			((ISupportInitialize) groupsDataGridView).BeginInit();
			((ISupportInitialize) pivotBindingSource).BeginInit();
			((ISupportInitialize) errorsProvider).BeginInit();
			SuspendLayout();
			// 
			// btnCopy
			// 
			btnCopy.Anchor = AnchorStyles.Left;
			btnCopy.DialogResult = DialogResult.OK;
			btnCopy.Location = new System.Drawing.Point(423, 3);
			btnCopy.Name = "btnCopy";
			btnCopy.Size = new Size(220, 27);
			btnCopy.TabIndex = 1;
			btnCopy.Text = "Copy to clipboard";
			btnCopy.UseVisualStyleBackColor = true;
			// 
			// btnCancel
			// 
			btnCancel.Anchor = AnchorStyles.Left;
			btnCancel.DialogResult = DialogResult.Cancel;
			btnCancel.Location = new System.Drawing.Point(649, 3);
			btnCancel.Name = "btnCancel";
			btnCancel.Size = new Size(80, 27);
			btnCancel.TabIndex = 2;
			btnCancel.Text = "Cancel";
			btnCancel.UseVisualStyleBackColor = true;
			// 
			// valueColumn
			// 
			valueColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
			valueColumn.HeaderText = "Value";
			valueColumn.Name = "valueColumn";
			// 
			// valuesDataGridView
			// 
			valuesDataGridView.AllowUserToResizeColumns = false;
			valuesDataGridView.AllowUserToResizeRows = false;
			valuesDataGridView.BackgroundColor = SystemColors.Window;
			valuesDataGridView.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			valuesDataGridView.ColumnHeadersVisible = false;
			valuesDataGridView.Columns.AddRange(new DataGridViewColumn[] { valueColumn });
			tableLayoutPanel1.SetColumnSpan(valuesDataGridView, 3);
			dataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle1.BackColor = SystemColors.Window;
			dataGridViewCellStyle1.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 204);
			dataGridViewCellStyle1.ForeColor = SystemColors.ControlText;
			dataGridViewCellStyle1.SelectionBackColor = Color.Moccasin;
			dataGridViewCellStyle1.SelectionForeColor = SystemColors.ControlText;
			dataGridViewCellStyle1.WrapMode = DataGridViewTriState.False;
			valuesDataGridView.DefaultCellStyle = dataGridViewCellStyle1;
			valuesDataGridView.Dock = DockStyle.Fill;
			valuesDataGridView.Location = new System.Drawing.Point(119, 171);
			valuesDataGridView.Margin = new Padding(4);
			valuesDataGridView.Name = "valuesDataGridView";
			valuesDataGridView.RowHeadersVisible = false;
			valuesDataGridView.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
			valuesDataGridView.Size = new Size(609, 92);
			valuesDataGridView.TabIndex = 0;
			// 
			// buttonsPanel
			// 
			buttonsPanel.AutoSize = true;
			buttonsPanel.ColumnCount = 3;
			buttonsPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
			buttonsPanel.ColumnStyles.Add(new ColumnStyle());
			buttonsPanel.ColumnStyles.Add(new ColumnStyle());
			buttonsPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
			buttonsPanel.Controls.Add(btnCopy, 1, 0);
			buttonsPanel.Controls.Add(btnCancel, 2, 0);
			buttonsPanel.Dock = DockStyle.Bottom;
			buttonsPanel.Location = new System.Drawing.Point(0, 477);
			buttonsPanel.Name = "buttonsPanel";
			buttonsPanel.RowCount = 1;
			buttonsPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
			buttonsPanel.Size = new Size(732, 33);
			buttonsPanel.TabIndex = 1;
			// 
			// tableLayoutPanel1
			// 
			tableLayoutPanel1.ColumnCount = 4;
			tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
			tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
			tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
			tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 200F));
			tableLayoutPanel1.Controls.Add(valuesDataGridView, 1, 3);
			tableLayoutPanel1.Controls.Add(aggregateLabel, 0, 0);
			tableLayoutPanel1.Controls.Add(aggregateComboBox, 1, 0);
			tableLayoutPanel1.Controls.Add(aggregateAliasLabel, 2, 0);
			tableLayoutPanel1.Controls.Add(aggregateAliasTextBox, 3, 0);
			tableLayoutPanel1.Controls.Add(groupLabel, 0, 1);
			tableLayoutPanel1.Controls.Add(groupComboBox, 1, 1);
			tableLayoutPanel1.Controls.Add(groupAliasLabel, 2, 1);
			tableLayoutPanel1.Controls.Add(groupAliasTextBox, 3, 1);
			tableLayoutPanel1.Controls.Add(sqlLabel, 0, 4);
			tableLayoutPanel1.Controls.Add(txtSQL, 1, 4);
			tableLayoutPanel1.Controls.Add(valuesLabel, 0, 3);
			tableLayoutPanel1.Controls.Add(groupsLabel, 0, 2);
			tableLayoutPanel1.Controls.Add(groupsDataGridView, 1, 2);
			tableLayoutPanel1.Dock = DockStyle.Fill;
			tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
			tableLayoutPanel1.Name = "tableLayoutPanel1";
			tableLayoutPanel1.RowCount = 5;
			tableLayoutPanel1.RowStyles.Add(new RowStyle());
			tableLayoutPanel1.RowStyles.Add(new RowStyle());
			tableLayoutPanel1.RowStyles.Add(new RowStyle());
			tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 100F));
			tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
			tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
			tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
			tableLayoutPanel1.Size = new Size(732, 477);
			tableLayoutPanel1.TabIndex = 0;
			// 
			// aggregateLabel
			// 
			aggregateLabel.Anchor = AnchorStyles.Left;
			aggregateLabel.AutoSize = true;
			aggregateLabel.Location = new System.Drawing.Point(3, 6);
			aggregateLabel.Name = "aggregateLabel";
			aggregateLabel.Size = new Size(109, 17);
			aggregateLabel.TabIndex = 0;
			aggregateLabel.Text = "Aggregate (column)";
			// 
			// aggregateComboBox
			// 
			aggregateComboBox.Anchor = AnchorStyles.Left | AnchorStyles.Right;
			aggregateComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
			aggregateComboBox.FormattingEnabled = true;
			aggregateComboBox.Location = new System.Drawing.Point(118, 3);
			aggregateComboBox.Name = "aggregateComboBox";
			aggregateComboBox.Size = new Size(350, 24);
			aggregateComboBox.TabIndex = 1;
			// 
			// aggregateAliasLabel
			// 
			aggregateAliasLabel.Anchor = AnchorStyles.Left;
			aggregateAliasLabel.AutoSize = true;
			aggregateAliasLabel.Location = new System.Drawing.Point(474, 6);
			aggregateAliasLabel.Margin = new Padding(3, 0, 20, 0);
			aggregateAliasLabel.Name = "aggregateAliasLabel";
			aggregateAliasLabel.Size = new Size(38, 17);
			aggregateAliasLabel.TabIndex = 2;
			aggregateAliasLabel.Text = "Alias:";
			// 
			// aggregateAliasTextBox
			// 
			aggregateAliasTextBox.Anchor = AnchorStyles.Left | AnchorStyles.Right;
			aggregateAliasTextBox.Location = new System.Drawing.Point(535, 4);
			aggregateAliasTextBox.Name = "aggregateAliasTextBox";
			aggregateAliasTextBox.Size = new Size(194, 22);
			aggregateAliasTextBox.TabIndex = 3;
			// 
			// groupLabel
			// 
			groupLabel.Anchor = AnchorStyles.Left;
			groupLabel.AutoSize = true;
			groupLabel.Location = new System.Drawing.Point(3, 37);
			groupLabel.Name = "groupLabel";
			groupLabel.Size = new Size(83, 17);
			groupLabel.TabIndex = 4;
			groupLabel.Text = "Group (column)";
			// 
			// groupComboBox
			// 
			groupComboBox.Anchor = AnchorStyles.Left | AnchorStyles.Right;
			groupComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
			groupComboBox.FormattingEnabled = true;
			groupComboBox.Location = new System.Drawing.Point(118, 33);
			groupComboBox.Name = "groupComboBox";
			groupComboBox.Size = new Size(350, 24);
			groupComboBox.TabIndex = 5;
			// 
			// groupAliasLabel
			// 
			groupAliasLabel.Anchor = AnchorStyles.Left;
			groupAliasLabel.AutoSize = true;
			groupAliasLabel.Location = new System.Drawing.Point(474, 37);
			groupAliasLabel.Margin = new Padding(3, 0, 20, 0);
			groupAliasLabel.Name = "groupAliasLabel";
			groupAliasLabel.Size = new Size(38, 17);
			groupAliasLabel.TabIndex = 6;
			groupAliasLabel.Text = "Alias:";
			// 
			// groupAliasTextBox
			// 
			groupAliasTextBox.Anchor = AnchorStyles.Left | AnchorStyles.Right;
			groupAliasTextBox.Location = new System.Drawing.Point(535, 34);
			groupAliasTextBox.Name = "groupAliasTextBox";
			groupAliasTextBox.Size = new Size(194, 22);
			groupAliasTextBox.TabIndex = 7;
			// 
			// groupsDataGridView
			// 
			groupsDataGridView.AllowUserToAddRows = false;
			groupsDataGridView.AllowUserToDeleteRows = false;
			groupsDataGridView.AllowUserToResizeColumns = false;
			groupsDataGridView.AllowUserToResizeRows = false;
			groupsDataGridView.Anchor = AnchorStyles.Left | AnchorStyles.Right;
			groupsDataGridView.AutoGenerateColumns = false;
			groupsDataGridView.BackgroundColor = SystemColors.Window;
			groupsDataGridView.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			groupsDataGridView.Columns.AddRange(new DataGridViewColumn[] { colSelected, colName, colAlias });
			tableLayoutPanel1.SetColumnSpan(groupsDataGridView, 3);
			groupsDataGridView.DataSource = pivotBindingSource;
			dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle2.BackColor = SystemColors.Window;
			dataGridViewCellStyle2.Font = new Font("Microsoft Sans Serif", 7.8F, FontStyle.Regular, GraphicsUnit.Point, 0);
			dataGridViewCellStyle2.ForeColor = SystemColors.ControlText;
			dataGridViewCellStyle2.SelectionBackColor = Color.Moccasin;
			dataGridViewCellStyle2.SelectionForeColor = SystemColors.ControlText;
			dataGridViewCellStyle2.WrapMode = DataGridViewTriState.False;
			groupsDataGridView.DefaultCellStyle = dataGridViewCellStyle2;
			groupsDataGridView.Location = new System.Drawing.Point(118, 64);
			groupsDataGridView.MultiSelect = false;
			groupsDataGridView.Name = "groupsDataGridView";
			groupsDataGridView.RowHeadersVisible = false;
			groupsDataGridView.RowTemplate.Height = 24;
			groupsDataGridView.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
			groupsDataGridView.Size = new Size(611, 100);
			groupsDataGridView.TabIndex = 4;
			// 
			// colSelected
			// 
			colSelected.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
			colSelected.HeaderText = "";
			colSelected.MinimumWidth = 24;
			colSelected.Name = "colSelected";
			colSelected.Width = 24;
			// 
			// colName
			// 
			colName.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
			colName.FillWeight = 150F;
			colName.HeaderText = "Group column";
			colName.Name = "colName";
			colName.ReadOnly = true;
			// 
			// colAlias
			// 
			colAlias.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
			colAlias.HeaderText = "Alias:";
			colAlias.Name = "colAlias";
			// 
			// sqlLabel
			// 
			sqlLabel.AutoSize = true;
			sqlLabel.Location = new System.Drawing.Point(3, 272);
			sqlLabel.Margin = new Padding(3, 5, 3, 0);
			sqlLabel.Name = "sqlLabel";
			sqlLabel.Size = new Size(83, 17);
			sqlLabel.TabIndex = 4;
			sqlLabel.Text = "SQL:";
			// 
			// txtSQL
			// 
			tableLayoutPanel1.SetColumnSpan(txtSQL, 3);
			txtSQL.Dock = DockStyle.Fill;
			txtSQL.Location = new System.Drawing.Point(118, 270);
			txtSQL.Multiline = true;
			txtSQL.Name = "txtSQL";
			txtSQL.Size = new Size(611, 204);
			txtSQL.TabIndex = 10;
			// 
			// valuesLabel
			// 
			valuesLabel.AutoSize = true;
			valuesLabel.Location = new System.Drawing.Point(3, 172);
			valuesLabel.Margin = new Padding(3, 5, 20, 0);
			valuesLabel.Name = "valuesLabel";
			valuesLabel.Size = new Size(51, 17);
			valuesLabel.TabIndex = 4;
			valuesLabel.Text = "Pivot values";
			// 
			// groupsLabel
			// 
			groupsLabel.AutoSize = true;
			groupsLabel.Location = new System.Drawing.Point(3, 66);
			groupsLabel.Margin = new Padding(3, 5, 3, 0);
			groupsLabel.Name = "groupsLabel";
			groupsLabel.Size = new Size(91, 17);
			groupsLabel.TabIndex = 4;
			groupsLabel.Text = "Group combination";
			// 
			// errorsProvider
			// 
			errorsProvider.BlinkStyle = ErrorBlinkStyle.NeverBlink;
			errorsProvider.ContainerControl = this;
			// 
			// PivotBuilderForm
			// 
			AutoScaleDimensions = new SizeF(8F, 16F);
			AutoScaleMode = AutoScaleMode.Font;
			CancelButton = btnCancel;
			ClientSize = new Size(732, 510);
			Controls.Add(tableLayoutPanel1);
			Controls.Add(buttonsPanel);
			FormBorderStyle = FormBorderStyle.SizableToolWindow;
			Name = "PivotBuilderForm";
			Text = "Pivot builder";
			((ISupportInitialize) valuesDataGridView).EndInit();
			buttonsPanel.ResumeLayout(false);
			tableLayoutPanel1.ResumeLayout(false);
			tableLayoutPanel1.PerformLayout();
			((ISupportInitialize) groupsDataGridView).EndInit();
			((ISupportInitialize) pivotBindingSource).EndInit();
			((ISupportInitialize) errorsProvider).EndInit();
			ResumeLayout(false);
			PerformLayout();
		}
	}
}
