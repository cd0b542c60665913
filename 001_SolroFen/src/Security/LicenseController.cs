using System;
using System.Linq;
using System.Reflection;
using SolroFen.Common.Security;
using System.Runtime.CompilerServices;
using SolroFen.Settings;
using SolroFen.Treasures;

namespace SolroFen.Security
{
    public class LicenseController
    {
        public static readonly LicenseController Instance;

        [MethodImpl(MethodImplOptions.NoInlining)]
        static LicenseController()
        {
            // A single instance is built once per process. The constructor reads and rewrites the
            // stores, and it loads the saved activation.
            Instance = new LicenseController();
        }

        public const uint TrialDays = 30;

        public const uint CommunityDays = 120;

        private const string ActivationInfoKey = "ActivationInfo";

        private readonly DateTime _lastRun;

        public ActivationInfo ActivationInfo
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _activationInfo; }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // The activation is saved as Base64 under the same key the constructor reads, so
                // it survives a restart. A null value would throw here.
                _activationInfo = value;
                AppSettings.Instance.Put(ActivationInfoKey, Convert.ToBase64String(_activationInfo.ToBytes()));

                AppSettings.Instance.Flush();
            }
        }

        public ProductEdition ProductEdition
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                ProductEdition res;

                // A missing activation and one that is not applicable both count as Trial.
                if (_activationInfo == null)
                {
                    res = ProductEdition.Trial;
                }
                else if (_activationInfo.Applicability != ActivationApplicability.Applicable)
                {
                    res = ProductEdition.Trial;
                }
                else if (_activationInfo.ActivationKey.Edition == ProductEdition.Community)
                {
                    res = ProductEdition.Community;
                }
                else
                {
                    res = ProductEdition.Professional;
                }

                return res;
            }
        }

        public int DaysRemains
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                int res;

                // Without an applicable activation, days are counted from the earliest recorded
                // run. For example, a first run on 1 March gives 31 March as the expiry, so 10
                // March leaves 21 days. The count never drops below 0.
                if (_activationInfo == null || _activationInfo.Applicability != ActivationApplicability.Applicable)
                {
                    DateTime firstRunDate = _lastRun;
                    DateTime expireDate = firstRunDate.AddDays(TrialDays);

                    TimeSpan diff = expireDate.Subtract(DateTime.Today);

                    res = Math.Max(diff.Days, 0);
                }
                else
                {
                    if (_activationInfo.ActivationKey.Edition == ProductEdition.Community)
                    {
                        // Community time runs from the activation's DateStamp, so it restarts each
                        // time the activation is prolonged.
                        DateTime changeDate = _activationInfo.DateStamp;
                        DateTime expireDate = changeDate.AddDays(CommunityDays);

                        TimeSpan diff = expireDate.Subtract(DateTime.Today);

                        res = Math.Max(diff.Days, 0);
                    }
                    else
                    {
                        // Professional has no expiry. Callers get int.MaxValue and must not add to
                        // it.
                        res = int.MaxValue;
                    }
                }

                return res;
            }
        }

        /// <summary>
        /// Whether the feature may run now: the rule PrivacyExecutor applies to every gated
        /// command, licence days remaining.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool Check(Common.Features.Feature feature)
        {
            return DaysRemains > 0;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public string GetCurrentStateMessage()
        {
            string res;

			switch (ProductEdition)
            {
				case ProductEdition.Professional:
					res = "All boosters are unlocked forever";
					break;

				case ProductEdition.Community:
					res = string.Format("Community edition: for non-commercial use only: {0} days left", CommunityDays, DaysRemains.ToString("N0"));
					break;

				case ProductEdition.Trial:
					// When the trial is over, DaysRemains is clamped to 0, which selects the
					// expired message.
					res = DaysRemains <= 0
							  ? "Trial expired: boosters are locked"
							  : string.Format("Trial version: boosters will work on for {0} days", DaysRemains.ToString("N0"));
					break;

				default:
					res = "";
					break;
			}

            return res;
        }

        #region Implementation

        private ActivationInfo _activationInfo;

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static Version GetCurrentVersion()
        {
            return Assembly.GetExecutingAssembly().GetName().Version;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static DateTime GetAssemblyDate()
        {
            // The build number counts days from 1 January 2000. For example, build 5000 gives 9
            // September 2013.
            return new DateTime(2000, 1, 1).AddDays(GetCurrentVersion().Build);
        }

        private LicenseController()
        {
            Version version;
            string secret;

            version = GetCurrentVersion();

            ITreasureService[] treasureServices = new ITreasureService[2];

            treasureServices[0] = RegistryTreasureService.Instance;

            treasureServices[1] = IsolatedStorageTreasureService.Instance;

            var livingTreasureServicePairs = treasureServices.
                Select(treasureService => new { Me = treasureService, Secret = treasureService.DigUp(version.Major) }).
                ToArray();

            // The trial start is the earliest of every readable stored date, today, and the build
            // date plus 65 days, so it can only move earlier. A store that is empty or fails to
            // decode adds DateTime.MaxValue and never wins the minimum.
            DateTime powerlessFrom = livingTreasureServicePairs.
                Where(treasureService => treasureService.Secret != string.Empty).
                Select(treasureService => DecodeObfuscatedString(treasureService.Secret, DateTime.MaxValue)).
                Concat(new[] {DateTime.Today, GetAssemblyDate().AddDays(65)}).
                Min();

            _lastRun = powerlessFrom;

            secret = BuildObfuscatedString(_lastRun);

            // Only stores whose value differs from the new one are rewritten, so every store ends
            // up holding the same earliest date.
            livingTreasureServicePairs.
                Where(treasureService => treasureService.Secret != secret).
                ToList().
                ForEach(treasureService => treasureService.Me.Bury(version.Major, secret));

            string storedActivationInfo = AppSettings.Instance.Take<string>(ActivationInfoKey);

            if (string.IsNullOrEmpty(storedActivationInfo))
            {
                return;
            }

            // If the stored activation cannot be decoded, the error is swallowed and the edition
            // stays Trial. A failure after FromBytes still leaves the decoded activation in place.
            try
            {
                _activationInfo = ActivationInfo.FromBytes(Convert.FromBase64String(storedActivationInfo));

                // An applicable activation saved by an older assembly version is prolonged and
                // saved again. An activation that is not applicable is kept as loaded but left
                // unrenewed.
                if (_activationInfo.Applicability == ActivationApplicability.Applicable && _activationInfo.VersionStamp < version)
                {
                    _activationInfo.Prolong();
                    AppSettings.Instance.Put(ActivationInfoKey, Convert.ToBase64String(_activationInfo.ToBytes()));
                    AppSettings.Instance.Flush();
                }
            }
            catch
            {
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static string BuildObfuscatedString(DateTime o)
        {
            return Crypto.ToChecksumedString(o, dt => BitConverter.GetBytes(dt.ToBinary()));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static DateTime DecodeObfuscatedString(object s, DateTime def)
        {
            try
            {
                return Crypto.FromChecksumedString(
                    (string)s,
                    b => DateTime.FromBinary(BitConverter.ToInt64(b, 0)));
            }
            catch
            {
                return def;
            }
        }

        #endregion
    }
}
