/*
 * Sets up the object search panel. A toolbar sits at the top, and a filter panel, a splitter and a
 * results grid are docked to the bottom; the grid's columns are bound to the name, schema and
 * database of each ObjectInfo. Double-clicking a result row locates that object in the tree
 * through LocatingService. Other helpers read the single selected row and put its name, optionally
 * as [schema].[name], into the active editor selection or onto the clipboard.
 */
using System;
using System.Windows.Forms;
using EnvDTE;
using EnvDTE80;
using Microsoft.SqlServer.Management.Smo.RegSvrEnum;
using Microsoft.SqlServer.Management.Sdk.Sfc;
using SolroFen.Features.ObjectSearch.Data;
using SolroFen.Features.Locating;
using SolroFen.Ssms.Editor;
using SolroFen.UI.Grid;
using SolroFen.Utils;
using SolroFen.Ssms;

namespace SolroFen.Features.ObjectSearch
{
	[System.ComponentModel.ToolboxItem(false)]
	public partial class ObjectSearchControl : UserControl
	{
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				components?.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Splitter _vSplitter;
		private System.Windows.Forms.DataGridView _grid;
		private System.Windows.Forms.DataGridViewTextBoxColumn _name;
		private System.Windows.Forms.DataGridViewTextBoxColumn _type;
		private System.Windows.Forms.DataGridViewTextBoxColumn _database;
		private System.Windows.Forms.Panel _filterPanel;
		private System.Windows.Forms.Button _filterRawButton;
		private System.Windows.Forms.ToolStrip _toolStrip;
		private System.Windows.Forms.ToolStripButton _refreshBtn;
		private System.Windows.Forms.ToolStripSeparator _toolStripSeparator1;
		private System.Windows.Forms.ToolStripSeparator _toolStripSeparator2;
		private System.Windows.Forms.ToolStripButton _locateBtn;
		private System.Windows.Forms.ToolStripButton _sortingBtn;
		private System.Windows.Forms.ToolStripSeparator _toolStripSeparator3;

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
			this._vSplitter = new System.Windows.Forms.Splitter();
			this._grid = new System.Windows.Forms.DataGridView();
			this._name = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this._type = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this._database = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this._filterPanel = new System.Windows.Forms.Panel();
			this._filterRawButton = new System.Windows.Forms.Button();
			this._toolStrip = new System.Windows.Forms.ToolStrip();
			this._refreshBtn = new System.Windows.Forms.ToolStripButton();
			this._toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this._toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this._locateBtn = new System.Windows.Forms.ToolStripButton();
			this._sortingBtn = new System.Windows.Forms.ToolStripButton();
			this._toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
			((System.ComponentModel.ISupportInitialize)(this._grid)).BeginInit();
			this._toolStrip.SuspendLayout();
			this.SuspendLayout();
			// 
			// _vSplitter
			// 
			this._vSplitter.Dock = System.Windows.Forms.DockStyle.Bottom;
			this._vSplitter.Location = new System.Drawing.Point(0, 248);
			this._vSplitter.Name = "_vSplitter";
			this._vSplitter.Size = new System.Drawing.Size(412, 3);
			this._vSplitter.TabIndex = 7;
			this._vSplitter.TabStop = false;
			// 
			// _grid
			// 
			this._grid.AllowUserToResizeRows = false;
			this._grid.BackgroundColor = System.Drawing.Color.White;
			this._grid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this._grid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this._name,
            this._type,
            this._database});
			this._grid.ContextMenuStrip = null;
			dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
			dataGridViewCellStyle1.Font = new System.Drawing.Font("Segoe UI", 8.25F);
			dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
			dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.Moccasin;
			dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.Black;
			dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
			this._grid.DefaultCellStyle = dataGridViewCellStyle1;
			this._grid.Dock = System.Windows.Forms.DockStyle.Bottom;
			this._grid.Location = new System.Drawing.Point(0, 251);
			this._grid.Margin = new System.Windows.Forms.Padding(0);
			this._grid.Name = "_grid";
			this._grid.RowHeadersVisible = false;
			this._grid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this._grid.Size = new System.Drawing.Size(412, 80);
			this._grid.TabIndex = 8;
			this._grid.CellMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this._grid_OnCellDoubleClick);
			// 
			// _name
			// 
			this._name.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			this._name.DataPropertyName = nameof(SolroFen.Features.ObjectSearch.Data.ObjectInfo.Name);
			this._name.HeaderText = "Name";
			this._name.Name = nameof(this._name);
			// 
			// _type
			// 
			this._type.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			this._type.DataPropertyName = nameof(SolroFen.Features.ObjectSearch.Data.ObjectInfo.Schema);
			this._type.HeaderText = "Schema";
			this._type.Name = nameof(this._type);
			// 
			// _database
			// 
			this._database.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			this._database.DataPropertyName = nameof(SolroFen.Features.ObjectSearch.Data.ObjectInfo.DatabaseName);
			this._database.HeaderText = "Database";
			this._database.Name = nameof(this._database);
			// 
			// _filterPanel
			// 
			this._filterPanel.AutoSize = true;
			this._filterPanel.BackColor = System.Drawing.Color.Transparent;
			this._filterPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
			this._filterPanel.Location = new System.Drawing.Point(0, 228);
			this._filterPanel.Margin = new System.Windows.Forms.Padding(0);
			this._filterPanel.Name = "_filterPanel";
			this._filterPanel.Size = new System.Drawing.Size(412, 23);
			this._filterPanel.TabIndex = 9;
			// 
			// _filterRawButton
			// 
			this._filterRawButton.AutoSize = true;
			this._filterRawButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this._filterRawButton.Dock = System.Windows.Forms.DockStyle.Right;
			this._filterRawButton.FlatAppearance.BorderColor = System.Drawing.Color.Black;
			this._filterRawButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.LightCyan;
			this._filterRawButton.Location = new System.Drawing.Point(397, 0);
			this._filterRawButton.Name = "_filterRawButton";
			this._filterRawButton.Size = new System.Drawing.Size(15, 23);
			this._filterRawButton.TabIndex = 10;
			this._filterRawButton.UseVisualStyleBackColor = true;
			// 
			// _toolStrip
			// 
			this._toolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this._toolStrip.ImageScalingSize = new System.Drawing.Size(24, 24);
			this._toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this._refreshBtn,
            this._toolStripSeparator1,
            this._toolStripSeparator2,
            this._locateBtn,
            this._sortingBtn,
            this._toolStripSeparator3});
			this._toolStrip.Location = new System.Drawing.Point(0, 0);
			this._toolStrip.Name = "_toolStrip";
			this._toolStrip.Size = new System.Drawing.Size(412, 31);
			this._toolStrip.TabIndex = 11;
			// 
			// _refreshBtn
			// 
			this._refreshBtn.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this._refreshBtn.Image = global::SolroFen.Properties.Resources.ScriptObject;
			this._refreshBtn.ImageTransparentColor = System.Drawing.Color.Magenta;
			this._refreshBtn.Name = "_refreshBtn";
			this._refreshBtn.Size = new System.Drawing.Size(28, 28);
			// 
			// _toolStripSeparator1
			// 
			this._toolStripSeparator1.Name = "_toolStripSeparator1";
			this._toolStripSeparator1.Size = new System.Drawing.Size(6, 31);
			// 
			// _toolStripSeparator2
			// 
			this._toolStripSeparator2.Name = "_toolStripSeparator2";
			this._toolStripSeparator2.Size = new System.Drawing.Size(6, 31);
			// 
			// _locateBtn
			// 
			this._locateBtn.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
			this._locateBtn.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this._locateBtn.Image = global::SolroFen.Properties.Resources.LocateObject;
			this._locateBtn.ImageTransparentColor = System.Drawing.Color.Magenta;
			this._locateBtn.Name = "_locateBtn";
			this._locateBtn.Size = new System.Drawing.Size(28, 28);
			// 
			// _sortingBtn
			// 
			this._sortingBtn.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
			this._sortingBtn.BackColor = System.Drawing.Color.White;
			this._sortingBtn.CheckOnClick = true;
			this._sortingBtn.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this._sortingBtn.Image = global::SolroFen.Properties.Resources.Abort;
			this._sortingBtn.ImageTransparentColor = System.Drawing.Color.Magenta;
			this._sortingBtn.Name = "_sortingBtn";
			this._sortingBtn.Size = new System.Drawing.Size(28, 28);
			// 
			// _toolStripSeparator3
			// 
			this._toolStripSeparator3.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
			this._toolStripSeparator3.Name = "_toolStripSeparator3";
			this._toolStripSeparator3.Size = new System.Drawing.Size(6, 31);
			// 
			// ObjectSearchControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this._grid);
			this.Controls.Add(this._vSplitter);
			this.Controls.Add(this._filterPanel);
			this.Controls.Add(this._toolStrip);
			this.Name = "ObjectSearchControl";
			this.Size = new System.Drawing.Size(412, 331);
			((System.ComponentModel.ISupportInitialize)(this._grid)).EndInit();
			this._toolStrip.ResumeLayout(false);
			this._toolStrip.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		private void InitGUI()
		{
			// Turned off so the grid shows only the three designer columns bound by
			// DataPropertyName, not one column per public ObjectInfo property.
			_grid.AutoGenerateColumns = false;
		}

		private void _grid_OnCellDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
		{
			// A negative row index means the header row was clicked, which has no bound item.
			if (e.RowIndex < 0)
				return;

			ObjectInfo obj = (ObjectInfo)_grid.Rows[e.RowIndex].DataBoundItem;
			SelectObjectInTree(obj);

			// Extra sorting is applied only when the Name column is double-clicked.
			if (e.ColumnIndex == _name.Index)
				EnsureExtSorting();
		}

		private ObjectInfo GetSelectedObject()
		{
			// Returns null unless exactly one row is selected.
			if (_grid.RowCount == 0 || _grid.SelectedRows.Count != 1)
				return null;

			return (ObjectInfo)_grid.SelectedRows[0].DataBoundItem;
		}

		static void SelectObjectInTree(ObjectInfo obj)
		{
			UIConnectionInfo connection = obj.Connection;

			// Objects without a connection are not located.
			if (connection != null)
			{
				Urn urn = obj.Urn;

				LocatingService.LocateObject(connection, (string)urn);
			}
		}

		private void InsertNameIntoEditor(bool isFullName)
		{
			ObjectInfo obj = GetSelectedObject();

			if (obj == null)
				return;

			DTE2 dte2 = EnvironmentHelper.CurrentDTE;
			Document document = dte2.ActiveDocument;

			if (document == null)
				return;

			TextDocument textDocument = document.Object("TextDocument") as TextDocument;

			if (textDocument == null)
				return;

			TextSelection selection = textDocument.Selection;

			// The full form brackets each part, so schema dbo and name Users gives [dbo].[Users].
			string result = isFullName ? String.Concat("[", obj.Schema, "].[", obj.Name, "]") : obj.Name;

			// Assigning the text replaces whatever the editor selection covers.
			selection.Text = result;
		}

		private void CopyNameToClipboard(bool isFullName)
		{
			ObjectInfo obj = GetSelectedObject();

			if (obj == null)
				return;

			string result = isFullName ? String.Concat("[", obj.Schema, "].[", obj.Name, "]") : obj.Name;

			Clipboard.SetText(result);
		}

		void OnRowValuesChanged(object sender, DataGridViewRowsRemovedEventArgs e)
		{
			// Runs after rows are removed so the grid controller can recount its records.
			_gridController.RecalcRecords();
		}
	}
}
