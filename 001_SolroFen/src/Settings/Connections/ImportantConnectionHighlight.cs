namespace SolroFen.Settings.Connections
{
    /// <summary>
    /// What of an important connection's window is highlighted.
    /// </summary>
    public enum ImportantConnectionHighlight
    {
        None,
        Tab,
        StatusBar
    }
}
