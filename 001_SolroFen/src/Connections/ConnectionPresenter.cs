/*
 * Formats one connection as a title built from its server name, database and user, and ToString
 * returns that title.
 */
using Microsoft.SqlServer.Management.Smo.RegSvrEnum;

#nullable disable
namespace SolroFen.Connections;

public class ConnectionPresenter
{
    public UIConnectionInfo Connection { get; set; }

    public bool DatabaseOnly { get; set; }

    public ConnectionPresenter(UIConnectionInfo connection)
    {
        this.Connection = connection;
        this.DatabaseOnly = false;
    }

    public override string ToString() => this.Title;

    public string Title
    {
        get
        {
            // E.g. server "srv", database "db" and user "sa" give "srv.db (sa)", no database gives
            // "srv (sa)", and DatabaseOnly gives just "db".
            string title = this.Server;
            if (this.DatabaseOnly)
            {
                title = this.Database;
            }
            else
            {
                if (this.Database != string.Empty)
                    title += "." + this.Database;
                title = title + " (" + this.UserName + ")";
            }
            return title;
        }
    }

    /// <summary>
    /// Uses the server name when DisplayName is null or empty.
    /// </summary>
    public string Server => string.IsNullOrEmpty(this.Connection.DisplayName) ? this.Connection.ServerNameNoDot : this.Connection.DisplayName;

    public string Database => this.Connection.GetDatabaseName();

    /// <summary>
    /// Windows-authenticated connections show "WINDOWS" in place of a user name.
    /// </summary>
    public string UserName => this.Connection.IsWindowsAuthentication() ? "WINDOWS" : this.Connection.UserName;
}
