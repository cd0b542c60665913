/*
 * Marks the OUTPUT keyword of an output clause, and any DELETED or INSERTED table name that opens
 * an output expression, for keyword casing. It reads the configured keyword case and scans forward
 * from the element start for OUTPUT. It then tests the first token of each output expression and
 * places a TextCaseMarker at every match.
 */
using System;
using System.Linq;
using Microsoft.SqlServer.Management.SqlParser.Parser;
using SolroFen.Utils;
using SolroFen.SqlFormatter.Formatters;
using SolroFen.SqlFormatter.Markers;
using SolroFen.SqlFormatter.Options;
using SolroFen.SqlFormatter.Utils;

namespace SolroFen.SqlFormatter.TextCaseFormatters
{
    public class OutputFormatter
        : FormatterBase
    {
        protected override void FormatCore( SqlCodeObject element )
        {
            var textCase = GetOptions().TextCase.KeywordsCase; //cache property as it has complex retrieval code
            // A keyword case equal to the enum default leaves the clause untouched.
            if( textCase == default( TextCase ) )
                return;

            var outputKeyword = ExamineForwardSignificants( element.StartLocation, it =>
                    it.IsOfType( TokenType.Keyword ) && string.Equals( it.Text.ToLower(), "output" ) );

            if( outputKeyword != null )
                MarkTextCase( outputKeyword[ 0 ].StartLocation, new TextCaseMarker( textCase ) );

            // Only the first token of each expression is tested, and the name is compared after
            // lowercasing.
            var tableKeywords = element
                .OutputExpressions
                .Select( it => it.Tokens.First() )
                .Where( it => it.IsOfType( TokenType.Keyword ) && new[] { "deleted", "inserted" }.Contains( it.Text.ToLower() ) );

            foreach( var token in tableKeywords )
                MarkTextCase( token.StartLocation, new TextCaseMarker( textCase ) );
        }
    }
}
