/*
 * Pairs an entity kind with an SMO Urn and turns it into readable text. DisplayName joins the
 * qualified names of the Urn and, for child objects, of its parent, then appends the Urn type.
 * BuildUrnPart builds a Urn segment from a type, a name and an optional schema.
 */
using System;
using Microsoft.SqlServer.Management.Sdk.Sfc;
using SolroFen.Framework;

namespace SolroFen.Ssms.Parsing
{
	public class SqlEntity
	{
		#region PROPERTIES
		
		public SqlEntityType Type { get; private set; }
		public Urn Urn { get; private set; }

		public string DisplayName
		{
			get
			{
				var displayName = GetQualifiedName(Urn);
				var parent = Urn.Parent;
				
				// Only child objects add their parent's qualified name, placed between two
				// resource strings; other kinds show just their own name and the Urn type.
				if (Type == SqlEntityType.ChildObject)
				{
					displayName += Resources.B("ы=") + GetQualifiedName(parent) + Resources.B("п=");
				}

				displayName += Resources.B("ь=") + Urn.Type;

				return displayName;
			}
		}
		
		#region Hellpers
		
		private static string GetQualifiedName(Urn urn)
		{
			var name = urn.GetAttribute(Resources.B("я="));
			var schema = urn.GetAttribute(Resources.B("ш="));

			// With no schema attribute the bare name is returned, so a null name passes through as
			// null.
			if (string.IsNullOrEmpty(schema))
			{
				return name;
			}

			return schema + Resources.B("ы=") + name;
		}
		
		public static string BuildUrnPart(string type, string name, string schema)
		{
			// Name and schema get the same substitution before formatting; a null or empty schema
			// selects the shorter template that takes only type and name.
			name = name.Replace(Resources.B("ц="), Resources.B("л="));
			
			if (string.IsNullOrEmpty(schema))
			{
				return string.Format(Resources.B("Д="), type, name);
			}
			
			schema = schema.Replace(Resources.B("ц="), Resources.B("л="));
			
			return string.Format(Resources.B("А="), type, name, schema);
		}
		
		#endregion
		
		#endregion
		
		#region CONSTRUCTOR
		
		public SqlEntity(SqlEntityType type, Urn urn)
		{
			Type = type;
			Urn = urn;
		}
		
		#endregion
	}
}
