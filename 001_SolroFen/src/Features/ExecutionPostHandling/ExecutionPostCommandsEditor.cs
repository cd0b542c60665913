/*
 * Event handlers for the post-execution commands editor: closing saves edits through the shared
 * edit manager, reset goes through the selection check, and the value box flags action names it
 * does not recognize.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using SolroFen.Features.CodeProcessing;
using SolroFen.Features.ExecutionPostHandling.Actions.ReplaceText;
using SolroFen.Services.ListItems;
using SolroFen.Settings;
using SolroFen.Utils;
using SolroFen.Utils.Controls;
using SolroFen.Utils.Resources;
using SolroFen.Utils.Serialization;
using SolroFen.Wrappers;
using SolroFen.Properties;

namespace SolroFen.Features.ExecutionPostHandling
{
	public partial class ExecutionPostCommandsEditor : UserControl, ISettingsEditor, ISupportPersistState
	{
		private void ExecutionPostCommandsEditor_FormClosing(object sender, EventArgs e) => _editManager.Save();
		private void BtnReset_Click(object sender, EventArgs e) => CheckAndResetCurrentItemSelection();
		/// <summary>
		/// Sorting after each binding pass keeps rows in ascending columnName order, even when the
		/// data is rebound.
		/// </summary>
		private void dgCommands_BindingComplete(object sender, DataGridViewBindingCompleteEventArgs e) => dgCommands.Sort(columnName, ListSortDirection.Ascending);

		/// <summary>
		/// Empty text, or text equal to a command type name in any letter case, passes an empty
		/// message; other text gets an "Unknown ... action" message.
		/// </summary>
		private void txtValue_TextChanged(object sender, EventArgs e) => SetEmptyValueError(errorProvider, txtValue,
			!txtValue.Text.IsEmpty() && !GetCommandTypeNames().Contains(txtValue.Text, StringComparer.OrdinalIgnoreCase)
				? $"Unknown '{txtValue.Text}' action"
				: string.Empty);
	}
}
