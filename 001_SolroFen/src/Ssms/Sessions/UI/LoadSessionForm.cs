/*
 * A dialog that lists the sessions from the settings, shows the files of the selected one in a
 * checked list, and hands back the files left checked. Choosing a session refills the file list
 * through ShowFiles, and each file's initial check comes from its ShouldOpen.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace SolroFen.Ssms.Sessions.UI
{
    /// <summary>
    /// Picks a saved session (the last saved first) and which of its files to open: a file that
    /// is missing or already open starts unchecked.
    /// </summary>
    public class LoadSessionForm : Form
    {
        private readonly ComboBox cbSessions;
        private readonly CheckedListBox lstFiles;

        /// <summary>
        /// The checked files of the chosen session, each with its connection.
        /// </summary>
        public IEnumerable<SessionFile> Files
        {
            // The result is deferred: each enumeration reads the check marks as they are at that
            // moment and builds new SessionFile objects from the checked adapters.
            get { return lstFiles.CheckedItems.Cast<SessionFileAdapter>().Select(it => new SessionFile { Path = it.Path, Connection = it.Connection }); }
        }

        public LoadSessionForm()
        {
            Text = "Load Session";
            StartPosition = FormStartPosition.CenterScreen;
            ShowInTaskbar = false;
            Size = new Size(520, 360);

            cbSessions = new ComboBox { Dock = DockStyle.Top, DropDownStyle = ComboBoxStyle.DropDownList };
            lstFiles = new CheckedListBox { Dock = DockStyle.Fill, CheckOnClick = true, FormattingEnabled = true };
            // With FormattingEnabled set, the list shows FileTitle's text rather than the
            // adapter's ToString.
            lstFiles.Format += (s, e) => e.Value = FileTitle((SessionFileAdapter)e.ListItem);
            // The handler is attached before the sessions are added and the index is set, so
            // selecting the last session fills the file list at once. With no sessions the index
            // stays -1 and the list stays empty.
            cbSessions.SelectedIndexChanged += (s, e) => ShowFiles((Session)cbSessions.SelectedItem);
            cbSessions.Items.AddRange(SolroFenSettings.Instance.Sessions.ToArray());
            cbSessions.SelectedIndex = cbSessions.Items.Count - 1;

            var okButton = new Button { Text = "Load", Dock = DockStyle.Right, DialogResult = DialogResult.OK };
            var cancelButton = new Button { Text = "Cancel", Dock = DockStyle.Right, DialogResult = DialogResult.Cancel };
            var buttons = new Panel { Dock = DockStyle.Bottom, Height = 30 };
            buttons.Controls.Add(okButton);
            buttons.Controls.Add(cancelButton);

            // The fill list is added first so that it is docked last and takes only the space the
            // combo box and button panel leave.
            Controls.Add(lstFiles);
            Controls.Add(cbSessions);
            Controls.Add(buttons);
            AcceptButton = okButton;
            CancelButton = cancelButton;
        }

        private void ShowFiles(Session session)
        {
            lstFiles.Items.Clear();
            if (session == null)
                return;

            foreach (var file in session.Files.Select(it => new SessionFileAdapter(it)))
                lstFiles.Items.Add(file, file.ShouldOpen);
        }

        private static string FileTitle(SessionFileAdapter file)
        {
            var title = file.Path + (file.Connection != null ? " (" + file.Connection.ServerName + ")" : string.Empty);
            // A ready file connected to server srv shows as its path plus " (srv)". Any other
            // state also appends " - " and the applicability's name.
            return file.Applicability == SessionFileApplicability.Ready ? title : title + " - " + file.Applicability;
        }
    }
}
