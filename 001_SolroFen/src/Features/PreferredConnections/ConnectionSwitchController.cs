using System.Collections.Generic;
using System.Linq;
using Microsoft.SqlServer.Management.Smo.RegSvrEnum;
using SolroFen.Commands.Specialized;
using SolroFen.Connections;
using SolroFen.Security;
using SolroFen.Settings.Connections;
using SolroFen.Ssms.Editor;
using SolroFen.Utils.Actions;

namespace SolroFen.Features.PreferredConnections
{
    /// <summary>
    /// The "Connection Switch" drop-down: the preferred connections to choose from, and the
    /// active query window's connection as its title.
    /// </summary>
    public static class ConnectionSwitchController
    {
        /// <summary>
        /// The preferred connections in the list's order, the first two only unless unlimited
        /// preferred connections are licensed. Choosing one connects the active query window to
        /// it, or opens a new query window on it when no query window is active.
        /// </summary>
        public static IEnumerable<NamedAction> BuildItems()
        {
            return SolroFenSettings.Instance.PreferredConnections
                .Where(it => it.ConnectionInfo != null)
                .Take(LicenseController.Instance.IsAuthorized(SolroFen.Common.Features.Feature.QuickConnectionSwitchTwoMaxOvercome) ? int.MaxValue : 2)
                .Select(it =>
                {
                    var connection = it.ConnectionInfo;
                    return new NamedAction(GetName(it), () => new SetConnectionCommand(new UIConnectionGroupInfo(connection.Copy())).Execute());
                })
                .ToList();
        }

        /// <summary>
        /// The name of the active window's preferred connection; its server, database and login
        /// when it is none; empty when no query window with one connection is active.
        /// </summary>
        public static string GetTitle()
        {
            var editor = EditorObject.Create();
            if (editor == null || !editor.SingleConnection)
                return string.Empty;

            var preferred = SolroFenSettings.Instance.PreferredConnections
                .FirstOrDefault(it => ConnectionEqualityComparer.Full.Equals(it.ConnectionInfo, editor.Connection));
            return preferred != null ? GetName(preferred) : new ConnectionPresenter(editor.Connection).Title;
        }

        /// <summary>
        /// The alias, else server, database and login, so entries of one server stay apart.
        /// </summary>
        private static string GetName(ConnectionSetting setting)
        {
            return string.IsNullOrEmpty(setting.Alias) ? new ConnectionPresenter(setting.ConnectionInfo).Title : setting.Alias;
        }
    }
}
