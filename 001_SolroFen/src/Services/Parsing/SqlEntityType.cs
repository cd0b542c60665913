/*
 * SQL entity kinds, local and linked; values follow declaration order from Server = 0.
 */
using System;

namespace SolroFen.Services.Parsing
{
    public enum SqlEntityType
    {
        Server,
        Database,
        Schema,
        Object,
        LinkedServer,
        LinkedDatabase,
        LinkedObject
    }
}
