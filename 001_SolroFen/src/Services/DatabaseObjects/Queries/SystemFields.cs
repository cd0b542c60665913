namespace SolroFen.Services.DatabaseObjects.Queries
{
    /// <summary>
    /// The standard result columns a ColumnExpressionLookup fills (see DatabaseObjectQuery): the
    /// object's own name, and the name and schema of the object it belongs to (for a default
    /// constraint the table, which is looked up first). The catalogs' type columns have no
    /// standard column, so their lookups fill none.
    /// </summary>
    public static class SystemFields
    {
        public const string sys_schema = "[Name]";
        public const string sys_parentName = "[Parent Name]";
        public const string sys_parentSchema = "[Parent Schema]";
        public const string sys_tableName = "[Parent Name]";
        public const string sys_tableSchema = "[Parent Schema]";
        public const string sys_objectType = "[Type]";
        public const string sys_schemaObjectType = "[Object Type]";
        public const string sys_parentObjectType = "[Parent Type]";
        public const string sys_tableObjectType = "[Table Type]";
    }
}
