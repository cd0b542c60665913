using EnvDTE;
using EnvDTE80;
using Microsoft.VisualStudio.CommandBars;

namespace SolroFen.Commands.Adapters
{
	/// <summary>
	/// Where a command's button goes: the first name is a host command bar, the names after it a
	/// path of submenus under that bar, created when missing.
	/// </summary>
	public class CommandPlace
	{
		public CommandPlace(params string[] path)
		{
			Path = path;
			ButtonStyle = MsoButtonStyle.msoButtonCaption;
		}

		public string[] Path { get; private set; }

		public MsoButtonStyle ButtonStyle { get; set; }

		public bool BeginGroup { get; set; }

		public CommandBar GetCommandBar(CommandBars commandBars, Commands2 commands)
		{
			CommandBar bar;
			try
			{
				bar = commandBars[Path[0]];
			}
			catch (System.ArgumentException)
			{
				bar = (CommandBar)commands.AddCommandBar(Path[0], vsCommandBarType.vsCommandBarTypeToolbar, null, 1);
			}
			for (int i = 1; i < Path.Length; i++)
			{
				CommandBar submenu = null;
				foreach (CommandBarControl control in bar.Controls)
				{
					var popup = control as CommandBarPopup;
					if (popup != null && popup.Caption == Path[i])
					{
						submenu = popup.CommandBar;
						break;
					}
				}
				bar = submenu ?? (CommandBar)commands.AddCommandBar(Path[i], vsCommandBarType.vsCommandBarTypeMenu, bar, bar.Controls.Count + 1);
			}
			return bar;
		}
	}
}
