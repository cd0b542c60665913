/*
 * Shows the launcher tool window, then finds its frame and activates the view inside it, stopping
 * quietly if no frame is found.
 */
using System.ComponentModel.Design;
using Microsoft.VisualStudio.Shell;
using Microsoft.VisualStudio.Shell.Interop;
using NLog;
using SolroFen.Shell;
using SolroFen.Ssms;
using Task = System.Threading.Tasks.Task;

namespace SolroFen.Features.GridScripting
{
    public class GridScriptingLauncherCommand
    {
        public void Execute()
        {
            ToolWindowsFactory.Show<LauncherToolWindow>();
            IVsWindowFrame windowFrame = ToolWindowsFactory.Find<LauncherToolWindow>();
            if (windowFrame == null)
            {
                return;
            }

            ((LauncherToolWindow)ShellUtilities.GetView<LauncherToolWindow>(windowFrame)).Activate();
        }
    }
}
