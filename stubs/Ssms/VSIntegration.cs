// Stand-in for SSMS's Microsoft.SqlServer.Management.UI.VSIntegration types that the add-in calls.
// The host stand-in (stubs/SsmsHost) fills ServiceCache the way SSMS does at start.
using System;
using EnvDTE80;
using Microsoft.SqlServer.Management.Smo.RegSvrEnum;

namespace Microsoft.SqlServer.Management.UI.VSIntegration
{
    public static class ServiceCache
    {
        public static DTE2 ExtensibilityModel { get; set; }

        public static IScriptFactory ScriptFactory { get; set; }

        public static IServiceProvider ServiceProvider { get; set; }
    }

    public interface IScriptFactory
    {
        CurrentlyActiveWndConnectionInfo CurrentlyActiveWndConnectionInfo { get; }

        void CreateNewBlankScript(Editors.ScriptType scriptType, UIConnectionInfo connection, System.Data.IDbConnection dbConnection);

        void SetCurrentlyActiveWndConnectionInfo(UIConnectionInfo connection);
    }

    public class CurrentlyActiveWndConnectionInfo
    {
        public CurrentlyActiveWndConnectionInfo(UIConnectionInfo connection)
        {
            UIConnectionInfo = connection;
        }

        public UIConnectionInfo UIConnectionInfo { get; private set; }
    }

    public enum DocumentType
    {
    }

    public enum DocumentOptions
    {
    }

    public interface IManagedConnection
    {
    }
}

namespace Microsoft.SqlServer.Management.UI.VSIntegration.Editors
{
    public enum ScriptType
    {
        /// <summary>
        /// Only Sql exists in this stub; SSMS's ScriptType also has other script kinds, such as Mdx
        /// and Xmla.
        /// </summary>
        Sql
    }

    public interface ISqlScriptWindowWithConnection
    {
        UIConnectionInfo Connection { get; }

        UIConnectionInfo ConnectionInfo { get; }

        object ConnectionInfoList { get; }
    }

    public interface ISqlToolsWindowWithConnectionState
    {
        object Connection { get; }
    }
}
