using System;

namespace SolroFen.Commands
{
	/// <summary>
	/// A titled action with an optional availability test: what a menu item, tool strip button or
	/// tip link shows (Title, enabled while IsAvailable) and runs (Execute).
	/// </summary>
	public class Executor
	{
		readonly Action action;
		readonly Func<bool> isAvailableFunc;

		/// <summary>
		/// A null availability test means the action is always available.
		/// </summary>
		public Executor(string title, Action action, Func<bool> isAvailableFunc)
		{
			Title = title;
			this.action = action;
			this.isAvailableFunc = isAvailableFunc;
		}

		public string Title { get; private set; }

		/// <summary>
		/// Asks the test again on every read, so a caller polling it (on idle, on selection)
		/// sees the current state.
		/// </summary>
		public bool IsAvailable
		{
			get { return isAvailableFunc == null || isAvailableFunc(); }
		}

		/// <summary>
		/// Runs the action when it is available; otherwise, or with no action, nothing happens.
		/// Exceptions from the action reach the caller. Subclasses that gate the action (the
		/// licence-gated PrivacyExecutor) call this once their own check has passed.
		/// </summary>
		public virtual void Execute()
		{
			if (action != null && IsAvailable)
			{
				action();
			}
		}
	}
}
