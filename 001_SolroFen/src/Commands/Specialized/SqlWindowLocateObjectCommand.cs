/*
 * Finds the object referenced in the current editor window and locates it in Object Explorer.
 * After the editor and single-connection checks, it passes the frame and connection to
 * SeekAndPerformObjectCommand. That command's callback builds a LocateObjectCommand from the
 * connection info and URN it is given.
 */
using SolroFen.Ssms;
using SolroFen.Ssms.Editor;
using System;

namespace SolroFen.Commands.Specialized
{
    public class SqlWindowLocateObjectCommand
    {
        public void Execute()
        {
            try
            {
                var frame = ShellUtilities.GetCurrentWindowFrame();

                var editor = EditorObject.CreateFrom(frame);

                if (editor == null)
                    return;

                if (!editor.SingleConnection)
                    return;

                var connection = editor.Connection;

                var scriptOrNoOp = new Action<Microsoft.SqlServer.Management.Smo.RegSvrEnum.UIConnectionInfo, string>((connectionInfo, urn) =>
                {
                    new LocateObjectCommand(connectionInfo, urn).Execute();
                });

                // A null connection skips the search entirely, and any exception is caught with no
                // further action.
                if (connection != null)
                {
                    new SeekAndPerformObjectCommand(frame, connection, scriptOrNoOp).Execute();
                }
            }
            catch (Exception)
            {
            }
        }
    }
}
