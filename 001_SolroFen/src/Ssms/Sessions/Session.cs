using System.Collections.Generic;

namespace SolroFen.Ssms.Sessions
{
    public class Session
    {
        public string Name { get; set; }
        public List<SessionFile> Files { get; set; }

        /// <summary>
        /// The name under the column name of the sessions editor's grid.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public string SessionName { get { return Name; } set { Name = value; } }

        /// <summary>
        /// Defaults avoid nulls, so a new session has an empty name and no files.
        /// </summary>
        public Session()
        {
            Name = string.Empty;
            Files = new List<SessionFile>();            
        }

        /// <summary>
        /// Returns the name, which a list control shows for this item.
        /// </summary>
        public override string ToString()
        {
            return Name;
        }
    }
}
