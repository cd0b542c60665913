/*
 * Supplies a list-item repository of post-execution commands, taking its defaults from
 * ExecutionPostCommand.GetDefaults and calling Load when constructed.
 */
using Microsoft.VisualStudio.Shell;
using SolroFen.Services.ListItems;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace SolroFen.Features.ExecutionPostHandling
{
	public class ExecutionPostCommandsRepository : ListItemsRepository<ExecutionPostCommand>
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override IEnumerable<ExecutionPostCommand> GetDefaults()
		{
			return ExecutionPostCommand.GetDefaults();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public ExecutionPostCommandsRepository()
		{
			// Load runs inside the constructor, so callers never need a separate load call after
			// creating the repository.
			this.Load();
		}
	}
}
