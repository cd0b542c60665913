/*
 * Opens the recent connections dialog when the recent connections service has any items and
 * records a feature use after it closes; with no items it places a closable error tip and returns.
 */
using System;
using System.Linq;
using System.Runtime.CompilerServices;
using SolroFen.Controllers.Tips;
using SolroFen.Data.Tips;
using SolroFen.Features.RecentConnections;
using SolroFen.Statistics;

namespace SolroFen.Commands.Specialized
{
	/// <summary>
	/// Represents functionality for invoking recent connections window.
	/// </summary>
	public class RecentConnectionsLauncherCommand
	{
		/// <summary>
		/// Executes the command.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Execute()
		{
			if (RecentConnectionsService.Instance.Items.Any() == false)
			{
				TipsController controller = TipsController.Instance;
				Tip t = new Tip("No recent connections found.", TipKind.Error);
				t.CloseButton = true;
				controller.PlaceTip(t, 5000);
				return;
			}

			RecentConnectionsLauncher form = new RecentConnectionsLauncher();
			try
			{
				_ = form.ShowDialog();
				// Reached only when ShowDialog returns normally, so a throwing dialog is not
				// counted, while the finally block still disposes the form.
				FeatureCounters.Instance.FeatureInvoked(Feature.RecentConnections);
				return;
			}
			finally
			{
				((IDisposable)form).Dispose();
			}
		}
	}
}
