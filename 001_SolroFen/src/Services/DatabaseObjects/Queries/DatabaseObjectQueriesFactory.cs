/*
 * Builds the catalog of metadata queries for SQL Server objects. Each entry pairs a
 * DatabaseObjectType, a ServerVersions value and a SQL template from SqlTemplates with
 * ColumnExpressionLookup mappings that tie SystemFields names to SQL expression text.
 * GetAllQueries is the only member and hands the entries out as a lazy sequence, so nothing is
 * built until a caller enumerates it. The class holds no fields and shares no state between calls.
 * Some object types appear in more than one entry, either split by server version or, for Trigger,
 * twice for the same version. Choosing among them is left to the code that enumerates the
 * sequence.
 */
using System.Collections.Generic;

using SolroFen.Services.Connections;

namespace SolroFen.Services.DatabaseObjects.Queries
  {
  /// <summary>
  /// Has no constructor logic, fields or configuration, so every instance yields the same entries
  /// in the same source order.
  /// </summary>
  public class DatabaseObjectQueriesFactory
    {
    /// <summary>
    /// Written as an iterator, so the body runs step by step as the caller pulls items and pauses
    /// at each yield return. Enumerating the returned sequence twice runs the body twice and
    /// constructs a second set of DatabaseObjectQuery and ColumnExpressionLookup objects. A caller
    /// that needs stable object identities should materialize it once, for example with ToList.
    /// Entries come out in source order, from Default first to Sequence last.
    /// </summary>
    public IEnumerable<DatabaseObjectQuery> GetAllQueries()
      {
      // For a Default row, sys_schema resolves to the expression DF.[NAME], sys_schemaObjectType
      // to [TYPE] and sys_objectType to [type]. The two type expressions differ only in letter
      // case but are separate lookups with their own target fields.
      yield return
        new DatabaseObjectQuery(DatabaseObjectType.Default, ServerVersions.SqlServer2005AndAbove,
                                SqlTemplates.Programmability.Defaults,
                                new ColumnExpressionLookup(SystemFields.sys_schema, "DF.[NAME]"),
                                new ColumnExpressionLookup(SystemFields.sys_schemaObjectType, "[TYPE]"),
                                new ColumnExpressionLookup(SystemFields.sys_objectType, "[type]"));

      // A default constraint belongs to a column of a table. For that reason this entry also fills
      // the table fields and the parent fields. sys_parentName comes from COL.[NAME] and
      // sys_parentSchema from S.[NAME]. The constraint itself comes from DF.
      yield return new DatabaseObjectQuery(DatabaseObjectType.DefaultConstraint, ServerVersions.SqlServer2005AndAbove,
                                           SqlTemplates.Constraints.DefaultConstraints,
                                           new ColumnExpressionLookup(SystemFields.sys_tableName, "TBL.[NAME]"),
                                           new ColumnExpressionLookup(SystemFields.sys_tableSchema, "S.[NAME]"),
                                           new ColumnExpressionLookup(SystemFields.sys_tableObjectType, "[type]"),
                                           new ColumnExpressionLookup(SystemFields.sys_parentName, "COL.[NAME]"),
                                           new ColumnExpressionLookup(SystemFields.sys_parentSchema, "S.[NAME]"),
                                           new ColumnExpressionLookup(SystemFields.sys_schema, "DF.[NAME]"),
                                           new ColumnExpressionLookup(SystemFields.sys_schemaObjectType, "[TYPE]"));

      // Every entry built on a SqlTemplates.Security template maps only sys_schema and
      // sys_schemaObjectType. None of them adds a sys_objectType lookup, unlike the
      // programmability entries that read [type]. Here sys_schema is APR.[NAME].
      yield return
        new DatabaseObjectQuery(DatabaseObjectType.ApplicationRole, ServerVersions.SqlServer2005AndAbove,
                                SqlTemplates.Security.ApplicationRoles,
                                new ColumnExpressionLookup(SystemFields.sys_schema, "APR.[NAME]"),
                                new ColumnExpressionLookup(SystemFields.sys_schemaObjectType, "[TYPE]"));

      // sys_schema is the unqualified expression NAME, with no alias and no brackets, unlike the
      // APR.[NAME] form above. The FullTextCatalog entry below uses the same bare form.
      yield return
        new DatabaseObjectQuery(DatabaseObjectType.DatabaseRole, ServerVersions.SqlServer2005AndAbove,
                                SqlTemplates.Security.DatabaseRoles,
                                new ColumnExpressionLookup(SystemFields.sys_schema, "NAME"),
                                new ColumnExpressionLookup(SystemFields.sys_schemaObjectType, "[TYPE]"));

      // Uses a Storage template with the same two-lookup shape as the role entries. PlanGuide and
      // FullTextStopList further down follow that shape too.
      yield return
        new DatabaseObjectQuery(DatabaseObjectType.FullTextCatalog, ServerVersions.SqlServer2005AndAbove,
                                SqlTemplates.Storage.FullTextCatalogs,
                                new ColumnExpressionLookup(SystemFields.sys_schema, "NAME"),
                                new ColumnExpressionLookup(SystemFields.sys_schemaObjectType, "[TYPE]"));

      // Each ServiceBroker entry maps sys_parentName to SCH.[NAME], so the parent comes from the
      // SCH alias while the object itself comes from MT. No sys_parentSchema lookup is given. The
      // five broker entries repeat this parent expression and differ only in the sys_schema alias:
      // MT, RSB, SC, Q and SR.
      yield return
        new DatabaseObjectQuery(DatabaseObjectType.MessageType, ServerVersions.SqlServer2005AndAbove,
                                SqlTemplates.ServiceBroker.MessageTypes,
                                new ColumnExpressionLookup(SystemFields.sys_parentName, "SCH.[NAME]"),
                                new ColumnExpressionLookup(SystemFields.sys_schema, "MT.[NAME]"),
                                new ColumnExpressionLookup(SystemFields.sys_schemaObjectType, "[TYPE]"));

      // sys_schema here is RSB.[name] in lower case, while the sibling broker entries write
      // [NAME]. The expression text is passed exactly as written.
      yield return
        new DatabaseObjectQuery(DatabaseObjectType.RemoteServiceBinding, ServerVersions.SqlServer2005AndAbove,
                                SqlTemplates.ServiceBroker.ServiceBindings,
                                new ColumnExpressionLookup(SystemFields.sys_parentName, "SCH.[NAME]"),
                                new ColumnExpressionLookup(SystemFields.sys_schema, "RSB.[name]"),
                                new ColumnExpressionLookup(SystemFields.sys_schemaObjectType, "[TYPE]"));

      yield return
        new DatabaseObjectQuery(DatabaseObjectType.ServiceContract, ServerVersions.SqlServer2005AndAbove,
                                SqlTemplates.ServiceBroker.ServiceContracts,
                                new ColumnExpressionLookup(SystemFields.sys_parentName, "SCH.[NAME]"),
                                new ColumnExpressionLookup(SystemFields.sys_schema, "SC.[NAME]"),
                                new ColumnExpressionLookup(SystemFields.sys_schemaObjectType, "[TYPE]"));

      // The only ServiceBroker entry that also maps sys_objectType to [type]. The other four
      // broker entries give no object type lookup.
      yield return
        new DatabaseObjectQuery(DatabaseObjectType.ServiceQueue, ServerVersions.SqlServer2005AndAbove,
                                SqlTemplates.ServiceBroker.ServiceQueues,
                                new ColumnExpressionLookup(SystemFields.sys_parentName, "SCH.[NAME]"),
                                new ColumnExpressionLookup(SystemFields.sys_schema, "Q.[NAME]"),
                                new ColumnExpressionLookup(SystemFields.sys_schemaObjectType, "[TYPE]"),
                                new ColumnExpressionLookup(SystemFields.sys_objectType, "[type]"));

      yield return
        new DatabaseObjectQuery(DatabaseObjectType.ServiceRoute, ServerVersions.SqlServer2005AndAbove,
                                SqlTemplates.ServiceBroker.ServiceRoutes,
                                new ColumnExpressionLookup(SystemFields.sys_parentName, "SCH.[NAME]"),
                                new ColumnExpressionLookup(SystemFields.sys_schema, "SR.[NAME]"),
                                new ColumnExpressionLookup(SystemFields.sys_schemaObjectType, "[TYPE]"));

      // PartitionFunction and PartitionScheme map sys_schema to the bare bracketed [name] with no
      // alias. Like the Security entries, they add no sys_objectType lookup.
      yield return
        new DatabaseObjectQuery(DatabaseObjectType.PartitionFunction, ServerVersions.SqlServer2005AndAbove,
                                SqlTemplates.Databases.PartitionFunctions,
                                new ColumnExpressionLookup(SystemFields.sys_schema, "[name]"),
                                new ColumnExpressionLookup(SystemFields.sys_schemaObjectType, "[TYPE]"));

      yield return
        new DatabaseObjectQuery(DatabaseObjectType.PartitionScheme, ServerVersions.SqlServer2005AndAbove,
                                SqlTemplates.Databases.PartitionSchemes,
                                new ColumnExpressionLookup(SystemFields.sys_schema, "[name]"),
                                new ColumnExpressionLookup(SystemFields.sys_schemaObjectType, "[TYPE]"));

      // sys_schema is R.NAME without brackets. As with Default at the top, this Programmability
      // entry fills sys_objectType from [type].
      yield return
        new DatabaseObjectQuery(DatabaseObjectType.Rule, ServerVersions.SqlServer2005AndAbove,
                                SqlTemplates.Programmability.Rules,
                                new ColumnExpressionLookup(SystemFields.sys_schema, "R.NAME"),
                                new ColumnExpressionLookup(SystemFields.sys_schemaObjectType, "[TYPE]"),
                                new ColumnExpressionLookup(SystemFields.sys_objectType, "[type]"));

      // For the Schema object type, sys_schema comes from S.[NAME]. The constraint and trigger
      // entries use that same expression for sys_parentSchema, and DefaultConstraint also uses it
      // for sys_tableSchema.
      yield return
        new DatabaseObjectQuery(DatabaseObjectType.Schema, ServerVersions.SqlServer2005AndAbove,
                                SqlTemplates.Security.DatabaseSchema,
                                new ColumnExpressionLookup(SystemFields.sys_schema, "S.[NAME]"),
                                new ColumnExpressionLookup(SystemFields.sys_schemaObjectType, "[TYPE]"));

      // SqlAssembly reads sys_schema through the A alias. Like the other Security template
      // entries, it has no object type lookup.
      yield return
        new DatabaseObjectQuery(DatabaseObjectType.SqlAssembly, ServerVersions.SqlServer2005AndAbove,
                                SqlTemplates.Security.SqlAssemblies,
                                new ColumnExpressionLookup(SystemFields.sys_schema, "A.[NAME]"),
                                new ColumnExpressionLookup(SystemFields.sys_schemaObjectType, "[TYPE]"));

      // This is the first of two StoredProcedure entries. It targets SqlServer2000 with the
      // StoredProcedures2000 template and sets sys_objectType to the literal expression P, while
      // the entry below for SqlServer2005AndAbove reads [type]. Both map sys_schema to SP.[NAME],
      // so only the template and the object type source differ between them.
      yield return
        new DatabaseObjectQuery(DatabaseObjectType.StoredProcedure, ServerVersions.SqlServer2000,
                                SqlTemplates.Programmability.StoredProcedures2000,
                                new ColumnExpressionLookup(SystemFields.sys_schema, "SP.[NAME]"),
                                new ColumnExpressionLookup(SystemFields.sys_schemaObjectType, "[TYPE]"),
                                new ColumnExpressionLookup(SystemFields.sys_objectType, "P"));

      // Covers SqlServer2005AndAbove with the StoredProcedures template. Its lookups match the
      // SqlServer2000 entry above except for sys_objectType.
      yield return
        new DatabaseObjectQuery(DatabaseObjectType.StoredProcedure, ServerVersions.SqlServer2005AndAbove,
                                SqlTemplates.Programmability.StoredProcedures,
                                new ColumnExpressionLookup(SystemFields.sys_schema, "SP.[NAME]"),
                                new ColumnExpressionLookup(SystemFields.sys_schemaObjectType, "[TYPE]"),
                                new ColumnExpressionLookup(SystemFields.sys_objectType, "[type]"));

      // Uses SqlTemplates.Synonyms directly rather than a nested template group. For a synonym
      // row, sys_schema resolves to SS.[NAME], sys_schemaObjectType to [TYPE] and sys_objectType
      // to [type].
      yield return
        new DatabaseObjectQuery(DatabaseObjectType.Synonym, ServerVersions.SqlServer2005AndAbove,
                                SqlTemplates.Synonyms,
                                new ColumnExpressionLookup(SystemFields.sys_schema, "SS.[NAME]"),
                                new ColumnExpressionLookup(SystemFields.sys_schemaObjectType, "[TYPE]"),
                                new ColumnExpressionLookup(SystemFields.sys_objectType, "[type]"));

      // Like the other SqlServer2000 entries, this one fills sys_objectType with the fixed
      // expression P rather than a [type] column. The entry for SqlServer2005AndAbove below uses
      // the UserTables template and reads [type].
      yield return new DatabaseObjectQuery(DatabaseObjectType.Table, ServerVersions.SqlServer2000,
                                           SqlTemplates.ObjectTypes.Tables,
                                           new ColumnExpressionLookup(SystemFields.sys_schema, "TBL.[NAME]"),
                                           new ColumnExpressionLookup(SystemFields.sys_schemaObjectType, "[TYPE]"),
                                           new ColumnExpressionLookup(SystemFields.sys_objectType, "P"));

      // Pairs with the SqlServer2000 Table entry above and uses the UserTables template. Both
      // entries read the name from TBL.[NAME], so a change to that expression has to be made in
      // both.
      yield return new DatabaseObjectQuery(DatabaseObjectType.Table, ServerVersions.SqlServer2005AndAbove, SqlTemplates.ObjectTypes.UserTables,
                                           new ColumnExpressionLookup(SystemFields.sys_schema, "TBL.[NAME]"),
                                           new ColumnExpressionLookup(SystemFields.sys_schemaObjectType, "[TYPE]"),
                                           new ColumnExpressionLookup(SystemFields.sys_objectType, "[type]"));

      // sys_schema comes from SSS.[NAME]. The SSS alias recurs in the aggregate, data type,
      // function, XML schema collection, table type and foreign key entries, each paired with its
      // own template.
      yield return new DatabaseObjectQuery(DatabaseObjectType.User, ServerVersions.SqlServer2005AndAbove,
                                           SqlTemplates.Security.Users,
                                           new ColumnExpressionLookup(SystemFields.sys_schema, "SSS.[NAME]"),
                                           new ColumnExpressionLookup(SystemFields.sys_schemaObjectType, "[TYPE]"));

      // UserDefinedAggregate has a single SqlServer2005AndAbove entry, using the SSS alias and the
      // [type] object type expression.
      yield return
        new DatabaseObjectQuery(DatabaseObjectType.UserDefinedAggregate, ServerVersions.SqlServer2005AndAbove,
                                SqlTemplates.Programmability.UserDefinedAggregate,
                                new ColumnExpressionLookup(SystemFields.sys_schema, "SSS.[NAME]"),
                                new ColumnExpressionLookup(SystemFields.sys_schemaObjectType, "[TYPE]"),
                                new ColumnExpressionLookup(SystemFields.sys_objectType, "[type]"));

      // UserDefinedDataType is split by version. This entry is bound to SqlServer2005 with the
      // UserDefinedDataTypes2005 template, and the next one to SqlServer2008AndAbove with
      // UserDefinedDataTypes. Apart from version and template, the two entries carry identical
      // lookups.
      yield return
        new DatabaseObjectQuery(DatabaseObjectType.UserDefinedDataType, ServerVersions.SqlServer2005,
                                SqlTemplates.Programmability.UserDefinedDataTypes2005,
                                new ColumnExpressionLookup(SystemFields.sys_schema, "SSS.[NAME]"),
                                new ColumnExpressionLookup(SystemFields.sys_schemaObjectType, "[TYPE]"),
                                new ColumnExpressionLookup(SystemFields.sys_objectType, "[type]"));

      yield return
        new DatabaseObjectQuery(DatabaseObjectType.UserDefinedDataType, ServerVersions.SqlServer2008AndAbove,
                                SqlTemplates.Programmability.UserDefinedDataTypes,
                                new ColumnExpressionLookup(SystemFields.sys_schema, "SSS.[NAME]"),
                                new ColumnExpressionLookup(SystemFields.sys_schemaObjectType, "[TYPE]"),
                                new ColumnExpressionLookup(SystemFields.sys_objectType, "[type]"));

      // Split the same way as StoredProcedure. SqlServer2000 uses UserDefinedFunction2000 with the
      // fixed P object type, and the entry that follows covers SqlServer2005AndAbove.
      yield return new DatabaseObjectQuery(DatabaseObjectType.UserDefinedFunction, ServerVersions.SqlServer2000,
                                           SqlTemplates.Programmability.UserDefinedFunction2000,
                                           new ColumnExpressionLookup(SystemFields.sys_schema, "SSS.[NAME]"),
                                           new ColumnExpressionLookup(SystemFields.sys_schemaObjectType, "[TYPE]"),
                                           new ColumnExpressionLookup(SystemFields.sys_objectType, "P"));
      // Covers SqlServer2005AndAbove with the UserDefinedFunction template and reads
      // sys_objectType from [type]. sys_schema stays SSS.[NAME], as in the SqlServer2000 entry.
      yield return new DatabaseObjectQuery(DatabaseObjectType.UserDefinedFunction, ServerVersions.SqlServer2005AndAbove,
                                           SqlTemplates.Programmability.UserDefinedFunction,
                                           new ColumnExpressionLookup(SystemFields.sys_schema, "SSS.[NAME]"),
                                           new ColumnExpressionLookup(SystemFields.sys_schemaObjectType, "[TYPE]"),
                                           new ColumnExpressionLookup(SystemFields.sys_objectType, "[type]"));

      // sys_schema is read through the UDT alias, which no other entry uses. The other two lookups
      // follow the SqlServer2005AndAbove programmability pattern.
      yield return
        new DatabaseObjectQuery(DatabaseObjectType.UserDefinedType, ServerVersions.SqlServer2005AndAbove,
                                SqlTemplates.Programmability.UserDefinedTypes,
                                new ColumnExpressionLookup(SystemFields.sys_schema, "UDT.[NAME]"),
                                new ColumnExpressionLookup(SystemFields.sys_schemaObjectType, "[TYPE]"),
                                new ColumnExpressionLookup(SystemFields.sys_objectType, "[type]"));

      // Both View entries map sys_schema to VWI.[TABLE_SCHEMA], a schema column, where most other
      // entries map sys_schema to a NAME column. Only the template and the object type source
      // change between the SqlServer2000 entry and the SqlServer2005AndAbove entry.
      yield return new DatabaseObjectQuery(DatabaseObjectType.View, ServerVersions.SqlServer2000,
                                           SqlTemplates.ObjectTypes.Views2000,
                                           new ColumnExpressionLookup(SystemFields.sys_schema, "VWI.[TABLE_SCHEMA]"),
                                           new ColumnExpressionLookup(SystemFields.sys_schemaObjectType, "[TYPE]"),
                                           new ColumnExpressionLookup(SystemFields.sys_objectType, "P"));

      yield return new DatabaseObjectQuery(DatabaseObjectType.View, ServerVersions.SqlServer2005AndAbove,
                                           SqlTemplates.ObjectTypes.Views,
                                           new ColumnExpressionLookup(SystemFields.sys_schema, "VWI.[TABLE_SCHEMA]"),
                                           new ColumnExpressionLookup(SystemFields.sys_schemaObjectType, "[TYPE]"),
                                           new ColumnExpressionLookup(SystemFields.sys_objectType, "[type]"));

      yield return
        new DatabaseObjectQuery(DatabaseObjectType.XmlSchemaCollection, ServerVersions.SqlServer2005AndAbove,
                                SqlTemplates.Programmability.XmlSchemaCollections,
                                new ColumnExpressionLookup(SystemFields.sys_schema, "SSS.[NAME]"),
                                new ColumnExpressionLookup(SystemFields.sys_schemaObjectType, "[TYPE]"),
                                new ColumnExpressionLookup(SystemFields.sys_objectType, "[type]"));

      // SymmetricKey and AsymmetricKey both map sys_schema to K.[NAME]. They are told apart only
      // by object type and template, not by their lookups.
      yield return
        new DatabaseObjectQuery(DatabaseObjectType.SymmetricKey, ServerVersions.SqlServer2005AndAbove,
                                SqlTemplates.Security.SymmetricKeys,
                                new ColumnExpressionLookup(SystemFields.sys_schema, "K.[NAME]"),
                                new ColumnExpressionLookup(SystemFields.sys_schemaObjectType, "[TYPE]"));

      yield return
        new DatabaseObjectQuery(DatabaseObjectType.Certificate, ServerVersions.SqlServer2005AndAbove,
                                SqlTemplates.Security.Certificates,
                                new ColumnExpressionLookup(SystemFields.sys_schema, "C.[NAME]"),
                                new ColumnExpressionLookup(SystemFields.sys_schemaObjectType, "[TYPE]"));

      yield return
        new DatabaseObjectQuery(DatabaseObjectType.AsymmetricKey, ServerVersions.SqlServer2005AndAbove,
                                SqlTemplates.Security.AsymmetricKeys,
                                new ColumnExpressionLookup(SystemFields.sys_schema, "K.[NAME]"),
                                new ColumnExpressionLookup(SystemFields.sys_schemaObjectType, "[TYPE]"));

      // Bound to SqlServer2008AndAbove only. Unlike the data type split above, this list has no
      // earlier-version entry for this object type.
      yield return
        new DatabaseObjectQuery(DatabaseObjectType.UserDefinedTableType, ServerVersions.SqlServer2008AndAbove,
                                SqlTemplates.Programmability.UserDefinedTableTypes,
                                new ColumnExpressionLookup(SystemFields.sys_schema, "SSS.[NAME]"),
                                new ColumnExpressionLookup(SystemFields.sys_schemaObjectType, "[TYPE]"),
                                new ColumnExpressionLookup(SystemFields.sys_objectType, "[type]"));

      // PlanGuide uses a Storage template and the unaliased [name] column, like the partition
      // entries, with no sys_objectType lookup.
      yield return
        new DatabaseObjectQuery(DatabaseObjectType.PlanGuide, ServerVersions.SqlServer2005AndAbove,
                                SqlTemplates.Storage.PlanGuides,
                                new ColumnExpressionLookup(SystemFields.sys_schema, "[name]"),
                                new ColumnExpressionLookup(SystemFields.sys_schemaObjectType, "[TYPE]"));

      // Another SqlServer2008AndAbove-only entry, with sys_schema taken from the unaliased [name].
      yield return
        new DatabaseObjectQuery(DatabaseObjectType.DatabaseAuditSpecification, ServerVersions.SqlServer2008AndAbove,
                                SqlTemplates.Security.DatabaseAuditSpecifications,
                                new ColumnExpressionLookup(SystemFields.sys_schema, "[name]"),
                                new ColumnExpressionLookup(SystemFields.sys_schemaObjectType, "[TYPE]"));

      // Maps sys_schema to [NAME] in upper case, while the neighbouring PlanGuide and audit
      // entries write [name].
      yield return
        new DatabaseObjectQuery(DatabaseObjectType.FullTextStopList, ServerVersions.SqlServer2008AndAbove,
                                SqlTemplates.Storage.FullTextStoplists,
                                new ColumnExpressionLookup(SystemFields.sys_schema, "[NAME]"),
                                new ColumnExpressionLookup(SystemFields.sys_schemaObjectType, "[TYPE]"));

      // DatabaseTrigger has no parent lookups. The Trigger entries that follow map sys_parentName,
      // sys_parentSchema and sys_parentObjectType.
      yield return
        new DatabaseObjectQuery(DatabaseObjectType.DatabaseTrigger, ServerVersions.SqlServer2005AndAbove,
                                SqlTemplates.Programmability.DatabaseTriggers,
                                new ColumnExpressionLookup(SystemFields.sys_schema, "TRG.[NAME]"),
                                new ColumnExpressionLookup(SystemFields.sys_schemaObjectType, "[TYPE]"));

      // Table triggers take their parent from TBL.[NAME] and S.[NAME] and the trigger itself from
      // T.[NAME]. sys_parentObjectType and sys_objectType both map to the same [type] expression
      // text.
      yield return
        new DatabaseObjectQuery(DatabaseObjectType.Trigger, ServerVersions.SqlServer2005AndAbove,
                                SqlTemplates.Programmability.Triggers,
                                new ColumnExpressionLookup(SystemFields.sys_parentName, "TBL.[NAME]"),
                                new ColumnExpressionLookup(SystemFields.sys_parentSchema, "S.[NAME]"),
                                new ColumnExpressionLookup(SystemFields.sys_parentObjectType, "[type]"),
                                new ColumnExpressionLookup(SystemFields.sys_schema, "T.[NAME]"),
                                new ColumnExpressionLookup(SystemFields.sys_schemaObjectType, "[TYPE]"),
                                new ColumnExpressionLookup(SystemFields.sys_objectType, "[type]"));

      // This is the second Trigger entry for SqlServer2005AndAbove. The entry above reads table
      // triggers; this one reads view triggers. Both entries apply to the same servers, so a
      // consumer keyed on object type and version alone would need to keep both. Taking the first
      // match would drop one of the two trigger sources. Here sys_parentName comes from
      // VWI.[TABLE_NAME], not from a table alias.
      yield return
        new DatabaseObjectQuery(DatabaseObjectType.Trigger, ServerVersions.SqlServer2005AndAbove,
                                SqlTemplates.Programmability.ViewTriggers,
                                new ColumnExpressionLookup(SystemFields.sys_parentName, "VWI.[TABLE_NAME]"),
                                new ColumnExpressionLookup(SystemFields.sys_parentSchema, "S.[NAME]"),
                                new ColumnExpressionLookup(SystemFields.sys_parentObjectType, "[type]"),
                                new ColumnExpressionLookup(SystemFields.sys_schema, "T.[NAME]"),
                                new ColumnExpressionLookup(SystemFields.sys_schemaObjectType, "[TYPE]"),
                                new ColumnExpressionLookup(SystemFields.sys_objectType, "[type]"));

      // PrimaryKey is split between SqlServer2005 with PrimaryKeys and SqlServer2008AndAbove with
      // PrimaryKeys2008. In this entry sys_schemaObjectType reads the qualified I.[TYPE], while
      // the 2008 entry below reads the unqualified [TYPE]. The other lookups, including
      // sys_parentObjectType from TBL.[type], match.
      yield return new DatabaseObjectQuery(DatabaseObjectType.PrimaryKey, ServerVersions.SqlServer2005,
                                           SqlTemplates.Constraints.PrimaryKeys,
                                           new ColumnExpressionLookup(SystemFields.sys_parentName, "TBL.[NAME]"),
                                           new ColumnExpressionLookup(SystemFields.sys_parentSchema, "S.[NAME]"),
                                           new ColumnExpressionLookup(SystemFields.sys_parentObjectType, "TBL.[type]"),
                                           new ColumnExpressionLookup(SystemFields.sys_schema, "I.[NAME]"),
                                           new ColumnExpressionLookup(SystemFields.sys_schemaObjectType, "I.[TYPE]"));
      // For a primary key row, sys_parentName resolves to TBL.[NAME], sys_parentSchema to S.[NAME]
      // and sys_schema to I.[NAME]. The same values apply in the SqlServer2005 entry above.
      yield return new DatabaseObjectQuery(DatabaseObjectType.PrimaryKey, ServerVersions.SqlServer2008AndAbove,
                                           SqlTemplates.Constraints.PrimaryKeys2008,
                                           new ColumnExpressionLookup(SystemFields.sys_parentName, "TBL.[NAME]"),
                                           new ColumnExpressionLookup(SystemFields.sys_parentSchema, "S.[NAME]"),
                                           new ColumnExpressionLookup(SystemFields.sys_parentObjectType, "TBL.[type]"),
                                           new ColumnExpressionLookup(SystemFields.sys_schema, "I.[NAME]"),
                                           new ColumnExpressionLookup(SystemFields.sys_schemaObjectType, "[TYPE]"));

      // Foreign keys use the unqualified [type] for sys_parentObjectType, whereas PrimaryKey and
      // UniqueConstraint qualify it as TBL.[type]. sys_schema comes from SSS.[NAME]. A single
      // SqlServer2005AndAbove entry covers every version here, with no split.
      yield return new DatabaseObjectQuery(DatabaseObjectType.ForeignKey, ServerVersions.SqlServer2005AndAbove,
                                           SqlTemplates.Constraints.ForeignKeys,
                                           new ColumnExpressionLookup(SystemFields.sys_parentName, "TBL.[NAME]"),
                                           new ColumnExpressionLookup(SystemFields.sys_parentSchema, "S.[NAME]"),
                                           new ColumnExpressionLookup(SystemFields.sys_parentObjectType, "[type]"),
                                           new ColumnExpressionLookup(SystemFields.sys_schema, "SSS.[NAME]"),
                                           new ColumnExpressionLookup(SystemFields.sys_schemaObjectType, "[TYPE]"));

      // Mirrors the PrimaryKey pair. The SqlServer2005 entry reads I.[TYPE] for
      // sys_schemaObjectType, and the SqlServer2008AndAbove entry below, using
      // UniqueConstraint2008, reads [TYPE].
      yield return new DatabaseObjectQuery(DatabaseObjectType.UniqueConstraint, ServerVersions.SqlServer2005,
                                           SqlTemplates.Constraints.UniqueConstraint,
                                           new ColumnExpressionLookup(SystemFields.sys_parentName, "TBL.[NAME]"),
                                           new ColumnExpressionLookup(SystemFields.sys_parentSchema, "S.[NAME]"),
                                           new ColumnExpressionLookup(SystemFields.sys_parentObjectType, "TBL.[type]"),
                                           new ColumnExpressionLookup(SystemFields.sys_schema, "I.[NAME]"),
                                           new ColumnExpressionLookup(SystemFields.sys_schemaObjectType, "I.[TYPE]"));
      yield return new DatabaseObjectQuery(DatabaseObjectType.UniqueConstraint, ServerVersions.SqlServer2008AndAbove,
                                           SqlTemplates.Constraints.UniqueConstraint2008,
                                           new ColumnExpressionLookup(SystemFields.sys_parentName, "TBL.[NAME]"),
                                           new ColumnExpressionLookup(SystemFields.sys_parentSchema, "S.[NAME]"),
                                           new ColumnExpressionLookup(SystemFields.sys_parentObjectType, "TBL.[type]"),
                                           new ColumnExpressionLookup(SystemFields.sys_schema, "I.[NAME]"),
                                           new ColumnExpressionLookup(SystemFields.sys_schemaObjectType, "[TYPE]"));

      // sys_schema comes from CT.CONSTRAINT_SCHEMA, an unbracketed schema column, rather than from
      // a name column. The parent fields follow the ForeignKey pattern with an unqualified [type].
      yield return new DatabaseObjectQuery(DatabaseObjectType.CheckConstraint, ServerVersions.SqlServer2005AndAbove,
                                           SqlTemplates.Constraints.CheckConstraints,
                                           new ColumnExpressionLookup(SystemFields.sys_parentName, "TBL.[NAME]"),
                                           new ColumnExpressionLookup(SystemFields.sys_parentSchema, "S.[NAME]"),
                                           new ColumnExpressionLookup(SystemFields.sys_parentObjectType, "[type]"),
                                           new ColumnExpressionLookup(SystemFields.sys_schema, "CT.CONSTRAINT_SCHEMA"),
                                           new ColumnExpressionLookup(SystemFields.sys_schemaObjectType, "[TYPE]"));

      // The last entry and the only one bound to SqlServer2012AndAbove. With SEQ.[NAME] and
      // [type], it follows the same three-lookup pattern as the other programmability entries. Any
      // entry appended after it comes out last during enumeration.
      yield return
        new DatabaseObjectQuery(DatabaseObjectType.Sequence, ServerVersions.SqlServer2012AndAbove,
                                SqlTemplates.Programmability.Sequences,
                                new ColumnExpressionLookup(SystemFields.sys_schema, "SEQ.[NAME]"),
                                new ColumnExpressionLookup(SystemFields.sys_schemaObjectType, "[TYPE]"),
                                new ColumnExpressionLookup(SystemFields.sys_objectType, "[type]"));
      }
    }
  }
