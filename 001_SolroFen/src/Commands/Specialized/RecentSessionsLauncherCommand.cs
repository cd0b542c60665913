/*
 * Opens the recent sessions dialog when the service's GetItems returns at least one item,
 * disposing the form after the modal call, and otherwise places a closable error tip.
 */
using System;
using System.Linq;
using System.Runtime.CompilerServices;
using SolroFen.Controllers.Tips;
using SolroFen.Data.Tips;
using SolroFen.Features.RecentSessions;

namespace SolroFen.Commands.Specialized
{
	/// <summary>
	/// Represents functionality for invoking recent sessions window.
	/// </summary>
	public class RecentSessionsLauncherCommand
    {
        /// <summary>
        /// Executes the command.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Execute()
        {
            // Items come from a GetItems call rather than a property, and Any() only has to find
            // one item to take the dialog branch.
            if (RecentSessionsService.Instance.GetItems().Any())
            {
                RecentSessionsLauncher form = new RecentSessionsLauncher();
                try
                {
                    _ = form.ShowDialog();
                }
                finally
                {
                    ((IDisposable)form).Dispose();
                }
            } // if
            else
            {
                TipsController controller = TipsController.Instance;
                Tip t = new Tip("No recent sessions found.", TipKind.Error);
                t.CloseButton = true;
                // PlaceTip receives 5000, the same value the other launcher commands pass.
                controller.PlaceTip(t, 5000);
            }
        } //#Execute
    } //class RecentSessionsLauncherCommand
} //ns
