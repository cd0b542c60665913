/*
 * A grid control that offers the Return key to a caller's callback first; if the callback returns
 * true, the key is consumed, otherwise normal grid handling runs.
 */
using System;
using System.Windows.Forms;

namespace SolroFen.Ssms.Editor.Scripting
{
	public class EnterHandledDataGridView : DataGridView
	{
		public Func<bool> HandleEnter { get; set; }

		protected override bool ProcessDialogKey(Keys keyData)
		{
			// Masking with Keys.KeyCode drops modifier bits, so Shift+Return or Ctrl+Return also
			// reach the callback.
			if ((keyData & Keys.KeyCode) == Keys.Return && HandleEnter != null && HandleEnter())
				return true;
			return base.ProcessDialogKey(keyData);
		}

		protected override bool ProcessDataGridViewKey(KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return && HandleEnter != null && HandleEnter())
			{
				e.Handled = true;
				return true;
			}

			return base.ProcessDataGridViewKey(e);
		}
	}
}
