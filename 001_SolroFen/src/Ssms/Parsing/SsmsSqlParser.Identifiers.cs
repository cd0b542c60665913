using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace SolroFen.Ssms.Parsing
{
    public abstract partial class SsmsSqlParser
    {
        /// <summary>
        /// Every multipart name of the parse, resolved against the position: each run of end tokens
        /// made of identifiers and dots is one name, and an identifier right after another
        /// identifier starts the next one.
        /// </summary>
        private IEnumerable<SqlIdentifier> GetIdentifiers(IEnumerable tokens, object location)
        {
            var identifierTokens = new List<object>();
            foreach (var token in tokens.Cast<object>().Where(GetIsEndToken))
            {
                var lexType = GetLexTypeString(token);
                var partOfName = lexType == IdentifierLexType || lexType == DotLexType;
                if (identifierTokens.Any() && (!partOfName || lexType == IdentifierLexType && GetLexTypeString(identifierTokens.Last()) == IdentifierLexType))
                {
                    yield return GetIdentifier(identifierTokens, location);
                    identifierTokens = new List<object>();
                }

                if (partOfName)
                {
                    identifierTokens.Add(token);
                }
            }

            if (identifierTokens.Any())
            {
                yield return GetIdentifier(identifierTokens, location);
            }
        }
    }
}
