/*
 * Attribute holding one url given to its constructor, plus an optional array of other urls set
 * only through the ObsoleteUrls property.
 */
using System;

namespace SolroFen.Common.Features
{
	/// <summary>
	/// Get Web Site url
	/// </summary>
	public class WebAttribute : Attribute
	{
		#region Fields (2)

		private string _url;
		/// <summary>
		/// Stays null unless assigned through ObsoleteUrls.
		/// </summary>
		private string[] _obsoleteUrls;

		#endregion

		#region Constructors (1)

		// Public Constructors (1) 

		public WebAttribute(string url)
		{
			Url = url;
		}

		#endregion

		#region Properties (2)

		// Public Properties (2) 

		public string Url
		{
			get { return _url; }
			set { _url = value; }
		}

		public string[] ObsoleteUrls
		{
			get { return _obsoleteUrls; }
			set { _obsoleteUrls = value; }
		}

		#endregion
	}
}
