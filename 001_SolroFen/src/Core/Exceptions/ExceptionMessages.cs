namespace SolroFen.Core.Exceptions
{
    /// <summary>
    /// Messages shown to the user when an action of a dialog fails.
    /// </summary>
    public static class ExceptionMessages
    {
        public const string EmptyActivationKey = "Please enter the activation key.";

        /// <summary>
        /// Shown in place of a failure that has no message meant for the user; the failure itself
        /// goes to the log.
        /// </summary>
        public const string OptionsDlgInternalError = "An internal error occurred. Please see the log for details.";
    }
}
