namespace SolroFen.Settings
{
    /// <summary>
    /// This interface has been introduced to serialize object state inside simple objects without storing the state of whole graph.
    /// We use this idea to restore "recent tabs" and "recent sessions" from <see cref="SolroFen.Features.OpenRecentFiles"/>.
    /// "Recent" object should store states of win objects using this interface (only objects which are controlled by the programmer), but
    /// it should not store the whole state hierarchy of e.g. ScriptWindow.
    /// </summary>
    public interface ISupportPersistState
    {
        /// <summary>
        /// It stores a win item state as a string
        /// </summary>
        string PersistState { get; set; }
    }
}
