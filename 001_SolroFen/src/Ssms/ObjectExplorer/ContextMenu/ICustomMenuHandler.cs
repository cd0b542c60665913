/*
 * An Object Explorer Winforms menu handler that also lists the URN paths it applies to.
 */
using System.Collections.Generic;
using Microsoft.SqlServer.Management.UI.VSIntegration.ObjectExplorer;

namespace SolroFen.Ssms.ObjectExplorer.ContextMenu
{
    public interface ICustomMenuHandler : IWinformsMenuHandler
    {
        IEnumerable<string> SuitableUrnPaths { get; }
    }
}
