/*
 * Lists SQL Server object kinds. No member has an explicit value, so each one takes its position
 * counted from zero (Table = 0, Trigger = 41). Inserting or reordering members shifts every later
 * value, which matters wherever these values are stored as numbers.
 */
namespace SolroFen.Services.SqlObjects
{
    public enum SqlObjectType
    {
        Table,
        View,
        Synonym,
        StoredProcedure,
        TableValuedFunction,
        ScalarValuedFunction,
        AggregateFunction,
        DatabaseTrigger,
        SqlAssembly,
        UserDefinedDataType,
        UserDefinedTableType,
        UserDefinedType,
        XmlSchemaCollection,
        Rule,
        Default,
        PlanGuide,
        Sequence,
        MessageType,
        ServiceContract,
        ServiceQueue,
        ServiceRoute,
        RemoteServiceBinding,
        FullTextCatalog,
        PartitionScheme,
        PartitionFunction,
        FullTextStopList,
        User,
        DatabaseRole,
        ApplicationRole,
        Schema,
        AsymmetricKey,
        Certificate,
        SymmetricKey,
        DatabaseAuditSpecification,
        /// <summary>
        /// Column through Trigger take values 34 to 41. DatabaseTrigger (7) and Trigger (41) are
        /// separate members.
        /// </summary>
        Column,
        Parameter,
        PrimaryKey,
        ForeignKey,
        UniqueConstraint,
        DefaultConstraint,
        CheckConstraint,
        Trigger
    }
}
