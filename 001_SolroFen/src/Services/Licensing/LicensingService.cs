using System;
using SolroFen.Common.Exceptions;
using SolroFen.Common.Services.Licensing;
using SolroFen.Common.Utils.Serialization;
using SolroFen.Settings;
using SolroFen.Threading;
using SolroFen.Utils;
using ProductKey = SolroFen.Common.Services.Licensing.LicenseKey;

namespace SolroFen.Services.Licensing
{
    /// <summary>
    /// The online licence of the About dialog: the activation key the licensing service issued for
    /// this device, kept in AppSettings, and the calls that get, renew and return it through
    /// LicensingApiClient. The calls run off the caller's thread; their callbacks come back on the
    /// caller's context with the failure, or null.
    /// </summary>
    public class LicensingService
    {
        private const string ActivationKeyKey = "ActivationKey";

        /// <summary>
        /// The product's website, the only address the code names; the pages below it are not
        /// known, so each link leads there.
        /// </summary>
        private const string WebsiteUrl = "http://www.solrofen.example";

        /// <summary>
        /// A stored key that no longer reads back (damaged) counts as none.
        /// </summary>
        public LicensingService()
        {
            SafeExecutor.DoAction(() => LicenseKey = ActivationKey2015.FromString(AppSettings.Instance.Take<string>(ActivationKeyKey)), null);
        }

        public ActivationKey2015 LicenseKey { get; private set; }

        public string SupportForumUrl
        {
            get { return WebsiteUrl; }
        }

        public string RegistrationUrl
        {
            get { return WebsiteUrl; }
        }

        public string RenewUrl
        {
            get { return WebsiteUrl; }
        }

        /// <summary>
        /// mode and modeText are the dialog's registration mode; the activation request has no
        /// field for them, so they go no further. An empty product key asks for an activation
        /// without a licence.
        /// </summary>
        public void DoActivation(bool mode, string modeText, string email, string registeredToName, string productKey,
            Action onSucceeded, Action<Exception> onFailed)
        {
            var userInfo = new UserInfo { RegisteredToName = registeredToName, ProductKey = productKey, Email = email };
            int space = registeredToName.LastIndexOf(' ');
            Run(() => SetActivationKey(LicensingApiClient.Activate(
                    productKey == string.Empty ? null : ProductKey.FromString(productKey), email,
                    space < 0 ? registeredToName : registeredToName.Substring(0, space),
                    space < 0 ? string.Empty : registeredToName.Substring(space + 1)), userInfo),
                error =>
                {
                    if (error == null)
                    {
                        onSucceeded();
                    }
                    else
                    {
                        onFailed(error);
                    }
                });
        }

        public void DoDeactivation(Action<Exception> completed)
        {
            Run(() =>
            {
                LicensingApiClient.Deactivate(LicenseKey);
                Forget();
            }, completed);
        }

        /// <summary>
        /// Forgets the key on this device without telling the licensing service.
        /// </summary>
        public void DoDeactivationOffline(Action<Exception> onFailed)
        {
            SafeExecutor.DoAction(Forget, onFailed);
        }

        /// <summary>
        /// A renewed key, when the service has one, replaces the stored one.
        /// </summary>
        public void DoProlongationCheck(Action<Exception> completed)
        {
            Run(() =>
            {
                var renewed = LicensingApiClient.CheckProlongation(LicenseKey);
                if (renewed != null)
                {
                    SetActivationKey(renewed, null);
                }
            }, completed);
        }

        /// <summary>
        /// Keeps a key only when it was issued for this device (its user or its machine).
        /// </summary>
        public void SetActivationKey(ActivationKey2015 key, UserInfo userInfo)
        {
            if (key == null)
            {
                throw new BizLogicException("The licensing service issued no activation key.");
            }

            if (!key.HardwareKey.IsSuitable(false))
            {
                throw new BizLogicException("The activation key was issued for another device.");
            }

            LicenseKey = key;
            AppSettings.Instance.Put(ActivationKeyKey, new ToChecksumedStringConverter<ActivationKey2015>().SaveToString(key));
            if (userInfo != null)
            {
                AppSettings.Instance.Put(typeof(UserInfo).FullName, userInfo);
            }
            AppSettings.Instance.Flush();
        }

        private void Forget()
        {
            LicenseKey = null;
            AppSettings.Instance.Put<string>(ActivationKeyKey, null);
            AppSettings.Instance.Flush();
        }

        private static void Run(Action call, Action<Exception> completed)
        {
            AsyncWorker.RunAsync(() => SafeExecutor.DoFunc(() =>
            {
                call();
                return (Exception)null;
            }, error => error), completed);
        }
    }
}
