/*
 * Names the kinds of SQL entity, numbered Server 0 through LinkedObject 7.
 */
using System;


namespace SolroFen.Ssms.Parsing
{
	public enum SqlEntityType
	{
		Server = 0,
		Database,
		Schema,
		Object,
		ChildObject,
		LinkedServer,
		LinkedDatabase,
		LinkedObject
	}
}
