/*
 * Shows the preferred connections options page, which holds only one label that fills the page and
 * points to the List page where entries are edited. The SettingsEditor attribute carries the page
 * title and a list of terms.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using SolroFen.Settings;

namespace SolroFen.Features.PreferredConnections
{
    /// <summary>
    /// The preferred connections page: the parent of the connections list.
    /// </summary>
    [SettingsEditor("Preferred Connections", "preferred", "connection", "switch", "color")]
    [ToolboxItem(false)]
    public class PreferredConnectionsSettingsEditor : UserControl, ISettingsEditor
    {
        public PreferredConnectionsSettingsEditor(IServiceProvider serviceProvider)
        {
            Controls.Add(new Label
            {
                Dock = DockStyle.Fill,
                Text = "Preferred connections are offered by Connection Switch, colour the status bar of their query windows, " +
                       "alert when a window connects to an important database and may connect at start-up. Edit them under List."
            });
        }

        /// <summary>
        /// The page holds no editable values, so nothing is loaded when it is shown.
        /// </summary>
        public void Activate()
        {
        }

        /// <summary>
        /// Nothing is stored, since the label is the page's only content.
        /// </summary>
        public void Save()
        {
        }
    }
}
