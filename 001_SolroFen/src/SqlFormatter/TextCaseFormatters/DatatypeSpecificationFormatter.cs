/*
 * Marks data-type keywords near a code object's data type with the configured keyword case, using
 * two token-pattern scans: one forward from the type's end and one from its start. Each scan marks
 * one keyword at a fixed position in its pattern. Nothing is marked when the case is Unspecified
 * or there is no data type.
 */
using SolroFen.SqlFormatter.Formatters;
using SolroFen.SqlFormatter.Markers;
using SolroFen.SqlFormatter.Options;
using SolroFen.SqlFormatter.Utils;
using Microsoft.SqlServer.Management.SqlParser.Parser;
using System.Linq;

namespace SolroFen.SqlFormatter.TextCaseFormatters
{
    public class DataTypeSpecificationFormatter : FormatterBase
	{
		protected override void FormatCore(SqlCodeObject element)
		{
			var textCase = GetOptions().TextCase.KeywordsCase;

			var dataType = element.DataType;

			if (textCase != TextCase.Unspecified && dataType != null)
			{
                // Looks after the type's end for an opening parenthesis followed by a listed type
                // keyword. The list is compared in lower case, so VARCHAR and varchar both match.
                var tokens = ExamineForwardSignificants(dataType.EndLocation,
                                                        it => it.IsOfType("lparen"), /*Token 1, (*/
                                                        it => it.IsOfType("keyword") && (new[] { "bit", "char", "date", "datetime", "datetime2", "datetime2", "datetimeoffset", "decimal", "float", "hierarchyid", "money", "nchar", "ntext", "numeric", "nvarchar", "smalldatetime", "smallmoney", "sqlvariant", "text", "time", "varchar" }.Contains(it.Text.ToLower())) /*Token 2, "datatype" */);
                if (tokens != null)
                {
					MarkTextCase(tokens[1].StartLocation, new TextCaseMarker(textCase));
				}

                tokens = ExamineForwardSignificants(dataType.StartLocation,
                                                    it => it.IsOfType("keyword") && it.Text.ToLower() == "max",
                                                    it => it.IsOfType("comma"),
                                                    it => it.IsOfType("rparen"),
                                                    it => it.IsOfType("keyword") && it.Text.ToLower() == "varying");
                if (tokens != null)
                {
					// Index 3 is the fourth predicate's token: the varying keyword that comes
					// after max, a comma and a closing parenthesis.
					MarkTextCase(tokens[3].StartLocation, new TextCaseMarker(textCase));
				}
			}
		}
	}
}
