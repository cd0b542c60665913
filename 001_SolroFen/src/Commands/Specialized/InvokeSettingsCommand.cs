using System;
using System.Runtime.CompilerServices;

namespace SolroFen.Commands.Specialized
{
	/// <summary>
	/// Opens the settings editor, at the given settings page when one is named, handing the page
	/// its startup argument.
	/// </summary>
	public class InvokeSettingsCommand
	{
		private readonly Type _editorType;
		private readonly object _startupArgument;

		public InvokeSettingsCommand()
		{
		}

		public InvokeSettingsCommand(Type editorType, object startupArgument = null)
		{
			_editorType = editorType;
			_startupArgument = startupArgument;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Execute()
		{
			SolroFenSettings.Instance.Edit(_editorType, _startupArgument);
		}
	}
}
