/*
 * Provides the behaviour of a Windows Forms control that searches database objects and lists them
 * in a grid. There are two modes: a connections tree mode, and a single-connection mode that
 * follows the active editor. In single-connection mode, LoadConnection replaces currentWorker with
 * a DatabaseWorker, and UpdateGridDataSource binds that worker's data array into objectList.
 * IsObjectVisible filters rows by the type toggle buttons and by focusedObject. The remaining
 * methods act on the selected grid rows: they script objects, locate them in Object Explorer,
 * insert them into the editor or copy them to the clipboard.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using EnvDTE;
using Microsoft.SqlServer.Management.Sdk.Sfc;
using Microsoft.SqlServer.Management.Smo.RegSvrEnum;
using Microsoft.SqlServer.Management.UI.VSIntegration.ObjectExplorer;
using NLog;
using SolroFen.Connections.Comparers;
using SolroFen.Features.GridScripting;
using SolroFen.Features.ObjectSearch.Data;
using SolroFen.Features.ObjectSearch.Workers;
using SolroFen.Features.Scripting;
using SolroFen.Framework;
using SolroFen.Services.Connections;
using SolroFen.Controllers.Tips;
using SolroFen.Data.Tips;
using SolroFen.Settings.Features.ObjectSearch;
using SolroFen.Ssms;
using SolroFen.Ssms.Editor;
using SolroFen.UI.Grid;
using SolroFen.UI.Grid.Lists;
using SolroFen.Utilities;
using Task = System.Threading.Tasks.Task;

namespace SolroFen.Features.ObjectSearch; 

public partial class ObjectSearchControl : UserControl {
	[MethodImpl(MethodImplOptions.NoInlining)]
	private void LoadConnection(UIConnectionInfo connectionInfo)
	{
		connectionSelector.SelectConnection(connectionInfo);
		if (connectionInfo != null)
		{
			// Server-type connections build the worker from server info and all other connections
			// from database info. Completed is assigned before Start, so the handler is in place
			// when the worker runs.
			currentWorker = connectionInfo.IsServerType() ? new DatabaseWorker((ServerInfo)connectionInfoProvider.GetServerInfo(connectionInfo)) : new DatabaseWorker((DatabaseInfo)connectionInfoProvider.GetDatabaseInfo(connectionInfo));
			currentWorker.Completed = OnWorkerCompleted;
			currentWorker.Start();
		}
		else
		{
			currentWorker = null;
		}
		// The worker is bound only when its DataArray is non-null. Otherwise an empty worker array
		// empties the grid.
		UpdateGridDataSource(currentWorker?.DataArray != null ? new[] { currentWorker } : new DatabaseWorker[0]);
		UpdateControlsState();
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void SyncWithActiveEditor(bool quiet, bool filterByObject)
	{
		// Any state other than Unchecked, Indeterminate included, leaves the grid alone instead of
		// following the editor.
		if (connectionsTreeModeButton.CheckState != CheckState.Unchecked)
		{
			UpdateControlsState();
			return;
		}
		EditorObject editorObject = Dte.Instance.ActiveEditorObject;
		UIConnectionInfo connectionInfo = editorObject?.Connection;
		if (connectionInfo != null)
		{
			LoadConnection(connectionInfo);
			// With filterByObject, the editor object's name becomes the name column's auto-filter
			// text. Otherwise null is passed.
			resultsGridController.BeginEditAutoFilterCell(nameColumn, filterByObject ? editorObject.Name : null);
		}
		else if (!quiet)
		{
			ShowError(new ApplicationException("Cannot construct edited object"));
		}
		UpdateControlsState();
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void RefreshCurrentData()
	{
		if (connectionsTreeModeButton.CheckState == CheckState.Checked)
		{
			connectionsTreeController.RefreshDeepCheckCurrentTreeState();
		}
		else
		{
			// In single-connection mode only the current worker is refreshed. This does nothing
			// when no connection is loaded.
			currentWorker?.InvokeRefreshChildren(null);
		}
		UpdateControlsState();
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void ReloadData()
	{
		// A reload refreshes both the worker and the tree, whichever mode is active.
		currentWorker?.Refresh();
		connectionsTreeController.Refresh();
		UpdateControlsState();
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void ApplyGroupingMode()
	{
		if (connectionsTreeModeButton.CheckState == CheckState.Checked)
		{
			connectionsTreeController.SetConnectionsAndRefresh();
		}
		else
		{
			UpdateGridDataSource(currentWorker?.DataArray != null ? new[] { currentWorker } : new DatabaseWorker[0]);
			// Switching back to single-connection mode follows the editor silently and without a
			// name filter.
			SyncWithActiveEditor(true, false);
		}
		UpdateControlsState();
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void UpdateGridDataSource(ICollection<DatabaseWorker> workers)
	{
		ObjectInfo[][] dataArrays = (from worker in workers
			select worker.DataArray).ToArray();
		// The arrays are compared by reference and in order. If the same arrays are already bound,
		// rebinding and the grid reset are skipped.
		if (Enumerable.SequenceEqual((IEnumerable<ObjectInfo[]>)objectList.DataArrays, (IEnumerable<ObjectInfo[]>)dataArrays))
		{
			return;
		}
		// List-changed events are suppressed while items are cleared and added, so the grid gets a
		// single reset from ResetBindings rather than one event per item.
		objectList.DataArrays.RaiseListChangedEvents = false;
		objectList.DataArrays.Clear();
		foreach (ObjectInfo[] item in dataArrays)
		{
			objectList.DataArrays.Add(item);
		}
		objectList.DataArrays.RaiseListChangedEvents = true;
		objectList.DataArrays.ResetBindings();
		// The server column is shown only when the non-null connections differ by server and user.
		// For example, two workers on one server with one user count as 1, so the column is
		// hidden, while the database column shows because there are 2 workers.
		serverColumn.Visible = (from worker in workers
			select worker.ConnectionInfo into connection
			where connection != null
			select connection).Distinct(ConnectionEqualityComparer.ServerUser).Count() > 1;
		databaseColumn.Visible = workers.Count > 1;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private bool IsObjectVisible(ObjectInfo objectInfo)
	{
		// Unless show-all is checked, only dependable types pass. Under basic-only, a type with no
		// settings, or with Basic false, is hidden.
		if (showAllTypesButton.CheckState != CheckState.Checked && !objectInfo.ObjectType.IsDependable())
		{
			return false;
		}
		if (basicTypesOnlyButton.CheckState != CheckState.Unchecked && !(objectSearchSettings.GetSqlObjectTypeSettings(objectInfo.ObjectType.ToString()) is SqlObjectTypeSettings { Basic: true }))
		{
			return false;
		}
		if (focusedObject == null)
		{
			return true;
		}
		// Types are checked first, so a focused object is still hidden when its type is filtered
		// out. Matching compares URN strings.
		return string.Equals(objectInfo.URN.ToString(), focusedObject.URN.ToString());
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void ScriptSelectedObjects(bool alter)
	{
		// A row with several selected cells is scripted once. Header cells, with a negative row
		// index, are dropped.
		int[] rowIndexes = (from cell in resultsGrid.SelectedCells.Cast<DataGridViewCell>()
			select cell.RowIndex into rowIndex
			where rowIndex >= 0
			select rowIndex).Distinct().ToArray();
		foreach (int rowIndex in rowIndexes)
		{
			ObjectInfo objectInfo = (ObjectInfo)resultsGridController.GetRowObject(rowIndex);
			bool canScript = alter ? objectInfo.CanBeAltered : objectInfo.CanBeScripted;
			if (canScript)
			{
				// Rows that cannot be scripted or altered are skipped without notice. The lambda
				// leaves the creation of a fresh SMO connection to the scripting service.
				SolroFen.Features.Scripting.ScriptingService.ScriptObject((UIConnectionInfo)objectInfo.ConnectionInfo, () => objectInfo.GetNewSmoServerConnect(), (Urn)objectInfo.URN, alter);
			}
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void LocateCurrentObject()
	{
		if (resultsGrid.CurrentCell == null || resultsGrid.CurrentCell.RowIndex <= 0)
		{
			return;
		}
		int rowIndex = resultsGrid.CurrentCell.RowIndex;
		ObjectInfo objectInfo = (ObjectInfo)resultsGridController.GetRowObject(rowIndex);
		ObjectExplorerLocator.Locate(objectInfo.ConnectionInfo, objectInfo.URN.ToString());
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void InsertSelectedRowsIntoEditor()
	{
		IGrouping<int, DataGridViewCell>[] rows = (from cell in resultsGrid.SelectedCells.Cast<DataGridViewCell>()
			where cell.RowIndex >= 0
			group cell by cell.RowIndex into row
			select row).ToArray();
		if (!rows.Any())
		{
			return;
		}
		object activeDocument = SolroFen.Ssms.Dte.Instance.ActiveDocument;
		// Only a text document accepts the insert. With no active document, or a document of
		// another kind, nothing happens.
		TextDocument textDocument = (activeDocument != null ? ((Document)activeDocument).Object(string.Empty) : null) as TextDocument;
		if (textDocument == null)
		{
			return;
		}
		// Rows are formatted as quoted values and joined with no separator, then inserted at the
		// current selection.
		textDocument.Selection.Insert(rows.Select(FormatRowAsQuotedValue).Aggregate((string first, string second) => first + second));
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void CopySelectedRowsAsList(bool alternateSeparator)
	{
		IGrouping<int, DataGridViewCell>[] rows = (from cell in resultsGrid.SelectedCells.Cast<DataGridViewCell>()
			where cell.RowIndex >= 0
			group cell by cell.RowIndex into row
			select row).ToArray();
		if (!rows.Any())
		{
			return;
		}
		string separator = alternateSeparator ? " [" : null;
		string value = rows.Select(FormatRowAsText).Aggregate((string first, string second) => first + separator + second);
		// The clipboard gets the full text. Only the tip is cut to 128 characters, so a
		// 300-character list shows its first 128 characters followed by the suffix.
		Clipboard.SetText(value);
		if (value.Length > 128)
		{
			value = value.Substring(0, 128) + "...]'";
		}
		TipsController.Instance.PlaceTip(value + "]", TipKind.Info, delegate(Tip x)
		{
			x.ShowForFiveSeconds();
		});
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void CopyGridAsXmlSpreadsheet()
	{
		// The whole grid is copied, not only the selection.
		SolroFen.Features.GridScripting.GridScriptingService.Instance.GridAsXmlSpreadsheetToClipboard(resultsGrid, true);
	}
}
