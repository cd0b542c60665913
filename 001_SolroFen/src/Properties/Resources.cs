using System.Drawing;

namespace SolroFen.Properties
{
	/// <summary>
	/// The resources the code reads by name. The first commit holds no .resx, so each image is a
	/// blank placeholder of a button's size.
	/// </summary>
	internal static class Resources
	{
		internal static Bitmap Close
		{
			get { return new Bitmap(16, 16); }
		}

		/// <summary>
		/// Icon of the add-in's dialogs; the system's application icon stands in for it.
		/// </summary>
		internal static Icon Rocket
		{
			get { return SystemIcons.Application; }
		}
	}
}
