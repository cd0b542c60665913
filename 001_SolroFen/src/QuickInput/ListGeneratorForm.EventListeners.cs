/*
 * Event handlers for the list generator form copy grid edits into their bound objects and then
 * call B2Yhru6PVq to regenerate. Prefix and suffix edits go to GenerationList rows, and filter
 * edits go to nJt3LuvUUlk71w9HWr rows. Each GenerationList gets a checkbox column bound to
 * "SettingFor_" plus its name, and those checkboxes are committed as soon as they change. The find
 * button adds an object chosen in ObjectFinderForm to bindingSource.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Microsoft.SqlServer.Management.UI.VSIntegration;
using Microsoft.VisualStudio.Shell.Interop;
using SolroFen.Data;
using Microsoft.SqlServer.Management.Smo.RegSvrEnum;
using SolroFen.Ssms;
using EnvDTE80;
using SolroFen.Properties;

namespace SolroFen.QuickInput
{
#pragma warning disable 612
	public partial class ListGeneratorForm : Form
	{
        void dgvColumnSettings_CellValueChanged(object sender, EventArgs e)
        {
            // Only prefix and suffix edits are handled; the new text is read from the editing
            // control rather than the cell value.
            DataGridViewColumn column = dgvColumnSettings.CurrentCell.OwningColumn;
            if (column != colPrefix && column != colSuffix)
                return;

            var list = (GenerationList)dgvColumnSettings.CurrentRow.DataBoundItem;
            if (column == colPrefix)
                list.Prefix = dgvColumnSettings.EditingControl.Text;
            else
                list.Suffix = dgvColumnSettings.EditingControl.Text;
            B2Yhru6PVq();
        }

        void dgvColumnSettings_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Starting the edit on click lets a single click enter edit mode with the text
            // selected.
            dgvColumnSettings.BeginEdit(true);
        }

        /// <summary>
        /// Build settings section based on the column definition
        /// </summary>
        /// <param name="def"></param>
        void addSetting(GenerationList def)
        {
            DataGridViewColumn col = new DataGridViewCheckBoxColumn();
            // This "SettingFor_" prefix is how the dirty-state handler recognises these checkbox
            // columns.
            col.DataPropertyName = "SettingFor_" + def.Name;
            col.HeaderText = def.Name;
            col.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            dgvColumns.Columns.Add(col);
        }

        #region Event Listeners

        void dgvRows_CellValueChanged(object sender, EventArgs e)
        {
            if (dgvRows.CurrentCell.OwningColumn != colFilter)
                return;

            ((nJt3LuvUUlk71w9HWr)dgvRows.CurrentRow.DataBoundItem).Filter = dgvRows.EditingControl.Text;
            B2Yhru6PVq();
        }

        void dgvRows_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            dgvRows.BeginEdit(true);
        }

        void chkEnable_Click(object sender, EventArgs e)
        {
            // This toggles visibility whatever the checkbox state, then refits the settings grid's
            // columns to the shown cells.
            SYX0J2fphi.Visible = !SYX0J2fphi.Visible;
            dgvColumnSettings.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.AllCells);
        }

        void dgvColumns_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            // Only row 0 may be edited in these two columns; for example, an edit at row 2 in
            // either column is cancelled.
            e.Cancel = e.RowIndex > 0 && (e.ColumnIndex == I9c0KJB2Qw.Index ||
                            e.ColumnIndex == EmN00WmSJ1.Index);
        }

        void dgvColumns_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            // A checkbox cell otherwise stays dirty until focus leaves, so it is committed here to
            // make the bound value change before regeneration.
            if (dgvColumns.CurrentCell != null
                && dgvColumns.CurrentCell.OwningColumn.DataPropertyName.StartsWith("SettingFor_", StringComparison.Ordinal)
                && dgvColumns.IsCurrentCellDirty)
                this.dgvColumns.CommitEdit(DataGridViewDataErrorContexts.Commit);
            // Regeneration runs on every dirty-state change, not only for setting columns.
            B2Yhru6PVq();
        }

        void btn_Click(object sender, EventArgs e)
        {
            // Fields shared by several generation lists are passed to the finder only once.
            string[] fields = generationLists.SelectMany(list => list.Fields).Distinct().ToArray();
            using (var fnd = new ObjectFinderForm(ConnectionManager.UIConnectionCurrent, string.Empty, fields))
            {
                // An object is added only when the dialog returns OK with a selection; the lambda
                // reads generationLists each time it is called.
                if (fnd.ShowDialog() == DialogResult.OK && fnd.Selected != null)
                    bindingSource.Add(new nJt3LuvUUlk71w9HWr((ObjectInfo) fnd.Selected, () => generationLists));
            }
        }

        /// <summary>
        /// Runs whenever the list has been changed somehow
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void bindingSource_ListChanged(object sender, EventArgs e)
        {
            // Commits any pending edit on the current item, and does nothing when the list has no
            // current item.
            if (bindingSource.Current != null)
            {
                bindingSource.EndEdit();
            }
        }

        void onRefresh(object sender, EventArgs e)
        {
            B2Yhru6PVq();
        }

        void dgvRowSettings_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex != Ux705ZnNS5.Index)
                return;

            object value = dgvRowSettings.Rows[e.RowIndex].Cells[Ux705ZnNS5.Index].Value;
            // A null cell value counts as empty, so no tip is shown.
            string s = value == null ? String.Empty : value.ToString();
            if (String.IsNullOrEmpty(s))
                return;
            SolroFen.Controllers.Tips.TipsController.Instance.PlaceTip("It is recommended to use {0:N0} instead of " + s, SolroFen.Data.Tips.TipKind.Info, SolroFen.Data.Tips.Tip.ShowForFiveSeconds);
        }

        void chkEnable_CheckedChanged(object sender, EventArgs e)
        {
            bmwhH8QovL();
        }
	    #endregion

        IEnumerable<GenerationList> genLists()
        {
            return generationLists;
        }

		w<string, string> getListEntry(GenerationList e)
		{
			// The list's name is paired with the result of WKRh4e7knt for that list.
			return new w<string, string>(e.Name, WKRh4e7knt(e));
		}

		/// <summary>
		/// Compile a full column definition
		/// </summary>
		/// <param name="e"></param>
		/// <returns></returns>
		string getFullColumnName(VTJaClcWekIM7rCWB4 e)
		{
			// With table "T" and column "C", qualified names give "T.C", otherwise "T" plus
			// ColumnName; with no table, the result is "C" alone, with no dot.
			return (!string.IsNullOrEmpty(e.TableName) ? e.TableName : "") +
			       (chkQualifiedNames.Checked ? (!string.IsNullOrEmpty(e.TableName) && !string.IsNullOrEmpty(e.Column) ? "." : "") + e.Column : e.ColumnName);
		}
	}
#pragma warning restore 612
}
