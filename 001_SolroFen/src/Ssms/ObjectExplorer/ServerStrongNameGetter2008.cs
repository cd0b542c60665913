/*
 * Finds a type named "SQL.ServerStrongNames" in an already loaded assembly by reflection and calls
 * its static GetServerStrongName with the connection to get the server's name string. Any failure
 * leaves the name empty and returns false.
 */
using System;
using System.Linq;
using Microsoft.SqlServer.Management.Common;
namespace SolroFen.Ssms.ObjectExplorer
{
    public class ServerStrongNameGetter2008
    {
        public bool TryGetServerStrongName(SqlOlapConnectionInfoBase connection, out string name)
        {
            bool result = false;
            name = string.Empty;
            try {
                var assemblies = AppDomain.CurrentDomain.GetAssemblies();

                // First throws if no loaded assembly has that name, and a missing type makes
                // GetMethod throw; the catch below absorbs both.
                var type = assemblies.First(e => e.GetName().Name == "Microsoft.SqlServer.ConnectionInfoExtended").GetType("SQL.ServerStrongNames");

                var staticMethod = type.GetMethod("GetServerStrongName");

                if (staticMethod != null) {
                    name = (string) staticMethod.Invoke(null, new object[] {connection});

                    result = true;
                }
            }
            catch (Exception) {
            }

            return result;

        }
    }
}
