using System;
using System.ComponentModel;
using Microsoft.SqlServer.Management.Smo;
using System.Reflection;

namespace SolroFen.Settings
{
    /// <summary>
    /// Contains the scripting options that are copied onto the SMO scripting options by property name.
    /// </summary>
    [Description("Scripting Options")]
    public class ScripterOptions
    {
        #region Felds Declarations
        private bool agentAlertJob;
        private bool agentJobId;
        private bool agentNotify;
        private bool allowSystemObjects;
        private bool ansiFile;
        private bool ansiPadding;
        private bool appendToFile;
        /// <summary>
        /// Holds 0 only until the constructor applies the declared default of 1.
        /// </summary>
        private int batchSize;
        private bool bindings;
        private bool changeTracking;
        private bool clusteredIndexes;
        private bool continueScriptingOnError;
        private bool convertUserDefinedDataTypesToBaseType;
        private bool ddlBodyOnly;
        private bool ddlHeaderOnly;
        private bool defaultObject;
        private bool driAll;
        private bool driAllConstraints;
        private bool driAllKeys;
        private bool dpriChecks;
        private bool driClustered;
        private bool dpriDefaults;
        private bool dpriForeignKeys;
        private bool dpriKeysIncludeSystemNames;
        private bool dpriIndexes;
        private bool driNonClustered;
        private bool dpriPrimaryKey;
        private bool dpriUniqueKeys;
        private bool driWithNoCheck;
        private bool enforceScriptingOptions;
        private bool extendedProperties;
        /// <summary>
        /// Null until the constructor resets it to the declared default of "".
        /// </summary>
        private string fileName;
        private bool fullTextCatalogs;
        private bool fullTextIndexes;
        private bool fullTextStopLists;
        private bool includeDatabaseContext;
        private bool includeDatabaseRoleMemberships;
        private bool includeFullTextCatalogRootPath;
        private bool includeHeaders;
        private bool includeIfNotExists;
        private bool indexes;
        private bool loginSid;
        private bool noAssemblies;
        private bool noCollation;
        private bool noCommandTerminator;
        private bool noExecuteAs;
        private bool noFileGroup;
        private bool noFileStream;
        private bool noFileStreamColumn;
        private bool noIdentities;
        private bool noIndexPartitioningSchemes;
        private bool noMailProfileAccounts;
        private bool noMailProfilePrincipals;
        private bool nonClusteredIndexes;
        private bool noTablePartitioningSchemes;
        private bool noVarDecimal;
        private bool noViewColumns;
        private bool noXmlNamespaces;
        private bool optimizerData;
        private bool permissions;
        private bool primaryObject;
        private bool schemaQualify;
        private bool schemaQualifyForeignKeysReferences;
        private bool scriptBatchTerminator;
        private bool scriptData;
        private bool scriptDataCompression;
        private bool scriptDrops;
        private bool scriptOwner;
        private bool scriptSchema;
        private bool statistics;
        /// <summary>
        /// The constructor sets this to SqlServerVersion.Version90 through the reset of its
        /// DefaultValue attribute. The enum type is the SMO one, so it is copied across without
        /// conversion.
        /// </summary>
        private SqlServerVersion targetServerVersion;
        private bool timestampToBinary;
        private bool toFileOnly;
        private bool triggers;
        private bool withDependencies;
        private bool xmlIndexes;
        #endregion

        #region Constructors
        /// <summary>
        /// Declared defaults take effect only through this reset. A property added without a
        /// DefaultValue attribute keeps its field's initial value, which is false, 0 or null.
        /// </summary>
        public ScripterOptions()
        {

            // iterate over all scripting properties and reset each one to its declared default value
            foreach (PropertyDescriptor property in TypeDescriptor.GetProperties(this))
            {
                // CanResetValue is true only when the property has a DefaultValue attribute and
                // its current value differs from it. Fields that already hold the declared default
                // are skipped. For example, batchSize starts at 0 while the default is 1, so it is
                // reset to 1, and fileName starts as null while the default is "", so it becomes
                // "". Bool options that default to false are already false and are left alone.
                if (property.CanResetValue(this))
                    property.ResetValue(this);
            }
        }
        #endregion

        #region Properties
        /// <summary>
        /// Gets or sets the Boolean property that specifies whether to include database context in the generated script.
        /// </summary>
        [DefaultValue(false)]
        [DescriptionAttribute("Gets or sets the Boolean property value that specifies whether database context is included in the generated script.")]
        public bool IncludeDatabaseContext
        {
            // Plain backing-field accessors like this one carry no logic. The DefaultValue
            // attribute above is the only source of the initial value, and the Description text is
            // what the options editor shows.
            get { return includeDatabaseContext; }
            set { includeDatabaseContext = value; }
        }

        /// <summary>
        /// Gets or sets the IncludeDatabaseRoleMemberships property value.
        /// </summary>
        [DefaultValue(false)]
        [Description("Gets or sets the IncludeDatabaseRoleMemberships property value.")]
        public bool IncludeDatabaseRoleMemberships
        {
            get
            {
                return this.includeDatabaseRoleMemberships;
            }
            set
            {
                this.includeDatabaseRoleMemberships = value;
            }
        }

