using System.Drawing;

namespace SolroFen.Properties
{
	/// <summary>
	/// The resources the code reads by name. The first commit holds no .resx, so each image is a
	/// blank placeholder of its control's size, and the icon is the system's application icon.
	/// </summary>
	internal static class Resources
	{
		internal static Bitmap Close
		{
			get { return new Bitmap(16, 16); }
		}

		internal static Icon ProductIcon
		{
			get { return SystemIcons.Application; }
		}

		internal static Bitmap ProductLogo
		{
			get { return new Bitmap(102, 116); }
		}

		internal static Bitmap SolroFen_Logo2
		{
			get { return new Bitmap(147, 160); }
		}
	}
}
