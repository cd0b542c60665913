namespace SolroFen.Security
{
	/// <summary>
	/// Applicable is 0; every other member names a reason the activation does not apply.
	/// </summary>
	public enum ActivationApplicability
	{
		Applicable = 0,
		WrongMajor,
		AlienUserMachineToken,
		WrongUserInfo
	}
}
