/*
 * Gathers the distinct Global and Text Editor scopes used in DTE command key bindings, once, at
 * type initialization.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace SolroFen.Ssms
{
	public static class DteCommandContexts
	{
		public static IEnumerable<String> Items
		{
			get;
			private set;
		}

		static DteCommandContexts()
		{
			// Union with an empty array drops duplicates; the regex keeps the scope before "::",
			// so "Text Editor::Ctrl+K" yields "Text Editor".
			var contexts = (new String[] { })
					.Union((from e in DteCommandsController.Commands.Cast<EnvDTE.Command>()
							from b in ((System.Collections.IEnumerable)e.Bindings).Cast<String>()
							let m = System.Text.RegularExpressions.Regex.Match(b, "(?<context>(?:Global)|(?:Text Editor))::.*")
							where m.Success
							select m.Groups["context"].Value)
							.Where(c => c != String.Empty));

			// The query is deferred, so each enumeration re-reads the command bindings.
			Items = contexts.OrderBy(c => c);
		}
	}
}
