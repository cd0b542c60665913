namespace SolroFen.Ssms.ObjectExplorer
{
    /// <summary>
    /// Finds, or adds, the Object Explorer hierarchy of a connection through the service's
    /// non-public members (SSMS 2008 R2 and later). Null when those members are not there.
    /// </summary>
    public class ObjectExplorerHierarchiesGetter2008R2 : ObjectExplorerHierarchiesGetter2008
    {
        public ObjectExplorerHierarchiesGetter2008R2() : base("<get hierarchy method 2008 R2>")
        {
        }
    }
}
