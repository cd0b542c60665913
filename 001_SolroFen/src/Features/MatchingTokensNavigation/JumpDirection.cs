namespace SolroFen.Features.MatchingTokensNavigation
{
    /// <summary>
    /// This enum defined behavior of "BEGIN/END" command 
    /// </summary>
    public enum JumpDirection
    {
        /// <summary>
        /// The first member, so default(JumpDirection) means auto-detect.
        /// </summary>
        AutoDetect,  // This value means that jump direction will be calculated automatically
        Up,
        Down
    }
}
