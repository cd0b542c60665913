/*
 * Builds one catalog query text per object type once, when the class is first used, grouped into
 * nested classes by the object folder they belong to. Every field comes from the private Query
 * helper, which wraps a per-type FROM clause and its name expressions. It puts them in an inner
 * select of fixed aliases, inside an outer select that gives every query the same column list.
 * Objects that sit under another URN level pass that level's type, name and schema as extra
 * arguments. KeyIndexes shares the index join between the key queries.
 */
namespace SolroFen.Services.DatabaseObjects.Queries
{
    /// <summary>
    /// The catalog query of each object type. Each one selects the standard columns
    /// ("/* --- {COLUMNS} --- */", filled by DatabaseObjectQuery from the aliases the lookups
    /// name) and the columns ObjectsSearchService reads: type (the Kind), urn_type, name,
    /// schema_name, and the type, name and schema of the URN levels above (parent_*) and below
    /// (child_*) the object. They take no values, so the queries of all types can be joined with
    /// union all and filtered on name and schema_name.
    /// </summary>
    public static class SqlTemplates
    {
        /// <summary>
        /// A typed null stands for every absent name, schema or level column and is the default of
        /// each optional Query argument. It gives these columns the sysname type in every query
        /// rather than an untyped null.
        /// </summary>
        private const string None = "cast(null as sysname)";

        /// <summary>
        /// A synonym is schema-scoped, so its schema comes from sys.schemas through schema_id.
        /// </summary>
        public static readonly string Synonyms = Query("Synonym", "SS.[name]", "S.[name]",
            "sys.synonyms SS join sys.schemas S on S.[schema_id] = SS.[schema_id]");

        /// <summary>
        /// Partition functions and schemes have no schema, so object_schema is null.
        /// </summary>
        public static class Databases
        {
            public static readonly string PartitionFunctions = Query("PartitionFunction", "[name]", None, "sys.partition_functions");

            public static readonly string PartitionSchemes = Query("PartitionScheme", "[name]", None, "sys.partition_schemes");
        }

        public static class ObjectTypes
        {
            /// <summary>
            /// This uses the older sysobjects catalog, where the owner from sysusers stands in for
            /// the schema and xtype 'U' picks user tables.
            /// </summary>
            public static readonly string Tables = Query("Table", "TBL.[name]", "U.[name]",
                "sysobjects TBL join sysusers U on U.[uid] = TBL.[uid] where TBL.[xtype] = 'U'");

            /// <summary>The user tables (2005 and later).</summary>
            public static readonly string UserTables = Query("Table", "TBL.[name]", "S.[name]",
                "sys.tables TBL join sys.schemas S on S.[schema_id] = TBL.[schema_id] where TBL.[is_ms_shipped] = 0");

            /// <summary>
            /// Views are read from INFORMATION_SCHEMA.VIEWS, whose TABLE_SCHEMA gives the schema
            /// without a join. Views2000 and Views have the same text.
            /// </summary>
            public static readonly string Views2000 = Query("View", "VWI.[TABLE_NAME]", "VWI.[TABLE_SCHEMA]", "INFORMATION_SCHEMA.VIEWS VWI");

            public static readonly string Views = Query("View", "VWI.[TABLE_NAME]", "VWI.[TABLE_SCHEMA]", "INFORMATION_SCHEMA.VIEWS VWI");
        }

        /// <summary>
        /// Each query here takes its schema from the object's own schema_id. Where a catalog also
        /// lists shipped objects, is_ms_shipped = 0 or is_user_defined = 1 leaves them out.
        /// </summary>
        public static class Programmability
        {
            /// <summary>Defaults bound with sp_bindefault (no parent object).</summary>
            public static readonly string Defaults = Query("Default", "DF.[name]", "S.[name]",
                "sys.objects DF join sys.schemas S on S.[schema_id] = DF.[schema_id] where DF.[type] = 'D' and DF.[parent_object_id] = 0");

            public static readonly string Rules = Query("Rule", "R.[name]", "S.[name]",
                "sys.objects R join sys.schemas S on S.[schema_id] = R.[schema_id] where R.[type] = 'R'");

            /// <summary>
            /// The older sysobjects form again uses the owner from sysusers as the schema, with
            /// xtype 'P' picking procedures.
            /// </summary>
            public static readonly string StoredProcedures2000 = Query("StoredProcedure", "SP.[name]", "U.[name]",
                "sysobjects SP join sysusers U on U.[uid] = SP.[uid] where SP.[xtype] = 'P'");

