using Microsoft.SqlServer.Management.Smo.RegSvrEnum;
using SolroFen.Ssms.Editor;

namespace SolroFen.Ssms
{
    public static class DteHelper
    {
        /// <summary>
        /// The connection of the active query window, even while a tool window has the focus; null
        /// when the active document is no query editor or is not connected.
        /// </summary>
        public static UIConnectionInfo ActiveUiConnection
        {
            get { return EditorObject.Create()?.Connection; }
        }
    }
}
