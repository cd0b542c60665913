using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Microsoft.SqlServer.Management.Smo.RegSvrEnum;
using SolroFen.Connections;
using SolroFen.Data.Tips;
using SolroFen.Diagnostics;
using SolroFen.Logging;
using SolroFen.Security;
using SolroFen.Ssms;
using SolroFen.Ssms.Editor;
using SolroFen.Statistics;
using SolroFen.UI.Tips;
using SolroFen.Utils;
using Feature = SolroFen.Common.Features.Feature;

namespace SolroFen.Features.AlertTips
{
    /// <summary>
    /// Shows the alert of a preferred connection marked "show alert" inside the query windows
    /// connected to it: in the active window only or in all windows (AlertTipsMode), at the
    /// corner or edge AlertTipsAlign names. A server-level entry alerts for every database of
    /// its server that has no entry of its own.
    /// </summary>
    public class AlertTipsService
    {
        public static readonly AlertTipsService Instance = new AlertTipsService();

        private const int Margin = 8;

        private readonly Dictionary<Control, AlertTipControl> _tips = new Dictionary<Control, AlertTipControl>();
        private bool _listening;

        private AlertTipsService()
        {
        }

        /// <summary>
        /// Runs at launch and after every settings change: the alerts are listened for while they
        /// are on and licensed.
        /// </summary>
        public void Update()
        {
            Listen(SolroFenSettings.Instance.AlertTipsMode != AlertTipsMode.None && LicenseController.Instance.IsAuthorized(Feature.ImportantConnectionAlerter));
        }

        /// <summary>
        /// Enabled, the alerts follow every change of the active window or its connection;
        /// disabled, every alert is removed.
        /// </summary>
        public void Listen(bool enabled)
        {
            if (enabled && !_listening)
                DocumentsConnectionTracker.Instance.RegisterListener(Refresh);
            else if (!enabled && _listening)
                DocumentsConnectionTracker.Instance.UnRegisterListener(Refresh);

            _listening = enabled;
            Refresh();
        }

        private void Refresh()
        {
            SafeExecutor.DoAction(() =>
            {
                var settings = SolroFenSettings.Instance;
                var activeFrame = ShellUtilities.GetCurrentDocumentFrame();
                var views = new List<Control>();
                foreach (var frame in ShellUtilities.GetDocumentFrames())
                {
                    var editor = EditorObject.CreateFrom(frame);
                    var view = ShellUtilities.GetView(frame) as Control;
                    if (editor == null || view == null)
                        continue;

                    views.Add(view);
                    var shown = _listening && (settings.AlertTipsMode == AlertTipsMode.AllWindows
                                || settings.AlertTipsMode == AlertTipsMode.ActiveWindow && frame == activeFrame);
                    Place(view, shown && editor.SingleConnection ? FindAlert(editor.Connection) : null, settings.AlertTipsAlign);
                }

                // Windows closed since the last refresh.
                foreach (var view in _tips.Keys.Except(views).ToList())
                    Place(view, null, settings.AlertTipsAlign);
            }, e => GeneralLogger.Instance.ErrorException("Alert tips could not be updated.", e));
        }

        private static AlertTip FindAlert(UIConnectionInfo connection)
        {
            var entries = SolroFenSettings.Instance.PreferredConnections.Where(it => it.ShowAlert && it.ConnectionInfo != null).ToList();
            var entry = entries.FirstOrDefault(it => !it.ConnectionInfo.IsServerOnlyConnection() && ConnectionEqualityComparer.Full.Equals(it.ConnectionInfo, connection))
                        ?? entries.FirstOrDefault(it => it.ConnectionInfo.IsServerOnlyConnection() && ConnectionEqualityComparer.ServerUser.Equals(it.ConnectionInfo, connection));
            if (entry == null)
                return null;

            return new AlertTip(string.IsNullOrEmpty(entry.AlertText) ? "Connected to " + new ConnectionPresenter(connection).Title : entry.AlertText);
        }

        /// <summary>
        /// Puts the alert in the window, replacing the one there unless it is the same; null
        /// removes it.
        /// </summary>
        private void Place(Control view, AlertTip alertTip, ContentAlignment align)
        {
            AlertTipControl current;
            _tips.TryGetValue(view, out current);
            if (new AlertTipEqualityComparer().Equals(current != null ? current.AlertTip : null, alertTip))
            {
                // The same alert stays, moved to where the options now place it.
                if (current != null)
                    Align(current, view.ClientSize, align);
                return;
            }

            if (current != null)
            {
                view.Controls.Remove(current);
                current.Dispose();
                _tips.Remove(view);
            }

            if (alertTip == null || view.IsDisposed)
                return;

            var control = new AlertTipControl(alertTip);
            view.Controls.Add(control);
            control.BringToFront();
            control.Size = control.PreferredSize;
            Align(control, view.ClientSize, align);
            _tips[view] = control;
            FeatureCounters.Instance.Invoked(Feature.ImportantConnectionAlerter);
        }

        /// <summary>
        /// Places the control at the window's corner or edge and anchors it there, so it stays
        /// when the window is resized.
        /// </summary>
        private static void Align(Control control, Size area, ContentAlignment align)
        {
            var value = (int)align;
            const int left = (int)(ContentAlignment.TopLeft | ContentAlignment.MiddleLeft | ContentAlignment.BottomLeft);
            const int right = (int)(ContentAlignment.TopRight | ContentAlignment.MiddleRight | ContentAlignment.BottomRight);
            const int top = (int)(ContentAlignment.TopLeft | ContentAlignment.TopCenter | ContentAlignment.TopRight);
            const int bottom = (int)(ContentAlignment.BottomLeft | ContentAlignment.BottomCenter | ContentAlignment.BottomRight);

            var x = (value & left) != 0 ? Margin : (value & right) != 0 ? area.Width - control.Width - Margin : (area.Width - control.Width) / 2;
            var y = (value & top) != 0 ? Margin : (value & bottom) != 0 ? area.Height - control.Height - Margin : (area.Height - control.Height) / 2;
            control.Location = new Point(x, y);
            control.Anchor = ((value & left) != 0 ? AnchorStyles.Left : (value & right) != 0 ? AnchorStyles.Right : AnchorStyles.None)
                             | ((value & top) != 0 ? AnchorStyles.Top : (value & bottom) != 0 ? AnchorStyles.Bottom : AnchorStyles.None);
        }
    }
}
