/*
 * Keeps the toggle state in the adapter itself and reports it to the host as the latched status;
 * the state starts false and changes only inside Exec.
 */
using System;
using EnvDTE;

namespace SolroFen.Commands.Adapters
{
	/// <summary>
	/// A button that toggles on each click and reports the new state through CheckedChanged.
	/// </summary>
	public class CheckedButtonCommandAdapter : CommandAdapterBase
	{
		public CheckedButtonCommandAdapter(string progId, string caption)
			: base(progId, caption)
		{
		}

		public bool Checked { get; private set; }

		public Action<bool> CheckedChanged { get; set; }

		public override vsCommandStatus QueryStatus(string commandName, ref object commandText)
		{
			var status = vsCommandStatus.vsCommandStatusSupported | vsCommandStatus.vsCommandStatusEnabled;
			return Checked ? status | vsCommandStatus.vsCommandStatusLatched : status;
		}

		public override void Exec(string commandName, ref object varIn, ref object varOut)
		{
			Run(() =>
			{
				// The state flips before the callback runs, so CheckedChanged receives the new
				// value: the first click passes true.
				Checked = !Checked;
				CheckedChanged?.Invoke(Checked);
			}, () => true);
		}
	}
}
