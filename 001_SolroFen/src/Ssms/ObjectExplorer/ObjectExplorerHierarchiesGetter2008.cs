using System;
using Microsoft.SqlServer.Management.Smo.RegSvrEnum;
using Microsoft.SqlServer.Management.UI.VSIntegration.ObjectExplorer;
using SolroFen.Reflection;

namespace SolroFen.Ssms.ObjectExplorer
{
    /// <summary>
    /// Finds, or adds, the Object Explorer hierarchy of a connection through the service's
    /// non-public members (SSMS 2008). Null when those members are not there.
    /// </summary>
    public class ObjectExplorerHierarchiesGetter2008
    {
        private readonly string _getHierarchyMethodName;

        public ObjectExplorerHierarchiesGetter2008() : this("<get hierarchy method 2008>")
        {
        }

        protected ObjectExplorerHierarchiesGetter2008(string getHierarchyMethodName)
        {
            _getHierarchyMethodName = getHierarchyMethodName;
        }

        public IExplorerHierarchy EnsureHierarchyAdded(IObjectExplorerService objectExplorerService, UIConnectionInfo connection)
        {
            try
            {
                return ReflectionUtils.InvokeNonPublicMethod<IExplorerHierarchy>(objectExplorerService, _getHierarchyMethodName, new object[] { connection });
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}
