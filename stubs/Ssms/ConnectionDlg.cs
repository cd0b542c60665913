// Stand-in for SSMS's Microsoft.SqlServer.Management.UI.ConnectionDlg: a plain "Connect to Server" dialog
// (server, login, password) and the event SSMS raises when a query editor makes a new connection.
using System;
using System.Windows.Forms;
using Microsoft.SqlServer.Management.Smo.RegSvrEnum;

namespace Microsoft.SqlServer.Management.UI.ConnectionDlg
{
    /// <summary>SSMS's SQL Server type: its GUID is the ServerType of the database engine's connections.</summary>
    [System.Runtime.InteropServices.Guid("8c91a03d-f9b4-46c0-a305-b5dcc79ff907")]
    public class SqlServerType
    {
    }

    public class ConnectionDialog : IDisposable
    {
        public DialogResult ShowDialogCollectValues(IWin32Window owner, ref UIConnectionInfo connection)
        {
            using (var form = new Form { Text = "Connect to Server", Width = 360, Height = 190, FormBorderStyle = FormBorderStyle.FixedDialog })
            {
                var server = new TextBox { Left = 110, Top = 12, Width = 220, Text = connection?.ServerName ?? "" };
                var login = new TextBox { Left = 110, Top = 42, Width = 220, Text = connection?.UserName ?? "" };
                var password = new TextBox { Left = 110, Top = 72, Width = 220, UseSystemPasswordChar = true };
                var ok = new Button { Text = "Connect", Left = 170, Top = 110, DialogResult = DialogResult.OK };
                var cancel = new Button { Text = "Cancel", Left = 255, Top = 110, DialogResult = DialogResult.Cancel };
                form.Controls.AddRange(new Control[]
                {
                    new Label { Text = "Server name:", Left = 10, Top = 15, Width = 95 }, server,
                    new Label { Text = "Login:", Left = 10, Top = 45, Width = 95 }, login,
                    new Label { Text = "Password:", Left = 10, Top = 75, Width = 95 }, password, ok, cancel
                });
                form.AcceptButton = ok;
                form.CancelButton = cancel;
                var result = form.ShowDialog(owner);
                if (result == DialogResult.OK)
                {
                    connection = new UIConnectionInfo { ServerName = server.Text, UserName = login.Text, Password = password.Text };
                    // SSMS's SQL Server type; 0 is Windows authentication, 1 SQL Server authentication.
                    connection.ServerType = new Guid("8c91a03d-f9b4-46c0-a305-b5dcc79ff907");
                    connection.AuthenticationType = string.IsNullOrEmpty(login.Text) ? 0 : 1;
                }
                return result;
            }
        }

        public void Dispose()
        {
        }
    }

    public class ShellConnectionDialog : ConnectionDialog
    {
        public void AddServer(SqlServerType serverType)
        {
        }
    }

    public static class UIConnectionInfoUtil
    {
        public delegate void NewConnectionFromQEEventHandler(object sender, EventArgs e);

        public static event NewConnectionFromQEEventHandler NewConnectionFromQE;

        /// <summary>Called by the host stand-in when a query editor connects.</summary>
        public static void RaiseNewConnectionFromQE(object sender)
        {
            NewConnectionFromQE?.Invoke(sender, EventArgs.Empty);
        }
    }
}
