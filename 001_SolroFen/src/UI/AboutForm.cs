/*
 * Drives the About dialog's licensing panel: it fills the name, key and email fields from the
 * current activation key or from saved user data, then hands activation, deactivation,
 * prolongation checks and manually pasted keys to JEWehgfegC. Results come back through callbacks,
 * and the form's flags are set before each call. Every message goes through ShowStatus, which
 * colours messageLabel and also opens a message box whenever the text is not empty.
 * EnableDisableControls runs after each action.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Security.Cryptography;
using System.Windows.Forms;
using SolroFen.Common.Exceptions;
using SolroFen.Common.Services.Licensing;
using SolroFen.Core.Exceptions;
using SolroFen.Security;
using SolroFen.Services;
using SolroFen.Services.Licensing;
using SolroFen.Settings;
using SolroFen.Utils;
using SolroFen.Utils.UI;
using ActivationKey = SolroFen.Common.Services.Licensing.ActivationKey2015;

namespace SolroFen.UI
{
    /// <summary> Shows the About Application dialog. </summary>
    public partial class AboutForm : Form
    {
        private void LoadLicenseInfo()
        {
            v3IeqE83y6.Checked = false;
            XwWeTQ2dTh.Checked = true;
            L27eQfKpu0.Text = string.Empty;

            // Data from the active key wins. Saved UserInfo, read under the type's full name, is
            // used only when there is no key. If both are missing, the three fields keep their
            // current text.
            var key = (ActivationKey)JEWehgfegC.LicenseKey;
            if (key != null)
            {
                KPYeSRckUC.Text = key.RegisteredToName;
                // The key's Id is shown in the product-key field, while the fallback shows the
                // stored ProductKey string.
                o5de0u8oR1.Text = key.Id.ToString();
                Ym3entU0J8.Text = key.Email;
            }
            else
            {
                var userData = AppSettings.Instance.Take<UserInfo>(typeof(UserInfo).FullName);
                if (userData != null)
                {
                    KPYeSRckUC.Text = userData.RegisteredToName;
                    o5de0u8oR1.Text = userData.ProductKey;
                    Ym3entU0J8.Text = userData.Email;
                }
            }

            ccOdfFLuia.Text = string.Empty;
            // Passing an empty string clears the label without opening a message box.
            ShowStatus(string.Empty);
        }

        private void ClearOfflineOption()
        {
            v3IeqE83y6.Checked = false;
            ShowStatus(string.Empty);
        }

        private void ResetOfflineOption()
        {
            v3IeqE83y6.Checked = false;
            ShowStatus(string.Empty);
        }

        #region Actions

        private void OnActivate()
        {
            // The flag is set before DoActivation starts, so EnableDisableControls sees it right
            // after the call.
            P77eOEo7dT = true;

            // Trimmed input is kept in tLoebE6wSq, and the activation call reads its fields back
            // from there.
            tLoebE6wSq = new UserInfo
            {
                RegisteredToName = KPYeSRckUC.Text.Trim(),
                ProductKey = o5de0u8oR1.Text.Trim(),
                Email = Ym3entU0J8.Text.Trim()
            };

            JEWehgfegC.DoActivation(
                XwWeTQ2dTh.Checked,
                L27eQfKpu0.Text.Trim(),
                tLoebE6wSq.Email,
                tLoebE6wSq.RegisteredToName,
                tLoebE6wSq.ProductKey,
                OnActivationSucceeded,
                OnActivationFailed
                );
            EnableDisableControls();
        }

        private void OnDeactivate()
        {
            // A checked v3IeqE83y6 chooses offline deactivation, whose errors go straight to
            // LogAndShowException. Only the online path sets LsTefjbLnn and waits for a completion
            // callback.
            if (v3IeqE83y6.Checked)
            {
                JEWehgfegC.DoDeactivationOffline(LogAndShowException);
            }
            else
            {
                LsTefjbLnn = true;
                JEWehgfegC.DoDeactivation(OnDeactivationCompleted);
            }
            EnableDisableControls();
        }

        private void ShowMoreInfo()
        {
            USve6Mn0uY = true;
            JEWehgfegC.DoProlongationCheck(OnProlongationChecked);
            EnableDisableControls();
        }

        private void ApplyManualActivationKey()
        {
            try
            {
                // An empty or whitespace-only box is rejected before any format check.
                string text = ccOdfFLuia.Text.Trim();
                if (text == string.Empty)
                {
                    throw new BizLogicException(ExceptionMessages.EmptyActivationKey);
                }

                // A cheap wrapper check runs before Parse, so input such as "abc" gets a specific
                // message instead of a parser error.
                if (!text.StartsWith("<ActivationKey>") || !text.EndsWith("</ActivationKey>"))
                {
                    throw new BizLogicException("The activation key has an invalid format.");
                }

                var key = (ActivationKey)ActivationKey.Parse(text);
                // If Parse returns null, no key is applied and no status is shown.
                // EnableDisableControls still runs because it sits outside the try block.
                if (key != null)
                {
                    JEWehgfegC.SetActivationKey(key, null);
                    ShowStatus("The activation key has been applied.");
                }
            }
            catch (Exception ex)
            {
                LogAndShowException(ex);
            }
            EnableDisableControls();
        }

        #endregion

        #region Helpers

        private void LogAndShowException(Exception ex)
        {
            Logger.Error(ActionFailedMessage, ex);
            // Only BizLogicException text reaches the user, with at most one nested
            // BizLogicException message on a second line. For example, an IOException shows
            // OptionsDlgInternalError, and its details go only to the log.
            ShowStatus(
                ex is BizLogicException
                    ? ex.Message + (ex.InnerException is BizLogicException
                        ? Environment.NewLine + ex.InnerException.Message
                        : string.Empty)
                    : ExceptionMessages.OptionsDlgInternalError,
                Color.Red
                );
        }

        private void ShowStatus(string text)
        {
            ShowStatus(text, Color.Green);
        }

        private void ShowStatus(string text, Color color)
        {
            messageLabel.Text = text;
            messageLabel.ForeColor = color;
            // A red colour picks the error icon. Any other colour shows an information icon.
            if (!string.IsNullOrEmpty(text))
            {
                SolroFen.Utils.UI.MessageBoxHelper.Show(text, MessageBoxButtons.OK, Color.Red == color ? MessageBoxIcon.Error : MessageBoxIcon.Information);
            }
        }

        private static void ShowGeneralMessage()
        {
            MessageBox.Show("The operation could not be completed.");
        }

        #endregion

        private void OpenSupportForum()
        {
            // Failures to open the URL are handled by FileLoadErrorWrapper.
            FileUtils.OpenFile(JEWehgfegC.SupportForumUrl, FileLoadErrorWrapper);
        }

        private void CopySupportForumUrl()
        {
            string text = JEWehgfegC.SupportForumUrl;
            // The copied URL is then reported through a green status and a message box.
            Clipboard.SetText(text);
            ShowStatus(string.Format(Common.ResourceStrings.About_ClipboardCopyErr, text));
        }

        private void OpenRegistrationPage()
        {
            FileUtils.OpenFile(JEWehgfegC.RegistrationUrl, FileLoadErrorWrapper);
        }

        private void CopyRegistrationUrl()
        {
            string text = JEWehgfegC.RegistrationUrl;
            Clipboard.SetText(text);
            ShowStatus(string.Format(Common.ResourceStrings.About_ClipboardCopyErr, text));
        }

        private void OpenRenewPage()
        {
            FileUtils.OpenFile(JEWehgfegC.RenewUrl, FileLoadErrorWrapper);
        }

        private void CopyRenewUrl()
        {
            string text = JEWehgfegC.RenewUrl;
            Clipboard.SetText(text);
            ShowStatus(string.Format(Common.ResourceStrings.About_ClipboardCopyErr, text));
        }

        private void ShowHardwareKeyTrace()
        {
            // Writes to messageLabel directly, bypassing ShowStatus, so no message box opens and
            // the label colour stays as it was.
            messageLabel.Text = string.Join(Environment.NewLine, LicenseController.GetHardwareKeyTrace((ActivationKey)JEWehgfegC.LicenseKey));
        }

        private void ToggleDebugReporting()
        {
            // Reads the current setting and stores its negation, so each call flips reporting on
            // or off.
            OnlineCounter.ReportDebugInfo(PluginApplication.Instance, !OnlineCounter.IsReportDebugInfoEnabled(PluginApplication.Instance));
            MessageBox.Show(this, "The debug information reporting setting has been changed.");
            EnableDisableControls();
        }

        protected override void Dispose(bool disposing)
        {
            // Follows the designer pattern: the components container is released only on explicit
            // disposal.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
