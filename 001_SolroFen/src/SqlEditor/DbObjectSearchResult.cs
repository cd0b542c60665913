/*
 * Holds one database-object match for a piece of SQL editor text: the raw input, its parsed
 * identifier parts, a defaults array, the resolved server, database, schema, object and field
 * names, match flags, a URN and the editor span. The constructor copies the parsed identifiers and
 * the defaults array, so the result owns its own collections. Every other value is a plain get/set
 * property that callers fill in after construction.
 */
namespace SolroFen.SqlEditor
{
    using System;
    using System.Collections.Specialized;
    using System.ComponentModel.Design;
    using System.Windows.Forms;

    using Microsoft.VisualStudio.Shell;
    using Microsoft.VisualStudio.Shell.Interop;

    using Microsoft.VisualStudio.Text.Editor;
    using Microsoft.VisualStudio.TextManager.Interop;

    using Microsoft.SqlServer.Management.UI.VSIntegration;
    using Microsoft.SqlServer.Management.UI.VSIntegration.Editors;
    using Microsoft.SqlServer.Management.UI.VSIntegration.ObjectExplorer;

    using EnvDTE;

    using SolroFen.Data;
    using SolroFen.Ssms.ObjectExplorer;

    public class DbObjectSearchResult
    {
        /// <summary>
        /// Level names ordered from database down to field, followed by MultilineComment; the array
        /// is static, so all instances share the same entries.
        /// </summary>
        public static string[] m_DBContextLevels = new string[]{
            "DatabaseName",
            "SchemaName",
            "ObjectName",
            "FieldName",
            "MultilineComment"
        };

        /// <summary>
        /// Holds this instance's own copy of the defaults passed to the constructor, or whatever
        /// GetDetaults yields when none were passed.
        /// </summary>
        public string[] m_defaults;

        private string m_serverName;
        private string m_databaseName;
        private string m_schemaName;
        private string m_objectName;
        private string m_objectType;
        private string m_fieldName;
        private string m_identifier;
        private bool m_isExactlyMatched;
        private bool m_isAtCursorLocation;
        private string m_urn;
        private string m_originalInputString;
        private string m_exactMatchFilter;
        private EditPoint m_startPoint;
        private EditPoint m_endPoint;
        private StringCollection m_Identifiers;
        private SuperObjectInfo m_SuperInfoObject;

        /// <summary>
        /// parsedIdentificators must not be null, because the foreach would throw on it; connection
        /// is read only when defaults is null.
        /// </summary>
        public DbObjectSearchResult(string originalInput, StringCollection parsedIdentificators, Microsoft.SqlServer.Management.Common.SqlConnectionInfo connection, string[] defaults)
        {
            OriginalInputString = originalInput;
            // A new collection is filled instead of storing the argument, so later edits to the
            // caller's collection do not change this result's Identifiers.
            Identifiers = new StringCollection();

            foreach (string i in parsedIdentificators)
            {
                Identifiers.Add(i);
            }

            if (defaults != null)
            {
                // Array.Copy gives this instance its own array, and because strings are immutable
                // the shallow copy is enough to keep it independent of the caller's array; for
                // example, a three-entry defaults array yields a separate three-entry m_defaults.
                m_defaults = new string[defaults.Length];
                Array.Copy(defaults, m_defaults, defaults.Length);
            }
            else
            {
                m_defaults = GetDetaults(connection);
            }
        }

        static public string[] GetDetaults(Microsoft.SqlServer.Management.Common.SqlConnectionInfo connection)
        {
            string[] result = null;
            return result;
        }

        public string ServerName { get { return m_serverName; } set { m_serverName = value; } }
        public string DatabaseName { get { return m_databaseName; } set { m_databaseName = value; } }
        public string SchemaName { get { return m_schemaName; } set { m_schemaName = value; } }
        public string ObjectName { get { return m_objectName; } set { m_objectName = value; } }
        public string ObjectType { get { return m_objectType; } set { m_objectType = value; } }
        public string FieldName { get { return m_fieldName; } set { m_fieldName = value; } }
        public string Identifier { get { return m_identifier; } set { m_identifier = value; } }
        public bool IsExactlyMatched { get { return m_isExactlyMatched; } set { m_isExactlyMatched = value; } }
        public bool IsAtCursorLocation { get { return m_isAtCursorLocation; } set { m_isAtCursorLocation = value; } }
        public string URN { get { return m_urn; } set { m_urn = value; } }
        public string OriginalInputString { get { return m_originalInputString; } set { m_originalInputString = value; } }
        public string ExactMatchFilter { get { return m_exactMatchFilter; } set { m_exactMatchFilter = value; } }

        /// <summary>
        /// This is text segment where start position is the begining of the parseable element. This position is assigned outside.
        /// </summary>
        public EditPoint StartPoint { get { return m_startPoint; } set { m_startPoint = value; } }
        /// <summary>
        /// This is text segment where end position is the end of the parseable element. This position is assigned outside.
        /// </summary>
        public EditPoint EndPoint { get { return m_endPoint; } set { m_endPoint = value; } }
        /// <summary>
        /// Assigning this property replaces the constructor's private copy with the assigned
        /// collection itself, so later edits to that collection show through here.
        /// </summary>
        public StringCollection Identifiers { get { return m_Identifiers; } set { m_Identifiers = value; } }
        public SuperObjectInfo SuperInfoObject { get { return m_SuperInfoObject; } set { m_SuperInfoObject = value; } }
    }
}
