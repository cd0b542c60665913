using System;
using System.Data;
using System.Drawing;
using System.Globalization;
using Microsoft.SqlServer.Management.Common;
using Microsoft.SqlServer.Management.Smo.RegSvrEnum;

#nullable disable
namespace SolroFen.Connections;

/// <summary>
/// What the add-in reads from and writes to SSMS's connection records. SSMS keeps the database and
/// a few connection options in UIConnectionInfo.AdvancedOptions, and the extra connection string
/// parameters in OtherParams. Nothing here opens a connection.
/// </summary>
public static class ConnectionExtensions
{
    /// <summary>SSMS's server type of the SQL Server database engine.</summary>
    private static readonly Guid SqlServerType = new Guid("8c91a03d-f9b4-46c0-a305-b5dcc79ff907");

    private const string DatabaseOption = "DATABASE";
    private const string ConnectionTimeoutOption = "CONNECTION_TIMEOUT";
    private const string EncryptConnectionOption = "ENCRYPT_CONNECTION";
    private const string TrustServerCertificateOption = "TRUST_SERVER_CERTIFICATE";
    private const string UseCustomConnectionColorOption = "USE_CUSTOM_CONNECTION_COLOR";
    private const string CustomConnectionColorOption = "CUSTOM_CONNECTION_COLOR";

    /// <summary>
    /// SSMS's authentication type 0 is Windows authentication; 1 is a SQL Server login.
    /// </summary>
    public static bool IsWindowsAuthentication(this UIConnectionInfo connection)
    {
        return connection.AuthenticationType == 0;
    }

    /// <summary>
    /// The database the connection opens in; an empty string for a server-level connection.
    /// </summary>
    public static string GetDatabaseName(this UIConnectionInfo connection)
    {
        return connection.AdvancedOptions[DatabaseOption] ?? string.Empty;
    }

    /// <summary>
    /// A null or empty name makes the connection server-level.
    /// </summary>
    public static void SetDatabaseName(this UIConnectionInfo connection, string databaseName)
    {
        if (string.IsNullOrEmpty(databaseName))
        {
            connection.AdvancedOptions.Remove(DatabaseOption);
        }
        else
        {
            connection.AdvancedOptions[DatabaseOption] = databaseName;
        }
    }

    public static bool IsServerOnlyConnection(this UIConnectionInfo connection)
    {
        return string.IsNullOrEmpty(connection.GetDatabaseName());
    }

    /// <summary>
    /// A copy of the connection without its database; the connection itself is left as it is.
    /// </summary>
    public static UIConnectionInfo GetServerOnlyConnection(this UIConnectionInfo connection)
    {
        var serverOnly = connection.Copy();
        serverOnly.SetDatabaseName(null);
        return serverOnly;
    }

    /// <summary>
    /// A copy of the connection that opens in the given database; the connection itself is left
    /// as it is.
    /// </summary>
    public static UIConnectionInfo GetDatabaseConnection(this UIConnectionInfo connection, string databaseName)
    {
        var databaseConnection = connection.Copy();
        databaseConnection.SetDatabaseName(databaseName);
        return databaseConnection;
    }

    /// <summary>
    /// Whether SSMS colours the status bar of this connection's windows with its custom colour.
    /// </summary>
    public static bool GetUseCustomConnectionColor(this UIConnectionInfo connection)
    {
        bool useCustomColor;
        return bool.TryParse(connection.AdvancedOptions[UseCustomConnectionColorOption], out useCustomColor) && useCustomColor;
    }

    public static void SetUseCustomConnectionColor(this UIConnectionInfo connection, bool useCustomColor)
    {
        connection.AdvancedOptions[UseCustomConnectionColorOption] = useCustomColor.ToString();
    }

    /// <summary>
    /// The custom status bar colour, kept by SSMS as its ARGB number; Color.Empty when none is set.
    /// </summary>
    public static Color GetCustomConnectionColor(this UIConnectionInfo connection)
    {
        int argb;
        return int.TryParse(connection.AdvancedOptions[CustomConnectionColorOption], NumberStyles.Integer, CultureInfo.InvariantCulture, out argb)
            ? Color.FromArgb(argb)
            : Color.Empty;
    }

    public static void SetCustomConnectionColor(this UIConnectionInfo connection, Color color)
    {
        connection.AdvancedOptions[CustomConnectionColorOption] = color.ToArgb().ToString(CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// A new, closed ADO.NET connection for a database engine connection; null for any other kind
    /// of server. It is SMO's connection object for the settings ObtainCoreConnection builds.
    /// </summary>
    public static IDbConnection CreateDbConnection(this UIConnectionInfo connection)
    {
        return connection.ObtainCoreConnection()?.CreateConnectionObject();
    }

    /// <summary>
    /// The extra connection string parameters typed into SSMS's connection dialog.
    /// </summary>
    public static string GetAdditionalParameters(this UIConnectionInfo connection)
    {
        return connection.OtherParams;
    }

    /// <summary>
    /// False when the stored password cannot be read, which happens to a saved password that was
    /// encrypted for another user or machine; such a password cannot be compared or used.
    /// </summary>
    public static bool ValidatePassword(this UIConnectionInfo connection)
    {
        try
        {
            _ = connection.Password;
            return true;
        }
        catch (Exception)
        {
            return false;
        }
    }

    /// <summary>
    /// A connection the add-in can use names a server.
    /// </summary>
    public static bool IsValid(this UIConnectionInfo connection)
    {
        return connection != null && !string.IsNullOrWhiteSpace(connection.ServerName);
    }

    /// <summary>
    /// The SMO connection settings for a database engine connection (server type not set, or SQL
    /// Server); null for any other kind of server. Only the settings are built here: no
    /// connection is opened until SMO is asked for data.
    /// </summary>
    public static SqlConnectionInfo ObtainCoreConnection(this UIConnectionInfo connection)
    {
        if (connection.ServerType != Guid.Empty && connection.ServerType != SqlServerType)
        {
            return null;
        }

        var core = new SqlConnectionInfo(connection.ServerName);
        if (connection.IsWindowsAuthentication())
        {
            core.UseIntegratedSecurity = true;
        }
        else
        {
            core.UseIntegratedSecurity = false;
            core.UserName = connection.UserName;
            if (connection.ValidatePassword())
            {
                core.Password = connection.Password;
            }
        }

        var databaseName = connection.GetDatabaseName();
        if (!string.IsNullOrEmpty(databaseName))
        {
            core.DatabaseName = databaseName;
        }

        if (!string.IsNullOrEmpty(connection.ApplicationName))
        {
            core.ApplicationName = connection.ApplicationName;
        }

        if (!string.IsNullOrEmpty(connection.OtherParams))
        {
            core.AdditionalParameters = connection.OtherParams;
        }

        int timeout;
        if (int.TryParse(connection.AdvancedOptions[ConnectionTimeoutOption], out timeout) && timeout >= 0)
        {
            core.ConnectionTimeout = timeout;
        }

        bool flag;
        if (bool.TryParse(connection.AdvancedOptions[EncryptConnectionOption], out flag))
        {
            core.EncryptConnection = flag;
        }

        if (bool.TryParse(connection.AdvancedOptions[TrustServerCertificateOption], out flag))
        {
            core.TrustServerCertificate = flag;
        }

        return core;
    }
}
