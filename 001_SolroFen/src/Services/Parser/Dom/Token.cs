using SolroFen.Services.Parser.Dom.Navigation;

namespace SolroFen.Services.Parser.Dom
{
    /// <summary>
    /// One token of the parsed text, white space and comments included.
    /// </summary>
    public class Token : ILocatable, ITokensNavigatorProvider
    {
        public Token(string text, bool isSignificant, Location startLocation, Location endLocation)
        {
            Text = text;
            IsSignificant = isSignificant;
            StartLocation = startLocation;
            EndLocation = endLocation;
        }

        public string Text { get; }

        /// <summary>False for white space and comments.</summary>
        public bool IsSignificant { get; }

        public Location StartLocation { get; }

        /// <summary>Where the next token starts.</summary>
        public Location EndLocation { get; }

        /// <summary>The navigator over the whole script's tokens.</summary>
        public TokensNavigator TokensNavigator { get; internal set; }
    }
}
