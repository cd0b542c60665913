using System;
using System.Windows.Forms;

namespace SolroFen.Win32
{
	/// <summary>
	/// Listens to the messages of a window it does not own; a filter that returns true swallows the
	/// message, otherwise the window handles it as usual.
	/// </summary>
	public class NativeWindowListener : NativeWindow
	{
		private readonly Func<Message, bool> filter;

		public NativeWindowListener(IntPtr hwnd, Func<Message, bool> filter)
		{
			this.filter = filter;
			AssignHandle(hwnd);
		}

		protected override void WndProc(ref Message m)
		{
			if (!filter(m))
			{
				base.WndProc(ref m);
			}
		}
	}
}
