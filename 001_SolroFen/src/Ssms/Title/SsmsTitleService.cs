/*
 * Rewrites the SSMS main window caption from the title settings while the custom caption is
 * switched on and licensed. Update or SetEnabled turns a 250 ms timer and a listener on the main
 * window on or off. Each tick, and each switch, runs UpdateTitle. UpdateTitle picks the
 * no-documents, connected or disconnected pattern for the active document, fills its tokens
 * through the Resolve methods and writes the result with SetWindowText. FilterMessage flags
 * WM_SETTEXT messages except while UpdateTitle is writing, which UpdateTitle marks by clearing
 * _protectTitle. Turning the caption off writes back the caption captured when the service was
 * built.
 */
using System;
using System.IO;
using EnvDTE;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Microsoft.SqlServer.Management.Smo.RegSvrEnum;
using Microsoft.SqlServer.Management.UI.VSIntegration.Editors;
using SolroFen.Connections;
using SolroFen.Security;
using SolroFen.Win32;

namespace SolroFen.Ssms.Title {
    public class SsmsTitleService {
        private const int WM_SETTEXT = 0x000C;

        public static readonly SsmsTitleService Instance = new SsmsTitleService();

        private readonly string _ssmsCaption = Dte.Instance.Name;
        private readonly Timer _timer;
        private bool _enabled;
        private NativeWindowListener _listener;
        private bool _protectTitle = true;

        private SsmsTitleService() {
            // UpdateTitle is rerun on each tick so the caption follows the active document and its
            // connection; the Windows Forms timer ticks on the UI thread.
            _timer = new Timer {Interval = 250};
            _timer.Tick += OnTimerTick;
        }

        /// <summary>
        /// Runs at launch and after every settings change: the title is rewritten while the
        /// custom caption is switched on and licensed.
        /// </summary>
        public void Update() {
            SetEnabled(SolroFenSettings.Instance.SsmsTitleSettings.UseCustomTitle && LicenseController.Instance.IsAuthorized(SolroFen.Common.Features.Feature.CustomTitle));
        }

        public void SetEnabled(bool value) {
            // A repeated value returns early, so a second listener is never created. At start
            // _enabled is false, so SetEnabled(false) never touches the still-null listener.
            if (_enabled == value)
                return;

            _enabled = value;
            _timer.Enabled = _enabled;

            if (_enabled) {
                _listener = new NativeWindowListener(Dte.Instance.MainWindow.HWnd, FilterMessage);
            } else {
                _listener.ReleaseHandle();
            }

            // This runs in both directions: enabling applies the pattern at once, and disabling
            // leaves _enabled false, so the saved caption is written back.
            UpdateTitle();
        }

        private void UpdateTitle() {
            var title = _ssmsCaption;

            if (_enabled) {
                var documentFrame = ShellUtilities.GetCurrentDocumentFrame();
                var noDocuments = SolroFenSettings.Instance.SsmsTitleSettings.SSMSWindowTitleCustomNoDocumentsPattern;

                // With every document closed the page's no-documents pattern is used; empty keeps
                // SSMS's own caption.
                if (documentFrame == null && !string.IsNullOrEmpty(noDocuments)) {
                    title = Regex.Replace(noDocuments, "\\@Ssms", _ssmsCaption, RegexOptions.IgnoreCase);
                } else if (documentFrame != null) {
                    var window = ShellUtilities.GetWindow(documentFrame);
                    // A frame whose window has no document or project item keeps the saved
                    // caption.
                    if (window?.Document?.ProjectItem != null) {
                        var name = window.Document.ProjectItem.Name;
                        var view = ShellUtilities.GetView(documentFrame) as ISqlScriptWindowWithConnection;

                        if (view != null && view.Connection != null) {
                            // Example with the default pattern: name Query1.sql, server srv,
                            // database db1, user sa and caption SSMS give Query1.sql - srv.db1
                            // (sa) - SSMS.
                            title = ResolveConnectedTitle(name, view.Connection);
                        } else {
                            title = ResolveOfflineDocument(name);
                        }

                        // This runs for connected and disconnected documents alike; with no
                        // connection, @Connection becomes empty.
                        title = ResolveParts(title, window.Document.ProjectItem, view?.Connection);
                    }
                }
            }

            // The flag is cleared only around this write, so FilterMessage returns false for the
            // WM_SETTEXT this write produces. It is set again right after, so later caption
            // changes are flagged.
            _protectTitle = false;
            NativeMethods.SetWindowText(Dte.Instance.MainWindow.HWnd, title);
            _protectTitle = true;
        }

