/*
 * Flags enum that gives each server version its own bit; each AndAbove member ORs that version's
 * bit with the bits of every later version.
 */
namespace SolroFen.Services.DatabaseObjects.Queries
{
    [System.Flags]
    public enum ServerVersions
    {
        SqlServer2000 = 1,
        SqlServer2000AndAbove = 0b_0111_1111,

        SqlServer2005 = 2,
        SqlServer2005AndAbove = 0b_0111_1110,

        SqlServer2008 = 4,
        SqlServer2008AndAbove = 0b_0111_1100,

        SqlServer2012 = 8,
        /// <summary>
        /// 8+16+32+64 = 120, which covers 2012, 2014, 2016 and 2017.
        /// </summary>
        SqlServer2012AndAbove = 0b_0111_1000,

        SqlServer2014 = 16,
        SqlServer2014AndAbove = 0b_0111_0000,

        SqlServer2016 = 32,

        SqlServer2017 = 64,
    }
}
