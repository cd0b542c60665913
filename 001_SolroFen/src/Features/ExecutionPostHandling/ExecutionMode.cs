namespace SolroFen.Features.ExecutionPostHandling
{
    /// <summary>
    /// Determines how post-execution handler should be executed
    /// </summary>
    public enum ExecutionMode
    {
        /// <summary>
        /// Execute by specified condition
        /// </summary>
        ExecuteByCondition = 0,

        /// <summary>
        /// Always execute event when query has failed
        /// </summary>
        ExecuteAlways = 1,

        /// <summary>
        /// Always skip post handler, it should be executed explicitly from menu
        /// </summary>
        DoNotExecute = 2
    }
}
