/*
 * Lists SMO database object types and decides which of them can be located or scripted; both
 * checks accept the same single value.
 */
using System;
using System.Linq;
using Microsoft.SqlServer.Management.Smo;
using SolroFen.Commands;
using SolroFen.Data.Tips;
using SolroFen.Framework;
using SolroFen.Properties;

namespace SolroFen.Data
{
	public static class ObjectTypesFactory
	{
		private const long AllObjectTypesMask = 137438953471L;

		private const long SupportedObjectType = 262144L;

		/// <summary>
		/// Returns every defined enum member except the one whose value equals AllObjectTypesMask;
		/// Except also drops any duplicate values.
		/// </summary>
		public static DatabaseObjectTypes[] GetObjectTypes()
		{
			return Enum.GetValues(typeof (DatabaseObjectTypes))
				.Cast<DatabaseObjectTypes>()
				.Except(new DatabaseObjectTypes[]
				        {
				        	(DatabaseObjectTypes) AllObjectTypesMask
				        }).ToArray();
		}

		/// <summary>
		/// True only when the type's value equals SupportedObjectType; any other type, including
		/// combined flag values, gives false.
		/// </summary>
		public static bool CanLocate(DatabaseObjectTypes objectType)
		{
			switch ((long) objectType)
			{
				case SupportedObjectType:
					return true;
				default:
					return false;
			}
		}

		public static bool CanScript(DatabaseObjectTypes objectType)
		{
			switch ((long) objectType)
			{
				case SupportedObjectType:
					return true;
				default:
					return false;
			}
		}
	}
}
