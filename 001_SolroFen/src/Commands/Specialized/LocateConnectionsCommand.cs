/*
 * Locates each connection in a stack one at a time, without focusing Object Explorer. Execute is
 * set as each command's post-action, so the next pop happens only after the previous location
 * finishes.
 */
using System.Collections.Generic;
using System.Linq;
using Microsoft.SqlServer.Management.Smo.RegSvrEnum;
using SolroFen.Framework;
using SolroFen.Threading;

namespace SolroFen.Commands.Specialized
{
    public class LocateConnectionsCommand
    {
        private readonly Stack<UIConnectionInfo> connections;

        public LocateConnectionsCommand(Stack<UIConnectionInfo> connections)
        {
            this.connections = connections;
        }

        public void Execute()
        {
            // Any exception while popping or starting a command ends the chain silently.
            try
            {
                // An empty stack ends the chain; three connections give four Execute calls.
                if (connections.Any())
                {
                    var command = new LocateConnectionCommand(connections.Pop(), false);
                    command.PostAction = Execute;

                    command.Execute();
                }
            }
            catch
            {
            }
        }
    }
}
