/*
 * Wraps one SMO database object type, taking its display name from the enum member name and its id
 * from the enum's numeric value; only IsDataShown stays writable.
 */
using System.ComponentModel;
using Microsoft.SqlServer.Management.Smo;
using SolroFen.Properties;

namespace SolroFen.Data
{
	public class ObjectTypeInfo
	{
		public long AppId { get; private set; }

		public DatabaseObjectTypes SmoObjectType { get; private set; }

		public string DisplayName { get; private set; }

		public bool IsDataShown { get; set; }

		public ObjectTypeInfo(DatabaseObjectTypes smoObjectType)
		{
			DisplayName = smoObjectType.ToString();
			SmoObjectType = smoObjectType;
			AppId = (long) smoObjectType;
		}
	}
}
