/*
 * Bit flags choosing which of server, user, password and database to compare; each value is a
 * distinct power of two, so parts combine with bitwise OR.
 */
using System;
using System.Data.SqlClient;
using Microsoft.SqlServer.Management.Common;
using Microsoft.SqlServer.Management.Smo;
using SolroFen.Utils;

namespace SolroFen.Connections
{
    /// <summary>
    /// Which properties to compare
    /// </summary>
    [Flags]
    public enum ConnectionCompareParts
    {
        Server = 1 << 0,

        User = 1 << 1,

        Password = 1 << 2,

        Database = 1 << 3
    }
}
