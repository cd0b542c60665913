/*
 * Attribute carrying one settable integer, SavingSeconds, and no constructor arguments.
 */
using System;

namespace SolroFen.Common.Features
{
	public class StatisticsCounterAttribute : Attribute
	{
		#region Property (1)

		public int SavingSeconds { get; set; }

		#endregion
	}
}
