/*
 * Handles the item editor's control events by forwarding each one to a parameterless method of the
 * same class, ignoring the sender and event arguments. Every handler is a single call, so any
 * logic and state live in the methods it calls.
 */
using System;
using System.Windows.Forms;
using SolroFen.Settings;

namespace SolroFen.Features.PreferredConnections
{
    public partial class ItemsEditor : UserControl, ISettingsEditor, ISupportPersistState {
        /// <summary>
        /// Passes the binding source's current-item change on to OnCurrentChanged.
        /// </summary>
        private void BindingSourceOnCurrentChanged(object sender, EventArgs eventArgs) {
            OnCurrentChanged();
        }

        /// <summary>
        /// LoadServerNames runs on every DropDown event, not once, so the server name list is built
        /// again each time the list is opened.
        /// </summary>
        private void HostComboBoxOnDropDown(object sender, EventArgs eventArgs) {
            LoadServerNames();
        }

        private void AuthenticationComboBoxOnSelectedIndexChanged(object sender, EventArgs eventArgs) {
            UpdateAuthenticationMode();
        }

        /// <summary>
        /// Each check or uncheck calls UpdatePasswordChar.
        /// </summary>
        private void ShowPasswordCheckBoxOnCheckedChanged(object sender, EventArgs eventArgs) {
            UpdatePasswordChar();
        }

        private void ColorCodeButtonOnClick(object sender, EventArgs eventArgs) {
            SelectConnectionColor();
        }

        private void TestButtonOnClick(object sender, EventArgs eventArgs) {
            TestConnection();
        }

        private void ImportFromXmlOnClick(object sender, EventArgs eventArgs) {
            ImportFromXml();
        }

        private void ExportToXmlOnClick(object sender, EventArgs eventArgs) {
            ExportToXml();
        }

        private void CopyOnClick(object sender, EventArgs eventArgs) {
            CopyToClipboard();
        }

        private void PasteOnClick(object sender, EventArgs eventArgs) {
            PasteFromClipboard();
        }

        private void ImportSsmsConnectionsButtonOnClick(object sender, EventArgs eventArgs) {
            ImportSsmsConnections();
        }

        /// <summary>
        /// The alert text color and alert background color each have their own button and handler.
        /// </summary>
        private void AlertColorCodeButtonOnClick(object sender, EventArgs eventArgs) {
            SelectAlertColor();
        }

        private void AlertBackColorButtonOnClick(object sender, EventArgs eventArgs) {
            SelectAlertBackgroundColor();
        }
    }
}
