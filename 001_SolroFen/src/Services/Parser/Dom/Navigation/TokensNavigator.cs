using System;
using System.Collections.Generic;
using System.Linq;

namespace SolroFen.Services.Parser.Dom.Navigation
{
    /// <summary>
    /// Navigates the script's tokens by boundary positions, as NavigableTokens does for the formatter: a start
    /// gives the token that begins there, an end the token that ends there; null past the script's ends.
    /// </summary>
    public class TokensNavigator
    {
        private readonly IDictionary<LocationKey, Token> _next;
        private readonly IDictionary<LocationKey, Token> _previous;

        public TokensNavigator(Token[] tokens)
        {
            _next = tokens.ToDictionary(it => LocationKey.From(it.StartLocation));
            _previous = tokens.ToDictionary(it => LocationKey.From(it.EndLocation));
            if (tokens.Any())
            {
                _next[LocationKey.From(tokens.Last().EndLocation)] = null;
                _previous[LocationKey.From(tokens.First().StartLocation)] = null;
            }
        }

        public Token GetForward(Location location)
        {
            Token result;
            if (!_next.TryGetValue(LocationKey.From(location), out result))
                throw new ArgumentException();
            return result;
        }

        public Token GetBackward(Location location)
        {
            Token result;
            if (!_previous.TryGetValue(LocationKey.From(location), out result))
                throw new ArgumentException();
            return result;
        }
    }
}
