/*
 * Indexes an array of parser tokens by position so that callers can step from a token boundary to
 * the neighbouring token in either direction. One dictionary maps start positions to tokens and
 * the other maps end positions to tokens. Walking forward uses a token's end as the next start, so
 * the chain of lookups only works when adjacent tokens share boundaries. Predicate searches build
 * on these single steps, and the Examine methods build on those searches to match a run of
 * significant tokens against a list of tests.
 */
using Microsoft.SqlServer.Management.SqlParser.Parser;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;

namespace SolroFen.SqlFormatter {
    public class NavigableTokens {
        /// <summary>
        /// Maps each token's start to that token; the position just after the last token maps to
        /// null and marks the end, and previous mirrors this with ends and a null at the first
        /// start.
        /// </summary>
        readonly IDictionary<LocationKey, Token> next;
        readonly IDictionary<LocationKey, Token> previous;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public NavigableTokens(Token[] list)
        {
            // ToDictionary throws if two tokens share a start position, and First and Last below
            // throw on an empty array.
            this.next = list.ToDictionary(it => LocationKey.From(it.StartLocation));
            this.next[LocationKey.From(list.Last().EndLocation)] = null;
            this.previous = list.ToDictionary(it => LocationKey.From(it.EndLocation));
            this.previous[LocationKey.From(list.First().StartLocation)] = null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Token GetForward(Location location)
        {
            Token result;
            if (!this.next.TryGetValue(LocationKey.From(location), out result))
            {
                // Thrown when the position is not a token boundary known to this index.
                throw new ArgumentException();
            }

            return result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Token GetBackward(Location location)
        {
            Token result;
            if (!this.previous.TryGetValue(LocationKey.From(location), out result))
            {
                throw new ArgumentException();
            }

            return result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Token GetForward(Location location, Func<Token, bool> predicate, Location? until)
        {
            Token token;
            // Returns null at the end marker or at the first token ending past until; e.g. if
            // until is the end of the third token, the fourth token is never tested.
            while ((token = GetForward(location)) != null
                && (until == null || token.EndLocation.CompareTo(until.Value) <= 0))
            {
                if (predicate(token))
                {
                    return token;
                }

                location = token.EndLocation;
            }

            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Token GetBackward(Location location, Func<Token, bool> predicate, Location? until)
        {
            Token token;
            while ((token = GetBackward(location)) != null
                && (until == null || token.StartLocation.CompareTo(until.Value) >= 0))
            {
                if (predicate(token))
                {
                    return token;
                }

                location = token.StartLocation;
            }

            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Token GetForwardSignificant(Location location)
        {
            return this.GetForward(location, it => it.IsSignificant, null);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Token GetBackwardSignificant(Location location)
        {
            return this.GetBackward(location, it => it.IsSignificant, null);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Token Examine(Token token, Func<Token, bool> predicate)
        {
            if (token == null || !predicate(token))
            {
                return null;
            }
            else
            {
                return token;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public IList<Token> ExamineForwardSignificants(Location location, params Func<Token, bool>[] predicates)
        {
            var tokens = new List<Token>();

            // Select is lazy, so each lambda runs only after the previous match was added and
            // starts from that match's end. The first predicate starts at location. The first
            // failed test, or reaching the end, makes the whole result null.
            foreach (var it in predicates.Select(predicate => this.Examine(this.GetForwardSignificant(tokens.Any() ? tokens.Last().EndLocation : location), predicate)))
            {
                if (it != null)
                {
                    tokens.Add(it);
                }
                else
                {
                    return null;
                }
            }

            return tokens;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public IList<Token> ExamineBackwardSignificants(Location location, params Func<Token, bool>[] predicates)
        {
            var tokens = new List<Token>();

            // Predicates are tried last to first, each walking back from the earliest match so
            // far, and Insert(0) restores document order; e.g. for tests A, B the B token is found
            // first, then the A token before it.
            foreach (var it in predicates.Reverse().Select(predicate => this.Examine(this.GetBackwardSignificant(tokens.Any() ? tokens.First().StartLocation : location), predicate)))
            {
                if (it != null)
                {
                    tokens.Insert(0, it);
                }
                else
                {
                    return null;
                }
            }

            return tokens;
        }
    }
}