        private string ResolveConnectedTitle(string name, UIConnectionInfo c) {
            var result = SolroFenSettings.Instance.SsmsTitleSettings.TitlePattern;

            // Tokens match case-insensitively, so @filename works too; @FileName is filled before
            // @Ssms and the connection tokens.
            result = Regex.Replace(result, "\\@FileName", name, RegexOptions.IgnoreCase);
            result = Regex.Replace(result, "\\@Ssms", _ssmsCaption, RegexOptions.IgnoreCase);

            return ResolveConnection(result, c);
        }

        private static string ResolveConnection(string result, UIConnectionInfo c) {
            var connection = new ConnectionPresenter(c);
            // ResolveParts also calls this for ConnectionPattern, so that pattern takes the same
            // three tokens from ConnectionPresenter.
            result = Regex.Replace(result, "\\@Server", connection.Server, RegexOptions.IgnoreCase);
            result = Regex.Replace(result, "\\@Database", connection.Database, RegexOptions.IgnoreCase);
            result = Regex.Replace(result, "\\@User", connection.UserName, RegexOptions.IgnoreCase);

            return result;
        }

        /// <summary>
        /// The parts of the caption: @Solution, @Project and @Connection give the open solution, the document's
        /// project and its connection, each written by its pattern of the page (@Name the solution's or project's
        /// name; the connection's tokens as above), and nothing where there is none.
        /// </summary>
        private static string ResolveParts(string result, ProjectItem item, UIConnectionInfo c) {
            var settings = SolroFenSettings.Instance.SsmsTitleSettings;
            var solution = Dte.Instance.Solution?.FullName;
            var project = item.ContainingProject?.Name;

            // Example: a solution file Sales.ssmssln with SolutionPattern [@Name] gives [Sales].
            // With the default empty pattern, or with no solution open, the token simply
            // disappears.
            result = Regex.Replace(result, "\\@Solution", string.IsNullOrEmpty(solution) ? string.Empty
                : Regex.Replace(settings.SolutionPattern, "\\@Name", Path.GetFileNameWithoutExtension(solution), RegexOptions.IgnoreCase), RegexOptions.IgnoreCase);
            result = Regex.Replace(result, "\\@Project", string.IsNullOrEmpty(project) ? string.Empty
                : Regex.Replace(settings.ProjectPattern, "\\@Name", project, RegexOptions.IgnoreCase), RegexOptions.IgnoreCase);
            result = Regex.Replace(result, "\\@Connection", c == null ? string.Empty : ResolveConnection(settings.ConnectionPattern, c), RegexOptions.IgnoreCase);

            return result;
        }

        private string ResolveOfflineDocument(string name) {
            var result = SolroFenSettings.Instance.SsmsTitleSettings.NoConnectionTitlePattern;

            // Only @FileName and @Ssms are filled here; @Server, @Database and @User stay as
            // typed, and ResolveParts then fills the part tokens.
            result = Regex.Replace(result, "\\@FileName", name, RegexOptions.IgnoreCase);
            result = Regex.Replace(result, "\\@Ssms", _ssmsCaption, RegexOptions.IgnoreCase);

            return result;
        }

        private void OnTimerTick(object sender, EventArgs e) {
            UpdateTitle();
        }

        private bool FilterMessage(Message message) {
            // True means a WM_SETTEXT arrived while UpdateTitle was not writing; every other
            // message gives false.
            return message.Msg == WM_SETTEXT && _protectTitle;
        }
    }
}
