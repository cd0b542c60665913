using System;

namespace SolroFen.Common.Features
{
	/// <summary>
	/// Licence rule for a feature: the kit codes that unlock it, plus whether trial or expired
	/// licences may use it.
	/// </summary>
	public class AuthorizeAttribute : Attribute
	{
		#region Constructors (1)

		// Public Constructors (1) 

		public AuthorizeAttribute(params string[] allowedKitCodes)
		{
			// With no arguments, params yields an empty array, never null, unless null is passed
			// explicitly.
			AllowedKitCodes = allowedKitCodes;
		}

		#endregion

		#region Fields (1)

		private bool _allowedForTrial = true;

		#endregion

		#region Properties (3)

		// Public Properties (3) 

		public string[] AllowedKitCodes { get; set; }

		/// <summary>
		/// Get or set whether the module or command is allowed for trial
		/// License mode. Defaults to <code>true</code>
		/// </summary>
		public bool AllowedForTrial
		{
			get { return _allowedForTrial; }
			set { _allowedForTrial = value; }
		}

		/// <summary>
		/// Expired licences are denied unless this is set explicitly, whereas trial access is
		/// granted by default.
		/// </summary>
		private bool _allowedForExpired = false;

		/// <summary>
		/// Get or set whether the module or command is allowed for expired
		/// License key mode. Defaults to <code>false</code>
		/// </summary>
		public bool AllowedForExpired
		{
			get { return _allowedForExpired; }
			set { _allowedForExpired = value; }
		}

		#endregion
	}
}
