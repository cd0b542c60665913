/*
 * Serves one combo through two host command names: the fill name returns the option titles, and
 * the main name reports or applies the chosen text. Options come from GetOptions, cut to
 * MaxDropDownItems, and an option's title is QueryOptionTitle's result or else Convert.ToString of
 * the option. A choice is found by matching the text against those titles.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using EnvDTE;
using EnvDTE80;

namespace SolroFen.Commands.Adapters
{
	/// <summary>
	/// A drop-down combo. As with the host's combos, the command itself takes the chosen text in
	/// varIn (or gives the current title in varOut), and the command named with "List" after it fills
	/// the list.
	/// </summary>
	public class DropDownCommandAdapter<T> : CommandAdapterBase
	{
		public DropDownCommandAdapter(string progId, string caption)
			: base(progId, caption)
		{
			// int.MaxValue leaves the list uncut until a caller sets a limit.
			MaxDropDownItems = int.MaxValue;
		}

		public int MaxDropDownItems { get; set; }

		public Func<IEnumerable<T>> GetOptions { get; set; }

		public Func<string> QueryTitle { get; set; }

		public Func<T, string> QueryOptionTitle { get; set; }

		public Action<T> Execute { get; set; }

		protected override vsCommandControlType ControlType
		{
			get { return vsCommandControlType.vsCommandControlTypeDropDownCombo; }
		}

		private string FillCommandName
		{
			get { return FullName + "List"; }
		}

		public override bool Handles(string commandName)
		{
			return base.Handles(commandName) || commandName == FillCommandName;
		}

		private string GetTitle(T option)
		{
			return QueryOptionTitle != null ? QueryOptionTitle(option) : Convert.ToString(option);
		}

		private IEnumerable<T> Options()
		{
			return (GetOptions != null ? GetOptions() : Enumerable.Empty<T>()).Take(MaxDropDownItems);
		}

		public override vsCommandStatus QueryStatus(string commandName, ref object commandText)
		{
			if (QueryTitle != null)
			{
				// The status query also fills the combo's shown text whenever QueryTitle is set.
				commandText = QueryTitle();
			}
			return vsCommandStatus.vsCommandStatusSupported | vsCommandStatus.vsCommandStatusEnabled;
		}

		public override void Exec(string commandName, ref object varIn, ref object varOut)
		{
			if (commandName == FillCommandName)
			{
				varOut = Options().Select(GetTitle).ToArray();
				return;
			}
			// A null varIn is the host asking for the current text rather than making a choice, so
			// varOut gets QueryTitle's result.
			var chosen = varIn as string;
			if (chosen == null)
			{
				varOut = QueryTitle != null ? QueryTitle() : null;
				return;
			}
			// Options are fetched again and matched by exact title. With duplicate titles the
			// first one wins, and text that matches none runs nothing: with options titled "A" and
			// "B", choosing "B" runs Execute with the second option.
			var options = Options().Where(it => GetTitle(it) == chosen).ToList();
			if (options.Count > 0)
			{
				Run(() => Execute(options[0]), () => true);
			}
		}
	}
}
