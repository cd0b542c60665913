/*
 * Implements the grid actions of the search window: each reads the selected cells or current row,
 * skips row 0, maps rows back to ObjectInfo records through the grid controller, and then either
 * runs a command against that object's server or writes names into the active text document.
 * getCellTextToCopy builds the qualified name shared by insertNames and drag-and-drop.
 */
using EnvDTE;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace SolroFen.UI
{
	public partial class SearchToolWindow
	{
		private void updateButtons()
		{
			// Locate works on the current row only, while script and insert work on every distinct
			// selected row above 0.
			var buttonsEnabled = ( dataGridView.CurrentRow != null ) && ( dataGridView.CurrentRow.Index > 0 );

			var selectedRowIndices = dataGridView.SelectedCells
				.Cast<DataGridViewCell>()
				.Select( cell => cell.RowIndex )
				.Where( rowIndex => rowIndex > 0 )
				.Distinct()
				.ToArray()
			;

			var canPasteText = default( bool );
			var document = Ssms.Dte.Instance.ActiveDocument;
			// Insert also needs an active document whose automation object is a TextDocument, so
			// any other kind of window disables it.
			canPasteText = ( document != null ) && ( document.Object( string.Empty ) is TextDocument );

			scriptObjectButton.Enabled = selectedRowIndices.Any();
			locateObjectButton.Enabled = buttonsEnabled;
			insertNamesButton.Enabled = selectedRowIndices.Any() && canPasteText;
		}

		private void scriptObject()
		{
			var selectedRowIndices = dataGridView.SelectedCells
				.Cast<DataGridViewCell>()
				.Select( cell => cell.RowIndex )
				.Where( rowIndex => rowIndex > 0 )
				.Distinct()
				.ToArray()
			;

			foreach( var rowIndex in selectedRowIndices )
			{
				var objectInfo = xDataGridViewController.GetDataRecord( rowIndex ) as SolroFen.Data.ObjectInfo;
				// Each selected row yields a separate command, built from the connection returned
				// by Copy() with the object's database name set on it.
				var uiConnection = objectInfo.Server.UiConnection.Copy();

				SolroFen.Connections.ConnectionExtensions.SetDatabaseName( uiConnection, objectInfo.Database.Name );

				var command = new SolroFen.Commands.Specialized.ScriptObjectCommand(
					uiConnection,
					() => objectInfo.Server.GetSmoServer(),
					objectInfo.Urn
				);

				command.Execute();
			}
		}

		private void locateObject()
		{
			// These checks match updateButtons, so a shortcut press on row 0 or with no current
			// row does nothing.
			if( this.dataGridView.CurrentRow == null ) return;
			if( this.dataGridView.CurrentRow.Index <= 0 ) return;

			var rowIndex = this.dataGridView.CurrentRow.Index;

			var objectInfo = xDataGridViewController.GetDataRecord( rowIndex ) as SolroFen.Data.ObjectInfo;
			var uiConnection = objectInfo.Server.UiConnection.Copy();

			SolroFen.Connections.ConnectionExtensions.SetDatabaseName( uiConnection, objectInfo.Database.Name );

			var command = new SolroFen.Commands.Specialized.LocateObjectCommand(
				uiConnection,
				objectInfo.Urn
			);
			command.Execute();
		}

		private void insertNames()
		{
			var selectedRows = dataGridView.SelectedCells
				.Cast<DataGridViewCell>()
				.Where( cell => cell.RowIndex > 0 )
				.GroupBy( cell => cell.RowIndex )
				.ToArray()
			;

			if( !selectedRows.Any() ) return;

			var activeDocument = Ssms.Dte.Instance.ActiveDocument;
			if( activeDocument == null ) return;

			var document = activeDocument.Object( string.Empty ) as TextDocument;
			if( document == null ) return;

			var selection = document.Selection;
			// For each row the longest text among its selected cells wins, the first one on ties,
			// and rows are joined with ", "; e.g. selecting the Database and DatabaseName cells of
			// one row inserts the three-part name rather than the bare object name. The result
			// replaces the current selection.
			selection.Text = selectedRows
				.Select( rowCells => rowCells
					.Select( cell => this.getCellTextToCopy( cell ) )
					.Aggregate( ( a, b ) => b.Length > a.Length ? b : a )
				)
				.Aggregate( ( a, b ) => a + ", " + b )
			;
		}

		private string getCellTextToCopy( DataGridViewCell cell )
		{
			var name = string.Empty;

			var objectInfo = xDataGridViewController.GetDataRecord( cell.RowIndex ) as SolroFen.Data.ObjectInfo;
			if( objectInfo == null ) return name;
			if( string.IsNullOrEmpty( objectInfo.Name ) ) return name;

			var columnName = ( string )cell.OwningColumn.Name;
			var qualifiedName = new List<string>();

			qualifiedName.Add( ( string )objectInfo.Name );

			// The column decides qualification: ServerName adds Schema, Database adds Schema and
			// the database name, and any other column gives Name alone; empty parts are left out.
			if( ( columnName == "Database" || columnName == "ServerName" ) && !string.IsNullOrEmpty( objectInfo.Schema ) )
				qualifiedName.Insert( 0, ( string )objectInfo.Schema );

			if( columnName == "Database" && !string.IsNullOrEmpty( objectInfo.Database.Name ) )
				qualifiedName.Insert( 0, ( string )objectInfo.Database.Name );

			// Each part goes through DelimitIdentifierIfNeeded on its own and the results are
			// joined with "."; since Name is always in the list, Aggregate never sees an empty
			// sequence.
			name = qualifiedName
				.Select( name1 => SqlEditor.DbObjectScanner.DelimitIdentifierIfNeeded( name1, false ) )
				.Aggregate( ( a, b ) => a + "." + b )
			;

			return name;
		}
	}
}
