/*
 * Groups object type entries under a display title; both are set at construction and read-only
 * afterwards.
 */
using Microsoft.SqlServer.Management.Smo;
using SolroFen.Properties;

namespace SolroFen.Data
{
	public class ObjectTypeGroupInfo
	{
		public string Title { get; private set; }
		public ObjectTypeInfo[] Children { get; private set; }

		public ObjectTypeGroupInfo(string title, ObjectTypeInfo[] children)
		{
			Title = title;
			Children = children;
		}
	}
}
