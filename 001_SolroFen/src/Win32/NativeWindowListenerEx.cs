using System;
using System.Windows.Forms;

namespace SolroFen.Win32
{
	/// <summary>
	/// Listens to the messages of a window it does not own and sees each one after the window has
	/// handled it (so a WM_PAINT listener draws over what the window painted). Call ReleaseHandle
	/// once the window is gone.
	/// </summary>
	public class NativeWindowListenerEx : NativeWindow
	{
		private readonly Action<Message> listener;

		public NativeWindowListenerEx(int hwnd, Action<Message> listener)
		{
			this.listener = listener;
			AssignHandle(new IntPtr(hwnd));
		}

		protected override void WndProc(ref Message m)
		{
			base.WndProc(ref m);
			listener(m);
		}
	}
}
