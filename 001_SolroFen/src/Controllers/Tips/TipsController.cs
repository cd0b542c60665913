/*
 * Shows small tip windows stacked over the IDE main window and places them relative to its screen
 * rectangle. One shared controller keeps the open tip windows in a list in display order. Placing
 * a tip adds it and closing one removes it. Each of these changes, an alignment or offset edit, or
 * a move or resize message from the main window reruns the layout.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using EnvDTE;
using EnvDTE80;
using SolroFen.Data.Tips;
using SolroFen.UI.Tips;
using SolroFen.Win32;

namespace SolroFen.Controllers.Tips
{
	public class TipsController
	{
		public static readonly TipsController Instance = new TipsController();

		private readonly NativeWindowListener listener;

		/// <summary>
		/// Kept in placement order, so UpdateTipsPositions stacks tips from the first placed to the
		/// last.
		/// </summary>
		private readonly List<TipWindow> currentTips;

		private ContentAlignment align;

		private Size offset;

		public ContentAlignment Align
		{
			get
			{
				return align;
			}
			set
			{
				align = value;
				UpdateTipsPositions();
			}
		}

		public Size Offset
		{
			get
			{
				return offset;
			}
			set
			{
				offset = value;
				UpdateTipsPositions();
			}
		}

		private TipsController()
		{
			currentTips = new List<TipWindow>();
			align = ContentAlignment.TopRight;
			offset = new Size(-5, 30);
			// The automation object must already exist when Instance is first used; the listener
			// hooks this main window so its messages reach ProcessMessage.
			IntPtr hwnd = ((DTE2)Ssms.Dte.Instance).MainWindow.HWnd;
			listener = new NativeWindowListener(hwnd, ProcessMessage);
		}

		public void PlaceTip(Tip tip, int timeout)
		{
			try
			{
				TipWindow tipWindow = new TipWindow(tip);
				NativeMethods.SetWindowLong(tipWindow.Handle, -8, ((DTE2)Ssms.Dte.Instance).MainWindow.HWnd);
				tipWindow.FormClosed += delegate
				{
					currentTips.Remove(tipWindow);
					UpdateTipsPositions();
				};
				// A timeout of zero or less sets no timer, so the tip stays until closed;
				// otherwise the timer stops itself after timeout milliseconds and asks for the
				// fade-out.
				if (timeout > 0)
				{
					System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
					timer.Interval = timeout;
					timer.Tick += delegate
					{
						timer.Stop();
						EnsureTipRemoved(tip);
					};
					timer.Start();
				}
				currentTips.Add(tipWindow);
				UpdateTipsPositions();
				tipWindow.Show();
			}
			catch
			{
			}
		}

		public void PlaceTip(string text, TipKind kind, int timeout = Tip.ShowForFiveSeconds)
		{
			PlaceTip(new Tip(text, kind), timeout);
		}

		/// <summary>
		/// Places a tip that stays until closed and offers the actions provideAction gives for its
		/// links; each setup step may adjust the tip first.
		/// </summary>
		public void PlaceTipWithActions(string text, TipKind kind, Func<string, Commands.Executor> provideAction, params Action<Tip>[] setup)
		{
			Tip tip = new Tip(text, kind) { ProvideAction = provideAction, CloseButton = true };
			foreach (Action<Tip> step in setup)
			{
				step(tip);
			}
			PlaceTip(tip, 0);
		}

		public void EnsureTipRemoved(Tip tip)
		{
			try
			{
				// Skips windows already fading, so a repeat call, such as a timer firing after a
				// manual request, does not fade the same tip twice; only the first match is faded.
				TipWindow tipWindow = currentTips.FirstOrDefault((TipWindow e) => e.Tip == tip && !e.IsFadingOut);
				if (tipWindow != null)
				{
					tipWindow.FadeOut();
				}
			}
			catch
			{
			}
		}

		public void Release()
		{
			listener.ReleaseHandle();
		}

		private void UpdateTipsPositions()
		{
			try
			{
				if (currentTips.Any())
				{
					NativeMethods.Rect lpRect;
					NativeMethods.GetWindowRect(listener.Handle, out lpRect);
					Point point = new Point(lpRect.Left, lpRect.Top);
					// Example for TopRight: a window with Left 100 and Right 1100 and a widest tip
					// of 300 gives X = 100 + 700 = 800. Offset (-5, 30) plus the extra pixel then
					// put the first tip at (795, Top + 31). Left alignments keep X at Left, and
					// Top ones keep Y at Top.
					switch (Align)
					{
					case ContentAlignment.TopCenter:
					case ContentAlignment.MiddleCenter:
					case ContentAlignment.BottomCenter:
						point.X = lpRect.Left + (lpRect.Right - lpRect.Left - currentTips.Max((TipWindow e) => e.Width)) / 2;
						break;
					case ContentAlignment.TopRight:
					case ContentAlignment.MiddleRight:
					case ContentAlignment.BottomRight:
						point.X = lpRect.Left + (lpRect.Right - lpRect.Left - currentTips.Max((TipWindow e) => e.Width));
						break;
					}
					switch (Align)
					{
					case ContentAlignment.MiddleLeft:
					case ContentAlignment.MiddleCenter:
					case ContentAlignment.MiddleRight:
						// Each tip counts its height plus a 2 pixel gap, the same step used when
						// stacking below.
						point.Y = lpRect.Top + (lpRect.Bottom - lpRect.Top - currentTips.Sum((TipWindow e) => e.Height + 2)) / 2;
						break;
					case ContentAlignment.BottomLeft:
					case ContentAlignment.BottomCenter:
					case ContentAlignment.BottomRight:
						point.Y = lpRect.Top + (lpRect.Bottom - lpRect.Top - currentTips.Sum((TipWindow e) => e.Height + 2));
						break;
					}
					point += Offset;
					point += new Size(0, 1);
					foreach (TipWindow currentTip in currentTips)
					{
						currentTip.Location = point;
						point += new Size(0, currentTip.Height + 2);
					}
				}
			}
			catch
			{
			}
		}

		private bool ProcessMessage(Message e)
		{
			// Only messages 3 and 5 trigger a re-layout, and every message gets false back.
			if (e.Msg == 3 || e.Msg == 5)
			{
				UpdateTipsPositions();
			}
			return false;
		}
	}
}
