/*
 * Converts SpaceStyle values to and from their names, using EnumConverter's standard enum
 * handling.
 */
using System.ComponentModel;
using SqlWorkbench.Interfaces.Classification;
using SolroFen.Features.SqlFormatter.Formatting;

namespace SolroFen.SqlFormatter.Options.ComponentModel
{
	public class SpaceStyleWithNoSpaceEditor : EnumConverter
	{
		#region Constructors

		/// <summary>
		/// Binds the base converter to the SpaceStyle enum type.
		/// </summary>
		public SpaceStyleWithNoSpaceEditor()
			: base(typeof(SpaceStyle))
		{
		}

		#endregion
	}
}
