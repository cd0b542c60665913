using System;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.SqlServer.Management.RegisteredServers;
using Microsoft.SqlServer.Management.Smo.RegSvrEnum;
using Microsoft.SqlServer.Management.UI.ConnectionDlg;

namespace SolroFen.Connections
{
    /// <summary>
    /// Connections asked of the user (SSMS's connection dialog), tested against their server, and
    /// read from SSMS's registered servers.
    /// </summary>
    public static class ConnectionsUtils
    {
        /// <summary>
        /// Shows SSMS's connection dialog for the SQL Server database engine, filled from the
        /// connection when one is given. True, with the connection replaced by the one entered,
        /// when the user confirms; the connection is left as it was when the dialog is cancelled.
        /// </summary>
        public static bool PromptConnection(ref UIConnectionInfo connection)
        {
            using (var dialog = new ShellConnectionDialog())
            {
                dialog.AddServer(new SqlServerType());
                var prompted = connection;
                if (dialog.ShowDialogCollectValues(Form.ActiveForm, ref prompted) != DialogResult.OK || prompted == null)
                    return false;

                connection = prompted;
                return true;
            }
        }

        /// <summary>
        /// Opens and closes a connection to the server; null when that succeeds, otherwise the
        /// error, which callers show.
        /// </summary>
        public static Exception TestConnection(UIConnectionInfo connection)
        {
            try
            {
                using (var dbConnection = connection.CreateDbConnection())
                {
                    if (dbConnection == null)
                        return new NotSupportedException("Only SQL Server database engine connections can be tested.");

                    dbConnection.Open();
                }

                return null;
            }
            catch (Exception e)
            {
                return e;
            }
        }

        /// <summary>
        /// The connection of a registered server: its server, login, database, extra parameters
        /// and custom colour, as SSMS connects a query window to it.
        /// </summary>
        public static UIConnectionInfo GetConnectionFromRegisteredServer(RegisteredServer server, SqlServerType serverType)
        {
            var builder = new SqlConnectionStringBuilder(server.ConnectionString ?? string.Empty);
            var connection = new UIConnectionInfo
            {
                ServerName = server.ServerName,
                ServerType = serverType.GetType().GUID,
                AuthenticationType = server.AuthenticationType,
                UserName = builder.UserID,
                OtherParams = server.OtherParams
            };

            if (!string.IsNullOrEmpty(builder.Password))
                connection.Password = builder.Password;

            connection.SetDatabaseName(builder.InitialCatalog);
            connection.SetUseCustomConnectionColor(server.UseCustomConnectionColor);
            connection.SetCustomConnectionColor(Color.FromArgb(server.CustomConnectionColorArgb));
            return connection;
        }
    }
}
