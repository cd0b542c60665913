/*
 * Builds a search panel that lists database objects from the data model control in a read-only
 * grid and lets the user script, locate, drag or insert the selected objects. The constructor
 * wires everything: it binds grid columns to ObjectInfo properties through a composite list,
 * refills that list whenever the model control reports a new set of visible object arrays, and
 * attaches button, shortcut, drag and idle handlers that call the private methods of this class.
 * Row index 0 is skipped by every action.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace SolroFen.UI
{
	[ComVisible( true ), Guid( "42add585-13f8-457c-84de-37c9bbbc50eb" )]
	public partial class SearchToolWindow : UserControl
	{
		public SearchToolWindow()
		{
			// Declared first so the closures below can read the column objects and shortcut keys
			// that are assigned later in the constructor.
			var serverColumn = default( DataGridViewColumn );
			var databaseColumn = default( DataGridViewColumn );
			var scriptObjectKey = default( Keys );
			var locateObjectKey = default( Keys );

			this.InitializeComponent();

			#region Init DataGridView
			{
				var dataGridView = this.dataGridView;
				var props = new PropertyDescriptor[] {
					new SolroFen.ComponentModel.VirtualPropertyDescriptor<Data.ObjectInfo, string>( "Name", objectInfo => objectInfo.Server.Title, null, null ),
					new SolroFen.ComponentModel.VirtualPropertyDescriptor<Data.ObjectInfo, string>( "Database", objectInfo => objectInfo.Database.Name, null, null ),
					new SolroFen.ComponentModel.VirtualPropertyDescriptor<Data.ObjectInfo, string>( "ServerName", objectInfo => objectInfo.Schema, null, null ),
					new SolroFen.ComponentModel.VirtualPropertyDescriptor<Data.ObjectInfo, string>( "DatabaseName", objectInfo => objectInfo.Name, null, null ),
					new SolroFen.ComponentModel.VirtualPropertyDescriptor<Data.ObjectInfo, string>( "Type", objectInfo => objectInfo.Type, null, null ),
				};
				// The composite list starts with no data arrays; its DataArrays collection is
				// filled by the visibility handler below.
				this.dataArrays = new UI.Grid.Lists.CompositeList<Data.ObjectInfo>( null, props );

				this.xDataGridViewController = new UI.Grid.SmartReadOnlyGridController( dataGridView, this.dataArrays );

				xDataModelControl.VisibleDatabasesObjectArraysChanged +=
					( visibleDatabasesObjectArrays, scope ) =>
					{
						var dataArrayList = this.dataArrays.DataArrays;
						// Skipping an identical sequence avoids rebinding the grid when the event
						// repeats the same arrays.
						if( false == Enumerable.SequenceEqual( dataArrayList, visibleDatabasesObjectArrays ) )
						{
							// Change events are muted during the refill so the grid gets one
							// ResetBindings instead of one notification per added array.
							dataArrayList.RaiseListChangedEvents = false;
							dataArrayList.Clear();
							foreach( var objectArray in visibleDatabasesObjectArrays )
								dataArrayList.Add( objectArray );
							dataArrayList.RaiseListChangedEvents = true;
							dataArrayList.ResetBindings();

							// Scope picks the extra columns: a DataModel scope shows both the
							// column named Name and Database, a ServerInfo scope shows only
							// Database, and any other scope hides both.
							var serverColumnVisible = ( scope is SolroFen.Data.DataModel );
							var databaseColumnVisible = ( scope is SolroFen.Data.DataModel || scope is SolroFen.Data.ServerInfo );
							if( serverColumn.Visible != serverColumnVisible )
								serverColumn.Visible = serverColumnVisible;
							if( databaseColumn.Visible != databaseColumnVisible )
								databaseColumn.Visible = databaseColumnVisible;
						}
					}
				;

				// The column named Name reads Server.Title; it and Database start hidden until a
				// scope makes them visible.
				serverColumn = dataGridView.Columns["Name"] as DataGridViewColumn;
				serverColumn.Width = 160;
				serverColumn.Visible = false;

				databaseColumn = dataGridView.Columns["Database"] as DataGridViewColumn;
				databaseColumn.Width = 100;
				databaseColumn.Visible = false;

				(dataGridView.Columns["ServerName"] as DataGridViewColumn).Width = 80;
				(dataGridView.Columns["DatabaseName"] as DataGridViewColumn).Width = 320;
				(dataGridView.Columns["Type"] as DataGridViewColumn).Width = 140;
			}
			#endregion

			this.scriptObjectButton.Click +=
				( sender, e ) => {
					this.scriptObject();
				}
			;

			this.locateObjectButton.Click +=
				( sender, e ) => {
					this.locateObject();
				}
			;

			this.insertNamesButton.Click +=
				( sender, e ) => {
					this.insertNames();
				}
			;

			#region Script Shortcuts
			{
				var solroFenSettings = Settings.SolroFenSettings.Instance;

				scriptObjectKey = solroFenSettings.GetSingleCommandShortcut( "SolroFen.SearchEverything.ScriptObject" );
				locateObjectKey = solroFenSettings.GetSingleCommandShortcut( "SolroFen.SearchEverything.Locate" );

				this.dataGridView.KeyDown +=
					( sender, e ) =>
					{
						// The stored shortcut is split into its key code and its Shift, Control
						// and Alt bits, and all four must match exactly, so Ctrl+Shift+F does not
						// fire a Ctrl+F shortcut.
						if( e.KeyCode == ( scriptObjectKey & Keys.KeyCode )
							&& e.Shift == ( ( scriptObjectKey & Keys.Shift ) > 0 )
							&& e.Control == ( ( scriptObjectKey & Keys.Control ) > 0 )
							&& e.Alt == ( ( scriptObjectKey & Keys.Alt ) > 0 ) )
						{
							this.scriptObject();
							e.Handled = true;
							// Returning keeps one keystroke from also running locate when both
							// shortcuts are the same.
							return;
						}

						if( e.KeyCode == ( locateObjectKey & Keys.KeyCode )
							&& e.Shift == ( ( locateObjectKey & Keys.Shift ) > 0 )
							&& e.Control == ( ( locateObjectKey & Keys.Control ) > 0 )
							&& e.Alt == ( ( locateObjectKey & Keys.Alt ) > 0 ) )
						{
							this.locateObject();
							e.Handled = true;
						}
					}
				;
			}
			#endregion

			this.dataGridView.CellMouseDown +=
				( sender, e ) => {
					if( e.Button != MouseButtons.Left ) return;

					// Row 0 and header cells, whose indices are negative, never start a drag.
					if( e.RowIndex <= 0 ) return;

					if( e.ColumnIndex < 0 ) return;

					var objectInfo = this.xDataGridViewController.GetDataRecord( e.RowIndex ) as SolroFen.Data.ObjectInfo;

					if( objectInfo == null ) return;

					if( string.IsNullOrEmpty( objectInfo.Name ) ) return;

					// Drags the same qualified text that insertNames would produce for this cell,
					// offered only as a copy.
					this.dataGridView.DoDragDrop( this.getCellTextToCopy( this.dataGridView.Rows[e.RowIndex].Cells[e.ColumnIndex] ), DragDropEffects.Copy );
				}
			;

			// Button enabled states are recomputed whenever the application goes idle rather than
			// on selection events.
			Application.Idle +=
				( sender, e ) =>
				{
					this.updateButtons();
				}
			;
		}

		public void SyncWithCurrentSqlWindowTemp()
		{
			xDataModelControl.SyncWithCurrentSqlWindowTemp();
			// After syncing the model control, puts the grid's auto-filter cell for the
			// DatabaseName column into edit mode.
			xDataGridViewController.BeginEditAutoFilterCell( "DatabaseName" );
		}

		private readonly Grid.Lists.CompositeList<SolroFen.Data.ObjectInfo> dataArrays;

		private readonly UI.Grid.SmartReadOnlyGridController xDataGridViewController;
	}
}
