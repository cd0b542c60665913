/*
 * Contract for objects exposing start and end Location values.
 */
namespace SolroFen.Services.Parser.Dom
{
    public interface ILocatable
    {
        Location StartLocation { get; }
        Location EndLocation { get; }
    }
}
