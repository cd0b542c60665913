/*
 * Flags with one bit per server version. Each AndAbove value ORs that version's bit with every
 * later one, e.g. SqlServer2012AndAbove = 120 = 8|16|32|64, which covers 2012 through 2017.
 */
using System;

namespace SolroFen.Services.Connections
{
    [Flags]
    public enum ServerVersions
    {
        SqlServer2000     = 1 << 0,
        SqlServer2000AndAbove = 127,
        SqlServer2005     = 1 << 1,
        SqlServer2005AndAbove = 126,
        SqlServer2008     = 1 << 2,
        SqlServer2008AndAbove = 124,
        SqlServer2012     = 1 << 3,
        SqlServer2012AndAbove = 120,
        SqlServer2014     = 1 << 4,
        SqlServer2014AndAbove = 112,
        SqlServer2016     = 1 << 5,
        SqlServer2017     = 1 << 6,
    }
}
