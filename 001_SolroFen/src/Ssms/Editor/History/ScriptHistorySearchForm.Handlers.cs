/*
 * Event handlers for the script history search form. Closing is intercepted: the form is hidden
 * rather than destroyed, and any running search worker is aborted first. Most input-change events
 * share one path into UpdateControlsState. A timer writes search progress onto the search button,
 * and tab or visibility changes move focus back to the pattern combo.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using SolroFen.Settings;
using SolroFen.Win32;

namespace SolroFen.Ssms.Editor.History
{
	public partial class ScriptHistorySearchForm: Form
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ScriptHistorySearchForm_KeyDown(object sender, KeyEventArgs e)
		{
			// Escape goes through Close, so it takes the same hide-instead-of-close path as the
			// Closing handler below.
			if (e.KeyCode == Keys.Escape)
			{
				Close();
			}
			else if (IsControlPressed(e) && IsShiftPressed(e) && e.KeyCode == Keys.C)
			{
				// Fires only when Control, Shift and C are all held; any other key falls through
				// with no effect.
				CollectGarbage();
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ScriptHistorySearchForm_Closing(object sender, CancelEventArgs e)
		{
			// A running worker is aborted before hiding, so no search keeps going behind an
			// invisible form.
			if (ScriptHistorySearchWorker.InProgress)
			{
				AbortSearchWorker();
			}
			// Cancelling the close keeps this form instance alive for reuse; Hide raises
			// VisibleChanged, and the main IDE window is then brought to the foreground.
			e.Cancel = true;
			Hide();
			NativeMethods.SetForegroundWindow(Dte.Instance.MainWindow.HWnd);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void progressTimer_Tick(object sender, EventArgs e)
		{
			// While no search runs, the button shows 0; otherwise it shows the formatted value
			// from GetSearchProgress.
			btSearch.Text = string.Format("{0}", ScriptHistorySearchWorker.InProgress ? GetSearchProgress() : 0);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void browseButton_Click(object sender, EventArgs e)
		{
			var dialog = new FolderBrowserDialog();
			try
			{
				// Starts the dialog at the typed folder; if the user cancels, folderInput keeps
				// its old text.
				dialog.SelectedPath = folderInput.Text;
				dialog.ShowNewFolderButton = false;
				dialog.Description = "Select folder to search in:";
				if (dialog.ShowDialog() == DialogResult.OK)
				{
					folderInput.Text = dialog.SelectedPath;
				}
			}
			finally
			{
				if (dialog != null)
				{
					dialog.Dispose();
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void btDefaultFolder_Click(object sender, EventArgs e)
		{
			// The path from settings passes through ExpandVariables before it is shown.
			folderInput.Text = ExpandVariables(GetEditorHistoryPath(SolroFenSettings.Instance));
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void btSearch_Click(object sender, EventArgs e)
		{
			RunSearch();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void tabControl_Selected(object sender, TabControlEventArgs e)
		{
			if (e.TabPage == tbSearch)
			{
				// Focus is queued with BeginInvoke so it runs after the tab switch event has
				// finished.
				this.BeginInvoke(new Action(() =>
				                            {
												patternCombo.Focus();
												patternCombo.SelectAll();
				                            }));
			}
			UpdateControlsState();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void tabControl_MouseDown(object sender, MouseEventArgs e)
		{
			if (e.Button != MouseButtons.Right)
			{
				return;
			}

			// Hit-tests each tab header against the click point and stops at the first match; -1
			// means no header was hit.
			int tabIndex = -1;
			for (int index = 0; index < tabControl.TabCount && tabIndex == -1; index++)
			{
				Rectangle tabRect = tabControl.GetTabRect(index);
				if (tabRect.Contains(e.Location))
				{
					tabIndex = index;
				}
			}

			// A miss or the first tab gives no menu. For example, a right-click on the third
			// header gives tabIndex 2 and opens that tab's context menu at the click point.
			if (tabIndex > 0)
			{
				ShowDropDown(CreateTabContextMenu(tabIndex), tabControl, e.Location);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ScriptHistorySearchForm_VisibleChanged(object sender, EventArgs e)
		{
			if (Visible)
			{
				// Every time the form is shown again, it starts on the search tab.
				tabControl.SelectedTab = tbSearch;
				this.BeginInvoke(new Action(() =>
				                            {
												patternCombo.Focus();
												patternCombo.SelectAll();
				                            }));
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void SaveSettings()
		{
			// Stored under the runtime type name, so a derived form would use its own key.
			AppSettings.Instance.Put<ScriptHictorySearchSettings>(GetType().Name, BuildSettings());
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void checkBox10_CheckedChanged(object sender, EventArgs e)
		{
			// This and the change handlers that follow each do only one thing: recompute control
			// state after an input changes.
			UpdateControlsState();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void checkBoxChanged(object sender, EventArgs e)
		{
			UpdateControlsState();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void comboBox6_SelectedIndexChanged(object sender, EventArgs e)
		{
			UpdateControlsState();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void comboBox6_SelectedValueChanged(object sender, EventArgs e)
		{
			UpdateControlsState();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void radioButtonChanged(object sender, EventArgs e)
		{
			UpdateControlsState();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void radioButton1_CheckedChanged_1(object sender, EventArgs e)
		{
			UpdateControlsState();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void comboBox6_SelectedIndexChanged_1(object sender, EventArgs e)
		{
			UpdateControlsState();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void comboBox14_SelectedIndexChanged(object sender, EventArgs e)
		{
			UpdateControlsState();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void comboBox6_SelectedItemChanged(object sender, EventArgs e)
		{
			UpdateControlsState();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void comboBox7_SelectedIndexChanged(object sender, EventArgs e)
		{
			UpdateControlsState();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void textBox2_TextChanged(object sender, EventArgs e)
		{
			UpdateControlsState();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static bool isSearchWindow(object e)
		{
			// True for any instance of this form type, including derived types.
			return e is ScriptHistorySearchForm;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void RestoreFirstNumericValue(Exception e)
		{
			// The exception is not used; the input is reset to its own minimum.
			SetNumericValue(minSizeInput, GetNumericMinimum(minSizeInput));
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void RestoreSecondNumericValue(Exception e)
		{
			// As above, but for maxSizeInput, which is also reset to its own minimum, not to the
			// minimum of the other input.
			SetNumericValue(maxSizeInput, GetNumericMinimum(maxSizeInput));
		}
	}
}
