/*
 * Does the same reflective lookup as the 2008 getter, but runs the call under a five-second
 * connection timeout and sets the timeout to 30 on every path before returning.
 */
using System;
using System.Linq;
using Microsoft.SqlServer.Management.Common;

namespace SolroFen.Ssms.ObjectExplorer
{
    public class ServerStrongNameGetter2008R2
    {
        public bool TryGetServerStrongName(SqlOlapConnectionInfoBase connection, out string name)
        {
            var result = false;
            name = string.Empty;

            try {
                var assemblies = AppDomain.CurrentDomain.GetAssemblies();

                var type = assemblies.First(e => e.GetName().Name == "Microsoft.SqlServer.ConnectionInfoExtended").GetType("SQL.ServerStrongNames");

                var staticMethod = type.GetMethod("GetServerStrongName");

                if (staticMethod != null) {
                    // Keeps a slow or unreachable server from stalling the call; the earlier
                    // timeout is not saved, so it is replaced by 30 afterwards.
                    connection.ConnectionTimeout = 5;
                    name = (string) staticMethod.Invoke(null, new object[] {connection});
                    result = true;
                }
            }
            catch (Exception) {
                // On failure the out name is still filled from the server name plus a fixed
                // suffix, while the method returns false.
                name = connection.ServerName + ".00000000-0000-0000-0000-000000000000";
            }

            connection.ConnectionTimeout = 30;
            return result;
        }
    }
}
