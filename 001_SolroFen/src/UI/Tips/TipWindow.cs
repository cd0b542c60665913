/*
 * Shows one tip in a borderless window that never takes focus. Bracketed tokens in the tip text
 * become clickable links that run the tip's Executor. The panel is coloured by tip kind. FadeOut
 * starts the timer, and FadeAway then lowers the opacity each tick until the window closes.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using SolroFen.Commands;
using SolroFen.Data.Tips;
using SolroFen.Win32;


namespace SolroFen.UI.Tips
{
	public partial class TipWindow : Form
	{
		#region Properties

		public Tip Tip { get; private set; }

		protected override bool ShowWithoutActivation
		{
			get { return true; }
		}

		public bool IsFadingOut
		{
			get { return _timer.Enabled; }
		}

		#endregion


		#region Constructor

		public TipWindow(Tip tip)
		{
			InitializeComponent();
			Tip = tip;

			var text = tip.Text;

			#region Create links

			// Matches "[name]", "[name:extra]" or "[name|extra]"; only group 1, the name, is used
			// as the link key.
			var regex = new Regex(@"\[(\w+)((\:|\|)(.*?))?\]");
			var continueProcessingActions = false;

			do
			{
				continueProcessingActions = false;
				// Replaces one match per pass, leftmost first, so match.Index is a position in the
				// text that is already rewritten up to that point; for example, "Run [go]" with no
				// action gives a link at index 4 with length 2.
				text = regex.Replace(text, match =>
				{
					continueProcessingActions = true;
					var link = match.Groups[1].Value;
					var value = link;
					Executor action = null;
					if (tip.ProvideAction != null) action = tip.ProvideAction(link);
					// Without an action the bare name is shown and the link carries null, so
					// clicking it does nothing.
					if (action != null) value = action.Title;
					LinkLabel.Links.Add(match.Index, value.Length, action);
					return value;
				}, 1);
			} while (continueProcessingActions);

			#endregion

			LinkLabel.Text = text;

			LinkLabel.LinkClicked += (e, i) =>
			{
				Executor action = null;
				action = (Executor)i.Link.LinkData;
				if (action != null) action.Execute();
			};

			switch (tip.Kind)
			{
				case TipKind.Info:
					ButtonPanel.BackColor = SystemColors.Info;
					break;
				case TipKind.Warning:
					ButtonPanel.BackColor = Color.LightSteelBlue;
					break;
				case TipKind.Error:
					ButtonPanel.BackColor = Color.LightSalmon;
					break;
			}

			Button.Visible = tip.CloseButton;

			Button.Click += (e, i) =>
			{
				if (_timer.Enabled) _timer.Stop();
				// Hands focus back to the process's main window before closing.
				NativeMethods.SetForegroundWindow(Process.GetCurrentProcess().MainWindowHandle);
				Close();
			};
		}

		#endregion

		private void FadeAway(object e, EventArgs i)
		{
			#region Original Fade-away (linear)

			// At 0.05 per tick, a fully opaque window needs about 20 ticks to reach zero.
			if (Opacity > 0) Opacity -= 0.05;
			else
			{
				_timer.Stop();
				Close();
			}

			#endregion
		}

		public void FadeOut()
		{
			_timer.Start();
		}
	}
}
