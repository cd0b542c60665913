using NLog;
using SolroFen.Logging;

namespace SolroFen.Diagnostics
{
    /// <summary>
    /// The log of services that have no logger of their own.
    /// </summary>
    public static class GeneralLogger
    {
        public static readonly Logger Instance = AddinLogManager.GetCurrentClassLogger();
    }
}
