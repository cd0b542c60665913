/*
 * Holds a named list of session files and can produce a copy of itself whose file list is separate
 * from the original's.
 */
#region

using System.Collections.Generic;
using System.Linq;

#endregion

namespace SolroFen.Features.Workspaces
{
    [System.Obsolete]
    public class Session
    {
        #region Properties

        public string Name { get; set; }

        public List<SessionFile> Files { get; set; }

        #endregion

        #region Constructors and Destructors

        public Session()
        {
            // Name and Files start non-null, so ToString returns an empty string rather than null
            // and Copy can enumerate Files on a new instance.
            this.Name = string.Empty;

            this.Files = new List<SessionFile>();
        }

        #endregion

        #region Public Methods

        public Session Copy()
        {
            Session subject = new Session();

            subject.Name = this.Name;

            // Each entry goes through its own Copy and is cast back to SessionFile, so adding or
            // removing files on the copy leaves the original list unchanged.
            subject.Files = this.Files.Select(i => (SessionFile)i.Copy()).ToList();

            return subject;
        }

        public override string ToString()
        {
            return this.Name;
        }

        #endregion
    }
}
