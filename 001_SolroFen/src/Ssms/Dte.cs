using EnvDTE80;

namespace SolroFen.Ssms
{
    /// <summary>
    /// The host's automation model; Connect sets it from the application handed to OnConnection.
    /// </summary>
    public static class Dte
    {
        public static DTE2 Instance { get; internal set; }
    }
}
