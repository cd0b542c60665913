/*
 * Event handlers for the preferred-connections editor. Each one ignores its sender and event
 * arguments and forwards to a single parameterless method. This keeps the control wiring in this
 * partial class separate from the editing logic.
 */
using System;
using System.Windows.Forms;
using SolroFen.Settings;

namespace SolroFen.Features.PreferredConnections
{
    public partial class PreferredConnectionsEditor : UserControl, ISettingsEditor, ISupportPersistState
    {
        private void OnTestConnectionClick(object sender, EventArgs e)
        {
            TestConnections();
        }

        private void OnCloneEntryClick(object sender, EventArgs e)
        {
            CloneEntry();
        }

        private void OnDeleteClick(object sender, EventArgs e)
        {
            Delete();
        }

        private void OnCopyConnectionString(object sender, EventArgs e)
        {
            CopyConnectionString();
        }

        private void OnDatabasesLoad(object sender, EventArgs e)
        {
            LoadDatabases();
        }

        private void OnSelectAlertColor(object sender, EventArgs e)
        {
            SelectAlertColor();
        }

        private void OnSelectAlertBackgroundColor(object sender, EventArgs e)
        {
            SelectAlertBackgroundColor();
        }

        private void OnPasteConnectionStringClick(object sender, EventArgs e)
        {
            PasteConnectionString();
        }

        /// <summary>
        /// This handler does no parsing of its own; all handling of the pasted serialized data
        /// happens in SetConnectionFromSerializedConnectionInfo.
        /// </summary>
        private void OnPasteSerializedConnectionInfo(object sender, EventArgs e)
        {
            SetConnectionFromSerializedConnectionInfo();
        }

        /// <summary>
        /// The save-as-text button calls ExportSelected, so the button and the method it runs have
        /// different names.
        /// </summary>
        private void OnSaveAsTextButtonClick(object sender, EventArgs e)
        {
            ExportSelected();
        }

        /// <summary>
        /// SelectedConnectionChanged runs on every current-item change, with no check of the sender
        /// or which item is now current.
        /// </summary>
        private void currentItemChanged(object sender, EventArgs e)
        {
            SelectedConnectionChanged();
        }
    }
}
