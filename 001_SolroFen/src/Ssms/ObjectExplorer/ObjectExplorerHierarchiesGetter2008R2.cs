using System;
using Microsoft.SqlServer.Management.Smo.RegSvrEnum;
using Microsoft.SqlServer.Management.UI.VSIntegration.ObjectExplorer;
using SolroFen.Reflection;

namespace SolroFen.Ssms.ObjectExplorer
{
    /// <summary>
    /// Finds, or adds, the Object Explorer hierarchy of a connection through the service's
    /// non-public members (SSMS 2008 R2 and later). Null when those members are not there.
    /// </summary>
    public class ObjectExplorerHierarchiesGetter2008R2
    {
        private const string GetHierarchyMethodName = "<get hierarchy method 2008 R2>";

        public IExplorerHierarchy EnsureHierarchyAdded(IObjectExplorerService objectExplorerService, UIConnectionInfo connection)
        {
            try
            {
                return ReflectionUtils.InvokeNonPublicMethod<IExplorerHierarchy>(objectExplorerService, GetHierarchyMethodName, new object[] { connection });
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}
