using System.ComponentModel;
using System.Drawing;
using System.Linq;
using Microsoft.SqlServer.Management.Smo.RegSvrEnum;
using SolroFen.Connections;
using SolroFen.Settings.Connections;

namespace SolroFen.Features.PreferredConnections
{
    /// <summary>
    /// One entry of the preferred connections list while it is edited: a copy of the stored
    /// setting, so the stored list changes only when the editor saves. Every change is announced,
    /// so the bound controls follow the current entry.
    /// </summary>
    public class ConnectionEditModel : INotifyPropertyChanged
    {
        public ConnectionEditModel()
            : this(new ConnectionSetting())
        {
        }

        public ConnectionEditModel(ConnectionSetting setting)
        {
            ConnectionSettings = (ConnectionSetting)setting.Clone();
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public ConnectionSetting ConnectionSettings { get; private set; }

        public UIConnectionInfo ConnectionInfo
        {
            get { return ConnectionSettings.ConnectionInfo; }
            set
            {
                ConnectionSettings.ConnectionInfo = value;
                OnChanged();
            }
        }

        public bool HasConnection
        {
            get { return ConnectionInfo != null; }
        }

        /// <summary>
        /// The name row shows the connection's server, database and login.
        /// </summary>
        public bool ShowName
        {
            get { return HasConnection; }
        }

        public string Name
        {
            get { return HasConnection ? new ConnectionPresenter(ConnectionInfo).Title : string.Empty; }
        }

        /// <summary>
        /// A saved password that cannot be read here (it was saved by another user or machine).
        /// </summary>
        public bool ShowWarning
        {
            get { return HasConnection && !ConnectionInfo.ValidatePassword(); }
        }

        public string Server
        {
            get { return HasConnection ? ConnectionInfo.ServerName : string.Empty; }
            set { ChangeConnection(it => it.ServerName = value); }
        }

        /// <summary>
        /// Empty for a server-level connection, which also matches the server's other databases.
        /// </summary>
        public string Database
        {
            get { return HasConnection ? ConnectionInfo.GetDatabaseName() : string.Empty; }
            set { ChangeConnection(it => it.SetDatabaseName(value)); }
        }

        public string Alias
        {
            get { return ConnectionSettings.Alias; }
            set { Change(() => ConnectionSettings.Alias = value); }
        }

        public string Description
        {
            get { return ConnectionSettings.Description; }
            set { Change(() => ConnectionSettings.Description = value); }
        }

        public bool ConnectOnStartup
        {
            get { return ConnectionSettings.ConnectOnStartup; }
            set { Change(() => ConnectionSettings.ConnectOnStartup = value); }
        }

        public bool ShowAlert
        {
            get { return ConnectionSettings.ShowAlert; }
            set { Change(() => ConnectionSettings.ShowAlert = value); }
        }

        public string AlertText
        {
            get { return ConnectionSettings.AlertText; }
            set { Change(() => ConnectionSettings.AlertText = value); }
        }

        public bool IsImportant
        {
            get { return ConnectionSettings.IsImportant; }
            set { Change(() => ConnectionSettings.IsImportant = value); }
        }

        public decimal ImportantHighlightMinutes
        {
            get { return ConnectionSettings.ImportantHighlightMinutes; }
            set { Change(() => ConnectionSettings.ImportantHighlightMinutes = (int)value); }
        }

        public bool HighlightNone
        {
            get { return ConnectionSettings.ImportantHighlight == ImportantConnectionHighlight.None; }
            set { SetHighlight(ImportantConnectionHighlight.None, value); }
        }

        public bool HighlightTab
        {
            get { return ConnectionSettings.ImportantHighlight == ImportantConnectionHighlight.Tab; }
            set { SetHighlight(ImportantConnectionHighlight.Tab, value); }
        }

        public bool HighlightStatusBar
        {
            get { return ConnectionSettings.ImportantHighlight == ImportantConnectionHighlight.StatusBar; }
            set { SetHighlight(ImportantConnectionHighlight.StatusBar, value); }
        }

        /// <summary>
        /// The status bar colour of the connection's windows, kept as the connection's custom
        /// colour; Color.Empty leaves them in SSMS's colour.
        /// </summary>
        public Color ConnectionColor
        {
            get { return HasConnection && ConnectionInfo.GetUseCustomConnectionColor() ? ConnectionInfo.GetCustomConnectionColor() : Color.Empty; }
            set
            {
                ChangeConnection(it =>
                {
                    it.SetUseCustomConnectionColor(!value.IsEmpty);
                    it.SetCustomConnectionColor(value);
                });
            }
        }

        public Color Color
        {
            get { return ConnectionColor; }
        }

        public Color ServerBarTextColor { get; set; }

        public Color ServerBarBackColor { get; set; }

        public ConnectionSetting ToSetting()
        {
            return ConnectionSettings;
        }

        /// <summary>
        /// A copy of the connection (a new one when the entry has none), for the connection dialog
        /// and the connection test.
        /// </summary>
        public UIConnectionInfo ToConnectionInfo()
        {
            return HasConnection ? ConnectionInfo.Copy() : new UIConnectionInfo();
        }

        /// <summary>
        /// Takes the connection picked in the dialog, keeping the entry's colour.
        /// </summary>
        public void SetFrom(UIConnectionInfo connection)
        {
            var color = ConnectionColor;
            ConnectionInfo = connection;
            ConnectionColor = color;
        }

        /// <summary>
        /// The colours the other preferred connections use, as HTML colour names.
        /// </summary>
        public string[] GetFavoriteColors()
        {
            return SolroFenSettings.Instance.PreferredConnections
                .Where(it => it.ConnectionInfo != null && it.ConnectionInfo.GetUseCustomConnectionColor())
                .Select(it => ColorTranslator.ToHtml(it.ConnectionInfo.GetCustomConnectionColor()))
                .Distinct()
                .ToArray();
        }

        private void SetHighlight(ImportantConnectionHighlight highlight, bool value)
        {
            if (value)
                Change(() => ConnectionSettings.ImportantHighlight = highlight);
        }

        private void ChangeConnection(System.Action<UIConnectionInfo> change)
        {
            if (HasConnection)
                Change(() => change(ConnectionInfo));
        }

        private void Change(System.Action change)
        {
            change();
            OnChanged();
        }

        /// <summary>
        /// Every property is announced (an empty name), since one change shows in several
        /// properties (a server in Name, a highlight in its three options).
        /// </summary>
        private void OnChanged()
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(string.Empty));
        }
    }
}
