using System.Runtime.CompilerServices;
using System.Windows.Forms;
using SolroFen.Features.Workspaces;

namespace SolroFen.Commands.Specialized
{
	/// <summary>
	/// Represents functionality for invoking workspaces window.
	/// </summary>
	public class WorkspacesCommand
	{
		/// <summary>
		/// Executes the command.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Execute()
		{
			// The form is shown modally and disposed when it closes.
			using (WorkspacesForm form = new WorkspacesForm())
			{
				_ = form.ShowDialog();
			}
		}
	}
}
