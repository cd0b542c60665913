/*
 * Marks an AS keyword that follows an execute argument's value with the configured keyword case,
 * searching forward from the end of that value.
 */
using System;
using System.Collections.Generic;
using SolroFen.SqlFormatter.Formatters;
using SolroFen.SqlFormatter.Markers;
using SolroFen.SqlFormatter.Options;
using SolroFen.SqlFormatter.Utils;
using Microsoft.SqlServer.Management.SqlParser.Parser;

namespace SolroFen.SqlFormatter.TextCaseFormatters
{
	public class ExecuteArgumentFormatter: FormatterBase
	{
		protected override void FormatCore(SqlCodeObject element)
		{
			TextCase keywordsCase = GetOptions().TextCase.KeywordsCase;
			if(keywordsCase == TextCase.Unspecified) {
				return;
			}
			// Value is cast to SqlCodeObject; without a value there is no position to search from,
			// so nothing is marked.
			SqlCodeObject value = (SqlCodeObject)element.Value;
			if(value != null) {
				IList<Token> tokens = ExamineForwardSignificants(value.EndLocation, t => t.IsOfType("SQL_KEYWORD") && t.Text.ToLower() == "as");
				if(tokens != null) {
					MarkTextCase(tokens[0].StartLocation, new TextCaseMarker(keywordsCase));
				}
			}
		}
	}
}
