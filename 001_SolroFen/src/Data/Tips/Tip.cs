using System;

namespace SolroFen.Data.Tips
{
	public class Tip
	{
		public string Text { get; private set; }

		public TipKind Kind { get; private set; }

		/// <summary>
		/// Null until set, meaning the tip offers no action.
		/// </summary>
		public Func<string, Commands.Executor> ProvideAction { get; set; }

		public bool CloseButton { get; set; }

		public Tip(string text, TipKind kind)
		{
			CloseButton = false;
			Text = text;
			Kind = kind;
			ProvideAction = null;
		}
	}
}
