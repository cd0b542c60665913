/*
 * A cache dependency that reports expiry through Expired and can be Reset.
 */
namespace SolroFen.Utils.Caching
{
    public interface IDependency
    {
        bool Expired { get; }
        void Reset();
    }
}
