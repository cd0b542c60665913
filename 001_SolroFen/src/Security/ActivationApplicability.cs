namespace SolroFen.Security
{
	/// <summary>
	/// Valid is 0; every other member names a reason the activation does not apply.
	/// </summary>
	public enum ActivationApplicability
	{
		Valid = 0,
		WrongMajor,
		AlienUserMachineToken,
		WrongUserInfo
	}
}