        /// <summary>
        /// Gets or sets the IncludeFullTextCatalogRootpath property value.
        /// </summary>
        [DefaultValue(false)]
        [Description("Gets or sets the IncludeFullTextCatalogRootPath property value.")]
        public bool IncludeFullTextCatalogRootPath
        {
            get
            {
                return this.includeFullTextCatalogRootPath;
            }
            set
            {
                this.includeFullTextCatalogRootPath = value;
            }
        }

        /// <summary>
        /// Gets or sets a Boolean property value that specifies whether to check the existence of an object before including it in the script.
        /// </summary>
        [DefaultValue(false)]
        [Description("Gets or sets a Boolean property value that specifies whether to check the existence of an object before including it in the script.")]
        public bool IncludeIfNotExists
        {
            get
            {
                return includeIfNotExists;
            }
            set
            {
                includeIfNotExists = value;
            }
        }

        /// <summary>
        /// Gets and sets the batch size of the script.
        /// </summary>
        [DefaultValue(1)]
        [Description("Gets or sets the number of statements after which to script batch terminator.")]
        public int BatchSize
        {
            // The default of 1 is set by the constructor. No range is enforced, so 0 or negative
            // values are stored and passed to SMO unchanged.
            get { return this.batchSize; }

            set { this.batchSize = value; }
        }

        /// <summary>
        /// Gets or sets a Boolean property value that specifies whether the generated script is prefixed with a header that contains information which includes the date and time of generation.
        /// </summary>
        [DefaultValue(false)]
        [Description("Gets or sets a Boolean property value that specifies whether the generated script is prefixed with a header that contains information which includes the date and time of generation.")]
        public bool IncludeHeaders
        {
            get
            {
                return includeHeaders;
            }
            set
            {
                includeHeaders = value;
            }
        }

        /// <summary>
        /// Gets or sets a Boolean property value that specifies whether the script is appended to the end of the output file or overwrites it.
        /// </summary>
        [DefaultValue(false)]
        [Description("Gets or sets a Boolean property value that specifies whether the script is appended to the end of the output file or overwrites it.")]
        public bool AppendToFile
        {
            // Only copied to SMO; this class does no file handling itself.
            get
            {
                return appendToFile;
            }
            set
            {
                appendToFile = value;
            }
        }

        /// <summary>
        /// Gets or sets the Boolean property value that specifies whether to output to file only or to also generate string output.
        /// </summary>
        [DefaultValue(false)]
        [Description("Gets or sets the Boolean property value that specifies whether to output to file only or to also generate string output.")]
        public bool ToFileOnly
        {
            // Stored and copied as is. No check ties this to FileName being non-empty.
            get
            {
                return toFileOnly;
            }
            set
            {
                toFileOnly = value;
            }
        }

        /// <summary>
        /// Gets or sets a Boolean property value that specifies whether the binding statements sp_binddefault and sp_bindrule are included in the generated script. This property applies only when scripting a SQL Server table.
        /// </summary>
        [DescriptionAttribute("Gets or sets a Boolean property value that specifies whether the binding statements sp_binddefault and sp_bindrule are included in the generated script. This property applies only when scripting a SQL Server table.")]
        [DefaultValue(false)]
        public bool Bindings
        {
            get
            {
                return bindings;
            }
            set
            {
                bindings = value;
            }
        }

        /// <summary>
        /// Gets or sets the Boolean property value that specifies whether change tracking options of the object are included in the generated script.
        /// </summary>
        [Description("When this option is enabled, change tracking options that apply to the object will be included in the script. This option has no effect if the target script’s version is set to SQL 2000 or SQL 2005.")]
        [DefaultValue(false)]
        public bool ChangeTracking
        {
            get
            {
                return changeTracking;
            }
            set
            {
                changeTracking = value;
            }
        }

        /// <summary>
        /// Gets or sets the DdlBodyOnly property value.
        /// </summary>
        [DefaultValue(false)]
        [Description("Gets or sets the Boolean property value that specifies whether to script only the text definition for data definition language (DDL) objects that have a text body, such as stored procedures and triggers.")]
        public bool DdlBodyOnly
        {
            // No check keeps this and DdlHeaderOnly from both being true; both are passed to SMO
            // as set.
            get
            {
                return ddlBodyOnly;
            }
            set
            {
                ddlBodyOnly = value;
            }
        }

        /// <summary>
        /// Gets or sets the DdlHeaderOnly property value.
        /// </summary>
        [DefaultValue(false)]
        [Description("Gets or sets the Boolean property value that specifies whether to script only the header information for data definition language (DDL) objects that have a text body, such as stored procedures and triggers.")]
        public bool DdlHeaderOnly
        {
            // No check keeps this and DdlBodyOnly from both being true; both are passed to SMO as
            // set.
            get
            {
                return ddlHeaderOnly;
            }
            set
            {
                ddlHeaderOnly = value;
            }
        }

        /// <summary>
        /// Gets or sets an object that specifies whether to include the FILESTREAM_ON clause when you create VarBinaryMax columns in the generated script.
        /// </summary>
        [DefaultValue(false)]
        [Description("Gets or sets an object that specifies whether to include the FILESTREAM_ON clause when you create VarBinaryMax columns in the generated script.")]
        public bool NoFileStream
        {
            get
            {
                return noFileStream;
            }
            set
            {
                noFileStream = value;
            }
        }

