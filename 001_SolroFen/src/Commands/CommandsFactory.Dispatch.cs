/*
 * Holds one factory instance whose adapters are registered with the host when Create runs. It then
 * answers the host's QueryStatus and Exec calls by handing each command name to the first adapter
 * that accepts it.
 */
using System.Collections.Generic;
using System.Linq;
using EnvDTE;
using EnvDTE80;
using Microsoft.VisualStudio.CommandBars;
using SolroFen.Commands.Adapters;
using AddIn = EnvDTE.AddIn;

namespace SolroFen.Commands
{
	/// <summary>
	/// Registers the add-in's commands with the host and routes the host's status queries and
	/// executions to them.
	/// </summary>
	public partial class CommandsFactory
	{
		private List<CommandAdapterBase> commandAdapters = new List<CommandAdapterBase>();

		private AddIn _addInInstance;

		public static CommandsFactory Instance { get; private set; }

		public static CommandsFactory Create()
		{
			// Instance is set before registration, and each call to Create replaces it with a new
			// factory.
			Instance = new CommandsFactory();
			var dte = Ssms.Dte.Instance;
			foreach (var adapter in Instance.commandAdapters)
			{
				adapter.Register(Instance._addInInstance, (Commands2)dte.Commands, (CommandBars)dte.CommandBars);
			}
			return Instance;
		}

		private CommandAdapterBase Find(string commandName)
		{
			// The first match wins, so a later adapter that accepts the same name, such as a
			// drop-down's fill name, is never reached.
			return commandAdapters.FirstOrDefault(it => it.Handles(commandName));
		}

		public void QueryStatus(string CmdName, vsCommandStatusTextWanted NeededText, ref vsCommandStatus StatusOption, ref object CommandText)
		{
			var adapter = Find(CmdName);
			// For a name no adapter handles, StatusOption and Handled stay as the caller passed
			// them.
			if (adapter != null)
			{
				StatusOption = adapter.QueryStatus(CmdName, ref CommandText);
			}
		}

		public void Exec(string CmdName, vsCommandExecOption ExecuteOption, ref object VariantIn, ref object VariantOut, ref bool Handled)
		{
			var adapter = Find(CmdName);
			if (adapter != null)
			{
				adapter.Exec(CmdName, ref VariantIn, ref VariantOut);
				Handled = true;
			}
		}
	}
}
