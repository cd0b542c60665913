using Microsoft.SqlServer.Management.Smo.RegSvrEnum;
using SolroFen.Commands.Specialized;
using SolroFen.Ssms;
using SolroFen.Ssms.Editor;

namespace SolroFen.Features.Locating
{
    /// <summary>
    /// Selects objects and connections in Object Explorer: the object named at the caret of the
    /// query window, the window's connection, or an object found elsewhere (the object search).
    /// </summary>
    public static class LocatingService
    {
        public static void LocateObject()
        {
            new SqlWindowLocateObjectCommand().Execute();
        }

        public static void LocateObject(UIConnectionInfo connection, string urn)
        {
            new LocateObjectCommand(connection, urn).Execute();
        }

        public static bool LocateObjectAvailable()
        {
            return SingleConnectionEditorActive();
        }

        public static void LocateConnection()
        {
            new SqlWindowLocateConnectionCommand().Execute();
        }

        public static bool LocateConnectionAvailable()
        {
            return SingleConnectionEditorActive();
        }

        /// <summary>
        /// The focus is in a query window bound to one connection.
        /// </summary>
        private static bool SingleConnectionEditorActive()
        {
            return EditorObject.Examine(ShellUtilities.GetCurrentWindowFrame(), it => it != null && it.SingleConnection);
        }
    }
}