        /// <summary>
        /// Gets or sets an object that specifies whether to include the FILESTREAM_ON clause when you create VarBinaryMax columns in the generated script.
        /// </summary>
        [DefaultValue(false)]
        [Description("Gets or sets an object that specifies whether to include the FILESTREAM_ON clause when you create VarBinaryMax columns in the generated script.")]
        public bool NoFileStreamColumn
        {
            get
            {
                return noFileStreamColumn;
            }
            set
            {
                noFileStreamColumn = value;
            }
        }

        /// <summary>
        /// Gets or sets an object that specifies whether to include the N clause when you create vardecimal columns in the generated script.
        /// </summary>
        [DefaultValue(true)]
        [Description("Gets or sets an object that specifies whether to include the N clause when you create vardecimal columns in the generated script.")]
        public bool NoVardecimal
        {
            // Defaults to true, unlike most options here. The constructor reset is what makes it
            // true; the field alone would be false.
            get
            {
                return noVarDecimal;
            }
            set
            {
                noVarDecimal = value;
            }
        }

        /// <summary>
        /// Gets or sets the Boolean property value that specifies whether system objects can be scripted.
        /// </summary>
        [DefaultValue(true)]
        [Description("Gets or sets the Boolean property that specifies whether system objects can be scripted.")]
        public bool AllowSystemObjects
        {
            // Defaults to true through the constructor reset, so system objects are scripted
            // unless this is turned off.
            get
            {
                return allowSystemObjects;
            }
            set
            {
                allowSystemObjects = value;
            }
        }

        /// <summary>
        /// Gets or sets the Boolean property value that specifies whether the script uses multibyte characters and requires code page 1252.
        /// </summary>
        [Description("Gets or sets the Boolean property that specifies whether the script uses multibyte characters and requires code page 1252 to evaluate characters' meaning.")]
        [DefaultValue(false)]
        public bool AnsiFile
        {
            get
            {
                return ansiFile;
            }
            set
            {
                ansiFile = value;
            }
        }

        /// <summary>
        /// Gets or sets the Boolean property value that specifies whether the script owner is included in the generated script.
        /// </summary>
        [DefaultValue(false)]
        [Description("Gets or sets the Boolean property value that specifies whether the script owner is included in the generated script.")]
        public bool ScriptOwner
        {
            get
            {
                return scriptOwner;
            }
            set
            {
                scriptOwner = value;
            }
        }

        /// <summary>
        /// Gets or sets the Boolean property value that specifies whether the script operation generates a Transact-SQL script to remove the referenced component.
        /// </summary>
        [DefaultValue(false)]
        [Description("Gets or sets the Boolean property value that specifies whether the script operation generates a Transact-SQL script to remove the referenced component.")]
        public bool ScriptDrops
        {
            get
            {
                return scriptDrops;
            }
            set
            {
                scriptDrops = value;
            }
        }

        /// <summary>
        /// Gets or sets the Boolean property value that specifies whether the schemas associated with objects are included in the generated script.
        /// </summary>
        [DefaultValue(true)]
        [Description("Gets or sets the Boolean property value that specifies whether the schemas associated with objects are included in the generated script.")]
        public bool SchemaQualify
        {
            // Defaults to true through the constructor reset, so object names are schema-qualified
            // unless this is turned off.
            get
            {
                return schemaQualify;
            }
            set
            {
                schemaQualify = value;
            }
        }

        /// <summary>
        /// Gets or sets the Boolean property value that specifies whether schema-qualified table references for foreign key constraints are included in the generated script.
        /// </summary>
        [DefaultValue(false)]
        [Description("Gets or sets the Boolean property value that specifies whether schema-qualified table references for foreign key constraints are included in the generated script.")]
        public bool SchemaQualifyForeignKeysReferences
        {
            get
            {
                return schemaQualifyForeignKeysReferences;
            }
            set
            {
                schemaQualifyForeignKeysReferences = value;
            }
        }

        /// <summary>
        /// Gets or set the ScriptSchema property value.
        /// </summary>
        [DefaultValue(true)]
        [Description("Gets or set the ScriptSchema property value.")]
        public bool ScriptSchema
        {
            // Defaults to true through the constructor reset, so schema is scripted by default.
            get
            {
                return this.scriptSchema;
            }
            set
            {
                this.scriptSchema = value;
            }
        }

        /// <summary>
        /// Gets or sets the ScriptBatchTerminator property value.
        /// </summary>
        [DefaultValue(false)]
        [Description("Gets or sets the ScriptBatchTerminator property value.")]
        public bool ScriptBatchTerminator
        {
            get
            {
                return scriptBatchTerminator;
            }
            set
            {
                scriptBatchTerminator = value;
            }
        }

        /// <summary>
        /// Gets or sets the ScriptData property value.
        /// </summary>
        [DefaultValue(false)]
        [Description("Gets or sets the ScriptData property value.")]
        public bool ScriptData
        {
            get
            {
                return scriptData;
            }
            set
            {
                scriptData = value;
            }
        }

        /// <summary>
        /// Gets or sets the TargetServerVersion property value.
        /// </summary>
        [DefaultValue(SqlServerVersion.Version90)]
        [Description("Gets or sets the version of the instance of SQL Server for which the generated script is intended.")]
        public SqlServerVersion TargetServerVersion
        {
            // Any enum value is accepted, including ones the target SMO library may not support
            // for a given object; no validation happens here.
            get
            {
                return targetServerVersion;
            }
            set
            {
                targetServerVersion = value;
            }
        }

