/*
 * Event handlers for a form with left, middle and right grids and a filter text box. Left-grid
 * formatting marks rows whose bound TableModel fails a check and shows the model's error as a
 * tooltip on the name cell. Edits in the left grid either call VcpSKpG7HX or repaint the other two
 * grids. The remaining handlers forward to form methods, test columns against the filter, walk the
 * bound tables and reset the form's state.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using SolroFen.Features.Intellisense.Data;

namespace SolroFen.Features.Intellisense
{
    public partial class ColumnsOrganizerForm : Form
    {
        private void dataGridView_Left_CellFormatting(object sender, DataGridViewCellFormattingEventArgs args)
        {
            // The header row reports index -1 and has no bound item, so it is skipped before
            // indexing Rows.
            if (args.RowIndex < 0)
            {
                return;
            }

            var model = (TableModel)this.dataGridView_Left.Rows[args.RowIndex].DataBoundItem;
            if (!S3Y9jwnwnjhUWbeWXS3E(qWa3JRnwmGZ9FZduscmK(model)))
            {
                // Setting SelectionBackColor as well keeps the marking visible while the row is
                // selected.
                args.CellStyle.SelectionBackColor = args.CellStyle.BackColor = markedRowBackColor;
            }

            if (args.ColumnIndex != column_LeftName.Index)
            {
                return;
            }

            // With an inner exception the tooltip reads the outer message, a newline, then "Error
            // number: " and the inner message; with no error it is set to an empty string, which
            // clears any earlier tooltip.
            var error = (Exception)XqHx5HnwYMVhvL7W1Cdx(qWa3JRnwmGZ9FZduscmK(model));
            this.dataGridView_Left[args.ColumnIndex, args.RowIndex].ToolTipText = error != null
                ? error.Message + (error.InnerException != null ? "\nError number: " + error.InnerException.Message : string.Empty)
                : string.Empty;
        }
        
        /// <summary>Deselect all rows.</summary>
        private void DeselectLeftGridRows(object sender, EventArgs args) {
            this.dataGridView_Left.ClearSelection();
        }

        /// <summary>Checkbox monitor.</summary>
        private void dataGridView_Left_CellValueChanged(object sender, DataGridViewCellEventArgs args)
        {
            if (args.ColumnIndex == column_LeftCheck.Index)
            {
                VcpSKpG7HX();
            }
            else if (args.ColumnIndex == column_LeftOption.Index)
            {
                // Repainting these grids makes their CellFormatting run again, so they show the
                // new option value.
                this.dataGridView_Right.Invalidate();
                this.dataGridView_Middle.Invalidate();
            }
        }

        private void dataGridView_Middle_CellFormatting(object sender, DataGridViewCellFormattingEventArgs args){
            // Negative row indexes belong to the header and have no bound IColumn.
            if (args.RowIndex >= 0)
            {
                var column = (IColumn)this.dataGridView_Middle.Rows[args.RowIndex].DataBoundItem;
                xE9VUrnw2NyGWUmNmx7m(this.dataGridView_Middle[args.ColumnIndex, args.RowIndex], Jo721nnwQUQwgnpRT2yC(anOCaKnwHg2K0beJp8Cc(column)));
            }
        }
        
        private void V5unlh7i4h(object sender, EventArgs args) {
            this.tniSvETHHi();
        }

        private void s5fnLqshps(object sender, EventArgs args) { 
            this.K3ESCnEE7V();
        }

        private void T5oneExBml(object sender, EventArgs args) {
            this.jOFST5BkjF();
        }

        /// <summary>
        /// The mouse handler and the handler above both reach K3ESCnEE7V.
        /// </summary>
        private void CMpndxn227(object sender, MouseEventArgs args) {
            this.K3ESCnEE7V();
        }

        private void NS5nB4ahIH(object sender, MouseEventArgs args) {
            this.jOFST5BkjF();
        }

        private void oixnJpeY2y(object sender, EventArgs args) {
            this.VcpSKpG7HX();
        }

        private void ClearFilter_Click(object sender, EventArgs args) {
            J21fGqnsmk2UTGMADF6J(textBox_Filter, string.Empty);
        }

        private bool MatchesFilter(Column column) {
            // A null or empty filter matches every column; otherwise ff0EyNnwbSv6yrMI0OWp decides.
            return string.IsNullOrEmpty(this.textBox_Filter.Text) || ff0EyNnwbSv6yrMI0OWp(onscdYnwinRDYwBdPMSf(column), this.textBox_Filter.Text);
        }

        private void QFXnyL86ky()
        {
            // Rows whose DataBoundItem is null are dropped before the cast to ParseTable.
            foreach (var table in this.dataGridView_Left.Rows.Cast<DataGridViewRow>()
                .Select(t => (TableModel)t.DataBoundItem)
                .Where(t => t != null)
                .Select(t => (ParseTable)qWa3JRnwmGZ9FZduscmK(t)))
                {
                    y5cSEOnw9uk72oMLwTk1(table);
                }
        }

        private void ahNnZM0Zoq(Exception exception)
        {
            this.XUSnsgn64a = false;
            this.id3nxQ8gRy.Visible = false;
            // Invalidating raises CellFormatting again, so left-grid row colours and tooltips are
            // rebuilt after the reset.
            this.dataGridView_Left.Invalidate();
            VcpSKpG7HX();
            this.dataGridView_Middle.Invalidate();
        }
    }
}
