/*
 * Marks the UPDATE and FOR keywords that come before a DML trigger's first action with the
 * configured keyword case, searching backward from that action's start; an unspecified keyword
 * case leaves the text untouched.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SolroFen.SqlFormatter.Formatters;
using SolroFen.SqlFormatter.Markers;
using SolroFen.SqlFormatter.Options;
using SolroFen.SqlFormatter.Utils;
using Microsoft.SqlServer.Management.SqlParser.Parser;

namespace SolroFen.SqlFormatter.TextCaseFormatters
{
	public class DmlTriggerFormatter: FormatterBase
	{
		protected override void FormatCore(SqlCodeObject element)
		{
			TextCase keywordsCase = GetOptions().TextCase.KeywordsCase;
			if(keywordsCase == TextCase.Unspecified) {
				return;
			}
			// Actions must be non-empty for First(); a null result means no matching keyword was
			// found, otherwise result[0] is the token whose start receives the marker.
			IList<Token> result = ExamineBackwardSignificants(element.Actions.First().StartLocation, t => t.IsOfType("SQL_KEYWORD") && t.Text.ToLower() == "update");
			if(result != null) {
				MarkTextCase(result[0].StartLocation, new TextCaseMarker(keywordsCase));
			}
			result = ExamineBackwardSignificants(element.Actions.First().StartLocation, t => t.IsOfType("SQL_KEYWORD") && t.Text.ToLower() == "for", t => t.IsOfType("SQL_EOL_COMMENT"));
			if(result != null) {
				MarkTextCase(result[0].StartLocation, new TextCaseMarker(keywordsCase));
			}
		}
	}
}