        /// <summary>
        /// Gets or sets the name of the file to which the generated script is output.
        /// </summary>
        [DefaultValue("")]
        [Description("Gets or sets the name of the file to which the generated script is output.")]
        public string FileName
        {
            // The empty default is copied to SMO as an empty string, not as null.
            get
            {
                return this.fileName;
            }
            set
            {
                this.fileName = value;
            }
        }

        /// <summary>
        /// Gets or sets the Boolean property value that specifies whether the creation of the referenced object is included in the generated script.
        /// </summary>
        [Description("Gets or sets the Boolean property value that specifies whether the creation of the referenced object is included in the generated script.")]
        [DefaultValue(true)]
        public bool Default
        {
            // The copy uses the property name "Default", not the backing field name, so this
            // property must keep exactly that name to reach SMO.
            get
            {
                return this.defaultObject;
            }
            set
            {
                this.defaultObject = value;
            }
        }

        /// <summary>
        /// Gets or sets the Boolean property value that specifies whether the creation of the referenced object is included in the generated script.
        /// </summary>
        [Description("Gets or sets the Boolean property value that specifies whether the creation of the referenced object is included in the generated script.")]
        [DefaultValue(true)]
        public bool PrimaryObject
        {
            // Defaults to true through the constructor reset.
            get
            {
                return this.primaryObject;
            }
            set
            {
                this.primaryObject = value;
            }
        }

        /// <summary>
        /// Gets or sets the Boolean property value that specifies whether XML indexes are included in the generated script.
        /// </summary>
        [DefaultValue(false)]
        [Description("Gets or sets the Boolean property value that specifies whether XML indexes are included in the generated script.")]
        public bool XmlIndexes
        {
            get
            {
                return this.xmlIndexes;
            }
            set
            {
                this.xmlIndexes = value;
            }
        }

        /// <summary>
        /// Gets or sets the Boolean property value that specifies whether XML namespaces are included in the generated script.
        /// </summary>
        [DefaultValue(false)]
        [Description("Gets or sets the Boolean property value that specifies whether XML namespaces are included in the generated script.")]
        public bool NoXmlNamespaces
        {
            get
            {
                return this.noXmlNamespaces;
            }
            set
            {
                this.noXmlNamespaces = value;
            }
        }

        /// <summary>
        /// Gets or sets the Boolean property value that specifies whether the 'ON <filegroup>' clause should be included in the generated script.
        /// </summary>
        [DefaultValue(false)]
        [Description("Gets or sets the Boolean property value that specifies whether to include the 'ON <filegroup>' clause in the generated script.")]
        public bool NoFileGroup
        {
            get
            {
                return this.noFileGroup;
            }
            set
            {
                this.noFileGroup = value;
            }
        }

        /// <summary>
        /// Gets or sets the Boolean property value that specifies whether all DRI objects are included in the generated script.
        /// </summary>
        [DefaultValue(false)]
        [Description("Gets or sets the Boolean property value that specifies whether all DRI objects are included in the generated script.")]
        public bool DriAll
        {
            // Each DRI option is copied to SMO on its own. No relation between DriAll and the
            // individual Dri flags is kept in this class.
            get { return this.driAll; }

            set { this.driAll = value; }
        }

        /// <summary>
        /// Gets or sets the Boolean property value that specifies whether the system-generated constraint names that are used to enforce declarative referential integrity are included in the generated script.
        /// </summary>
        [DefaultValue(false)]
        [Description("Gets or sets the Boolean property value that specifies whether the system-generated constraint names that are used to enforce declarative referential integrity are included in the script.")]
        public bool DriIncludeSystemNames
        {
            // The SMO option receives the property name DriIncludeSystemNames. The backing field
            // name plays no part in the copy.
            get
            {
                return this.dpriKeysIncludeSystemNames;
            }
            set
            {
                this.dpriKeysIncludeSystemNames = value;
            }
        }

        /// <summary>
        /// Gets or sets the Boolean property value that specifies whether the dependency relationships defined by all declarative referential integrity keys are included in the generated script.
        /// </summary>
        [DefaultValue(false)]
        [Description("Gets or sets the Boolean property value that specifies whether the dependency relationships defined by all declarative referential integrity keys are included in the generated script.")]
        public bool DriAllKeys
        {
            get
            {
                return this.driAllKeys;
            }
            set
            {
                this.driAllKeys = value;
            }
        }

        /// <summary>
        /// Gets or sets the Boolean property value that specifies whether column specific dependency relationships as defined in check constraints with enforced declarative referential integrity are included in the script.
        /// </summary>
        [DefaultValue(false)]
        [Description("Gets or sets the Boolean property value that specifies whether column specific dependency relationships as defined in check constraints with enforced declarative referential integrity are included in the script.")]
        public bool DriChecks
        {
            get
            {
                return this.dpriChecks;
            }
            set
            {
                this.dpriChecks = value;
            }
        }

        /// <summary>
        /// Gets or sets the Boolean property value that specifies whether all declarative referential integrity constraints are included in the generated script.
        /// </summary>
        [DefaultValue(false)]
        [Description("Gets or sets the Boolean property value that specifies whether all declarative referential integrity constraints are included in the generated script.")]
        public bool DriAllConstraints
        {
            get
            {
                return this.driAllConstraints;
            }
            set
            {
                this.driAllConstraints = value;
            }
        }

