/*
 * Execution guard reaction; Ask is zero, so it is the default.
 */
namespace SolroFen.Features.ExecutionGuard
{
    public enum ExecutionInterruptMode
    {
        Ask, 
        Prohibit,
        Ignore
    }
}
