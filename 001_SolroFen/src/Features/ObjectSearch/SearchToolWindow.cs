/*
 * Shows a grid of database objects next to a data-model tree and lets the user script, locate,
 * drag or insert the names of the objects they pick. When the tree reports a new set of visible
 * object arrays, the constructor copies them into a composite list that the grid controller binds
 * to. The Server and Database columns are shown only for wider scopes. Grid row 0 is never treated
 * as an object: selection, locating, dragging and name building all skip it. A 250 ms timer polls
 * the selection and the active editor document to enable or disable the buttons.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using EnvDTE;
using Microsoft.SqlServer.Management.Sdk.Sfc;
using SolroFen.ComponentModel;
using SolroFen.Connections;
using SolroFen.Data;
using SolroFen.Features.GridScripting;
using SolroFen.Features.Locating;
using SolroFen.Features.Scripting;
using SolroFen.Reflection;
using SolroFen.Services.Parsing;
using SolroFen.Settings;
using SolroFen.Shell;
using SolroFen.Ssms;
using SolroFen.Ssms.Editor.Scripting;
using SolroFen.SqlEditor;
using SolroFen.UI.Grid;
using SolroFen.UI.Grid.Lists;
using ObjectInfo = SolroFen.Data.ObjectInfo;

namespace SolroFen.Features.ObjectSearch
{
	[System.Runtime.InteropServices.ComVisible(true)]
	[ToolWindow("ObjectsSearch", DefaultWidth = 950, DefaultHeight = 450)]
	[System.Runtime.InteropServices.Guid("42add585-13f8-457c-84de-37c9bbbc50eb")]
	[DisplayName("Search")]
	public class SearchToolWindow : UserControl
	{
		/// <summary>
		/// Combines the visible per-database object arrays into a single list, exposing Server,
		/// Database, Schema, Name and Type as grid columns through the descriptors built in the
		/// constructor.
		/// </summary>
		private readonly CompositeList<ObjectInfo> _objectList;
		private readonly SmartReadOnlyGridController _dgvCtrl;

		private IContainer components;
		private AdvDataModelControl dataModelControl;
		private Splitter splitter;
		private TableLayoutPanel tableLayoutPanel;
		private Button btnScript;
		private Button btnLocate;
		private EnterHandledDataGridView dgvResults;
		private Button btnInsertNames;
		private Label lblInfo;
		private Timer timer;

		public SearchToolWindow()
		{
			this.InitializeComponent();

			_objectList = new CompositeList<ObjectInfo>(null
				, new VirtualPropertyDescriptor<ObjectInfo, string>("Server", objectInfo => objectInfo.Server.Title)
				, new VirtualPropertyDescriptor<ObjectInfo, string>("Database", objectInfo => objectInfo.Database.Name)
				, new VirtualPropertyDescriptor<ObjectInfo, string>("Schema", objectInfo => objectInfo.Schema)
				, new VirtualPropertyDescriptor<ObjectInfo, string>("Name", objectInfo => objectInfo.Name)
				, new VirtualPropertyDescriptor<ObjectInfo, string>("Type", objectInfo => objectInfo.Type)
			);

			// Enter is handed to the grid's non-public ProcessTabKey, so it moves focus like Tab.
			// If the reflective call throws, the handler returns false and Enter is left
			// unhandled.
			dgvResults.HandleEnter = () =>
			{
				try
				{
					ReflectionUtils.InvokeNonPublicMethod(dgvResults, "ProcessTabKey", new object[] { Keys.Tab });
					return true;
				}
				catch
				{
					return false;
				}
			};

			_dgvCtrl = new SmartReadOnlyGridController(dgvResults, _objectList);
			
			// Columns are found by the descriptor names given above, so renaming a descriptor
			// means changing these lookups as well.
			var serverColumn = dgvResults.Columns[nameof(ObjectInfo.Server)];
			var databaseColumn = dgvResults.Columns[nameof(ObjectInfo.Database)];
			serverColumn.Width = 160;
			serverColumn.Visible = false;
			databaseColumn.Width = 100;
			databaseColumn.Visible = false;
			dgvResults.Columns[nameof(ObjectInfo.Schema)].Width = 80;
			dgvResults.Columns[nameof(ObjectInfo.Name)].Width = 320;
			dgvResults.Columns[nameof(ObjectInfo.Type)].Width = 140;
			
			dataModelControl.VisibleDatabasesObjectArraysChanged += (visibleDatabasesObjectArrays, scope) =>
			{
				// The lists are compared element by element, so the same arrays in the same order
				// count as no change.
				if (_objectList.DataArrays.SequenceEqual(visibleDatabasesObjectArrays))
				{
					// The same collection has been returned.
					// Ignoring it to prevent the grid from blinking.
					return;
				}

				// Change events are turned off while the list is cleared and refilled, so the grid
				// gets one reset from ResetBindings instead of one update per array.
				_objectList.DataArrays.RaiseListChangedEvents = false;
				_objectList.DataArrays.Clear();
				foreach (var arr in visibleDatabasesObjectArrays)
				{
					_objectList.DataArrays.Add(arr);
				}
				_objectList.DataArrays.RaiseListChangedEvents = true;
				_objectList.DataArrays.ResetBindings();

				// A DataModel scope shows both the Server and Database columns, a ServerInfo scope
				// shows only Database, and any other scope hides both. Visibility is set only when
				// it actually changes.
				bool isServerScope = scope is DataModel;
				if (serverColumn.Visible != isServerScope)
				{
					serverColumn.Visible = isServerScope;
				}

				bool isDatabaseScope = scope is DataModel || scope is ServerInfo;
				if (databaseColumn.Visible != isDatabaseScope)
				{
					databaseColumn.Visible = isDatabaseScope;
				}
			};
			
			var keysSettings = SolroFenSettings.Instance;
			var scriptObjectKey = keysSettings.GetSingleCommandShortcut("SOLROFEN_OBJSEARCH_SCRIPT");
			var locateObjectKey = keysSettings.GetSingleCommandShortcut("SOLROFEN_OBJSEARCH_LOCATE");
			
			dgvResults.KeyDown += (sender, e) =>
			{
				// Keys.KeyCode strips the modifier bits from the stored shortcut, and each
				// modifier flag is then compared on its own. For Ctrl+Shift+F, Shift and Control
				// must be down and Alt must be up. If both commands share a shortcut, scripting is
				// checked first and wins.
				if (e.KeyCode == (scriptObjectKey & Keys.KeyCode)
						&& e.Shift == ((int)scriptObjectKey & (int)Keys.Shift) > 0
						&& e.Control == ((int)scriptObjectKey & (int)Keys.Control) > 0
						&& e.Alt == ((int)scriptObjectKey & (int)Keys.Alt) > 0)
				{
					ScriptSelectedItems();
					e.Handled = true;
				}

				else if (e.KeyCode == (locateObjectKey & Keys.KeyCode)
						&& e.Shift == ((int)locateObjectKey & (int)Keys.Shift) > 0
						&& e.Control == ((int)locateObjectKey & (int)Keys.Control) > 0
						&& e.Alt == ((int)locateObjectKey & (int)Keys.Alt) > 0)
				{
					LocateSelectedItem();
					e.Handled = true;
				}
			};

			btnScript.Click += (sender, e) =>
			{
				ScriptSelectedItems();
			};

			btnLocate.Click += (sender, e) =>
			{
				LocateSelectedItem();
			};

			btnInsertNames.Click += (sender, e) =>
			{
				InsertSelectedNames();
			};
			
			dgvResults.CellMouseDown += (sender, e) =>
			{
				// Only a left press on a data cell below row 0 starts a drag.
				if (e.RowIndex <= 0 || e.ColumnIndex < 0 || MouseButtons.Left != e.Button)
				{
					return;
				}

				var dataRow = (ObjectInfo) _dgvCtrl.GetDataRecord(e.RowIndex);
				if (dataRow == null)
				{
					return;
				}

				if (!string.IsNullOrEmpty(dataRow.Name))
				{
					// The dragged text is the qualified name built for the clicked column, so
					// dragging from the Schema column gives schema.name.
					dgvResults.DoDragDrop(GetStringValue(dgvResults.Rows[e.RowIndex].Cells[e.ColumnIndex]), DragDropEffects.Copy);
				}
			};

			dgvResults.CellEnter += (sender, e) =>
			{
				// Entering any cell of row 0 starts editing it straight away.
				if (e.RowIndex == 0)
				{
					dgvResults.BeginEdit(true);
				}
			};

			timer.Tick += (sender, e) =>
			{
				UpdateUi();
			};
			// The timer is created disabled and started only here, after every handler above is
			// attached.
			timer.Start();
		}
		
		/// <summary>
		/// Syncs the tree with the current SQL window first, then puts the Name column's
		/// auto-filter cell into edit mode.
		/// </summary>
		public void SyncWithCurrentSqlWindowTemp()
		{
			dataModelControl.SyncWithCurrentSqlWindowTemp();
			_dgvCtrl.BeginEditAutoFilterCell(nameof(ObjectInfo.Name));
		}

		/// <summary>
		/// Filters the results by a name and, when one is given, a schema.
		/// </summary>
		public void ApplyMask(string schema, string name)
		{
			_dgvCtrl.SetAutoFilterCellValue(nameof(ObjectInfo.Schema), schema);
			_dgvCtrl.SetAutoFilterCellValue(nameof(ObjectInfo.Name), name);
		}

		private void UpdateUi()
		{
			bool canLocate = dgvResults.CurrentRow != null
				&& dgvResults.CurrentRow.Index > 0;

			var activeDocument = Dte.Instance.ActiveDocument;
			bool isTextDocument = activeDocument != null && activeDocument.Object(string.Empty) is TextDocument;

			// These are the distinct row indexes that have at least one selected cell, with row 0
			// left out.
			var selectedCellsOverMultiRows = dgvResults.SelectedCells.Cast<DataGridViewCell>().Select(it => it.RowIndex).Where(it => it > 0).Distinct().ToArray();
			btnScript.Enabled = selectedCellsOverMultiRows.Any();
			btnLocate.Enabled = canLocate;
			// Inserting names also needs the active document to expose a TextDocument.
			btnInsertNames.Enabled = selectedCellsOverMultiRows.Any() && isTextDocument;
			dataModelControl.UpdateCommandUi();
		}

		/// <summary>
		/// Scripts each selected row once, however many of its cells are selected. The SMO server
		/// is passed as a factory, not as an object.
		/// </summary>
		private void ScriptSelectedItems()
		{
			var selectedCellsOverMultiRows = dgvResults.SelectedCells.Cast<DataGridViewCell>().Select(it => it.RowIndex).Where(it => it > 0).Distinct().ToArray();
			if (selectedCellsOverMultiRows.Any())
			{
				foreach (int rowIndex in selectedCellsOverMultiRows)
				{
					var objectInfo = (ObjectInfo) _dgvCtrl.GetDataRecord(rowIndex);
					ScriptingService.ScriptObject(
						objectInfo.Server.Connection.GetDatabaseConnection(objectInfo.Database.Name), () => objectInfo.Server.GetSmoServer(), (Urn)objectInfo.Urn, false);
				}
			}
		}

		private void LocateSelectedItem()
		{
			if (dgvResults.CurrentRow == null || dgvResults.CurrentRow.Index <= 0)
			{
				return;
			}

			var objectInfo = (ObjectInfo) _dgvCtrl.GetDataRecord(dgvResults.CurrentRow.Index);
			LocatingService.LocateObject(
				objectInfo.Server.Connection.GetDatabaseConnection(objectInfo.Database.Name), objectInfo.Urn);
		}

		private void InsertSelectedNames()
		{
			// Groups the selected cells by row. For each row, the longest string produced by
			// GetStringValue is kept, and on equal length the first one wins. The rows are then
			// joined with newlines and replace the current text selection. For example, picking
			// both the Schema and Name cells of dbo.Orders inserts dbo.Orders.
			IGrouping<int, DataGridViewCell>[] selectedCellsByRow = dgvResults.SelectedCells.Cast<DataGridViewCell>()
				.Where(it => it.RowIndex > 0).GroupBy(it => it.RowIndex).ToArray();
			if (selectedCellsByRow.Any())
			{
				var dte = Dte.Instance;
				var activeDocument = dte.ActiveDocument;
				var txtDoc = activeDocument == null ? null : activeDocument.Object(string.Empty) as TextDocument;
				if (txtDoc != null)
				{
					txtDoc.Selection.Text = selectedCellsByRow
						.Select(row => row.Select(GetStringValue).Aggregate((max, it) => it.Length > max.Length ? it : max))
						.Aggregate((result, it) => result + Environment.NewLine + it);
				}
			}
		}

		/// <summary>
		/// Builds a dotted name whose depth depends on the column. The Database column gives
		/// db.schema.name, the Schema column gives schema.name, and any other column gives just the
		/// name. An empty schema or database part is dropped, so a Database cell with no schema
		/// gives db.name. Each part is delimited only if it needs it. If the row has no object or
		/// the object has no name, an empty string is returned.
		/// </summary>
		private string GetStringValue(DataGridViewCell it)
		{
			string result = string.Empty;
			
			ObjectInfo objectInfo = (ObjectInfo) _dgvCtrl.GetDataRecord(it.RowIndex);
			if (objectInfo == null || string.IsNullOrEmpty(objectInfo.Name))
			{
				return result;
			}

			var path = new List<string>();
			path.Add(objectInfo.Name);

			string columnName = it.OwningColumn.Name;
			if (columnName == "Database" || columnName == "Schema")
			{
				if (!string.IsNullOrEmpty(objectInfo.Schema))
				{
					path.Insert(0, objectInfo.Schema);
				}
			}

			if (columnName == "Database" && !string.IsNullOrEmpty(objectInfo.Database.Name))
			{
				path.Insert(0, objectInfo.Database.Name);
			}

			result = path
				.Select(item => DbObjectScanner.DelimitIdentifierIfNeeded(item, false))
				.Aggregate((item, next) => item + "." + next);
			return result;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Designer layout places the tree docked on the left, then a splitter, then a table whose
		/// first row holds the grid across all four columns and whose 30-pixel second row holds the
		/// buttons and the info label.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new Container();
			ComponentResourceManager resources = new ComponentResourceManager(typeof(SearchToolWindow));
			this.splitter = new Splitter();
			this.tableLayoutPanel = new TableLayoutPanel();
			this.btnScript = new Button();
			this.btnLocate = new Button();
			this.dgvResults = new EnterHandledDataGridView();
			this.btnInsertNames = new Button();
			this.lblInfo = new Label();
			this.dataModelControl = new AdvDataModelControl();
			this.timer = new Timer(this.components);
			this.tableLayoutPanel.SuspendLayout();
			((ISupportInitialize)this.dgvResults).BeginInit();
			this.SuspendLayout();
			// 
			// splitter
			// 
			this.splitter.Location = new Point(274, 0);
			this.splitter.Name = "splitter";
			this.splitter.Size = new Size(5, 464);
			this.splitter.TabIndex = 3;
			this.splitter.TabStop = false;
			// 
			// tableLayoutPanel
			// 
			this.tableLayoutPanel.ColumnCount = 4;
			this.tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 161F));
			this.tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 128F));
			this.tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 215F));
			this.tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
			this.tableLayoutPanel.Controls.Add(this.btnScript, 0, 1);
			this.tableLayoutPanel.Controls.Add(this.btnLocate, 1, 1);
			this.tableLayoutPanel.Controls.Add(this.dgvResults, 0, 0);
			this.tableLayoutPanel.Controls.Add(this.btnInsertNames, 2, 1);
			this.tableLayoutPanel.Controls.Add(this.lblInfo, 3, 1);
			this.tableLayoutPanel.Dock = DockStyle.Fill;
			this.tableLayoutPanel.Location = new Point(279, 0);
			this.tableLayoutPanel.Name = "tableLayoutPanel";
			this.tableLayoutPanel.RowCount = 2;
			this.tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
			this.tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
			this.tableLayoutPanel.Size = new Size(765, 464);
			this.tableLayoutPanel.TabIndex = 4;
			// 
			// btnScript
			// 
			this.btnScript.Dock = DockStyle.Fill;
			this.btnScript.Image = Properties.Resources.ScriptObject;
			this.btnScript.Location = new Point(3, 437);
			this.btnScript.Name = "btnScript";
			this.btnScript.Size = new Size(155, 24);
			this.btnScript.TabIndex = 2;
			this.btnScript.Text = "";
			this.btnScript.TextImageRelation = TextImageRelation.ImageBeforeText;
			this.btnScript.UseVisualStyleBackColor = true;
			// 
			// btnLocate
			// 
			this.btnLocate.Dock = DockStyle.Fill;
			this.btnLocate.Image = (Image)resources.GetObject("btnLocate.Image");
			this.btnLocate.Location = new Point(164, 437);
			this.btnLocate.Name = "btnLocate";
			this.btnLocate.Size = new Size(122, 24);
			this.btnLocate.TabIndex = 2;
			this.btnLocate.Text = "Scan objects";
			this.btnLocate.TextImageRelation = TextImageRelation.ImageBeforeText;
			this.btnLocate.UseVisualStyleBackColor = true;
			// 
			// dgvResults
			// 
			this.dgvResults.AllowUserToResizeRows = false;
			this.dgvResults.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.tableLayoutPanel.SetColumnSpan(this.dgvResults, 4);
			this.dgvResults.Dock = DockStyle.Fill;
			this.dgvResults.Location = new Point(3, 3);
			this.dgvResults.Name = "dgvResults";
			this.dgvResults.RowHeadersVisible = false;
			this.dgvResults.Size = new Size(759, 428);
			this.dgvResults.TabIndex = 3;
			// 
			// btnInsertNames
			// 
			this.btnInsertNames.Dock = DockStyle.Fill;
			this.btnInsertNames.Location = new Point(292, 437);
			this.btnInsertNames.Name = "btnInsertNames";
			this.btnInsertNames.Size = new Size(209, 24);
			this.btnInsertNames.TabIndex = 2;
			this.btnInsertNames.Text = "Script selected";
			this.btnInsertNames.UseVisualStyleBackColor = true;
			// 
			// lblInfo
			// 
			this.lblInfo.AutoSize = true;
			this.lblInfo.Dock = DockStyle.Fill;
			this.lblInfo.Font = new Font("", 8.25F, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
			this.lblInfo.Location = new Point(507, 434);
			this.lblInfo.Name = "lblInfo";
			this.lblInfo.Padding = new Padding(2);
			this.lblInfo.Size = new Size(255, 30);
			this.lblInfo.TabIndex = 4;
			this.lblInfo.Text = "";
			// 
			// dataModelControl
			// 
			this.dataModelControl.Dock = DockStyle.Left;
			this.dataModelControl.Location = new Point(0, 0);
			this.dataModelControl.Name = "dataModelControl";
			this.dataModelControl.Size = new Size(274, 464);
			this.dataModelControl.TabIndex = 2;
			// 
			// timer
			// 
			this.timer.Enabled = false;
			this.timer.Interval = 250;
			// 
			// SearchToolWindow
			// 
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.Controls.Add(this.tableLayoutPanel);
			this.Controls.Add(this.splitter);
			this.Controls.Add(this.dataModelControl);
			this.Name = "SearchToolWindow";
			this.Size = new Size(1044, 464);
			this.tableLayoutPanel.ResumeLayout(false);
			this.tableLayoutPanel.PerformLayout();
			((ISupportInitialize)this.dgvResults).EndInit();
			this.ResumeLayout(false);
		}
	}
}