        /// <summary>
        /// Gets or sets the Boolean property value that specifies whether dependency relationships defined in clustered indexes with enforced declarative referential integrity are included in the script.
        /// </summary>
        [DefaultValue(false)]
        [Description("Gets or sets the Boolean property value that specifies whether dependency relationships defined in clustered indexes with enforced declarative referential integrity are included in the script.")]
        public bool DriClustered
        {
            get
            {
                return this.driClustered;
            }
            set
            {
                this.driClustered = value;
            }
        }

        /// <summary>
        /// Gets or sets the Boolean property value that specifies whether dependency relationships defined in defaults with enforced declarative referential integrity are included in the script.
        /// </summary>
        [DefaultValue(false)]
        [Description("Gets or sets the Boolean property value that specifies whether dependency relationships defined in defaults with enforced declarative referential integrity are included in the script.")]
        public bool DriDefaults
        {
            get
            {
                return this.dpriDefaults;
            }
            set
            {
                this.dpriDefaults = value;
            }
        }

        /// <summary>
        /// Gets or sets the Boolean property value that specifies whether dependency relationships defined in foreign keys with enforced declarative referential integrity are included in the script.
        /// </summary>
        [DefaultValue(false)]
        [Description("Gets or sets the Boolean property value that specifies whether dependency relationships defined in foreign keys with enforced declarative referential integrity are included in the script.")]
        public bool DriForeignKeys
        {
            get
            {
                return this.dpriForeignKeys;
            }
            set
            {
                this.dpriForeignKeys = value;
            }
        }

        /// <summary>
        /// Gets or sets the Boolean property value that specifies whether PRIMARY KEY constraints that use a unique index to implement the declarative referential integrity are included in the script.
        /// </summary>
        [DefaultValue(false)]
        [Description("Gets or sets the Boolean property value that specifies whether PRIMARY KEY constraints that use a unique index to implement the declarative referential integrity are included in the script.")]
        public bool DriIndexes
        {
            get
            {
                return this.dpriIndexes;
            }
            set
            {
                this.dpriIndexes = value;
            }
        }

        /// <summary>
        /// Gets or sets the Boolean property value that specifies whether dependency relationships that are defined in non-clustered indexes that have enforced declarative referential integrity are included in the script.
        /// </summary>
        [DefaultValue(false)]
        [Description("Gets or sets the Boolean property value that specifies whether dependency relationships that are defined in non-clustered indexes that have enforced declarative referential integrity are included in the script.")]
        public bool DriNonClustered
        {
            get
            {
                return this.driNonClustered;
            }
            set
            {
                this.driNonClustered = value;
            }
        }

        /// <summary>
        /// Gets or sets the Boolean property value that specifies whether dependency relationships that are defined in primary keys which have enforced declarative referential integrity are included in the script.
        /// </summary>
        [DefaultValue(false)]
        [Description("Gets or sets the Boolean property value that specifies whether dependency relationships that are defined in primary keys which have enforced declarative referential integrity are included in the script.")]
        public bool DriPrimaryKey
        {
            get
            {
                return this.dpriPrimaryKey;
            }
            set
            {
                this.dpriPrimaryKey = value;
            }
        }

        /// <summary>
        /// Gets or sets the Boolean property value that specifies whether dependency relationships that are defined in unique keys which have enforced declarative referential integrity are included in the script.
        /// </summary>
        [DefaultValue(false)]
        [Description("Gets or sets the Boolean property value that specifies whether dependency relationships that are defined in unique keys which have enforced declarative referential integrity are included in the script.")]
        public bool DriUniqueKeys
        {
            get
            {
                return this.dpriUniqueKeys;
            }
            set
            {
                this.dpriUniqueKeys = value;
            }
        }

        /// <summary>
        /// Gets or sets the Boolean property value that specifies whether the no check statement is included in the script.
        /// </summary>
        [DefaultValue(false)]
        [Description("Gets or sets the Boolean property value that specifies whether the no check statement is included in the script.")]
        public bool DriWithNoCheck
        {
            get
            {
                return this.driWithNoCheck;
            }
            set
            {
                this.driWithNoCheck = value;
            }
        }

        /// <summary>
        /// Gets or sets the Boolean property value that specifies whether indexes are included in the generated script.
        /// </summary>
        [DefaultValue(false)]
        [Description("Gets or sets the Boolean property value that specifies whether indexes are included in the generated script.")]
        public bool Indexes
        {
            get
            {
                return this.indexes;
            }
            set
            {
                this.indexes = value;
            }
        }

        /// <summary>
        /// Gets or sets the Boolean property value that specifies whether to script the dependencies.
        /// </summary>
        [DefaultValue(false)]
        [Description("Gets or sets the Boolean property value that specifies whether to include all dependent objects in the generated script.")]
        public bool WithDependencies
        {
            get
            {
                return this.withDependencies;
            }
            set
            {
                this.withDependencies = value;
            }
        }

        /// <summary>
        /// Gets or sets the Boolean property value that specifies whether to include statistics for any table or view that is included in the generated script.
        /// </summary>
        [DefaultValue(true)]
        [Description("Gets or sets the Boolean property value that specifies whether to include statistics for any table or view that is included in the generated script.")]
        public bool Statistics
        {
            // Defaults to true through the constructor reset.
            get
            {
                return this.statistics;
            }
            set
            {
                this.statistics = value;
            }
        }

