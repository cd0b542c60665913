/*
 * Applies the configured keyword case to two DDL trigger keywords. The first is the all keyword
 * reached through a comma and a database token after the trigger name. The second is the on
 * keyword found by scanning back from the first event.
 */
using Microsoft.SqlServer.Management.SqlParser.Parser;
using SolroFen.SqlFormatter.Formatters;
using SolroFen.SqlFormatter.Markers;
using SolroFen.SqlFormatter.Options;
using SolroFen.SqlFormatter.Utils;
using System.Linq;

namespace SolroFen.SqlFormatter.TextCaseFormatters
{
	public class DdlTriggerFormatter : FormatterBase
	{
		protected override void FormatCore(SqlCodeObject element)
		{
            var textCase = GetOptions().TextCase.KeywordsCase;

            if (textCase != TextCase.Unspecified)
			{
				var tokens = ExamineForwardSignificants(element.Name.EndLocation,
                                                        it => it.IsOfType("comma"),
                                                        it => it.IsOfType("database"),
                                                        it => it.IsOfType("keyword") && it.Text.ToLower() == "all");
                if (tokens != null)
				{
					// Index 2 is the all keyword; the comma and database tokens only anchor the
					// match.
					MarkTextCase(tokens[2].StartLocation, new TextCaseMarker(textCase));
				}

				// First() throws when Events is empty, so this step needs the trigger to have at
				// least one event.
				tokens = ExamineBackwardSignificants(element.Events.First().StartLocation,
                                                     it => it.IsOfType("keyword") && it.Text.ToLower() == "on");

				if (tokens != null)
				{
					MarkTextCase(tokens[0].StartLocation, new TextCaseMarker(textCase));
				}
			}
		}
	}
}