            public static readonly string StoredProcedures = Query("StoredProcedure", "SP.[name]", "S.[name]",
                "sys.procedures SP join sys.schemas S on S.[schema_id] = SP.[schema_id] where SP.[is_ms_shipped] = 0");

            public static readonly string UserDefinedAggregate = Query("UserDefinedAggregate", "SSS.[name]", "S.[name]",
                "sys.objects SSS join sys.schemas S on S.[schema_id] = SSS.[schema_id] where SSS.[type] = 'AF'");

            /// <summary>
            /// Unlike UserDefinedDataTypes below, this form keeps no is_table_type filter. The
            /// later form leaves table types out because UserDefinedTableTypes lists them
            /// separately.
            /// </summary>
            public static readonly string UserDefinedDataTypes2005 = Query("UserDefinedDataType", "SSS.[name]", "S.[name]",
                "sys.types SSS join sys.schemas S on S.[schema_id] = SSS.[schema_id] where SSS.[is_user_defined] = 1 and SSS.[is_assembly_type] = 0");

            public static readonly string UserDefinedDataTypes = Query("UserDefinedDataType", "SSS.[name]", "S.[name]",
                "sys.types SSS join sys.schemas S on S.[schema_id] = SSS.[schema_id] where SSS.[is_user_defined] = 1 and SSS.[is_assembly_type] = 0 and SSS.[is_table_type] = 0");

            /// <summary>
            /// FN, IF and TF are the scalar, inline and multi-statement table-valued function types
            /// of sysobjects.
            /// </summary>
            public static readonly string UserDefinedFunction2000 = Query("UserDefinedFunction", "SSS.[name]", "U.[name]",
                "sysobjects SSS join sysusers U on U.[uid] = SSS.[uid] where SSS.[xtype] in ('FN', 'IF', 'TF')");

            /// <summary>
            /// Beyond the three types above, FS and FT add CLR scalar and table-valued functions.
            /// </summary>
            public static readonly string UserDefinedFunction = Query("UserDefinedFunction", "SSS.[name]", "S.[name]",
                "sys.objects SSS join sys.schemas S on S.[schema_id] = SSS.[schema_id] where SSS.[type] in ('FN', 'IF', 'TF', 'FS', 'FT') and SSS.[is_ms_shipped] = 0");

            public static readonly string UserDefinedTypes = Query("UserDefinedType", "UDT.[name]", "S.[name]",
                "sys.assembly_types UDT join sys.schemas S on S.[schema_id] = UDT.[schema_id] where UDT.[is_user_defined] = 1");

            public static readonly string UserDefinedTableTypes = Query("UserDefinedTableType", "SSS.[name]", "S.[name]",
                "sys.table_types SSS join sys.schemas S on S.[schema_id] = SSS.[schema_id]");

            /// <summary>
            /// Schema_id 4 is the sys schema, so the built-in collections are left out.
            /// </summary>
            public static readonly string XmlSchemaCollections = Query("XmlSchemaCollection", "SSS.[name]", "S.[name]",
                "sys.xml_schema_collections SSS join sys.schemas S on S.[schema_id] = SSS.[schema_id] where SSS.[schema_id] <> 4");

            /// <summary>
            /// Parent_class 0 selects triggers scoped to the database rather than to a table or
            /// view.
            /// </summary>
            public static readonly string DatabaseTriggers = Query("DatabaseDdlTrigger", "TRG.[name]", None,
                "sys.triggers TRG where TRG.[parent_class] = 0");

            /// <summary>
            /// A table trigger has no schema of its own here. Its table's name and schema fill the
            /// parent columns under the parent type N'Table'.
            /// </summary>
            public static readonly string Triggers = Query("Trigger", "T.[name]", None,
                "sys.triggers T join sys.tables TBL on TBL.[object_id] = T.[parent_id] join sys.schemas S on S.[schema_id] = TBL.[schema_id]",
                "N'Table'", "TBL.[name]", "S.[name]");

            /// <summary>
            /// The extra join to INFORMATION_SCHEMA.VIEWS on schema and name keeps a trigger only
            /// when its view also appears in the source that the View queries read.
            /// </summary>
            public static readonly string ViewTriggers = Query("Trigger", "T.[name]", None,
                "sys.triggers T join sys.views V on V.[object_id] = T.[parent_id] join sys.schemas S on S.[schema_id] = V.[schema_id]"
                + " join INFORMATION_SCHEMA.VIEWS VWI on VWI.[TABLE_SCHEMA] = S.[name] and VWI.[TABLE_NAME] = V.[name]",
                "N'View'", "V.[name]", "S.[name]");

