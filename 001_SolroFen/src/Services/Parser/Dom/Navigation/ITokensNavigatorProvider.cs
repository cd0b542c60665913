/*
 * Contract for types exposing a TokensNavigator through a read-only property.
 */
namespace SolroFen.Services.Parser.Dom.Navigation
{
    public interface ITokensNavigatorProvider
    {
        TokensNavigator TokensNavigator { get; }
    }
}
