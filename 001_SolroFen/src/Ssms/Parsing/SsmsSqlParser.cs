/*
 * Turns SQL text into SqlIdentifier values by parsing it with an SSMS parser assembly loaded at
 * runtime and reading the resulting tokens through reflection. Deriving classes supply the Parse
 * result and the names of the escape and location types inside ParserAssembly. The shared code
 * walks the token list and groups Identifier and Dot tokens into dotted name parts.
 * GetIdentifierExact accepts only content made entirely of such tokens, while GetIdentifier(line,
 * column) builds a location object and picks the identifier with a part that covers that position.
 * Token members, comparisons and escaping are all reached by string names, so those names must
 * match the loaded assembly.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using SolroFen.Framework;
using SolroFen.Reflection;

namespace SolroFen.Ssms.Parsing
{
    /// <summary>
    /// Class provides common functionality for SSMS SQL parsing routines.
    /// All abstract method should be implemented for SSMS specific ParserAssemblies in deriving classes
    /// </summary>
    public abstract partial class SsmsSqlParser : ISqlParser
    {
        /// <summary>
        /// Matched against each token's strLexType value; tokens of this type become name parts.
        /// </summary>
        private const string IdentifierLexType = "Identifier";

        /// <summary>
        /// Lex type that separates name parts; each Dot stores the part built so far.
        /// </summary>
        private const string DotLexType = "Dot";

        #region properties
        /// <summary>
        /// Source of the parse, escape and location types resolved by name; set only in the
        /// constructor.
        /// </summary>
        public Assembly ParserAssembly { get; private set; }

        public string Content { get; set; }
        #endregion

        #region construction

        protected SsmsSqlParser(Assembly parserAssembly)
        {
            ParserAssembly = parserAssembly;
        }

        #endregion

        #region public methods

        /// <summary>
        /// Builds exact identifier based on parse tree - tokens.
        /// Returns null when the content is not a single identifier.
        /// </summary>
        /// <returns>All identifier parts</returns>
        public SqlIdentifier GetIdentifierExact()
        {
            List<object> identifierTokens = new List<object>();
            object tokens = Parse();
            // Only tokens whose IsEndToken value is true are examined, so every other token is
            // skipped rather than rejected.
            foreach (var token in GetTokens(tokens).Cast<object>().Where(GetIsEndToken))
            {
                var lexType = GetLexTypeString(token);
                if (lexType == null)
                {
                    // A token with no lex type string ends the search with no result.
                    return null;
                }

                if (lexType == IdentifierLexType)
                {
                    // Two identifiers with no dot between them, as in "a b", are not one name, so
                    // null is returned.
                    if (identifierTokens.Any() && GetLexTypeString(identifierTokens.Last()) == IdentifierLexType)
                    {
                        return null;
                    }

                    identifierTokens.Add(token);
                    continue;
                }

                if (lexType == DotLexType)
                {
                    identifierTokens.Add(token);
                    continue;
                }

                // Any other lex type means the content holds more than a name.
                return null;
            }

            // Empty content, or content whose tokens were all skipped, yields null here.
            if (identifierTokens.Any())
            {
                return GetIdentifier(identifierTokens);
            }
            return null;
        }

        /// <summary>
        /// Builds identifier based on parse tree - tokens
        /// and returns the one containing the given position
        /// </summary>
        /// <returns>All identifier parts</returns>
        public SqlIdentifier GetIdentifier(int line, int column)
        {
            // The location type is resolved by name from ParserAssembly and must have a
            // constructor taking (line, column).
            object location = Activator.CreateInstance(ParserAssembly.GetType(GetLocationTypeName()), line, column);
            // Identifiers whose SelectedPart stayed -1 do not cover the location; the first that
            // does is returned, or null if none does.
            return GetIdentifiers(GetTokens(Parse()), location).FirstOrDefault(i => i.SelectedPart != -1);
        }
        #endregion

        #region protected methods

        protected abstract string GetEscapeSequenceTypeName();

        protected abstract string GetLocationTypeName();

        protected abstract object Parse();

        #endregion

        #region private methods

        /// <summary>
        /// Each Identifier replaces the pending text with its escaped form, and each Dot stores
        /// that text as a part. For "dbo.T" the parts are escaped dbo and escaped T, with
        /// SelectedPart 1; a leading dot gives an empty first part.
        /// </summary>
        private SqlIdentifier GetIdentifier(List<object> identifierTokens)
        {
            var identifierParts = new List<string>();
            if (identifierTokens.Any())
            {
                var stringBuilder = string.Empty;
                foreach (var token in identifierTokens)
                {
                    switch (GetLexTypeString(token))
                    {
                        case IdentifierLexType:
                            {
                                stringBuilder = EscapeIdentifier(GetToken(token));
                                break;
                            }
                        case DotLexType:
                            {
                                identifierParts.Add(stringBuilder);
                                stringBuilder = string.Empty;
                                break;
                            }
                    }
                }

                // The text after the last dot is stored here, since no Dot follows it.
                identifierParts.Add(stringBuilder);
            }

            return new SqlIdentifier
            {
                Parts = identifierParts.ToArray(),
                SelectedPart = identifierParts.Count() - 1
            };
        }

        /// <summary>
        /// Builds parts the same way as the exact version, but SelectedPart starts at -1 and is set
        /// only for a part whose bounds, checked through CompareTo, contain location i. If several
        /// parts match, the last one wins.
        /// </summary>
        private SqlIdentifier GetIdentifier(List<object> identifierTokens, object i)
        {
            SqlIdentifier sqlidentifier = new SqlIdentifier { Parts = new string[0], SelectedPart = -1 };

            if (identifierTokens.Any())
            {
                var stringBuilder = string.Empty;
                object localLocation = GetLine(identifierTokens.First());
                foreach (var token in identifierTokens)
                {
                    switch (GetLexTypeString(token))
                    {
                        case IdentifierLexType:
                            {
                                stringBuilder = EscapeIdentifier(GetToken(token));
                                break;
                            }
                        case DotLexType:
                            {
                                sqlidentifier.Parts = sqlidentifier.Parts.Concat(new string[] { stringBuilder }).ToArray();
                                // The part counts as selected when i compares at or after the
                                // current start bound and at or before this dot's Line value.
                                if (CompareTo(i, localLocation) >= 0 && CompareTo(i, GetLine(token)) <= 0)
                                {
                                    sqlidentifier.SelectedPart = sqlidentifier.Parts.Count() - 1;
                                }
                                stringBuilder = string.Empty;
                                // The next part's start bound becomes this dot's Column value.
                                localLocation = GetColumn(token);
                                break;
                            }
                    }
                }

                sqlidentifier.Parts = sqlidentifier.Parts.Concat(new string[] { stringBuilder }).ToArray();
                if (CompareTo(i, localLocation) >= 0 && CompareTo(i, GetColumn(identifierTokens.Last())) <= 0)
                {
                    sqlidentifier.SelectedPart = sqlidentifier.Parts.Count() - 1;
                }
            }

            return sqlidentifier;
        }

        private string EscapeIdentifier(string token)
        {
            // Invoked with a null target, so the resolved EscapeIdentifier method must be static.
            return (string)ParserAssembly.GetType(GetEscapeSequenceTypeName()).GetMethod(@"EscapeIdentifier").Invoke(null, new object[] {token});
        }

        /// <summary>
        /// These helpers read token and tree members by their string names through the
        /// SolroFen.Reflection extensions, so the names must match the members of the loaded parser
        /// types.
        /// </summary>
        private static IEnumerable GetTokens(object o)
        {
            return o.GetProperty<IEnumerable>(@"Tokens");
        }

        private static string GetLexTypeString(object o)
        {
            return o.GetProperty<string>(@"strLexType");
        }

        private static string GetToken(object o)
        {
            return o.GetProperty<string>(@"Token");
        }

        private static bool GetIsEndToken(object o)
        {
            return o.GetProperty<bool>(@"IsEndToken");
        }

        private static object GetLine(object o)
        {
            return o.GetProperty<object>(@"Line");
        }

        private static object GetColumn(object o)
        {
            return o.GetProperty<object>(@"Column");
        }

        /// <summary>
        /// GetIdentifier treats a result of zero or more as "at or after" and zero or less as "at
        /// or before".
        /// </summary>
        private static int CompareTo(object o, object i)
        {
            return o.InvokeMethod<int>(@"CompareTo", i);
        }
        #endregion
    }
}
