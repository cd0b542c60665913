/*
 * Declares storing a string under an integer key (Bury) and fetching a string by key (DigUp).
 */
using System.Windows.Controls;

using EnvDTE80;

using SolroFen.Ssms.Editor.Scripting;
using SolroFen.Ssms.ObjectExplorer;


namespace SolroFen.Treasures
{
	public interface ITreasureService
	{
		string DigUp(int key);
		void Bury(int key, string secret);
	}
}
