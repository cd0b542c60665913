using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using SolroFen.UI.Grid.Lists;

namespace SolroFen.UI.Grid
{
	/// <summary>
	/// Provides client with a Microsoft Excel-like experience when it comes to the DataGridView in virtual mode.
	/// </summary>
	public class SmartGridController
	{
		readonly DataGridView _gridView;
		readonly IEasyList _sourceList;
		readonly Dictionary<DataGridViewColumn, PropertyDescriptor> _dataSourceColumns;
		readonly WildcardsRecord _reFilters = new WildcardsRecord();
		VisibleRecords _displayedRecords;

		/// <summary>
		/// Creates an instance of a new controller bound to a provided DataGridView instance.
		/// </summary>
		/// <param name="grid">DataGridView control instance. The defined properties like AllowUserToAddRows, VirtualMode, AutoGenerateColumns are ignored. </param>
		/// <param name="sourceList">Provides a levitated (unlinked from generics) interface for accessing data and data structure of the underlying provider.</param>
		public SmartGridController(DataGridView grid, IEasyList sourceList)
		{
			_gridView = grid;
			_sourceList = sourceList;
			// Only columns whose DataPropertyName matches a property name of the source list take
			// part in display, editing, filtering and sorting; other columns stay blank.
			_dataSourceColumns = _gridView.Columns.Cast<DataGridViewColumn>().Join(
				_sourceList.GetProperties().Cast<PropertyDescriptor>(),
				outer => outer.DataPropertyName,
				inner => inner.Name,
				(outer, inner) => new {Column = outer, Property = inner}
			).ToDictionary(it => it.Column, it => it.Property);

			_gridView.VirtualMode = true;
			_gridView.AutoGenerateColumns = false;
			_gridView.AllowUserToAddRows = false;
			_gridView.AllowUserToDeleteRows = false;
			ScrollBackWindowData();
			this._sourceList.ListChanged += this.ScrollBackWindowData;
			_gridView.CellValueNeeded += DataGridView_CellValueNeeded;
			_gridView.CellValuePushed += DataGridView_CellValuePushed;
			_gridView.RowPostPaint += DataGridView_RowPostPaint;
			_gridView.CellMouseClick += DataGridView_CellMouseClick;
			_gridView.CellBeginEdit += DataGridView_CellBeginEdit;
			_gridView.CellPainting += DataGridView_CellPainting;
			{
				// Copies are captured so the lambda removes the same delegate instance it added.
				var controller = this;
				EventHandler onAutoFilterTextChanged = AutoFilter_TextChanged;

				_gridView.EditingControlShowing +=
					(sender, e) =>
					{
						// Only the editing control of the filter row feeds the filters; editors in
						// data rows keep their normal behaviour, so a reused control drops the
						// handler a filter edit left on it.
						if (controller._gridView.CurrentCell == null || controller._gridView.CurrentCell.RowIndex != 0)
						{
							e.Control.TextChanged -= onAutoFilterTextChanged;
							return;
						}

						// The grid reuses editing controls, so the handler is removed before it is
						// added to keep it from being attached more than once.
						e.Control.TextChanged -= onAutoFilterTextChanged;
						e.Control.TextChanged += onAutoFilterTextChanged;
					};
			}
			_gridView.ColumnHeaderMouseClick += DataGridView_ColumnHeaderMouseClick;
		}
		
		/// <summary>
		/// Allows client to provide external wildcard filtering for a specified entity property which, however, participate in the internal sorting mechanism.
		/// Basically, this API provides clients with a spreadsheet-like experience when you can use filtering by a column that is hidden from a user.
		/// </summary>
		/// <param name="column">DataGridViewColumn instance used to determine the actual bound collection's property.</param>
		/// <param name="wildcard">Wildcard string using '?' and '*' symbols.</param>
		public void SetAutoFilterCellValue(DataGridViewColumn column, string wildcard)
		{
			if (_dataSourceColumns.TryGetValue(column, out var propertyDescriptor))
			{
				_reFilters.SetValue(propertyDescriptor, wildcard, ScrollBackWindowData);
			}
		}

		/// <summary>
		/// Allows client to provide external wildcard filtering for a specified entity property which, however, participate in the internal sorting mechanism.
		/// Basically, this API provides clients with a spreadsheet-like experience when you can use filtering by a column that is hidden from a user.
		/// </summary>
		/// <param name="columnName">DataGridViewColumn name used to determine the actual bound collection's property.</param>
		/// <param name="wildcard">Wildcard string using '?' and '*' symbols.</param>
		public void SetAutoFilterCellValue(string columnName, string wildcard)
		{
			if (_gridView.Columns[columnName] is DataGridViewColumn dataGridViewColumn)
			{
				SetAutoFilterCellValue(dataGridViewColumn, wildcard);
			}
		}

