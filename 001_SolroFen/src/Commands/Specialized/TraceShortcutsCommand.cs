using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Microsoft.SqlServer.Management.Smo.RegSvrEnum;
using Microsoft.VisualStudio.CommandBars;
using SolroFen.Ssms;
using SolroFen.Ssms.Editor;

namespace SolroFen.Commands.Specialized
{
	/// <summary>
	/// Lists the host's keyboard shortcuts: each command with keys bound to it and those keys.
	/// onlyVisibleInCommandBar keeps the commands that have a visible button in a command bar and
	/// names where it is; onlyText puts the list as text into a new query window instead of a
	/// list window.
	/// </summary>
	public class TraceShortcutsCommand
	{
		private readonly bool _onlyVisibleInCommandBar;
		private readonly bool _onlyText;

		public TraceShortcutsCommand(bool onlyVisibleInCommandBar, bool onlyText)
		{
			_onlyVisibleInCommandBar = onlyVisibleInCommandBar;
			_onlyText = onlyText;
		}

		public void Execute()
		{
			var places = _onlyVisibleInCommandBar ? GetVisiblePlaces() : null;
			var rows = DteCommandsController.Commands.Cast<EnvDTE.Command>()
				.Select(command => new { Command = command, Bindings = GetBindings(command) })
				.Where(it => it.Bindings.Length > 0)
				.Where(it => places == null || places.ContainsKey(Key(it.Command.Guid, it.Command.ID)))
				.Select(it => new[]
				{
					it.Command.Name,
					string.Join(", ", it.Bindings),
					places == null ? string.Empty : places[Key(it.Command.Guid, it.Command.ID)]
				})
				.OrderBy(it => it[0])
				.ToArray();

			if (_onlyText)
			{
				EditorService.CreateSqlScript((UIConnectionInfo)null,
					string.Join("\r\n", rows.Select(it => string.Join("\t", it).TrimEnd('\t'))));
				return;
			}

			var list = new ListView { Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true };
			list.Columns.Add("Command", 260);
			list.Columns.Add("Shortcuts", 200);
			list.Columns.Add("Command bar", 200);
			list.Items.AddRange(rows.Select(it => new ListViewItem(it)).ToArray());
			var form = new Form { Text = "Shortcuts", Width = 700, Height = 480, Icon = Properties.Resources.MainIcon };
			form.Controls.Add(list);
			form.Show();
		}

		private static string[] GetBindings(EnvDTE.Command command)
		{
			var bindings = command.Bindings as IEnumerable;
			return bindings == null ? new string[0] : bindings.Cast<object>().Select(it => it.ToString()).ToArray();
		}

		private static string Key(string guid, int id)
		{
			return (guid ?? string.Empty).ToUpperInvariant() + ":" + id;
		}

		/// <summary>
		/// The command of every visible button of a visible command bar (popups followed), with the
		/// first place found: "MenuBar > Tools > Statistics".
		/// </summary>
		private static Dictionary<string, string> GetVisiblePlaces()
		{
			var places = new Dictionary<string, string>();
			foreach (CommandBar bar in (CommandBars)Dte.Instance.CommandBars)
			{
				if (bar.Visible)
					CollectPlaces(bar, bar.Name, places);
			}
			return places;
		}

		private static void CollectPlaces(CommandBar bar, string path, Dictionary<string, string> places)
		{
			foreach (CommandBarControl control in bar.Controls)
			{
				if (!control.Visible)
					continue;

				var place = path + " > " + (control.Caption ?? string.Empty).Replace("&", "");
				var popup = control as CommandBarPopup;
				if (popup != null)
				{
					CollectPlaces(popup.CommandBar, place, places);
					continue;
				}

				string guid;
				int id;
				DteCommandsController.Commands.CommandInfo(control, out guid, out id);
				var key = Key(guid, id);
				if (!places.ContainsKey(key))
					places[key] = place;
			}
		}
	}
}
