using System;
using System.Drawing;
using System.Linq;

namespace SolroFen.Utils
{
    public static class DrawingUtils
    {
        /// <summary>
        /// Where each item's text goes when the texts are drawn one after another on a line from
        /// start, measured with the font (trailing spaces count).
        /// </summary>
        public static PointF[] MeasureLocations<T>(Graphics graphics, Font font, PointF start, T[] items, Func<T, string> getText)
        {
            var format = new StringFormat(StringFormat.GenericTypographic);
            format.FormatFlags |= StringFormatFlags.MeasureTrailingSpaces;
            var x = start.X;
            return items.Select(it =>
            {
                var point = new PointF(x, start.Y);
                x += graphics.MeasureString(getText(it), font, PointF.Empty, format).Width;
                return point;
            }).ToArray();
        }
    }
}
