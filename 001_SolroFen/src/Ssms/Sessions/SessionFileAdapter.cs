using Microsoft.SqlServer.Management.Smo.RegSvrEnum;
using SolroFen.Ssms.Editor;
using System.Xml.Serialization;
using System.IO;
using System.Xml.Schema;

namespace SolroFen.Ssms.Sessions
{
    /// <summary>
    /// Represents a helper class for session files so that we can get to some information that depends on the environment to load it at runtime such as the File Applicability which tells us wether
    /// we can open such file or not.
    /// </summary>
    public class SessionFileAdapter
    {
        public string Path { get; set; }
        public UIConnectionInfo Connection { get; set; }
        public SessionFileApplicability Applicability { get; set; }

        public bool ShouldOpen { get; set; }

        public SessionFileAdapter(SessionFile file)
        {
            Path = file.Path;
            // Copies the connection so later changes to the adapter do not reach the deserialized
            // session file.
            Connection = file.Connection != null ? file.Connection.Copy() : null;
            Applicability = SessionFileApplicability.Ready;

            // An already opened script is reported as such even when the file no longer exists on
            // disk.
            if(EditorService.IsSqlScriptFileAlreadyOpened(file.Path))
            {
                Applicability = SessionFileApplicability.AlreadyOpened;
            }
            else if(!File.Exists(file.Path))
            {
                Applicability = SessionFileApplicability.NotFound;
            }

            // Only a file that is neither open nor missing is opened by default.
            ShouldOpen = Applicability == SessionFileApplicability.Ready;
        }
    }
}