		/// <summary>Gets the pre-projected data row by its index in re-filtered collection</summary>
		/// <param name="rowIndex">Index of a row in a re-filtered collection (index number within 'grid.Rows')</param>
		public object GetDataRecord(int rowIndex)
		{
			// Grid row indices are one ahead of record indices because of the filter row; row 0
			// and any row past the last record give null.
			if (_displayedRecords == null || rowIndex <= 0 || rowIndex - 1 >= _displayedRecords.Count)
			{
				return null;
			}

			return _displayedRecords[rowIndex - 1];
		}

		private void ScrollBackWindowData()
		{
			GetSortSettings(out var propertyDescriptor, out var sortDirection);
			this._displayedRecords = (VisibleRecords)VisibleRecords.Build(_sourceList, _reFilters, propertyDescriptor, sortDirection);
			int previousRowCount = _gridView.RowCount;
			// Row 0 is always the filter row, so the grid needs one row more than the filtered
			// records; for example, 25 records give a RowCount of 26.
			int dataRecordsCount = _displayedRecords.Count + 1;
			// When growing, or keeping the same count, setting RowCount just adds rows, and an
			// active edit in row 0 survives.
			if (dataRecordsCount >= previousRowCount)
			{
				_gridView.RowCount = dataRecordsCount;
			}
			else if (_gridView.CurrentCell != null && _gridView.CurrentCell.RowIndex == 0 && _gridView.IsCurrentCellInEditMode)
			{
				// the auto-filter row is being edited, so only the data rows are removed to keep its editing control alive
				for (int rowIndex = 1; rowIndex < previousRowCount; rowIndex++)
				{
					DataGridViewRow row = _gridView.Rows.SharedRow(rowIndex);
					// Forces each shared data row to become unshared before the backing lists are
					// trimmed, so no row object still refers to an index that is about to
					// disappear.
					row.GetType().GetMethod("DataGridViewRow__isUnshared", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(row, null);
				}

				// Setting RowCount lower would end the edit in the filter row and drop its editing
				// control while the user types; removing rows 1..n-1 straight from the internal
				// lists keeps row 0 and its control intact.
				Type rowsType = _gridView.Rows.GetType();
				((ArrayList)rowsType.GetProperty("SharedList", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(_gridView.Rows, null)).RemoveRange(1, previousRowCount - 1);
				((List<DataGridViewElementStates>)rowsType.GetField("stateArray", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(_gridView.Rows)).RemoveRange(1, previousRowCount - 1);
				// The internal lists were changed directly, so the collection-changed notification
				// is raised by hand with a Refresh action; the grid then recomputes its layout
				// without touching row 0.
				MethodInfo onCollectionChanged = rowsType.GetMethod("OnCollectionChanged", BindingFlags.Instance | BindingFlags.NonPublic, null, new Type[] { typeof(CollectionChangeEventArgs), typeof(int), typeof(int), typeof(bool), typeof(bool), typeof(bool), typeof(Point) }, null);
				onCollectionChanged.Invoke(_gridView.Rows, new object[] { new CollectionChangeEventArgs(CollectionChangeAction.Refresh, null), 0, 1, false, false, false, new Point(-1, -1) });
				_gridView.RowCount = dataRecordsCount;
			}
			else
			{
				// Clearing to zero first makes the grid ask for every cell again instead of
				// reusing cached row states from the previous, longer result.
				_gridView.RowCount = 0;
				_gridView.RowCount = dataRecordsCount;
			}

			// Row 0 is rebuilt or trimmed above, so its frozen state, height and style are applied
			// again after every rebuild.
			DataGridViewRow autoFilterRow = _gridView.Rows[0];
			autoFilterRow.Frozen = true;
			// The 4 extra pixels, together with the bottom padding, leave room for the separator
			// strip drawn in DataGridView_RowPostPaint.
			autoFilterRow.Height = _gridView.RowTemplate.Height + 4;
			DataGridViewCellStyle autoFilterStyle = new DataGridViewCellStyle(_gridView.DefaultCellStyle);
			autoFilterStyle.Padding = new Padding(0, 0, 0, 4);
			autoFilterRow.DefaultCellStyle = autoFilterStyle;
			_gridView.Invalidate();
		}

		private void GetSortSettings(out PropertyDescriptor propertyDescriptor, out ListSortDirection sortDirection)
		{
			// At most one column carries a sort glyph, because DataGridView_ColumnHeaderMouseClick
			// clears all the others.
			DataGridViewColumn sortedColumn = _gridView.Columns.Cast<DataGridViewColumn>().FirstOrDefault(column => column.HeaderCell.SortGlyphDirection != SortOrder.None);
			propertyDescriptor = null;
			if (sortedColumn != null)
			{
				_dataSourceColumns.TryGetValue(sortedColumn, out propertyDescriptor);
			}

			// With no sorted column the direction defaults to Ascending, and propertyDescriptor
			// stays null.
			sortDirection = sortedColumn == null || sortedColumn.HeaderCell.SortGlyphDirection == SortOrder.Ascending
				? ListSortDirection.Ascending
				: ListSortDirection.Descending;
		}

		private void DataGridView_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
		{
			if (e.RowIndex == 0)
			{
				if (_dataSourceColumns.TryGetValue(_gridView.Columns[e.ColumnIndex], out var propertyDescriptor))
				{
					var value = _reFilters.GetValue(propertyDescriptor);
					// An empty filter leaves the cell value unset, so the cell shows as empty.
					if (value != string.Empty)
					{
						e.Value = value;
					}
				}

				return;
			}

			if (!_dataSourceColumns.TryGetValue(_gridView.Columns[e.ColumnIndex], out var pd))
			{
				return;
			}

			object data = GetDataRecord(e.RowIndex);
			if (data == null)
			{
				return;
			}

			e.Value = pd.GetValue(data);
		}

		private void DataGridView_CellValuePushed(object sender, DataGridViewCellValueEventArgs e)
		{
			// Edits in the filter row are not written to records; they reach the filters through
			// AutoFilter_TextChanged.
			if (e.RowIndex <= 0)
			{
				return;
			}

			if (_dataSourceColumns.TryGetValue(_gridView.Columns[e.ColumnIndex], out var propertyDescriptor))
			{
				var data = GetDataRecord(e.RowIndex);
				if (data == null)
				{
					return;
				}

				propertyDescriptor.SetValue(data, e.Value);
			}
		}

		private void DataGridView_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
		{
			if (e.RowIndex != 0)
			{
				return;
			}

			// The width covers the row header and every visible column minus the horizontal
			// scroll, so the strip ends at the last column edge.
			Rectangle rc = new Rectangle(0,
				e.RowBounds.Top,
				(_gridView.RowHeadersVisible ? _gridView.RowHeadersWidth : 0) + _gridView.Columns.GetColumnsWidth(DataGridViewElementStates.Visible) - _gridView.HorizontalScrollingOffset + 1,
				e.RowBounds.Height);

			ControlPaint.DrawButton(e.Graphics, new Rectangle(rc.X, rc.Y + rc.Height - 4, rc.Width, 4), ButtonState.Flat);
		}

		private void DataGridView_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
		{
			if (e.RowIndex == 0)
			{
				this._gridView.BeginEdit(false);
			}
		}

		private void DataGridView_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
		{
			if (e.RowIndex == 0)
			{
				_dataSourceColumns.TryGetValue(_gridView.Columns[e.ColumnIndex], out var propertyDescriptor);
				// Filter editing is allowed only for bound text-box columns; other column types
				// would not raise text changes through a text editor.
				e.Cancel = propertyDescriptor == null || !(_gridView.Columns[e.ColumnIndex] is DataGridViewTextBoxColumn);
			}
		}

		private void DataGridView_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
		{
			if (e.RowIndex != 0)
			{
				return;
			}

			// Unbound or non-text cells in the filter row are painted as bare background so they
			// don't look editable.
			_dataSourceColumns.TryGetValue(_gridView.Columns[e.ColumnIndex], out var propertyDescriptor);
			if (propertyDescriptor != null && _gridView.Columns[e.ColumnIndex] is DataGridViewTextBoxColumn)
			{
				return;
			}

			e.PaintBackground(e.ClipBounds, true);
			e.Handled = true;
		}

		private void AutoFilter_TextChanged(object sender, EventArgs e)
		{
			// This is reached only while row 0 is being edited, and editing there is cancelled for
			// unbound columns, so the lookup finds an entry.
			var propertyDescriptor = _dataSourceColumns[_gridView.CurrentCell.OwningColumn];
			_reFilters.SetValue(propertyDescriptor, ((Control)sender).Text, ScrollBackWindowData);
		}

		private void DataGridView_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
		{
			var column = _gridView.Columns[e.ColumnIndex];
			if (column.SortMode == DataGridViewColumnSortMode.NotSortable)
			{
				return;
			}

			// clear the sort glyph of all other columns
			foreach (DataGridViewColumn currentColumn in _gridView.Columns)
			{
				if (currentColumn != column)
				{
					currentColumn.HeaderCell.SortGlyphDirection = SortOrder.None;
				}
				else
				{
					// reverse ascending/descending
					currentColumn.HeaderCell.SortGlyphDirection = currentColumn.HeaderCell.SortGlyphDirection != SortOrder.Ascending ? SortOrder.Ascending : SortOrder.Descending;
				}
			}

			// Commits any pending edit before the rows are rebuilt for the new sort order.
			_gridView.EndEdit();
			ScrollBackWindowData();
		}
	}
}
