/*
 * Turns the major version number that a live connection reports into the ServerVersions value that
 * the catalog queries are grouped by.
 */
using Microsoft.SqlServer.Management.Common;
using SolroFen.Services.DatabaseObjects.Queries;

namespace SolroFen.Services.Connections
{
    public static class ServerConnectionExtensions
    {
        /// <summary>
        /// The release of the connected server (asked of the server); releases after 2017 count as
        /// 2017.
        /// </summary>
        public static ServerVersions GetServerVersion(this ServerConnection connection)
        {
            // Major comes from the server, so the connection must be able to reach it. For
            // example, 13.0.x gives SqlServer2016, while 14 and 15 both fall to the default.
            // Majors below 8 also fall to the default.
            switch (connection.ServerVersion.Major)
            {
                case 8: return ServerVersions.SqlServer2000;
                case 9: return ServerVersions.SqlServer2005;
                case 10: return ServerVersions.SqlServer2008;
                case 11: return ServerVersions.SqlServer2012;
                case 12: return ServerVersions.SqlServer2014;
                case 13: return ServerVersions.SqlServer2016;
                default: return ServerVersions.SqlServer2017;
            }
        }
    }
}
