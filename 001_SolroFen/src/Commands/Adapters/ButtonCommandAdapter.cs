/*
 * A plain button command: the host sees it enabled while IsEnabled returns true, or always when
 * IsEnabled is unset, and a click hands Execute to the base Run along with the same enabled test.
 */
using System;
using EnvDTE;

namespace SolroFen.Commands.Adapters
{
	public class ButtonCommandAdapter : CommandAdapterBase
	{
		public ButtonCommandAdapter(string progId, string caption)
			: base(progId, caption)
		{
		}

		public Action Execute { get; set; }

		public Func<bool> IsEnabled { get; set; }

		public override vsCommandStatus QueryStatus(string commandName, ref object commandText)
		{
			return IsEnabled == null || IsEnabled()
				? vsCommandStatus.vsCommandStatusSupported | vsCommandStatus.vsCommandStatusEnabled
				: vsCommandStatus.vsCommandStatusSupported;
		}

		public override void Exec(string commandName, ref object varIn, ref object varOut)
		{
			Run(Execute, () => IsEnabled == null || IsEnabled());
		}
	}
}
