using System;
using System.Linq;
using System.Windows.Forms;
using SolroFen.Features.Intellisense.Data;

namespace SolroFen.Features.Intellisense
{
    public partial class ColumnsOrganizerForm : Form
    {
        private void E18SzAnAgR(object sender, DataGridViewCellFormattingEventArgs args)
        {
            // Formatting also fires for the header row, which has index -1 and no bound item to
            // cast.
            if (args.RowIndex < 0)
            {
                return;
            }

            var model = (TableModel)this.MCLnohEBln.Rows[args.RowIndex].DataBoundItem;
            if (!S3Y9jwnwnjhUWbeWXS3E(qWa3JRnwmGZ9FZduscmK(model)))
            {
                // Setting the selection colour to the same value keeps the marking visible while
                // the row is selected.
                args.CellStyle.SelectionBackColor = args.CellStyle.BackColor = D7mn1bl3Ov;
            }

            // Only the cells of this one column carry the error tip; the others get the colour
            // alone.
            if (args.ColumnIndex != SOjnrsPPoT.Index)
            {
                return;
            }

            var error = (Exception)XqHx5HnwYMVhvL7W1Cdx(qWa3JRnwmGZ9FZduscmK(model));
            // An empty tip is assigned when there is no error, so a tip left on the cell by an
            // earlier error is cleared. The inner exception's message goes on a second line.
            this.MCLnohEBln[args.ColumnIndex, args.RowIndex].ToolTipText = error != null
                ? error.Message + (error.InnerException != null ? "\nError number: " + error.InnerException.Message : string.Empty)
                : string.Empty;
        }
        
        /// <summary>Deselect all rows.</summary>
        private void k0jnAofIar(object sender, EventArgs args) {
            this.MCLnohEBln.ClearSelection();
        }

        /// <summary>Checkbox monitor.</summary>
        private void uxInHo00Nw(object sender, DataGridViewCellEventArgs args)
        {
            if (args.ColumnIndex == pYenn2A7O1.Index)
            {
                VcpSKpG7HX();
            }
            else if (args.ColumnIndex == aDnnVC2Fg3.Index)
            {
                // Repainting both grids makes their CellFormatting handlers run again with the new
                // check state.
                this.DX6nYYO3vC.Invalidate();
                this.Gejnp8e2CY.Invalidate();
            }
        }

        private void oZJnUdSLqF(object sender, DataGridViewCellFormattingEventArgs args){
            if (args.RowIndex >= 0)
            {
                var column = (IColumn)this.Gejnp8e2CY.Rows[args.RowIndex].DataBoundItem;
                xE9VUrnw2NyGWUmNmx7m(this.Gejnp8e2CY[args.ColumnIndex, args.RowIndex], Jo721nnwQUQwgnpRT2yC(anOCaKnwHg2K0beJp8Cc(column)));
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

        private void CMpndxn227(object sender, MouseEventArgs args) {
            this.K3ESCnEE7V();
        }

        private void NS5nB4ahIH(object sender, MouseEventArgs args) {
            this.jOFST5BkjF();
        }

        private void oixnJpeY2y(object sender, EventArgs args) {
            this.VcpSKpG7HX();
        }

        private void IFVn8PqBFl(object sender, EventArgs args) {
            J21fGqnsmk2UTGMADF6J(osWnDHaUid, string.Empty);
        }

        private bool r8rnijGd31(Column column) {
            // An empty filter matches every column.
            return string.IsNullOrEmpty(this.osWnDHaUid.Text) || ff0EyNnwbSv6yrMI0OWp(onscdYnwinRDYwBdPMSf(column), this.osWnDHaUid.Text);
        }

        private void QFXnyL86ky()
        {
            // Rows with no bound item are skipped.
            foreach (var table in this.MCLnohEBln.Rows.Cast<DataGridViewRow>()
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
            this.MCLnohEBln.Invalidate();
            VcpSKpG7HX();
            this.Gejnp8e2CY.Invalidate();
        }
    }
}
