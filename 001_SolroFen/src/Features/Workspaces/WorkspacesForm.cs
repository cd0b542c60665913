/*
 * A window over SolroFenSettings.Instance.Sessions. Save and Load hand off to their commands, and
 * Delete removes the selected session and saves the settings at once. Every button, Close
 * included, runs its action and then reloads the list, so the list shows whatever the action
 * changed.
 */
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using SolroFen.Commands.Specialized;
using SolroFen.Ssms.Sessions;

namespace SolroFen.Features.Workspaces
{
    /// <summary>
    /// The saved workspaces (named sessions of script files with their connections): save the open
    /// scripts as one, load one back, or delete one.
    /// </summary>
    public class WorkspacesForm : Form
    {
        /// <summary>
        /// Holds the Session objects themselves, so Delete can read the selection back as a
        /// Session; each line shows the item's ToString.
        /// </summary>
        private readonly ListBox lstWorkspaces;

        public WorkspacesForm()
        {
            Text = "Workspaces";
            StartPosition = FormStartPosition.CenterScreen;
            ShowInTaskbar = false;
            Size = new Size(420, 320);

            lstWorkspaces = new ListBox { Dock = DockStyle.Fill };
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Right, Width = 100, FlowDirection = FlowDirection.TopDown };
            AddButton(buttons, "Save...", () => new SaveSessionCommand().Execute());
            AddButton(buttons, "Load...", () => new LoadSessionCommand().Execute());
            AddButton(buttons, "Delete", Delete);
            // Close also goes through AddButton, so the list is reloaded after the form closes.
            var closeButton = AddButton(buttons, "Close", Close);

            Controls.Add(lstWorkspaces);
            Controls.Add(buttons);
            // Pressing Escape clicks this button.
            CancelButton = closeButton;
            ShowWorkspaces();
        }

        private Button AddButton(Control panel, string text, System.Action action)
        {
            var button = new Button { Text = text, Width = 90 };
            // The action runs first and the reload second, so the list shows what Save, Load or
            // Delete left in the settings.
            button.Click += (s, e) =>
            {
                action();
                ShowWorkspaces();
            };
            panel.Controls.Add(button);
            return button;
        }

        private void Delete()
        {
            var session = lstWorkspaces.SelectedItem as Session;
            // If nothing is selected, which includes an empty list, nothing is removed.
            if (session == null)
                return;

            // The session is removed from the settings' list and written out at once; the click
            // handler then reloads the list.
            SolroFenSettings.Instance.Sessions.Remove(session);
            SolroFenSettings.Instance.Save();
        }

        private void ShowWorkspaces()
        {
            lstWorkspaces.Items.Clear();
            lstWorkspaces.Items.AddRange(SolroFenSettings.Instance.Sessions.ToArray());
        }
    }
}
