namespace SolroFen.Ssms.Sessions.UI
{
	partial class SessionsEditor
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			this.AddSessionButton = new System.Windows.Forms.Button();
			this.RemoveSessionButtons = new System.Windows.Forms.Button();
			this.DocumentsView = new System.Windows.Forms.DataGridView();
			this.DocumentsViewDocumentColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.DocumentsViewButtonsColumn = new System.Windows.Forms.DataGridViewButtonColumn();
			this.DocumentsViewDocumentConnection = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.DocumentsViewConnectionButtonsColumn = new System.Windows.Forms.DataGridViewButtonColumn();
			this.FilesBindings = new System.Windows.Forms.BindingSource(components);
			this.AddFileButton = new System.Windows.Forms.Button();
			this.RemoveFileButton = new System.Windows.Forms.Button();
			this.CText = new System.Windows.Forms.Panel();
			this.SessionsView = new System.Windows.Forms.DataGridView();
			this.SessionsViewName = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.SessionsBindings = new System.Windows.Forms.BindingSource(components);
			this.ButtonsPanel = new System.Windows.Forms.FlowLayoutPanel();
			this.SCaption = new System.Windows.Forms.Panel();
			this.CaptionButtonsPanel = new System.Windows.Forms.FlowLayoutPanel();
			this.Splitter1 = new System.Windows.Forms.Splitter();
			this.ClearConnectionButton = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.DocumentsView)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.FilesBindings)).BeginInit();
			this.CText.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.SessionsView)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.SessionsBindings)).BeginInit();
			this.ButtonsPanel.SuspendLayout();
			this.SCaption.SuspendLayout();
			this.CaptionButtonsPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// AddSessionButton
			// 
			this.AddSessionButton.AutoSize = true;
			this.AddSessionButton.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.AddSessionButton.Location = new System.Drawing.Point(3, 3);
			this.AddSessionButton.Name = "AddSessionButton";
			this.AddSessionButton.Size = new System.Drawing.Size(36, 23);
			this.AddSessionButton.TabIndex = 0;
			this.AddSessionButton.Text = "Add";
			this.AddSessionButton.UseVisualStyleBackColor = true;
			// 
			// RemoveSessionButtons
			// 
			this.RemoveSessionButtons.AutoSize = true;
			this.RemoveSessionButtons.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.RemoveSessionButtons.Location = new System.Drawing.Point(45, 3);
			this.RemoveSessionButtons.Name = "RemoveSessionButtons";
			this.RemoveSessionButtons.Size = new System.Drawing.Size(57, 23);
			this.RemoveSessionButtons.TabIndex = 1;
			this.RemoveSessionButtons.Text = "Remove";
			this.RemoveSessionButtons.UseVisualStyleBackColor = true;
			// 
			// DocumentsView
			// 
			this.DocumentsView.AllowUserToAddRows = false;
			this.DocumentsView.AllowUserToDeleteRows = false;
			this.DocumentsView.AllowUserToResizeRows = false;
			this.DocumentsView.AutoGenerateColumns = false;
			this.DocumentsView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.DocumentsView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
			this.DocumentsViewDocumentColumn,
			this.DocumentsViewButtonsColumn,
			this.DocumentsViewDocumentConnection,
			this.DocumentsViewConnectionButtonsColumn});
			this.FilesBindings.DataSource = typeof(SolroFen.Ssms.Sessions.SessionFile);
			this.DocumentsView.DataSource = this.FilesBindings;
			this.DocumentsView.Dock = System.Windows.Forms.DockStyle.Fill;
			this.DocumentsView.Location = new System.Drawing.Point(5, 5);
			this.DocumentsView.MultiSelect = false;
			this.DocumentsView.Name = "DocumentsView";
			this.DocumentsView.RowHeadersVisible = false;
			this.DocumentsView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.DocumentsView.Size = new System.Drawing.Size(390, 161);
			this.DocumentsView.TabIndex = 0;
			// 
			// DocumentsViewDocumentColumn
			// 
			this.DocumentsViewDocumentColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			this.DocumentsViewDocumentColumn.DataPropertyName = "DisplayName";
			this.DocumentsViewDocumentColumn.FillWeight = 75f;
			this.DocumentsViewDocumentColumn.HeaderText = "Document";
			this.DocumentsViewDocumentColumn.Name = "DocumentsViewDocumentColumn";
			this.DocumentsViewDocumentColumn.ReadOnly = true;
			// 
			// DocumentsViewButtonsColumn
			// 
			this.DocumentsViewButtonsColumn.HeaderText = "";
			this.DocumentsViewButtonsColumn.Name = "DocumentsViewButtonsColumn";
			this.DocumentsViewButtonsColumn.Resizable = System.Windows.Forms.DataGridViewTriState.False;
			this.DocumentsViewButtonsColumn.Text = "";
			this.DocumentsViewButtonsColumn.UseColumnTextForButtonValue = true;
			this.DocumentsViewButtonsColumn.Width = 30;
			// 
			// DocumentsViewDocumentConnection
			// 
			this.DocumentsViewDocumentConnection.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			this.DocumentsViewDocumentConnection.DataPropertyName = "ConnectionName";
			this.DocumentsViewDocumentConnection.FillWeight = 25f;
			this.DocumentsViewDocumentConnection.HeaderText = "Connection";
			this.DocumentsViewDocumentConnection.Name = "DocumentsViewDocumentConnection";
			this.DocumentsViewDocumentConnection.ReadOnly = true;
			// 
			// DocumentsViewConnectionButtonsColumn
			// 
			this.DocumentsViewConnectionButtonsColumn.HeaderText = "";
			this.DocumentsViewConnectionButtonsColumn.Name = "DocumentsViewConnectionButtonsColumn";
			this.DocumentsViewConnectionButtonsColumn.Resizable = System.Windows.Forms.DataGridViewTriState.False;
			this.DocumentsViewConnectionButtonsColumn.Text = "";
			this.DocumentsViewConnectionButtonsColumn.UseColumnTextForButtonValue = true;
			this.DocumentsViewConnectionButtonsColumn.Width = 30;
			// 
			// AddFileButton
			// 
			this.AddFileButton.AutoSize = true;
			this.AddFileButton.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.AddFileButton.Location = new System.Drawing.Point(3, 3);
			this.AddFileButton.Name = "AddFileButton";
			this.AddFileButton.Size = new System.Drawing.Size(36, 23);
			this.AddFileButton.TabIndex = 0;
			this.AddFileButton.Text = "Add";
			this.AddFileButton.UseVisualStyleBackColor = true;
			// 
			// RemoveFileButton
			// 
			this.RemoveFileButton.AutoSize = true;
			this.RemoveFileButton.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.RemoveFileButton.Location = new System.Drawing.Point(45, 3);
			this.RemoveFileButton.Name = "RemoveFileButton";
			this.RemoveFileButton.Size = new System.Drawing.Size(57, 23);
			this.RemoveFileButton.TabIndex = 1;
			this.RemoveFileButton.Text = "Remove";
			this.RemoveFileButton.UseVisualStyleBackColor = true;
			// 
			// CText
			// 
			this.CText.Controls.Add(this.SessionsView);
			this.CText.Controls.Add(this.ButtonsPanel);
			this.CText.Dock = System.Windows.Forms.DockStyle.Left;
			this.CText.Location = new System.Drawing.Point(0, 0);
			this.CText.Name = "CText";
			this.CText.Padding = new System.Windows.Forms.Padding(5);
			this.CText.Size = new System.Drawing.Size(200, 200);
			this.CText.TabIndex = 0;
			// 
			// SessionsView
			// 
			this.SessionsView.AllowUserToAddRows = false;
			this.SessionsView.AllowUserToDeleteRows = false;
			this.SessionsView.AllowUserToResizeRows = false;
			this.SessionsView.AutoGenerateColumns = false;
			this.SessionsView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.SessionsView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
			this.SessionsViewName});
			this.SessionsBindings.DataSource = typeof(SolroFen.Ssms.Sessions.Session);
			this.SessionsView.DataSource = this.SessionsBindings;
			this.SessionsView.Dock = System.Windows.Forms.DockStyle.Fill;
			this.SessionsView.Location = new System.Drawing.Point(5, 5);
			this.SessionsView.MultiSelect = false;
			this.SessionsView.Name = "SessionsView";
			this.SessionsView.RowHeadersVisible = false;
			this.SessionsView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.SessionsView.Size = new System.Drawing.Size(190, 161);
			this.SessionsView.TabIndex = 0;
			this.SessionsView.TabStop = false;
			// 
			// SessionsViewName
			// 
			this.SessionsViewName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			this.SessionsViewName.DataPropertyName = "SessionName";
			this.SessionsViewName.HeaderText = "Name";
			this.SessionsViewName.Name = "SessionsViewName";
			// 
			// ButtonsPanel
			// 
			this.ButtonsPanel.AutoSize = true;
			this.ButtonsPanel.Controls.Add(this.AddSessionButton);
			this.ButtonsPanel.Controls.Add(this.RemoveSessionButtons);
			this.ButtonsPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.ButtonsPanel.Location = new System.Drawing.Point(5, 166);
			this.ButtonsPanel.Name = "ButtonsPanel";
			this.ButtonsPanel.Size = new System.Drawing.Size(190, 29);
			this.ButtonsPanel.TabIndex = 1;
			// 
			// SCaption
			// 
			this.SCaption.Controls.Add(this.DocumentsView);
			this.SCaption.Controls.Add(this.CaptionButtonsPanel);
			this.SCaption.Dock = System.Windows.Forms.DockStyle.Fill;
			this.SCaption.Location = new System.Drawing.Point(200, 0);
			this.SCaption.Name = "SCaption";
			this.SCaption.Padding = new System.Windows.Forms.Padding(5);
			this.SCaption.Size = new System.Drawing.Size(400, 200);
			this.SCaption.TabIndex = 1;
			// 
			// CaptionButtonsPanel
			// 
			this.CaptionButtonsPanel.AutoSize = true;
			this.CaptionButtonsPanel.Controls.Add(this.AddFileButton);
			this.CaptionButtonsPanel.Controls.Add(this.RemoveFileButton);
			this.CaptionButtonsPanel.Controls.Add(this.ClearConnectionButton);
			this.CaptionButtonsPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.CaptionButtonsPanel.Location = new System.Drawing.Point(5, 166);
			this.CaptionButtonsPanel.Name = "CaptionButtonsPanel";
			this.CaptionButtonsPanel.Size = new System.Drawing.Size(390, 29);
			this.CaptionButtonsPanel.TabIndex = 1;
			// 
			// Splitter1
			// 
			this.Splitter1.Location = new System.Drawing.Point(200, 0);
			this.Splitter1.Name = "Splitter1";
			this.Splitter1.Size = new System.Drawing.Size(3, 200);
			this.Splitter1.TabIndex = 2;
			this.Splitter1.TabStop = false;
			// 
			// ClearConnectionButton
			// 
			this.ClearConnectionButton.AutoSize = true;
			this.ClearConnectionButton.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.ClearConnectionButton.Location = new System.Drawing.Point(108, 3);
			this.ClearConnectionButton.Name = "ClearConnectionButton";
			this.ClearConnectionButton.Size = new System.Drawing.Size(102, 23);
			this.ClearConnectionButton.TabIndex = 1;
			this.ClearConnectionButton.Text = "Clear connection";
			this.ClearConnectionButton.UseVisualStyleBackColor = true;
			// 
			// SessionsEditor
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.Splitter1);
			this.Controls.Add(this.SCaption);
			this.Controls.Add(this.CText);
			this.Name = "SessionsEditor";
			this.Size = new System.Drawing.Size(600, 200);
			((System.ComponentModel.ISupportInitialize)(this.DocumentsView)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.FilesBindings)).EndInit();
			this.CText.ResumeLayout(false);
			this.CText.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.SessionsView)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.SessionsBindings)).EndInit();
			this.ButtonsPanel.ResumeLayout(false);
			this.ButtonsPanel.PerformLayout();
			this.SCaption.ResumeLayout(false);
			this.SCaption.PerformLayout();
			this.CaptionButtonsPanel.ResumeLayout(false);
			this.CaptionButtonsPanel.PerformLayout();
			this.ResumeLayout(false);
		}
		#endregion

		private System.Windows.Forms.Button AddSessionButton;
		private System.Windows.Forms.Button AddFileButton;
		private System.Windows.Forms.DataGridView DocumentsView;
		private System.Windows.Forms.Button RemoveFileButton;
		private System.Windows.Forms.Panel SCaption;
		private System.Windows.Forms.DataGridView SessionsView;
		private System.Windows.Forms.Panel CText;
		private System.Windows.Forms.FlowLayoutPanel ButtonsPanel;
		private System.Windows.Forms.FlowLayoutPanel CaptionButtonsPanel;
		private System.Windows.Forms.DataGridViewTextBoxColumn DocumentsViewDocumentColumn;
		private System.Windows.Forms.BindingSource SessionsBindings;
		private System.Windows.Forms.Splitter Splitter1;
		private System.Windows.Forms.DataGridViewTextBoxColumn DocumentsViewDocumentConnection;
		private System.Windows.Forms.DataGridViewButtonColumn DocumentsViewButtonsColumn;
		private System.Windows.Forms.DataGridViewButtonColumn DocumentsViewConnectionButtonsColumn;
		private System.Windows.Forms.Button ClearConnectionButton;
		private System.Windows.Forms.BindingSource FilesBindings;
		private System.Windows.Forms.DataGridViewTextBoxColumn SessionsViewName;
		private System.Windows.Forms.Button RemoveSessionButtons;
	}
}
