/*
 * Three outcomes of an activation check, marked Obsolete so any use is flagged.
 */
using System;

namespace SolroFen.Services.Licensing
{
	[Obsolete]
	public enum ActivationApplicabilityV2
	{
		Valid,
		AlienUserMachineToken,
		WrongUserInfo
	}
}
