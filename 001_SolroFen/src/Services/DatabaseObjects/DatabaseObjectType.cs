/*
 * Numeric kinds of database objects, in a small block starting at 0 and a larger block starting at
 * 1001.
 */
namespace SolroFen.Services.DatabaseObjects
{
	public enum DatabaseObjectType
	{
		/// <summary>
		/// As the zero value, Default is what an unassigned variable of this enum holds.
		/// </summary>
		Default = 0,
		DefaultConstraint = 1,
		ApplicationRole = 2,
		DatabaseRole = 3,
		FullTextCatalog = 4,

		/// <summary>
		/// Values run without gaps from 1001 to 1034, so a new member needs a value not used in
		/// either block.
		/// </summary>
		MessageType = 1001,
		RemoteServiceBinding = 1002,
		ServiceContract = 1003,
		ServiceQueue = 1004,
		ServiceRoute = 1005,
		PartitionFunction = 1006,
		PartitionScheme = 1007,
		Rule = 1008,
		Schema = 1009,
		SqlAssembly = 1010,
		StoredProcedure = 1011,
		Synonym = 1012,
		Table = 1013,
		User = 1014,
		UserDefinedAggregate = 1015,
		UserDefinedDataType = 1016,
		UserDefinedFunction = 1017,
		UserDefinedType = 1018,
		View = 1019,
		XmlSchemaCollection = 1020,
		SymmetricKey = 1021,
		Certificate = 1022,
		AsymmetricKey = 1023,
		UserDefinedTableType = 1024,
		PlanGuide = 1025,
		DatabaseAuditSpecification = 1026,
		FullTextStopList = 1027,
		DatabaseTrigger = 1028,
		Trigger = 1029,
		PrimaryKey = 1030,
		ForeignKey = 1031,
		UniqueConstraint = 1032,
		CheckConstraint = 1033,
		Sequence = 1034
	}
}
