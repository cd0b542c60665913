/*
 * Treats two connections as equal when ObjectExplorerService gives both the same unique server
 * name, so they can key hash sets and dictionaries.
 */
using System;
using System.Collections.Generic;

using Microsoft.SqlServer.Management.Common;

using SolroFen.Ssms.ObjectExplorer;

namespace SolroFen.Ssms {
    public class SqlConnectionInfoComparer : IEqualityComparer<SqlConnectionInfo> {
        public bool Equals(SqlConnectionInfo x, SqlConnectionInfo y) {
            return String.Equals(ObjectExplorerService.GetServerUniqueName(x), ObjectExplorerService.GetServerUniqueName(y));
        }


        public int GetHashCode(SqlConnectionInfo x) {
            // Hashes the same string that Equals compares, so equal connections get equal hashes.
            return ObjectExplorerService.GetServerUniqueName(x).GetHashCode();
        }
    }
}
