namespace SolroFen.Ssms.Parsing
{
    /// <summary>
    /// The catalog queries of SqlEntityDiscoveringWorker and the object type codes its rows carry.
    /// The worker appends the parts in order (select, columns, from, name filter, schema filter)
    /// and formats each value into its filter after doubling its quotes, so a value always sits
    /// inside an N'...' literal; Database.ExecuteWithResults takes no parameters.
    /// </summary>
    public static class SqlEntityDiscoverer
    {
        // Codes of sys.objects.type (trimmed), and for the objects that catalog lacks the codes
        // ObjectsFromSQL gives them.
        public const string View = "V";
        public const string Table = "U";
        public const string Index = "IX";
        public const string Statistic = "ST";
        public const string StoredProcedure = "P";
        public const string ClrStoredProcedure = "PC";
        public const string ScalarFunction = "FN";
        public const string InlineTableFunction = "IF";
        public const string TableFunction = "TF";
        public const string ClrScalarFunction = "FS";
        public const string ClrTableFunction = "FT";
        public const string UserDataType = "UT";
        public const string SequenceObject = "SO";
        public const string Synonym = "SN";
        public const string Trigger = "TR";
        public const string ClrTrigger = "TA";
        public const string TriggerOnServer = "SR";
        public const string TriggerOnDatabase = "DT";
        public const string Default = "D";
        public const string Rule = "R";
        public const string ExtendedProperty = "EP";
        public const string Defaults = "DF";

        /// <summary>
        /// Rows: type, name, schemaName, schemaId (the code of the object the row belongs to,
        /// null for a top-level object) and parentName (that object's name).
        /// </summary>
        public const string ObjectsSelectSQL = "select [type], [name], [schemaName]";

        public const string ObjectsColumns2005SQL = ", [schemaId], [parentName]";

        public const string ObjectsColumns2008SQL = ", [schemaId], [parentName]";

        public const string ObjectsFromSQL =
            " from (" +
            "select rtrim(o.[type]) as [type], o.[name], s.[name] as [schemaName], rtrim(p.[type]) as [schemaId], p.[name] as [parentName]" +
            " from sys.objects o join sys.schemas s on s.[schema_id] = o.[schema_id]" +
            " left join sys.objects p on p.[object_id] = o.[parent_object_id]" +
            " union all select 'IX', i.[name], s.[name], rtrim(p.[type]), p.[name]" +
            " from sys.indexes i join sys.objects p on p.[object_id] = i.[object_id] join sys.schemas s on s.[schema_id] = p.[schema_id]" +
            " where i.[name] is not null and i.[is_primary_key] = 0 and i.[is_unique_constraint] = 0 and p.[is_ms_shipped] = 0" +
            " union all select 'UT', t.[name], s.[name], null, null" +
            " from sys.types t join sys.schemas s on s.[schema_id] = t.[schema_id] where t.[is_user_defined] = 1" +
            " union all select 'DT', t.[name], null, null, null from sys.triggers t where t.[parent_class] = 0" +
            ") as x where 1 = 1";

        public const string ObjectsNameFilterSQL = " and lower([name]) = N'{0}'";

        public const string ObjectsSchemaFilterSQL = " and lower([schemaName]) = N'{0}'";

        public const string ObjectsSelect2000SQL =
            "select rtrim(o.[xtype]) as [type], o.[name], u.[name] as [schemaName], rtrim(p.[xtype]) as [schemaId], p.[name] as [parentName]" +
            " from sysobjects o join sysusers u on u.[uid] = o.[uid] left join sysobjects p on p.[id] = o.[parent_obj] where 1 = 1";

        public const string ObjectsSchemaFilter2000SQL = " and lower(u.[name]) = N'{0}'";

        /// <summary>
        /// The name of the object the trigger {0} is defined on.
        /// </summary>
        public const string ObjectNameForTrigger =
            "select p.[name] from sys.triggers t join sys.objects p on p.[object_id] = t.[parent_id] where lower(t.[name]) = N'{0}'";

        /// <summary>
        /// The databases (Name) of the linked server {0}.
        /// </summary>
        public const string LinkedDatabasesSQL =
            "declare @catalogs table ([Name] sysname, [Description] nvarchar(4000)); insert @catalogs exec sp_catalogs N'{0}'; select [Name] from @catalogs";

        public const string LinkedDatabasesPath = "Database[@Name='{0}']";

        /// <summary>
        /// The procedures and functions (SQL_SCHEMA_NAME, SQL_NAME, SQL_TYPE) of database {1} on the
        /// linked server {0}.
        /// </summary>
        public const string LinkedObjectsSQL =
            "declare @sql nvarchar(max) = N'select s.[name] as SQL_SCHEMA_NAME, o.[name] as SQL_NAME, rtrim(o.[type]) as SQL_TYPE from '" +
            " + quotename(N'{0}') + N'.' + quotename(N'{1}') + N'.sys.objects o join '" +
            " + quotename(N'{0}') + N'.' + quotename(N'{1}') + N'.sys.schemas s on s.[schema_id] = o.[schema_id]" +
            " where o.[type] in (''FN'', ''IF'', ''P'', ''RF'')'; exec sp_executesql @sql";

        public const string LinkedObjectsPath = "{0}[@Name='{1}' and @Schema='{2}']";
    }
}
