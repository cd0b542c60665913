/*
 * Numbers the supported SSMS versions from 1 to 4, with Unknown as 0.
 */
namespace SolroFen.Ssms
{
	public enum SsmsVersion
	{
		Unknown = 0x0,
		Ssms2008 = 0x1,
		Ssms2008R2 = 0x2,
		Ssms2012 = 0x3,
		Ssms2014 = 0x4
	}
}
