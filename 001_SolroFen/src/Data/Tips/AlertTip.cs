/*
 * Holds an alert tip's text, colors and width, plus a comparer that treats tips with the same
 * values as equal.
 */
using System.Collections.Generic;
using System.Drawing;

namespace SolroFen.Data.Tips
{
	public class AlertTip
	{
		public string Text { get; private set; }
		public Color Color { get; set; }
		public Color BackgroundColor { get; set; }
		public int Width { get; set; }

		public AlertTip(string text)
		{
			Width = 200;
			Text = text;
			BackgroundColor = Color.White;
			Color = Color.Black;
		}
	}

	public class AlertTipEqualityComparer : IEqualityComparer<AlertTip>
	{
		public bool Equals(AlertTip first, AlertTip second)
		{
			// Reference-equal tips, including two nulls, match; otherwise both must be non-null
			// with equal text, colors and width.
			return first == second
				|| first != null
				&& second != null
				&& first.Text == second.Text
				&& first.Color == second.Color
				&& first.BackgroundColor == second.BackgroundColor
				&& first.Width == second.Width;
		}

		public int GetHashCode(AlertTip alertTip)
		{
			// XORs the hashes of the same four properties Equals compares, so equal tips always
			// hash alike.
			return alertTip.Text.GetHashCode() ^ alertTip.Color.GetHashCode() ^ alertTip.BackgroundColor.GetHashCode() ^ alertTip.Width.GetHashCode();
		}
	}
}
