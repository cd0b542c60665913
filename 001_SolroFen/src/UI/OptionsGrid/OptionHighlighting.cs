namespace SolroFen.UI.OptionsGrid
{
    /// <summary>
    /// Describes an advice for an option.
    /// </summary>
    public enum OptionHighlighting
    {
        /// <summary>
        /// The first member, so default(OptionHighlighting) means no highlight.
        /// </summary>
        None,
        /// <summary>
        /// An option should appear with a minor highlighting. This uasually means that an option 
        /// is in different form comparatively to its defafult state.
        /// </summary>
        Minor,
        /// <summary>
        /// An option should highlighted. This happens when programmer decided that an option must be used with such a state in current context.
        /// </summary>
        Highlighted
    }
}
