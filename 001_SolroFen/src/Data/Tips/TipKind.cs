/*
 * Declares the severity of a tip: Info 0, Warning 1, Error 2.
 */
namespace SolroFen.Data.Tips
{
	public enum TipKind
	{
		Info = 0,
		Warning,
		Error
	}
}
