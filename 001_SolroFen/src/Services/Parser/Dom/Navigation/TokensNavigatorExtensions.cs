using Microsoft.SqlServer.Management.SqlParser.Common;
using SolroFen.Utils;
using System;

namespace SolroFen.Services.Parser.Dom.Navigation
{
    /// <summary>
    /// Extension for those navigating through tokens
    /// </summary>
    public static class TokensNavigatorExtensions
    {
        /// <summary>
        /// Gets the next token right after this item.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="item">The item.</param>
        /// <returns></returns>
        public static Token GetForward<T>(this T item)
            where T : ITokensNavigatorProvider, ILocatable
        {
            return item.TokensNavigator.GetForward(item.EndLocation);
        }

        /// <summary>
        /// Gets the token right before this item.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="item">The item.</param>
        /// <returns></returns>
        public static Token GetBackward<T>(this T item)
            where T : ILocatable, ITokensNavigatorProvider
        {
            return item.TokensNavigator.GetBackward(item.StartLocation);
        }

        /// <summary>
        /// Extract the first token satisfying the predicate, going forward.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="item">The item.</param>
        /// <param name="predicate">The predicate.</param>
        /// <param name="until">The until.</param>
        /// <returns></returns>
        public static Token GetForward<T>(this T item, Func<Token, bool> predicate, Location until)
            where T : ITokensNavigatorProvider, ILocatable
        {
            // Walks forward one token at a time from the end of the item and recurses from each
            // token it visits. It gives null when the tokens run out or a token ends past until. A
            // null until means no bound, so the walk can go to the end of the text.
            return Selector.Get<Token, Token>(item.GetForward(), it => (it == null || (until != null && it.EndLocation.CompareTo(until) > 0)) ? null : predicate(it) ? it : GetForward(it, predicate, until));
        }

        /// <summary>
        /// Extract the first token satisfying the predicate, going backward.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="item">The item.</param>
        /// <param name="predicate">The predicate.</param>
        /// <param name="until">The until.</param>
        /// <returns></returns>
        public static Token GetBackward<T>(this T item, Func<Token, bool> predicate, Location until)
            where T : ILocatable, ITokensNavigatorProvider
        {
            // Mirror of the forward search: it starts before the item's start and stops with null
            // once a token starts before until, or when no earlier token exists.
            return Selector.Get<Token, Token>(item.GetBackward(), it => (it == null || (until != null && it.StartLocation.CompareTo(until) < 0)) ? null : predicate(it) ? it : GetBackward(it, predicate, until));
        }

        /// <summary>
        /// Extract the first significant token going forward.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="item">The item.</param>
        /// <returns></returns>
        public static Token GetForwardSignificant<T>(this T item)
            where T : ITokensNavigatorProvider, ILocatable
        {
            // Passing null as until means no bound, so the search only stops at a significant
            // token or at the end of the tokens.
            return item.GetForward(it => it.IsSignificant, null);
        }

        /// <summary>
        /// Extract the first significant token going backward.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="item">The item.</param>
        /// <returns></returns>
        public static Token GetBackwardSignificant<T>(this T item)
            where T : ILocatable, ITokensNavigatorProvider
        {
            // With no bound, this gives null when no significant token comes before the item.
            return item.GetBackward(it => it.IsSignificant, null);
        }
    }
}
