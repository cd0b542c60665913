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
            // The value is read from the editing control's text, not from the cell, because the
            // cell may not be updated yet while the edit is still open.
            DataGridViewColumn column = zMY0637s52.CurrentCell.OwningColumn;
            if (column != TZk0DixCEG && column != H4S07pVyLp)
                return;

            // The bound item is treated as a GenerationList, so this grid must be bound to
            // GenerationList rows.
            var list = (GenerationList)zMY0637s52.CurrentRow.DataBoundItem;
            if (column == TZk0DixCEG)
                list.Prefix = zMY0637s52.EditingControl.Text;
            else
                list.Suffix = zMY0637s52.EditingControl.Text;
            B2Yhru6PVq();
        }

        void dgvColumnSettings_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Entering edit mode on the first click saves a second click before the cell accepts
            // input.
            zMY0637s52.BeginEdit(true);
        }

        /// <summary>
        /// Build settings section based on the column definition
        /// </summary>
        /// <param name="def"></param>
        void addSetting(GenerationList def)
        {
            DataGridViewColumn col = new DataGridViewCheckBoxColumn();
            // The "SettingFor_" prefix is what the dirty-state handler checks for to pick out
            // these columns, so both places must use the same prefix.
            col.DataPropertyName = "SettingFor_" + def.Name;
            col.HeaderText = def.Name;
            col.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            oBo0op87oP.Columns.Add(col);
        }

        #region Event Listeners

        void dgvRows_CellValueChanged(object sender, EventArgs e)
        {
            if (svg0VryAT8.CurrentCell.OwningColumn != ai70w5swW8)
                return;

            ((nJt3LuvUUlk71w9HWr)svg0VryAT8.CurrentRow.DataBoundItem).Filter = svg0VryAT8.EditingControl.Text;
            B2Yhru6PVq();
        }

        void dgvRows_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            svg0VryAT8.BeginEdit(true);
        }

        void chkEnable_Click(object sender, EventArgs e)
        {
            SYX0J2fphi.Visible = !SYX0J2fphi.Visible;
            zMY0637s52.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.AllCells);
        }

        void dgvColumns_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            // Editing of those two columns is blocked on every row except the first (index 0); a
            // negative header index also leaves editing allowed.
            e.Cancel = e.RowIndex > 0 && (e.ColumnIndex == I9c0KJB2Qw.Index ||
                            e.ColumnIndex == EmN00WmSJ1.Index);
        }

        void dgvColumns_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            // Checkbox cells only report their new value after the edit is committed, so the
            // "SettingFor_" columns are committed as soon as they turn dirty, which makes each
            // click take effect at once.
            if (oBo0op87oP.CurrentCell != null
                && oBo0op87oP.CurrentCell.OwningColumn.DataPropertyName.StartsWith("SettingFor_", StringComparison.Ordinal)
                && oBo0op87oP.IsCurrentCellDirty)
                this.oBo0op87oP.CommitEdit(DataGridViewDataErrorContexts.Commit);
            B2Yhru6PVq();
        }

        void btn_Click(object sender, EventArgs e)
        {
            string[] fields = VCk0adncSb.SelectMany(list => list.Fields).Distinct().ToArray();
            using (var fnd = new ObjectFinderForm(ConnectionManager.UIConnectionCurrent, string.Empty, fields))
            {
                if (fnd.ShowDialog() == DialogResult.OK && fnd.Selected != null)
                    XQl0gxdHLu.Add(new nJt3LuvUUlk71w9HWr((ObjectInfo) fnd.Selected, () => VCk0adncSb));
            }
        }

        /// <summary>
        /// Runs whenever the list has been changed somehow
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void bindingSource_ListChanged(object sender, EventArgs e)
        {
            if (XQl0gxdHLu.Current != null)
            {
                // EndEdit is called only when a current item exists.
                XQl0gxdHLu.EndEdit();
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

            object value = V3j0hne7W4.Rows[e.RowIndex].Cells[Ux705ZnNS5.Index].Value;
            string s = value == null ? String.Empty : value.ToString();
            // A null value gives an empty string, and an empty value shows no tip.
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
            return VCk0adncSb;
        }

		w<string, string> getListEntry(GenerationList e)
		{
			return new w<string, string>(e.Name, WKRh4e7knt(e));
		}

		/// <summary>
		/// Compile a full column definition
		/// </summary>
		/// <param name="e"></param>
		/// <returns></returns>
		string getFullColumnName(VTJaClcWekIM7rCWB4 e)
		{
			// With the checkbox checked and both table and column present, the result is
			// "table.column", for example "Orders.Id"; unchecked, ColumnName is appended straight
			// after the table name.
			return (!string.IsNullOrEmpty(e.TableName) ? e.TableName : "") +
			       (CZG0uW5Jwr.Checked ? (!string.IsNullOrEmpty(e.TableName) && !string.IsNullOrEmpty(e.Column) ? "." : "") + e.Column : e.ColumnName);
		}
	}
#pragma warning restore 612
}
