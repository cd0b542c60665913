/*
 * Loader contract with request, stop and busy-state query operations.
 */
namespace SolroFen.Features.ObjectSearch.Workers
{
    public interface IAsyncLoader
    {
        void EnsureRequested();

        bool IsBusy();

        void EnsureStopped();
    }
}