        /// <summary>
        /// Gets or sets the Boolean property value that specifies whether extended object properties are included in the generated script.
        /// </summary>
        [DefaultValue(false)]
        [Description("Gets or sets the Boolean property value that specifies whether extended object properties are included in the generated script.")]
        public bool ExtendedProperties
        {
            get
            {
                return this.extendedProperties;
            }
            set
            {
                this.extendedProperties = value;
            }
        }

        /// <summary>
        /// Gets or sets the Boolean property value that specifies whether to include all permissions in the generated script.
        /// </summary>
        [DefaultValue(false)]
        [Description("Gets or sets the Boolean property value that specifies whether to include all permissions in the generated script.")]
        public bool Permissions
        {
            get
            {
                return this.permissions;
            }
            set
            {
                this.permissions = value;
            }
        }

        /// <summary>
        /// Gets or sets a Boolean property value that specifies whether the generated script contains the Transact-SQL statements SET ANSI-PADDING ON and SET ANSI-PADDING OFF before and after the CREATE TABLE statement, respectively.
        /// </summary>
        [DefaultValue(false)]
        [Description("Gets or sets a Boolean property that specifies whether the generated script contains the Transact-SQL statements SET ANSI-PADDING ON and SET ANSI-PADDING OFF before and after the CREATE TABLE statement, respectively.")]
        public bool AnsiPadding
        {
            get
            {
                return this.ansiPadding;
            }
            set
            {
                this.ansiPadding = value;
            }
        }

        /// <summary>
        /// Gets or sets the Boolean property value that specifies whether to convert timestamp data types to binary(8) data types when scripting the creation of a table or user-defined data type.
        /// </summary>
        [DefaultValue(false)]
        [Description("Gets or sets the Boolean property value that specifies whether to convert timestamp data types to binary(8) data types when scripting the creation of a table or user-defined data type.")]
        public bool TimestampToBinary
        {
            get
            {
                return this.timestampToBinary;
            }
            set
            {
                this.timestampToBinary = value;
            }
        }

        /// <summary>
        /// Gets or sets the Boolean property value that specifies whether to include data compression information in the generated script.
        /// </summary>
        [DefaultValue(true)]
        [Description("Gets or sets the Boolean property value that specifies whether to include data compression information in the generated script.")]
        public bool ScriptDataCompression
        {
            // Defaults to true through the constructor reset.
            get
            {
                return this.scriptDataCompression;
            }
            set
            {
                this.scriptDataCompression = value;
            }
        }

        /// <summary>
        /// Gets or sets the Boolean property value that specifies whether the security identifiers are included for any scripted logins in the generated script.
        /// </summary>
        [DefaultValue(false)]
        [Description("Gets or sets the Boolean property value that specifies whether the security identifiers are included for any scripted logins in the generated script.")]
        public bool LoginSid
        {
            get
            {
                return this.loginSid;
            }
            set
            {
                this.loginSid = value;
            }
        }

        /// <summary>
        /// Gets or sets the Boolean property value that specifies whether principals that are referenced by mail profiles are included in the generated script.
        /// </summary>
        [DefaultValue(false)]
        [Description("Gets or sets the Boolean property value that specifies whether principals that are referenced by mail profiles are included in the generated script.")]
        public bool NoMailProfilePrincipals
        {
            get
            {
                return this.noMailProfilePrincipals;
            }
            set
            {
                this.noMailProfilePrincipals = value;
            }
        }

        /// <summary>
        /// Gets or sets the Boolean property value that specifies whether mail accounts that are referenced by mail profiles are included in the generated script.
        /// </summary>
        [DefaultValue(false)]
        [Description("Gets or sets the Boolean property value that specifies whether mail accounts that are referenced by mail profiles are included in the generated script.")]
        public bool NoMailProfileAccounts
        {
            get
            {
                return this.noMailProfileAccounts;
            }
            set
            {
                this.noMailProfileAccounts = value;
            }
        }

        /// <summary>
        /// Gets or sets the Boolean property value that specifies whether script optimizer data for the referenced objects are included in the generated script.
        /// </summary>
        [DefaultValue(false)]
        [Description("Gets or sets the Boolean property value that specifies whether script optimizer data for the referenced objects are included in the generated script.")]
        public bool OptimizerData
        {
            get
            {
                return this.optimizerData;
            }
            set
            {
                this.optimizerData = value;
            }
        }

        /// <summary>
        /// Gets or sets the Boolean property value that specifies whether to include the definition for triggers in the generated script.
        /// </summary>
        [DefaultValue(false)]
        [Description("Gets or sets the Boolean property value that specifies whether to include the definition for triggers in the generated script.")]
        public bool Triggers
        {
            get
            {
                return this.triggers;
            }
            set
            {
                this.triggers = value;
            }
        }

        /// <summary>
        /// Gets or sets a Boolean property value that specifies whether statements that define clustered indexes are included in the generated script.
        /// </summary>
        [DefaultValue(false)]
        [Description("Gets or sets a Boolean property value that specifies whether statements that define clustered indexes are included in the generated script.")]
        public bool ClusteredIndexes
        {
            get
            {
                return this.clusteredIndexes;
            }
            set
            {
                this.clusteredIndexes = value;
            }
        }

