using System;
using System.Linq;
using EnvDTE;
using EnvDTE80;
using Microsoft.VisualStudio.CommandBars;
using SolroFen.Common.Features;

namespace SolroFen.Commands.Adapters
{
	/// <summary>
	/// One named host command of the add-in: registers it with its buttons, answers the host's
	/// status queries and runs it. A command of a licensed feature runs behind the licence check.
	/// </summary>
	public abstract class CommandAdapterBase
	{
		protected CommandAdapterBase(string progId, string caption)
		{
			Caption = caption;
			Name = new string(caption.Where(char.IsLetterOrDigit).ToArray());
			FullName = progId + "." + Name;
			CommandBarButtonStyle = vsCommandStyle.vsCommandStylePictAndText;
			CommandPlaces = new CommandPlace[0];
		}

		public string Name { get; private set; }

		public string FullName { get; private set; }

		public string Caption { get; private set; }

		public string Description { get; set; }

		public string Tooltip { get; set; }

		public int Picture { get; set; }

		public Feature Feature { get; set; }

		public vsCommandStyle CommandBarButtonStyle { get; set; }

		public CommandPlace[] CommandPlaces { get; set; }

		protected virtual vsCommandControlType ControlType
		{
			get { return vsCommandControlType.vsCommandControlTypeButton; }
		}

		public virtual bool Handles(string commandName)
		{
			return commandName == FullName;
		}

		public void Register(AddIn addIn, Commands2 commands, CommandBars commandBars)
		{
			Command command;
			try
			{
				command = commands.Item(FullName, -1);
			}
			catch (ArgumentException)
			{
				object[] contextGuids = new object[0];
				command = commands.AddNamedCommand2(addIn, Name, Caption, Tooltip ?? Description, false, Picture, ref contextGuids,
					(int)(vsCommandStatus.vsCommandStatusSupported | vsCommandStatus.vsCommandStatusEnabled),
					(int)CommandBarButtonStyle, ControlType);
			}
			foreach (var place in CommandPlaces)
			{
				var control = command.AddControl(place.GetCommandBar(commandBars, commands), 1) as CommandBarButton;
				if (control != null)
				{
					control.Style = place.ButtonStyle;
					control.BeginGroup = place.BeginGroup;
				}
			}
		}

		public abstract vsCommandStatus QueryStatus(string commandName, ref object commandText);

		public abstract void Exec(string commandName, ref object varIn, ref object varOut);

		/// <summary>
		/// Runs the action, behind the licence check when the command belongs to a feature.
		/// </summary>
		protected void Run(Action action, Func<bool> isAvailable)
		{
			if (Feature == default(Feature))
			{
				action();
				return;
			}
			new PrivacyExecutor(Caption, action, isAvailable).Execute();
		}
	}
}