            public static readonly string Sequences = Query("Sequence", "SEQ.[name]", "S.[name]",
                "sys.sequences SEQ join sys.schemas S on S.[schema_id] = SEQ.[schema_id]");
        }

        public static class Security
        {
            /// <summary>
            /// Database principals of type 'A' are application roles.
            /// </summary>
            public static readonly string ApplicationRoles = Query("ApplicationRole", "APR.[name]", None,
                "sys.database_principals APR where APR.[type] = 'A'");

            /// <summary>
            /// Database principals of type 'R' are database roles.
            /// </summary>
            public static readonly string DatabaseRoles = Query("Role", "[name]", None,
                "sys.database_principals where [type] = 'R'");

            public static readonly string DatabaseSchema = Query("Schema", "S.[name]", None, "sys.schemas S");

            public static readonly string SqlAssemblies = Query("SqlAssembly", "A.[name]", None,
                "sys.assemblies A where A.[is_user_defined] = 1");

            /// <summary>
            /// The listed principal types are the user kinds. Roles ('R', 'A') are left out because
            /// ApplicationRoles and DatabaseRoles list them.
            /// </summary>
            public static readonly string Users = Query("User", "SSS.[name]", None,
                "sys.database_principals SSS where SSS.[type] in ('S', 'U', 'G', 'C', 'K', 'E', 'X')");

            public static readonly string SymmetricKeys = Query("SymmetricKey", "K.[name]", None, "sys.symmetric_keys K");

            public static readonly string Certificates = Query("Certificate", "C.[name]", None, "sys.certificates C");

            public static readonly string AsymmetricKeys = Query("AsymmetricKey", "K.[name]", None, "sys.asymmetric_keys K");

            public static readonly string DatabaseAuditSpecifications = Query("DatabaseAuditSpecification", "[name]", None,
                "sys.database_audit_specifications");
        }

        public static class Storage
        {
            public static readonly string FullTextCatalogs = Query("FullTextCatalog", "[name]", None, "sys.fulltext_catalogs");

            public static readonly string FullTextStoplists = Query("FullTextStopList", "[name]", None, "sys.fulltext_stoplists");

            public static readonly string PlanGuides = Query("PlanGuide", "[name]", None, "sys.plan_guides");
        }

        /// <summary>
        /// A constraint is a level below its table: Table/Index, Table/ForeignKey, Table/Check, and
        /// for a default constraint Table/Column/Default.
        /// </summary>
        public static class Constraints
        {
            /// <summary>
            /// The object row is the column that holds the default, and the constraint sits one
            /// level below it. For example, default DF_A on column A of dbo.T gives urn_type
            /// Column, name A, parent Table/T/dbo, child_type Default and child_name DF_A.
            /// </summary>
            public static readonly string DefaultConstraints = Query("Column", "COL.[name]", None,
                "sys.default_constraints DF join sys.columns COL on COL.[object_id] = DF.[parent_object_id] and COL.[column_id] = DF.[parent_column_id]"
                + " join sys.tables TBL on TBL.[object_id] = DF.[parent_object_id] join sys.schemas S on S.[schema_id] = TBL.[schema_id]",
                "N'Table'", "TBL.[name]", "S.[name]", "N'Default'", "DF.[name]");

            /// <summary>
            /// Primary keys are listed as Index objects under their table. Each 2008 field has the
            /// same text as its plain form.
            /// </summary>
            public static readonly string PrimaryKeys = Query("Index", "I.[name]", None, KeyIndexes("I.[is_primary_key] = 1"), "N'Table'", "TBL.[name]", "S.[name]");

            public static readonly string PrimaryKeys2008 = Query("Index", "I.[name]", None, KeyIndexes("I.[is_primary_key] = 1"), "N'Table'", "TBL.[name]", "S.[name]");

            public static readonly string UniqueConstraint = Query("Index", "I.[name]", None, KeyIndexes("I.[is_unique_constraint] = 1"), "N'Table'", "TBL.[name]", "S.[name]");

            public static readonly string UniqueConstraint2008 = Query("Index", "I.[name]", None, KeyIndexes("I.[is_unique_constraint] = 1"), "N'Table'", "TBL.[name]", "S.[name]");

