/*
 * Inherits EnumConverter unchanged for whichever enum type the caller passes in.
 */
using System.ComponentModel;

namespace SolroFen.SqlFormatter.Options
{
	public class SpaceStyleWithNoSpaceEditor : EnumConverter
	{
		public SpaceStyleWithNoSpaceEditor(System.Type type) : base(type)
		{
		}
	}
}
