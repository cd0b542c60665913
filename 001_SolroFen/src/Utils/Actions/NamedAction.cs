using System;

namespace SolroFen.Utils.Actions
{
	/// <summary>
	/// An action with the caption it is listed under.
	/// </summary>
	public class NamedAction
	{
		private readonly Action _action;

		public NamedAction(string name, Action action)
		{
			Name = name;
			_action = action;
		}

		public string Name { get; private set; }

		public void Execute()
		{
			_action();
		}

		public override string ToString()
		{
			return Name;
		}
	}
}
