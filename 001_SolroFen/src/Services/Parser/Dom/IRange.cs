using SolroFen.Services.Parser.Dom.Navigation;

namespace SolroFen.Services.Parser.Dom
{
    /// <summary>
    /// Describes a range whithin parser text
    /// </summary>
    public interface IRange
    {
        /// <summary>
        /// Start range location
        /// </summary>
        Location StartLocation { get; }

        /// <summary>
        /// End range location
        /// </summary>
        Location EndLocation { get; }

        /// <summary>
        /// Returns an object could be used to navigate command tokens
        /// </summary>
        TokensNavigator TokensNavigator { get; }
    }
}