        /// <summary>
        /// Gets or sets a Boolean property value that specifies whether statements that define non-clustered indexes are included in the generated script.
        /// </summary>
        [DefaultValue(false)]
        [Description("Gets or sets the Boolean property value that specifies whether non-clustered indexes are included in the generated script.")]
        public bool NonClusteredIndexes
        {
            get
            {
                return this.nonClusteredIndexes;
            }
            set
            {
                this.nonClusteredIndexes = value;
            }
        }

        /// <summary>
        /// Gets or sets the Boolean property value that specifies whether to include the collation clause in the generated script.
        /// </summary>
        [DefaultValue(false)]
        [Description("Gets or sets the Boolean property value that specifies whether to include the collation clause in the generated script.")]
        public bool NoCollation
        {
            get
            {
                return this.noCollation;
            }
            set
            {
                this.noCollation = value;
            }
        }

        /// <summary>
        /// Gets or sets the Boolean property value that specifies whether definitions of identity property seed and increment are included in the generated script.
        /// </summary>
        [DefaultValue(false)]
        [Description("Gets or sets the Boolean property value that specifies whether definitions of identity property seed and increment are included in the generated script.")]
        public bool NoIdentities
        {
            get
            {
                return this.noIdentities;
            }
            set
            {
                this.noIdentities = value;
            }
        }

        /// <summary>
        /// Gets or sets the Boolean property value that specifies whether assemblies are included in the generated script.
        /// </summary>
        [DefaultValue(false)]
        [Description("Gets or sets the Boolean property value that specifies whether assemblies are included in the generated script.")]
        public bool NoAssemblies
        {
            get
            {
                return this.noAssemblies;
            }
            set
            {
                this.noAssemblies = value;
            }
        }

        /// <summary>
        /// Gets or sets the Boolean property value that specifies whether full-text indexes are included in the generated script.
        /// </summary>
        [DefaultValue(false)]
        [Description("Gets or sets the Boolean property value that specifies whether full-text indexes are included in the generated script.")]
        public bool FullTextIndexes
        {
            get
            {
                return this.fullTextIndexes;
            }
            set
            {
                this.fullTextIndexes = value;
            }
        }

        /// <summary>
        /// Gets or sets the Boolean property value that specifies whether full-text catalogs are included in the generated script.
        /// </summary>
        [DefaultValue(false)]
        [Description("Gets or sets the Boolean property value that specifies whether full-text catalogs are included in the generated script.")]
        public bool FullTextCatalogs
        {
            get
            {
                return this.fullTextCatalogs;
            }
            set
            {
                this.fullTextCatalogs = value;
            }
        }

        /// <summary>
        /// Gets or sets the Boolean property value that specifies whether full-text stop lists are included in the generated script.
        /// </summary>
        [DefaultValue(false)]
        [Description("Gets or sets the Boolean property value that specifies whether full-text stop lists are included in the generated script.")]
        public bool FullTextStopLists
        {
            get
            {
                return this.fullTextStopLists;
            }
            set
            {
                this.fullTextStopLists = value;
            }
        }

        /// <summary>
        /// Gets or sets the Boolean property value that specifies whether the EXECUTE AS options for stored procedures and user-defined functions are included in the script.
        /// </summary>
        [DefaultValue(false)]
        [Description("Gets or sets the Boolean property value that specifies whether the EXECUTE AS options for stored procedures and user-defined functions are included in the script.")]
        public bool NoExecuteAs
        {
            get
            {
                return this.noExecuteAs;
            }
            set
            {
                this.noExecuteAs = value;
            }
        }

        /// <summary>
        /// Gets or sets the Boolean property value that specifies whether to include the specified columns for a view.
        /// </summary>
        [DefaultValue(false)]
        [Description("Gets or sets the Boolean property value that specifies whether to include the specified columns for a view.")]
        public bool NoViewColumns
        {
            get
            {
                return this.noViewColumns;
            }
            set
            {
                this.noViewColumns = value;
            }
        }

        /// <summary>
        /// Gets or sets the Boolean property value that specifies whether individual Transact-SQL statements are delimited in the generated script.
        /// </summary>
        [DefaultValue(false)]
        [Description("Gets or sets the Boolean property value that specifies whether individual Transact-SQL statements are delimited in the generated script.")]
        public bool NoCommandTerminator
        {
            get
            {
                return this.noCommandTerminator;
            }
            set
            {
                this.noCommandTerminator = value;
            }
        }

        /// <summary>
        /// Gets or sets the Boolean property value that specifies whether partition schemes for tables are included in the generated script.
        /// </summary>
        [DefaultValue(false)]
        [Description("Gets or sets the Boolean property value that specifies whether partition schemes for tables are included in the generated script.")]
        public bool NoTablePartitioningSchemes
        {
            get
            {
                return this.noTablePartitioningSchemes;
            }
            set
            {
                this.noTablePartitioningSchemes = value;
            }
        }

        /// <summary>
        /// Gets or sets the Boolean property value that specifies whether partition schemes for indexes are included in the generated script.
        /// </summary>
        [DefaultValue(false)]
        [Description("Gets or sets the Boolean property value that specifies whether partition schemes for indexes are included in the generated script.")]
        public bool NoIndexPartitioningSchemes
        {
            get
            {
                return this.noIndexPartitioningSchemes;
            }
            set
            {
                this.noIndexPartitioningSchemes = value;
            }
        }

