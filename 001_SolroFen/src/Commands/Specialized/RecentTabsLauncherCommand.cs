/*
 * Opens the recent tabs dialog when the recent tabs service has any items, and otherwise places a
 * closable error tip and returns before any form is created.
 */
using System;
using System.Linq;
using System.Runtime.CompilerServices;
using SolroFen.Controllers.Tips;
using SolroFen.Data.Tips;
using SolroFen.Features.RecentTabs;

namespace SolroFen.Commands.Specialized
{
	/// <summary>
	/// Represents functionality for invoking recent opened tabs window.
	/// </summary>
	public class RecentTabsLauncherCommand
	{
		/// <summary>
		/// Executes the command.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Execute()
		{
			if (RecentTabsService.Instance.Items.Any() == false)
			{
				TipsController controller = TipsController.Instance;
				Tip t = new Tip("No recent tabs found.", TipKind.Error);
				t.CloseButton = true;
				controller.PlaceTip(t, 5000);
				return;
			}

			RecentTabsLauncher form = new RecentTabsLauncher();
			try
			{
				_ = form.ShowDialog();
				// The return inside try still runs the finally block, so the form is disposed once
				// the dialog closes.
				return;
			}
			finally
			{
				((IDisposable)form).Dispose();
			}
		}
	}
}
