using System.Runtime.CompilerServices;
using SolroFen.UI;

namespace SolroFen.Commands.Specialized
{
	/// <summary>
	/// Opens the About dialog: the licence state, the device id and the activation.
	/// </summary>
	public class AboutCommand
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Execute()
		{
			// The form is shown modally and disposed when it closes.
			using (AboutForm form = new AboutForm())
			{
				_ = form.ShowDialog();
			}
		}
	}
}
