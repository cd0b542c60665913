/*
 * Flags that choose which connection parts to compare; for example, Server|Database = 9.
 */
using System;

namespace SolroFen.Connections.Comparers
{
    [Flags]
    public enum ConnectionCompareParts
    {
        Server = 1 << 0,
        User = 1 << 1,
        Password = 1 << 2,
        Database = 1 << 3,
    }
}
