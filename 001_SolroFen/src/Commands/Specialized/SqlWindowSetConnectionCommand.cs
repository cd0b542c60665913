/*
 * Holds a connection given at construction and, when executed, points the active editor document
 * at it and records a use of the quick connection switch feature.
 */
using Microsoft.SqlServer.Management.Smo.RegSvrEnum;
using SolroFen.Ssms.Editor;
using SolroFen.Statistics;

namespace SolroFen.Commands.Specialized
{
    public class SqlWindowSetConnectionCommand  
    {
        private readonly UIConnectionInfo connection;

        public SqlWindowSetConnectionCommand(UIConnectionInfo connection)
        {
            this.connection = connection;
        }

        public void Execute()
        {
            EditorService.SetActiveDocumentConnection(connection);
            FeatureCounters.Instance.FeatureInvoked(Feature.QuickConnectionSwitch);
        }        
    }
}