        /// <summary>
        /// Gets or sets the Boolean property value that specifies whether the application of all scripting options is enforced for text-based objects, such as SchemaQualify.
        /// </summary>
        [DefaultValue(false)]
        [Description("Gets or sets the Boolean property value that specifies whether the application of all scripting options is enforced for text-based objects, such as SchemaQualify.")]
        public bool EnforceScriptingOptions
        {
            // Copied by name like every other option. The effect on text-based objects comes from
            // SMO, not from this class.
            get
            {
                return this.enforceScriptingOptions;
            }
            set
            {
                this.enforceScriptingOptions = value;
            }
        }

        /// <summary>
        /// Gets or sets the Boolean property value that specifies whether the scripting operation continues after an error is encountered.
        /// </summary>
        [Description("Gets or sets the Boolean property value that specifies whether the scripting operation continues after an error is encountered.")]
        [DefaultValue(false)]
        public bool ContinueScriptingOnError
        {
            // Only copied to SMO. Errors raised while building the options object are not affected
            // by this flag.
            get
            {
                return this.continueScriptingOnError;
            }
            set
            {
                this.continueScriptingOnError = value;
            }
        }

        /// <summary>
        /// Gets or sets the Boolean property value that specifies whether user-defined data types are converted to the most appropriate SQL Server base data types in the generated script.
        /// </summary>
        [Description("Gets or sets the Boolean property value that specifies whether user-defined data types are converted to the most appropriate SQL Server base data types in the generated script.")]
        [DefaultValue(false)]
        public bool ConvertUserDefinedDataTypesToBaseType
        {
            get
            {
                return this.convertUserDefinedDataTypesToBaseType;
            }
            set
            {
                this.convertUserDefinedDataTypesToBaseType = value;
            }
        }

        /// <summary>
        /// Gets or sets the Boolean property value that specifies whether to include the SQL Server Agent job name for alert objects in the generated script.
        /// </summary>
        [DefaultValue(false)]
        [Description("Gets or sets the Boolean property that specifies whether to include SQL Server Agent job name for alert objects in the script.")]
        public bool AgentAlertJob
        {
            get
            {
                return this.agentAlertJob;
            }
            set
            {
                this.agentAlertJob = value;
            }
        }

        /// <summary>
        /// Gets or sets the Boolean property value that specifies whether to include notifications for any SQL Server Agent alerts in the generated script.
        /// </summary>
        [DefaultValue(false)]
        [Description("Gets or sets the Boolean property that specifies whether to include notifications for any SQL Server Agent alerts that are in the script.")]
        public bool AgentNotify
        {
            get
            {
                return this.agentNotify;
            }
            set
            {
                this.agentNotify = value;
            }
        }

        /// <summary>
        /// Gets or sets the Boolean property value that specifies whether to include the SQL Server Agent job ID values for alert objects in the generated script.
        /// </summary>
        [Description("Gets or sets the Boolean property that specifies whether to include SQL Server Agent job ID values for alert objects in the script.")]
        [DefaultValue(true)]
        public bool AgentJobId
        {
            // Defaults to true through the constructor reset.
            get
            {
                return this.agentJobId;
            }
            set
            {
                this.agentJobId = value;
            }
        }
        #endregion
        #region Methods

        /// <summary>
        /// Scripting uses CustomOptions instead of these options.
        /// </summary>
        [DefaultValue(false)]
        [Browsable(false)]
        public bool UseCustomOptions { get; set; }

        /// <summary>
        /// The options set on the Scripting objects page; null until they are saved there.
        /// </summary>
        [Browsable(false)]
        public SolroFen.Smo.SmoScriptingOptions CustomOptions { get; set; }

        /// <summary>
        /// Returns a string that represents the current object.
        /// </summary>
        /// <returns>A String that represents the current object.</returns>
        public override string ToString()
        {
            // Returning an empty string means any place that shows this object as text displays
            // nothing rather than the type name.
            return string.Empty;
        }

        /// <summary>
        /// Builds smo scripting options
        /// </summary>
        /// <returns></returns>
        public ScriptingOptions BuildSmoOptions()
        {
            // A fresh SMO object on every call, so the caller owns it and may change it without
            // affecting these settings or any earlier result.
            var smoOptions = new ScriptingOptions();

            // this.GetType() rather than typeof(ScripterOptions), so public properties a derived
            // class adds are copied too when their names match SMO options.
            var allOptions = this.GetType().GetProperties();

            // Reflection gives no guaranteed property order, so if an SMO setter changes other
            // options as a side effect, the final result can depend on which property is copied
            // last.
            foreach (var option in allOptions)
            {
                // Matching is by exact, case-sensitive property name only; a property here with no
                // same-named public SMO property is skipped without any error, so renaming one
                // silently stops it from reaching SMO.
                PropertyInfo attachedOption = smoOptions.GetType().GetProperty(option.Name);

                if (attachedOption != null)
                {
                    // The value is boxed and handed to the SMO setter as is, so the two properties
                    // must have compatible types; a mismatch such as int against bool makes
                    // SetValue throw and abandons the whole build.
                    attachedOption.SetValue(smoOptions, option.GetValue(this, null), null);
                }

            }

            // Options whose names SMO does not have keep SMO's own defaults, not the defaults
            // declared here.
            return smoOptions;
        }
        #endregion
    }
}
