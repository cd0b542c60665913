namespace SolroFen.Controllers.Data
{
    /// <summary>
    /// An Object Explorer node's URN as DataModelReloader reads it: the Sfc URN with the names of
    /// the levels and attributes it looks for, which Sfc's Urn does not have.
    /// </summary>
    internal sealed class Urn
    {
        public const string SERVER = "Server";
        public const string DATABASE = "Database";

        /// <summary>A folder node, such as a server's Databases folder (Folder[@Type='Database']).</summary>
        public const string FOLDER = "Folder";

        public const string TYPE = "Type";
        public const string NAME = "Name";

        private readonly Microsoft.SqlServer.Management.Sdk.Sfc.Urn _urn;

        public Urn(string value)
            : this(new Microsoft.SqlServer.Management.Sdk.Sfc.Urn(value))
        {
        }

        private Urn(Microsoft.SqlServer.Management.Sdk.Sfc.Urn urn)
        {
            _urn = urn;
        }

        public string Type
        {
            get { return _urn.Type; }
        }

        public Urn Parent
        {
            get { return _urn.Parent == null ? null : new Urn(_urn.Parent); }
        }

        public string GetAttribute(string name)
        {
            return _urn.GetAttribute(name);
        }
    }
}
