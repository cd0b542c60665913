using System.Windows.Controls;

using EnvDTE80;

using SolroFen.Ssms.Editor.Scripting;
using SolroFen.Ssms.ObjectExplorer;
using SolroFen.Ssms.SqlServer.Management.UI.RegisteredServers;


namespace SolroFen.Treasures
{
	/// <summary>
	/// Stores and retrieves string values keyed by integer. Bury then DigUp with the same key is
	/// the intended pairing.
	/// </summary>
	public interface ITreasureService
	{
		string DigUp(int key);
		void Bury(int key, string secret);
	}
}
