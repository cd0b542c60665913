/*
 * Declares the command source and the one-time child load that a worker offers.
 */
using System;
using System.Collections.Generic;

using SolroFen.Commands;

namespace SolroFen.UI.Workers
{
	public interface IChildrenWorker
	{
		Func<IEnumerable<Executor>> GetCommands { get; set; }

		void EnsureChildrenRequested();
	}
}
