using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.SqlServer.Management.Smo.RegSvrEnum;
using Microsoft.SqlServer.Management.UI.ConnectionDlg;
using Microsoft.SqlServer.Management.UI.VSIntegration.Editors;
using SolroFen.Connections;
using SolroFen.Security;
using SolroFen.Settings;
using SolroFen.Ssms.Editor;
using Feature = SolroFen.Common.Features.Feature;

namespace SolroFen.Services.RecentConnections
{
    /// <summary>
    /// Records the connections query windows make (the latest first, each once) and offers them to
    /// the recent connections picker. The list is kept in the application settings.
    /// </summary>
    public class RecentConnectionsService
    {
        public static readonly RecentConnectionsService Instance = new RecentConnectionsService();

        private const string StoreKey = "RecentConnections";
        private const int MaxItems = 20;

        private readonly List<RecentConnection> _items;
        private bool _recording;

        private RecentConnectionsService()
        {
            _items = AppSettings.Instance.Take<List<RecentConnection>>(StoreKey) ?? new List<RecentConnection>();
            AppSettings.Instance.OnSaveSettings(() => AppSettings.Instance.Put(StoreKey, _items));
        }

        /// <summary>
        /// Runs at launch and after every settings change: records while the feature is licensed.
        /// </summary>
        public void Update()
        {
            Listen(LicenseController.Instance.IsAuthorized(Feature.RecentConnections));
        }

        /// <summary>
        /// Starts or stops recording the connections query windows make.
        /// </summary>
        public void Listen(bool enabled)
        {
            if (_recording == enabled)
                return;

            _recording = enabled;
            if (enabled)
                UIConnectionInfoUtil.NewConnectionFromQE += OnNewConnectionFromQE;
            else
                UIConnectionInfoUtil.NewConnectionFromQE -= OnNewConnectionFromQE;
        }

        /// <summary>
        /// The recorded connections, the latest first; loadReal leaves out entries whose stored
        /// connection names no server.
        /// </summary>
        public IList<RecentConnection> LoadItems(bool loadReal)
        {
            return _items.Where(it => !loadReal || it.Connection.IsValid()).ToList();
        }

        /// <summary>
        /// The window that connected is the sender; any failure is swallowed so that recording
        /// cannot break the window's connecting.
        /// </summary>
        private void OnNewConnectionFromQE(object sender, EventArgs e)
        {
            try
            {
                var window = sender as ISqlScriptWindowWithConnection;
                var connection = window != null ? window.Connection : EditorObject.Create()?.Connection;
                if (connection != null)
                    Record(connection);
            }
            catch
            {
            }
        }

        private void Record(UIConnectionInfo connection)
        {
            _items.RemoveAll(it => ConnectionEqualityComparer.Full.Equals(it.Connection, connection));
            _items.Insert(0, new RecentConnection(connection.Copy(), DateTime.Now));
            if (_items.Count > MaxItems)
                _items.RemoveRange(MaxItems, _items.Count - MaxItems);
        }
    }
}
