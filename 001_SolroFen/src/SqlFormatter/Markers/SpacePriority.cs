namespace SolroFen.SqlFormatter.Markers
{
    /// <summary>
    /// This enum conains a value whit describe the priority of spacers,
    /// if more than one spacer marked with same location but differ in priority,
    /// the formatter will only process those with high priority
    /// </summary>
    public enum SpacePriority
    {
        /// <summary>
        /// The highest value, mostly used whit spacers that represent preserved spaces/comments (we do not allow to be overrided by others)
        /// </summary>
        Highest = 0,

        /// <summary>
        /// Middle level, used to represent spacers that affect tokens
        /// </summary>
        High = 1,

        /// <summary>
        /// Lower value
        /// </summary>
        Normal = 2
    }
}    
