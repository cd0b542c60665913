/*
 * Lets the user build a pivot query from a model: pick an aggregate and a group column with
 * aliases, tick extra grouping columns, type pivot values, then copy the generated SQL. The
 * constructor wires the events; combo changes load aliases into the text boxes, and alias edits
 * are written back to shared state. Group aliases and ticks live on the shared PivotGroup objects,
 * and aggregate aliases live in a dictionary. On every timer tick the form validates all inputs
 * and rebuilds the formatted SQL preview, which the copy button places on the clipboard.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using SolroFen.Services.Parser.Dom;
using SolroFen.SqlFormatter;
using SolroFen.Utils;
using SolroFen.Utils.Controls;

namespace SolroFen.Features.Intellisense {

	public partial class PivotBuilderForm : Form {
		private readonly PivotBuilderModel _m;
		private readonly IList<PivotGroup> _groupCandidates;
		/// <summary>
		/// Aliases typed for each aggregate, so switching back to an aggregate restores the user's
		/// text instead of the model's default.
		/// </summary>
		private readonly IDictionary<CodeObject, string> _aggregateAliases;

		public PivotBuilderForm(PivotBuilderModel model) {
			_aggregateAliases = new Dictionary<CodeObject, string>();

			InitializeComponent();

			_m = model;
			// Every candidate starts ticked; these same objects back both the group combo and the
			// grid.
			_groupCandidates = _m.GroupCandidates.Select(it => new PivotGroup { Column = it, Selected = true }).ToArray();

			aggregateComboBox.SelectedValueChanged += aggregateComboBox_SelectedValueChanged;
			// Subscribed before the data source is set, so any selection change raised while
			// binding already fills the alias box.
			aggregateComboBox.SetDataSource(model.Aggregates.Select(it => new SelectItem<CodeObject>(it, it.Sql)));
			aggregateAliasTextBox.TextChanged += aggregateAliasTextBox_TextChanged;

			groupComboBox.SelectedValueChanged += groupComboBox_SelectedValueChanged;
			groupComboBox.SetDataSource(_groupCandidates.Select(it => new SelectItem<CodeObject>(it.Column, it.Column.Sql)));
			groupAliasTextBox.TextChanged += groupAliasTextBox_TextChanged;

			colSelected.DataPropertyName = ExpressionExtensions<PivotGroup>.GetName(it => it.Selected);
			colName.DataPropertyName = ExpressionExtensions<PivotGroup>.GetName(it => it.Text);
			colAlias.DataPropertyName = ExpressionExtensions<PivotGroup>.GetName(it => it.Alias);

			// The grid lists candidates other than the chosen group column, so with one candidate
			// it would always be empty.
			groupsDataGridView.Visible = groupsLabel.Visible = _groupCandidates.Count > 1;

			groupsDataGridView.CurrentCellDirtyStateChanged += groupsDataGridView_CurrentCellDirtyStateChanged;
			timer1.Tick += timer1_Tick;
			timer1.Enabled = true;
			btnCopy.Click += btnCopy_Click;
		}

		private void WhenAggregateColumnChanged() {
			var selected = (CodeObject) aggregateComboBox.SelectedValue;

			if (selected == null) {
				return;
			}

			aggregateAliasTextBox.Text = !_aggregateAliases.ContainsKey(selected) ? _m.GetAggregateAlias(selected) : _aggregateAliases[selected];
		}

		private void WhenAggregateAliasChanged() {
			if (!string.IsNullOrEmpty(aggregateAliasTextBox.Text)) {
				// Empty text is never stored, so clearing the box keeps the last stored alias for
				// that aggregate.
				_aggregateAliases[(CodeObject) aggregateComboBox.SelectedValue] = aggregateAliasTextBox.Text;
			}
		}

		private void WhenGroupColumnChanged() {
			var group = (CodeObject) groupComboBox.SelectedValue;

			if (group == null) {
				return;
			}

			// The combo items come from the same candidates, so First finds a match.
			groupAliasTextBox.Text = _groupCandidates.First(it => it.Column == group).Alias;

			// For candidates A, B, C with B chosen, the grid shows A and C; their ticks and
			// aliases persist across switches because the objects are shared.
			pivotBindingSource.DataSource = _groupCandidates.Where(it => it.Column != group).ToArray();
		}

		private void WhenGroupAliasChanged() {
			if (!string.IsNullOrEmpty(groupAliasTextBox.Text)) {
				var group = _groupCandidates.First(IsSelectedGroup);
				group.Alias = groupAliasTextBox.Text;
			}
		}

		private bool IsSelectedGroup(PivotGroup e) {
			return e.Column == (CodeObject) groupComboBox.SelectedValue;
		}

		private void CopyToClipboard() {
			if (!string.IsNullOrEmpty(txtSQL.Text)) {
				Clipboard.SetText(txtSQL.Text);
			}
		}

		private void UpdatePreview() {
			var aggregate = (CodeObject) aggregateComboBox.SelectedValue;
			var aggregateAlias = aggregateAliasTextBox.Text;
			var group = (CodeObject) groupComboBox.SelectedValue;
			var groupAlias = groupAliasTextBox.Text;

			// Only ticked rows count as extra groups.
			var selectedGroups = groupsDataGridView.Rows.Cast<DataGridViewRow>().Select(it => (PivotGroup) it.DataBoundItem).Where(it => it.Selected).ToArray();

			// Skips the placeholder new row and blank cells; each value is bracket-quoted with "]"
			// doubled, so a]b becomes [a]]b].
			var columns = valuesDataGridView.Rows.Cast<DataGridViewRow>().Where(
				it => (!it.IsNewRow) && (!string.IsNullOrEmpty(it.Cells[0].Value?.ToString()))
			).Select(
				it => $"[{(it.Cells[0].Value?.ToString() ?? string.Empty).Replace("]", "]]")}]"
			).ToArray();

			var hasErrors = false;

			// An alias is required only when the box is empty and the model gives no implicit
			// alias.
			var error = (string.IsNullOrEmpty(aggregateAlias) && string.IsNullOrEmpty(_m.GetAggregateImplicitAlias(aggregate))) ? "Alias required" : string.Empty;
			errorsProvider.SetError(aggregateAliasLabel, error);
			hasErrors |= !string.IsNullOrEmpty(error);

			error = (string.IsNullOrEmpty(groupAlias) && string.IsNullOrEmpty(_m.GetGroupImplicitAlias(group))) ? "Required" : string.Empty;
			errorsProvider.SetError(groupAliasLabel, error);
			hasErrors |= !string.IsNullOrEmpty(error);

			// Alias errors are set only on ticked rows; unticked rows have their error text
			// cleared.
			foreach (DataGridViewRow row in groupsDataGridView.Rows) {
				var pivotGroup = (PivotGroup) row.DataBoundItem;
				var text = selectedGroups.Contains(pivotGroup) && string.IsNullOrEmpty(pivotGroup.Alias) && string.IsNullOrEmpty(_m.GetGroupImplicitAlias(pivotGroup.Column)) ?
					"Required" :
					string.Empty;

				row.Cells[colAlias.Index].ErrorText = text;

				hasErrors |= !string.IsNullOrEmpty(text);
			}

			error = columns.Any() ? string.Empty : "Enter at least one pivot value";
			errorsProvider.SetError(valuesLabel, error);
			hasErrors |= !string.IsNullOrEmpty(error);

			// Any validation error or exception while building or formatting leaves the preview
			// empty, so copying does nothing.
			if (!hasErrors) {
				try {
					txtSQL.Text = new SqlFormatter.SqlFormatter().Format(
						_m.BuildPivotQuery(aggregate, aggregateAlias, group, groupAlias, selectedGroups, columns)
					);
				} catch {
					txtSQL.Text = string.Empty;
				}
			} else {
				txtSQL.Text = string.Empty;
			}
		}

		private void aggregateComboBox_SelectedValueChanged(object sender, EventArgs e) {
			WhenAggregateColumnChanged();
		}

		private void aggregateAliasTextBox_TextChanged(object sender, EventArgs e) {
			WhenAggregateAliasChanged();
		}

		private void groupComboBox_SelectedValueChanged(object sender, EventArgs e) {
			WhenGroupColumnChanged();
		}

		private void groupAliasTextBox_TextChanged(object sender, EventArgs e) {
			WhenGroupAliasChanged();
		}

		private void groupsDataGridView_CurrentCellDirtyStateChanged(object sender, EventArgs e) {
			// Commits the checkbox at once so Selected is updated before the next preview instead
			// of when the cell loses focus.
			if (groupsDataGridView.CurrentCell.ColumnIndex == colSelected.Index) {
				groupsDataGridView.EndEdit();
			}
		}

		private void timer1_Tick(object sender, EventArgs e) {
			UpdatePreview();
		}

		private void btnCopy_Click(object sender, EventArgs e) {
			CopyToClipboard();
		}
	}
}
