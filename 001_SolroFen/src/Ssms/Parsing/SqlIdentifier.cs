/*
 * Holds an identifier split into parts and a selected part index.
 */
namespace SolroFen.Ssms.Parsing
{
	public class SqlIdentifier
	{
		public SqlIdentifier()
		{
		}

		public string[] Parts { get; set; }

		public int SelectedPart { get; set; }
	}
}