            /// <summary>
            /// A foreign key's parent is the table that holds it, found through parent_object_id.
            /// </summary>
            public static readonly string ForeignKeys = Query("ForeignKey", "SSS.[name]", None,
                "sys.foreign_keys SSS join sys.tables TBL on TBL.[object_id] = SSS.[parent_object_id] join sys.schemas S on S.[schema_id] = TBL.[schema_id]",
                "N'Table'", "TBL.[name]", "S.[name]");

            /// <summary>
            /// INFORMATION_SCHEMA gives the constraint's name and schema. The join to
            /// sys.check_constraints on both is what reaches parent_object_id and so the owning
            /// table.
            /// </summary>
            public static readonly string CheckConstraints = Query("Check", "CT.[CONSTRAINT_NAME]", None,
                "INFORMATION_SCHEMA.CHECK_CONSTRAINTS CT join sys.check_constraints CC on CC.[name] = CT.[CONSTRAINT_NAME] and schema_name(CC.[schema_id]) = CT.[CONSTRAINT_SCHEMA]"
                + " join sys.tables TBL on TBL.[object_id] = CC.[parent_object_id] join sys.schemas S on S.[schema_id] = TBL.[schema_id]",
                "N'Table'", "TBL.[name]", "S.[name]");

            /// <summary>
            /// The condition goes right after where as a bare predicate, for example
            /// "I.[is_primary_key] = 1".
            /// </summary>
            private static string KeyIndexes(string condition)
            {
                return "sys.indexes I join sys.tables TBL on TBL.[object_id] = I.[object_id] join sys.schemas S on S.[schema_id] = TBL.[schema_id] where " + condition;
            }
        }

        /// <summary>
        /// Service Broker objects are a level below Database/ServiceBroker; SCH names that level.
        /// </summary>
        public static class ServiceBroker
        {
            /// <summary>
            /// A one-row derived table is cross joined, so every row carries N'ServiceBroker' for
            /// use as parent_type. The parent name and schema stay null.
            /// </summary>
            private const string Level = " cross join (select N'ServiceBroker' as [NAME]) SCH";

            public static readonly string MessageTypes = Query("MessageType", "MT.[name]", None,
                "sys.service_message_types MT" + Level, "SCH.[NAME]");

            public static readonly string ServiceBindings = Query("RemoteServiceBinding", "RSB.[name]", None,
                "sys.remote_service_bindings RSB" + Level, "SCH.[NAME]");

            public static readonly string ServiceContracts = Query("ServiceContract", "SC.[name]", None,
                "sys.service_contracts SC" + Level, "SCH.[NAME]");

            /// <summary>
            /// Queues are the only Service Broker objects with a schema. Level is appended after
            /// the schema join, so the cross join still applies to every queue row.
            /// </summary>
            public static readonly string ServiceQueues = Query("ServiceQueue", "Q.[name]", "S.[name]",
                "sys.service_queues Q join sys.schemas S on S.[schema_id] = Q.[schema_id]" + Level, "SCH.[NAME]");

            public static readonly string ServiceRoutes = Query("ServiceRoute", "SR.[name]", None,
                "sys.routes SR" + Level, "SCH.[NAME]");
        }

        /// <summary>
        /// Every argument is SQL text pasted in as written, not a value. UrnType alone is wrapped
        /// in N'...' as a literal. The inner select starts with the placeholder followed by a
        /// comma, so whatever replaces it must be a non-empty column list. Because no other inner
        /// column is named Kind, x.[Kind] in the outer select can only come from that list.
        /// </summary>
        private static string Query(string urnType, string name, string schema, string from,
            string parentType = None, string parentName = None, string parentSchema = None, string childType = None, string childName = None)
        {
            // For example, Query("Schema", "S.[name]", None, "sys.schemas S") gives N'Schema' as
            // urn_type, S.[name] as object_name and null for every schema, parent and child
            // column, selected from sys.schemas S. Child_schema is null for every query.
            return "select x.[Kind] as [type], N'" + urnType + "' as [urn_type], x.[object_name] as [name], x.[object_schema] as [schema_name],"
                   + " x.[parent_type], x.[parent_name], x.[parent_schema], x.[child_type], x.[child_name], " + None + " as [child_schema]"
                   + " from (select /* --- {COLUMNS} --- */, " + name + " as [object_name], " + schema + " as [object_schema], "
                   + parentType + " as [parent_type], " + parentName + " as [parent_name], " + parentSchema + " as [parent_schema], "
                   + childType + " as [child_type], " + childName + " as [child_name] from " + from + ") as x";
        }
    }
}
