/*
 * Scripts the object referenced in the current editor window, for alter when ScriptForAlter is
 * set. It checks the editor as the locate commands do and obtains the editor's core SQL
 * connection. It then gives SeekAndPerformObjectCommand a scripting callback and a filter that
 * decides which found objects qualify.
 */
using Microsoft.SqlServer.Management.Common;
using Microsoft.SqlServer.Management.Smo;
using SolroFen.Connections;
using SolroFen.Ssms;
using SolroFen.Ssms.Editor;
using System;
using System.Linq;
using EnvDTE;
using SolroFen.Resources;

namespace SolroFen.Commands.Specialized
{
    public class SqlWindowScriptObjectCommand
    {
        /// <summary>
        /// Copied into each ScriptObjectCommand, and also turns the object filter on.
        /// </summary>
        public bool ScriptForAlter { get; set; }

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

                if (connection == null)
                    return;

                // Obtained once, before the search, and captured by the callback below.
                var currentSqlConnection = connection.ObtainCoreConnection();

                var scriptOrNoOp = new Action<Microsoft.SqlServer.Management.Smo.RegSvrEnum.UIConnectionInfo, string>((currentConnection, urn) =>
                {
                    // A factory rather than a Server. The SMO Server is built only if
                    // ScriptObjectCommand invokes it, and each call wraps the same core connection
                    // in a new Server.
                    Func<Server> serverText = () => new Server(new ServerConnection(currentSqlConnection));

                    var scr = new ScriptObjectCommand(currentConnection, serverText, urn);
                    scr.ScriptForAlter = ScriptForAlter;
                    scr.Execute();
                });

                // With ScriptForAlter off, every found entity passes. With it on, an entity passes
                // only when its URN type equals one of the five Lang strings. Contains compares
                // them with default, case-sensitive string equality.
                Func<Ssms.Parsing.SqlEntity, bool> fit = e =>
                {
                    if (ScriptForAlter)
                    {
                        var supportedObjectsForAlter = new string[5];

                        supportedObjectsForAlter[0] = Lang.UnsupportedObject__Alt_Table;
                        supportedObjectsForAlter[1] = Lang.UnsupportedObject__Alt_Filegroup;
                        supportedObjectsForAlter[2] = Lang.UnsupportedObject__Alt_Index;
                        supportedObjectsForAlter[3] = Lang.UnsupportedObject__Alt_Database;
                        supportedObjectsForAlter[4] = Lang.UnsupportedObject__Alt_MemoryOptimizedFilegroup;

                        return supportedObjectsForAlter.Contains(e.Urn.Type);
                    }

                    return true;
                };

                var noSuitableObjects = string.Empty;

                if (ScriptForAlter)
                {
                    noSuitableObjects = "";
                }

                var seeker = new SeekAndPerformObjectCommand(frame, connection, scriptOrNoOp);
                // Set before Execute so that the search applies the filter.
                seeker.Fit = fit;

                seeker.NoSuitableObjectsMessage = noSuitableObjects;
                seeker.Execute();
            }
            catch (Exception)
            {
            }
        }
    }
}
