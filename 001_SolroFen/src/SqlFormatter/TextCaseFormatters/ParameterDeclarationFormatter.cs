/*
 * Marks the AS keyword and the OUT or OUTPUT keyword of a parameter declaration for keyword
 * casing. Both searches start after the declared type and pass the element's end as their limit.
 * Each token found gets a TextCaseMarker with the configured case.
 */
using System;
using Microsoft.SqlServer.Management.SqlParser.Parser;
using SolroFen.Utils;
using SolroFen.SqlFormatter.Formatters;
using SolroFen.SqlFormatter.Markers;
using SolroFen.SqlFormatter.Options;
using SolroFen.SqlFormatter.Utils;

namespace SolroFen.SqlFormatter.TextCaseFormatters
{
    public class ParameterDeclarationFormatter
        : FormatterBase
    {
        protected override void FormatCore( SqlCodeObject element )
        {
            var textCase = GetOptions().TextCase.KeywordsCase; //cache property as it has complex retrieval code
            if( textCase == default( TextCase ) )
                return;

            var as_keyword = GetForward( element.Type.EndLocation, it => it.IsOfType( TokenType.Keyword )
												&& it.Text.ToLower() == "as", element.EndLocation );
            if( as_keyword != null )
                MarkTextCase( as_keyword.StartLocation, new TextCaseMarker( textCase ) );

            // OUT and OUTPUT are both accepted, compared after lowercasing, and only the first
            // match is marked.
            var output_keyword = GetForward( element.Type.EndLocation, it => it.IsOfType( TokenType.Keyword )
												&& ( it.Text.ToLower() == "out" || it.Text.ToLower() == "output" ), element.EndLocation );
            if( output_keyword != null )
                MarkTextCase( output_keyword.StartLocation, new TextCaseMarker( textCase ) );
        }
    }
}
