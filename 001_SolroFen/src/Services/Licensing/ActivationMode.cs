/*
 * Flags where sub-states include their parent's bits. Fraud is 256|16, so it contains Trial, and
 * FraudWrongHardwareKey (273) also contains every bit of TrialProfessionalExpired (17).
 */
using System;

namespace SolroFen.Services.Licensing
{
    /// <summary>
    /// Product activation mode 
    /// </summary>
    [Flags]
    public enum ActivationMode
    {
        Community   = 1 << 10,
        Trial       = 1 << 4,
        Fraud       = 1 << 8 | Trial,
        FraudWrongHardwareKey = 1 << 0 | Fraud,
        FraudDeactivated = 1 << 1 | Fraud,
        TrialProfessionalExpired = 1 << 0 | Trial,
        TrialCommunityExpired = 1 << 1 | Trial,
        Professional = 1 << 9,
        ProfessionalLimited = 1 << 0 | Professional,
    }       
}
