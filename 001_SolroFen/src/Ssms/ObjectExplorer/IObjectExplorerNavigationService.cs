/*
 * This interface is marked Obsolete. Its single event passes subscribers a sequence of Object
 * Explorer INodeInformation nodes.
 */
using System;
using System.Collections.Generic;
using Microsoft.SqlServer.Management.UI.VSIntegration.ObjectExplorer;

namespace SolroFen.Ssms.ObjectExplorer
{
    [Obsolete]
    public interface IObjectExplorerNavigationService
    {
        event Action<IEnumerable<INodeInformation>> NodesRefreshed;
    }
}
