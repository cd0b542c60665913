/*
 * Describes a message shown to the user, with a kind and an optional action factory; the
 * constructor sets no close button and no action, so callers assign those afterwards.
 */
using System;

namespace SolroFen.Data.Tips
{
	public class Tip
	{
		public const int ShowForFiveSeconds = 5000;

		public const int ShowForTenSeconds = 10000;

		public const int ShowForMinute = 60000;

		public string Text { get; private set; }

		public TipKind Kind { get; private set; }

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
