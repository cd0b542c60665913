using System.Drawing;

namespace SolroFen.Properties
{
	/// <summary>
	/// The resources the code reads by name. The first commit holds no .resx, so each image is a
	/// blank placeholder of its control's size, each icon the system's application icon, and each
	/// string a plain name.
	/// </summary>
	internal static partial class Resources
	{
		internal static Bitmap Close
		{
			get { return new Bitmap(16, 16); }
		}

		/// <summary>
		/// Toolbar images of the list pages: copy an item, to and from the clipboard, move it up and down.
		/// </summary>
		internal static Bitmap Duplicate
		{
			get { return new Bitmap(16, 16); }
		}

		internal static Bitmap ToClipboard
		{
			get { return new Bitmap(16, 16); }
		}

		internal static Bitmap FromClipboard
		{
			get { return new Bitmap(16, 16); }
		}

		internal static Bitmap Up
		{
			get { return new Bitmap(16, 16); }
		}

		internal static Bitmap Down
		{
			get { return new Bitmap(16, 16); }
		}

		/// <summary>
		/// Icon of the add-in's dialogs.
		/// </summary>
		internal static Icon Rocket
		{
			get { return SystemIcons.Application; }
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

		/// <summary>
		/// State images of the object search's database tree, and its script button.
		/// </summary>
		internal static Bitmap Unchecked
		{
			get { return new Bitmap(16, 16); }
		}

		internal static Bitmap Checked
		{
			get { return new Bitmap(16, 16); }
		}

		internal static Bitmap ScriptObject
		{
			get { return new Bitmap(16, 16); }
		}

		/// <summary>
		/// Joins the parts of an object's multipart name, as the scanner's name filters do.
		/// </summary>
		internal static string DatabaseNameSeparator
		{
			get { return "/"; }
		}

		/// <summary>
		/// Names of the editor's undo steps.
		/// </summary>
		internal static class CommandNames
		{
			internal static string AddRegion
			{
				get { return "Add Region"; }
			}

			internal static string AutoRegion
			{
				get { return "Auto Region"; }
			}
		}
	}
}
