using System;
using System.Runtime.CompilerServices;

namespace SolroFen.Commands.Specialized
{
	/// <summary>
	/// Opens the settings editor, at the given settings page when one is named.
	/// </summary>
	public class InvokeSettingsCommand
	{
		private readonly Type _editorType;

		public InvokeSettingsCommand()
		{
		}

		public InvokeSettingsCommand(Type editorType, object startupArgument = null)
		{
			_editorType = editorType;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Execute()
		{
			SolroFenSettings.Instance.Edit(_editorType);
		}
	}
}
