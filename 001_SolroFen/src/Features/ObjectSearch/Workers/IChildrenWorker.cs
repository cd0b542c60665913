/*
 * Children worker contract: request or load children, stop, and report whether busy.
 */
namespace SolroFen.Features.ObjectSearch.Workers
{
    public interface IChildrenWorker
    {
        bool IsBusy();

        void EnsureChildrenRequested();

        void EnsureChildrenLoaded();

        void EnsureStopped();
    }
}
