namespace SolroFen.Settings.Connections
{
    /// <summary>
    /// Execution guard value which can be reused	for example in per-connection settting UI
    /// </summary>
    public enum ExecutionGuardSwitch
    {
        /// <summary>
        /// ByDefault defers to the general execution guard setting.
        /// </summary>
        On,
        Off,
        ByDefault
    }
}
