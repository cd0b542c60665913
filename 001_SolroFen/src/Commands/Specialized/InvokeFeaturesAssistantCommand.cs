/*
 * Running the command brings up the features assistant form through EnsureDisplayed.
 */
using System.Windows;
using SolroFen.Statistics.UI;
using SolroFen.Utils;

namespace SolroFen.Commands.Specialized
{
	public class InvokeFeaturesAssistantCommand
	{
		public void Execute()
		{
			FeaturesAssistantForm.EnsureDisplayed();
		}
	}
}
