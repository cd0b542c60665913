using System;

namespace SolroFen.Commands.Specialized
{
	/// <summary>
	/// Compares two script files in a compare tool. Which tool the product starts, and how, is in no
	/// file of the tree, so this command names none and refuses; its callers show the refusal as a tip.
	/// </summary>
	public class RunCompareToolCommad
	{
		public RunCompareToolCommad(string firstFile, string secondFile)
		{
		}

		public void Execute()
		{
			throw new NotSupportedException("No compare tool is known.");
		}
	}
}
