using System;

namespace SolroFen.Common.Features
{
	/// <summary>
	/// Object Title attribute
	/// </summary>
	public class TitleAttribute : Attribute
	{
		#region Constructors (1)

		// Public Constructors (1) 

		public TitleAttribute(string value)
		{
			// The title text is stored as given, and it may be null.
			Value = value;
		}

		#endregion

		#region Properties (1)

		// Public Properties (1) 

		public string Value { get; set; }

		#endregion
	}
}
