/*
 * Handles selection and helper actions for the object search results grid. Selection changes and
 * mouse-downs on the name column both resolve the row's bound ObjectInfo, store it as the focused
 * object and then call SaveSelectedData on the grid controller. Clearing the view does the same
 * with a null object. Other helpers build bracketed SQL names from a cell, read the selected text
 * or the word at the caret from an editor window, and show or copy error text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using EnvDTE;
using SolroFen.Commands.Specialized;
using SolroFen.Features.ObjectSearch.Data;

namespace SolroFen.Features.ObjectSearch {
    public partial class ObjectSearchControl : UserControl {

        /// <summary>
        /// Clears the selected object.
        /// </summary>
        private void ClearResultsView()
        {
            this.focusedObject = null;
            this.resultsGridController.SaveSelectedData();
        }

        private void gridObjects_SelectionChanged()
        {
            // Returns early when there is no current row and also for row index 0, so that row
            // never becomes the focused object here.
            if ( this.resultsGrid.CurrentRow == null || this.resultsGrid.CurrentRow.Index <= 0 )
                return;

            var selectedObject = (ObjectInfo) this.resultsGridController.GetBoundDataItemFrom( this.resultsGrid.CurrentRow.Index );
            if ( selectedObject == null )
                return;

            this.focusedObject = selectedObject;
            this.resultsGridController.SaveSelectedData();
        }

        private void gridObjects_CellMouseDown( DataGridViewCellMouseEventArgs e )
        {
            // Only clicks in the name column count; as in the selection handler, row indexes of 0
            // or below are ignored.
            if ( (e.RowIndex <= 0) || (e.ColumnIndex != this.nameColumn.Index) )
                return;

            var clickedObject = (ObjectInfo) this.resultsGridController.GetBoundDataItemFrom( e.RowIndex );
            if ( clickedObject == null )
                return;

            this.focusedObject = clickedObject;
            this.resultsGridController.SaveSelectedData();
        }

        private string GenerateSqlExpression( DataGridViewCell cell )
        {
            var cellObject = (ObjectInfo) this.resultsGridController.GetBoundDataItemFrom( cell.RowIndex );

            if ( cellObject == null || string.IsNullOrEmpty( cellObject.Name ) )
                return string.Empty;

            var nameParts = new List<string>
                            {
                                cellObject.Name
                            };

            // The column picks the qualification. For Database "Sales", Schema "dbo" and Name
            // "Orders", the database column gives [Sales].[dbo].[Orders], the schema column gives
            // [dbo].[Orders] and any other column gives [Orders]. An empty schema is simply left
            // out, so the database column could give [Sales].[Orders].
            if ( (cell.OwningColumn == databaseColumn || cell.OwningColumn == schemaColumn) && !string.IsNullOrEmpty( cellObject.Schema ) )
                nameParts.Insert( 0, cellObject.Schema );

            if ( cell.OwningColumn == databaseColumn )
            {
                var databaseName = cellObject.Database;
                if ( !string.IsNullOrEmpty( databaseName ) )
                    nameParts.Insert( 0, databaseName );
            }

            // The list always holds at least the name, so Aggregate always has an element to start
            // from.
            return nameParts.Select( namePart => $"[{namePart}]" ).Aggregate( ( left, right ) => $"{left}.{right}" );
        }

        private static void OpenSettingsEditor()
        {
            new InvokeSettingsCommand( typeof( ObjectSearchSettingsEditor ) ).Execute();
        }

        /// <summary>
        /// Gets current text under the caret from the specified window. 
        /// Returns empty string if window type is not supported.
        /// </summary>
        private static string GetCurrentTextInWindow( object window )
        {
            string currentText;

            // Any exception, such as a window without a text document, makes the method return an
            // empty string.
            try
            {
                var selection = (TextSelection) (window.IAFOQFJ0fi().TextDocument.Selection);

                if ( !selection.IsEmpty )
                    currentText = selection.Text;
                else
                {
                    // With an empty selection, two edit points start at the caret and move outward
                    // while the neighbouring character is a letter, digit, underscore or #.
                    var wordCharPattern = new Regex( @"[0-9a-zA-Z_#]+" );

                    var activePoint = selection.ActivePoint;

                    // look for the beginning of the word backward
                    var wordStart = activePoint.CreateEditPoint();

                    while ( wordCharPattern.IsMatch( wordStart.GetText( -1 ) ) )
                        wordStart.CharLeft( 1 );

                    // look for the end of the word forward
                    var wordEnd = activePoint.CreateEditPoint();

                    while ( wordCharPattern.IsMatch( wordEnd.GetText( 1 ) ) )
                        wordEnd.CharRight( 1 );

                    // The text between the two points is the word; with the caret inside
                    // "dbo.Orders" after "Or", the dot stops the left walk and the result is
                    // "Orders".
                    currentText = wordStart.GetText( wordEnd );
                }
            }
            catch ( Exception )
            {
                currentText = string.Empty;
            }

            return currentText;
        }

        private void UpdateErrorDisplay( Exception errorInfo )
        {
            // A null exception sets the label text to null and hides the panel.
            string errorText = errorInfo?.Message;

            // When an inner exception exists, the innermost exception's message is added on a
            // second line.
            if ( errorInfo?.InnerException != null )
                errorText = errorText + Environment.NewLine + errorInfo.GetBaseException().Message;

            this.errorLabel.Text = errorText;
            this.errorPanel.Visible = errorInfo != null;
        }

        private void CopyErrorTextToClipboard()
        {
            Clipboard.SetText( this.errorLabel.Text );
        }

        protected override void Dispose( bool disposing )
        {
            // The field is disposed only on an explicit dispose, before the base class releases
            // its own resources.
            if ( disposing && this.QKLpa0Vyhf != null )
                this.QKLpa0Vyhf.Dispose();

            base.Dispose( disposing );
        }
    }
}
