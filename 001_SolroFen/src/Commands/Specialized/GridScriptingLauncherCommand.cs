/*
 * Shows the grid scripting launcher as a modal dialog when the grid scripting service holds at
 * least one item, and otherwise places a closable warning tip and opens no window.
 */
using System;
using System.Linq;
using System.Runtime.CompilerServices;
using SolroFen.Controllers.Tips;
using SolroFen.Data.Tips;
using SolroFen.Features.GridScripting;

namespace SolroFen.Commands.Specialized
{
	/// <summary>
	/// Represents functionality for invoking grid scripting window.
	/// </summary>
	public class GridScriptingLauncherCommand
    {
        /// <summary>
        /// Executes the command.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Execute()
        {
            // Any() stops at the first item, so only an empty collection reaches the tip branch.
            if (GridScriptingService.Instance.Items.Any() == false)
            {
                TipsController controller = TipsController.Instance;
                Tip t = new Tip("No user templates found.", TipKind.Warning);
                t.CloseButton = true;
                controller.PlaceTip(t, 5000);
            } // if
            else
            {
                Launcher form = new Launcher();
                // The finally block disposes the modal form even if ShowDialog throws.
                try
                {
                    _ = form.ShowDialog();
                }
                finally
                {
                    ((IDisposable)form).Dispose();
                }
            } // else
        } //#Execute
    } //class GridScriptingLauncherCommand
} // ns
